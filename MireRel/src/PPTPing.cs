using System;
using System.Collections.Generic;
using System.Text;

namespace MireRel
{
    /// <summary>
    /// PowerPoint评分组件
    /// </summary>
    public class PPTPing
    {
        private StringBuilder m_showError = new StringBuilder();

        public string TestPath { get; set; }

        public string AnsCont { get; set; }

        public int GetTotalScore { get; set; }

        public string ShowErr
        {
            get
            {
                return m_showError.ToString();
            }
        }

        public int Ping()
        {
            m_showError = new StringBuilder();
            if (PPTHelper.TimeOut())
            {
                m_showError.Append("评分组件已过期\r");
                return 0;
            }
            var appointers = PPTHelper.GetAppointersByAppointerText(new List<string>(AnsCont.Split('\n')), TestPath + "\\");
            if (PPTHelper.LastError != "")
            {
                m_showError.Append(PPTHelper.LastError + "\r");
                return 0;
            }
            // No PowerPoint check exists in this source, so every rule counts as not passed; a MAX
            // group reports its first rule, which also gives its weight.
            foreach (var a in appointers)
            {
                m_showError.Append((a.SubAppointers.Count > 0 ? a.SubAppointers[0] : a).ErrorInfo + "\r");
            }
            return 0;
        }
    }
}
