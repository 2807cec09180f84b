// Stand-in for the WyVBPing COM component (class VBPing), which grades Visual Basic questions by
// automating Visual Basic. Neither it nor its rules are in this source, and Visual Basic can't run
// here: ping() scores 0 and says so in ShowErr.
namespace WyVBPing
{
    public class VBPing
    {
        public string TestPath { get; set; }

        public string AnsCont { get; set; }

        public float GetTotalScore { get; set; }

        public string ShowErr { get; private set; }

        public float ping()
        {
            ShowErr = "VB评分组件在本机上不可用";
            return 0;
        }
    }
}
