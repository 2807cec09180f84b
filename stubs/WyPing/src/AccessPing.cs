// Stand-in for the WyAccessPing COM component (class AccessPing), which grades Access questions by
// automating Microsoft Access. Neither it nor its rules are in this source, and Access can't run here:
// ping() scores 0 and says so in ShowErr.
namespace WyAccessPing
{
    public class AccessPing
    {
        public string TestPath { get; set; }

        public string AnsCont { get; set; }

        public float GetTotalScore { get; set; }

        public string ShowErr { get; private set; }

        public float ping()
        {
            ShowErr = "Access评分组件在本机上不可用";
            return 0;
        }
    }
}
