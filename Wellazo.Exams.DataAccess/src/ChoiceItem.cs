namespace Wellazo.Exams.DataAccess
{
    using System.Collections.Generic;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;

    /// <summary>
    /// 选择题的选项。附件是zip，每个选项一个RTF文件，文件名是选项的位值（1、2、4、8）
    /// </summary>
    public class ChoiceItem
    {
        public class Item
        {
            public int Id { get; set; }
            public string Content { get; set; }
        }

        public IList<Item> Items { get; private set; }

        public static ChoiceItem ParseFrom(byte[] attach)
        {
            // All entries are read into strings before the archive is disposed.
            using (var zip = new ZipArchive(new MemoryStream(attach), ZipArchiveMode.Read))
            {
                var items = new List<Item>();
                foreach (var entry in zip.Entries)
                {
                    using (var reader = new StreamReader(entry.Open(), Encoding.UTF8))
                        items.Add(new Item { Id = int.Parse(Path.GetFileNameWithoutExtension(entry.Name)), Content = reader.ReadToEnd() });
                }
                // Sorting by Id gives option order 1, 2, 4, 8 regardless of entry order in the
                // zip.
                return new ChoiceItem { Items = items.OrderBy(i => i.Id).ToList() };
            }
        }
    }
}
