/*
 * Awards a rule's weight when any message body in the tbl_outemail table of an Access database
 * contains every expected line. Initliaze reads the same header line as the other mail rules and
 * keeps the remaining text, stripped of spaces, as the expected lines. Score then checks each row
 * in turn and stops at the first one that contains them all.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    class InputTextRule:Rule
    {
        public string Content { get; set; }


        public override bool Initliaze(string content)
        {
            using (System.IO.StringReader reader = new System.IO.StringReader(content))
            {
                // The first line is skipped, and the second gives File, Weight and Message from
                // pipe fields 1 to 3.
                reader.ReadLine();
                string[] v = reader.ReadLine().Split('|');
                int val;
                if (v.Length >= 4 && int.TryParse(v[2], out val))
                {
                    Weight = val;
                    File = v[1];
                    Message = v[3];
                    Content = reader.ReadToEnd().Replace(" ", "");
                }
                else
                {
                    return false;
                }
            }
            return true;
        }
        public override int Score()
        {
            string path = System.IO.Path.Combine(BasePath, File);
            if (!System.IO.File.Exists(path))
            {
                return 0;
            }
            const string connfmt = "provider=Microsoft.Jet.OLEDB.4.0;Data Source={0}";
            using (OleDbConnection cn = new OleDbConnection(string.Format(connfmt, path)))
            {
                cn.Open();
                using (OleDbCommand cmd = cn.CreateCommand())
                {
                    cmd.CommandText = "select m_emailcont from tbl_outemail where 1=1";
                    using (DataTable result = Wellazo.Data.DBHelper.FillDataSet(Wellazo.Data.DBHelper.CreateDataAdapter(cmd), Wellazo.Data.DBHelper.DisposeChain.Conn).Tables[0])
                    {
                        foreach (DataRow r in result.Rows)
                        {
                            var o = r[0].ToString().Trim();
                            // A body that looks like RTF is converted to plain text through a
                            // RichTextBox before matching. The untrimmed value is what gets
                            // loaded.
                            if (o.StartsWith("{")&& o.EndsWith("}"))
                            {
                                o = new System.Windows.Forms.RichTextBox() { Rtf=r[0].ToString() }.Text;
                            }
                                var prob = o.Replace("\r", "").Replace(" ", "");
                                // Lines are split on \n after dropping \r, and blank lines are
                                // discarded. Since spaces are removed on both sides, the expected
                                // line "Dear Tom" matches the body "Dear  Tom, hi".
                                var contents = Content.Trim().Replace("\r", "").Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
                                // If the expected text has no non-blank line, every row passes and
                                // the first row earns the weight. An empty table gives 0.
                                bool all = true;
                                foreach (var c in contents)
                                {
                                    if (prob.IndexOf(c) < 0)
                                    {
                                        all = false;
                                        break;
                                    }
                                }
                                if (all)
                                {
                                    return Weight;
                                }
                            
                        }
                    }
                }
                cn.Close();
                return 0;
            }
        }
    }
}
