using System.Runtime.InteropServices;

namespace SolmeZa
{
    /// <summary>
    /// What the grading component exposes to its callers (ExcelGrading is ClassInterface(None), so
    /// this is its COM face): the folder of the candidate's files, the answer key, the full marks, the
    /// failure texts and the grading itself.
    /// </summary>
    [ComVisible(true)]
    public interface ICSharpinterface
    {
        string TestPath { get; set; }

        string AnsCont { get; set; }

        int GetTotalScore { get; set; }

        string ShowErr { get; set; }

        int Ping();
    }
}
