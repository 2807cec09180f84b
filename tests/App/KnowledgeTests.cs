using System.Linq;
using System.Windows.Forms;
using Wellazo.Exams.Dratetra;
using Wellazo.Exams.Dratetra.UserControls;
using Xunit;
using static Tests.App.ProgramSetup;

namespace Tests.App
{
    [Collection("Program")]
    public class KnowledgeTests
    {
        [Fact]
        public void AKnowledgePointIsExpandedPractisedAndItsCountRefreshed()
        {
            using (var program = new ProgramSetup())
            using (var main = new MainFrm(program.Context))
            {
                main.Show();
                var knowledge = ProgramSetup.Click(main, "BtnKnowledge").OfType<KnowledgeFrm>().Single();
                // A row holds its sub-rows (PanelChildren) and its own title, count and buttons (panelHeader).
                var subject = Find(knowledge, "PanelTrees").Controls.OfType<TreeViewItem>().Single();
                var basics = subject.Controls["PanelChildren"].Controls.OfType<TreeViewItem>().Single(t => t.Controls["panelHeader"].Controls["lblTitle"].Text == "计算机基础知识");
                var header = basics.Controls["panelHeader"];
                var children = basics.Controls["PanelChildren"];
                Assert.Equal("0/3", Find(header, "lblCount").Text);

                ClickOn(Find(header, "picBox"));
                Assert.True(children.Visible);
                ClickOn(Find(header, "picBox"));
                Assert.False(children.Visible);

                int count = 0;
                ProgramSetup.WhenShown<ChoiceFrm>(() => ProgramSetup.Click(header, "BtnBegin"), choice =>
                {
                    Assert.False(knowledge.Visible);
                    Assert.Equal(ExamMode.Exam, choice.ExamMode);
                    count = choice.Questions.Count;
                    ChoiceTests.Answer(choice, true);
                    choice.Close();
                });
                Assert.Equal(3, count);
                Assert.Equal("1/3", Find(header, "lblCount").Text);
                Assert.True(knowledge.Visible);
                knowledge.Close();
            }
        }
    }
}
