/*
 * Appends each formatted line to a file named from the sectionalizer's name plus the extension,
 * such as app.log, reopening the file for every line.
 */
using System;
using System.IO;

namespace Wellazo.Diagnostics.Loggers
{
    public class FileWriter : GeneralWriter
    {
        public string FileExtName { get; set; } = ".log";
        public override void WriteLine(DateTime time, ISectionalizer creator, string title, string content, MessageLevel level)
        {
            // Any failure to open or write the file is swallowed, so a lost log line never reaches
            // the caller.
            try
            {
                using (FileStream fs = new FileStream(string.Format("{0}{1}", creator.Name, FileExtName), FileMode.Append))
                {
                    using (StreamWriter sw = new StreamWriter(fs))
                    {
                        sw.WriteLine(GetContent(time, title, content, level));
                    }
                }
            }
            catch (IOException)
            {
            }
            catch (System.Exception)
            {
            }
        }
    }
}
