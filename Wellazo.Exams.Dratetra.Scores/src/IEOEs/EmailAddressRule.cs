/*
 * Awards a rule's weight when an Access database holds at least one tbl_outemail row matching the
 * expected c_addressee, c_accessories and c_copyfor text. Initliaze must run first. It reads the
 * header into Weight, File and Message, and the key=value lines into the filters that Score
 * queries through Jet OLE DB.
 */
using System;
using System.Linq;
using System.Data.OleDb;
using System.Data;

namespace Wellazo.Exams.Dratetra.Scores.IEOEs
{
    class EmailAddressRule:Rule
    {
        string Attach { get; set; }

        string Sender { get; set; }

        string Copy { get; set; }

        public string Content { get; set; }

        public override bool Initliaze(string content)
        {
            using (System.IO.StringReader reader = new System.IO.StringReader(content))
            {
                // The first line is skipped. In the second, pipe-separated line,
                // "x|mail.mdb|5|Wrong" gives File mail.mdb, Weight 5 and Message Wrong.
                reader.ReadLine();
                string[] v = reader.ReadLine().Split('|');
                int val;
                if (v.Length >= 4 && int.TryParse(v[2], out val))
                {
                    Weight = val;
                    File = v[1];
                    Message = v[3];
                    Content = reader.ReadToEnd();
                }
                else
                {
                    return false;
                }
            }
            if (Content != null)
            {
                // Lines are split only on CRLF, and lines without '=' are dropped. A value stops
                // at any second '=', and a repeated key makes ToDictionary throw.
                var dic = Content.Split(new string[] { "\r\n" }, System.StringSplitOptions.RemoveEmptyEntries)
                    .Select(v => new
                    {
                        v,
                        kv = v.Split('='),
                    })
                    .Where(f => f.kv.Length > 1)
                    .Select(f => f.kv)
                    .ToDictionary(o => o[0], o => o[1]);
                // A missing A, FA or C key leaves that filter null, so Score does not test its
                // column.
                if (dic.ContainsKey("A"))
                {
                    Sender = dic["A"];
                }
                if (dic.ContainsKey("FA"))
                {
                    Attach = dic["FA"];
                }
                if (dic.ContainsKey("C"))
                {
                    Copy = dic["C"];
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
                    cmd.CommandText = "select count(*) from tbl_outemail where 1=1";
                    // OleDb binds ? placeholders by position, so each parameter is added in the
                    // same order as its clause. The % wildcards make each test a substring match.
                    if (Sender != null)
                    {
                        cmd.CommandText += " and c_addressee like ?";
                        cmd.Parameters.AddWithValue("@sender", "%" + Sender + "%");
                    }
                    if (Attach != null)
                    {
                        cmd.CommandText += " and c_accessories like ?";
                        cmd.Parameters.AddWithValue("@attach", "%" + Attach + "%");
                    }

                    if (Copy != null)
                    {
                        cmd.CommandText += " and c_copyfor like ?";
                        cmd.Parameters.AddWithValue("@copy", "%" + Copy + "%");
                    }
                    // With no filters the count covers every row, so any stored outgoing mail
                    // earns the weight.
                    if ((int)Wellazo.Data.DBHelper.FillDataSet(Wellazo.Data.DBHelper.CreateDataAdapter(cmd), Wellazo.Data.DBHelper.DisposeChain.Conn).Tables[0].Rows[0][0] >= 1)
                    {
                        return Weight;
                    }
                }
                cn.Close();
                return 0;
            }
        }
    }
}
