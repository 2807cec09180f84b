// Stand-in for the WyFoxPing COM component (class FoxPing), which grades Visual FoxPro questions by
// automating Visual FoxPro. Neither it nor its rules are in this source, and Visual FoxPro can't run
// here: ping() scores 0 and says so in ShowErr.
namespace WyFoxPing
{
    public class FoxPing
    {
        public string TestPath { get; set; }

        public string AnsCont { get; set; }

        public float GetTotalScore { get; set; }

        public string ShowErr { get; private set; }

        public float ping()
        {
            ShowErr = "VFP评分组件在本机上不可用";
            return 0;
        }
    }
}
