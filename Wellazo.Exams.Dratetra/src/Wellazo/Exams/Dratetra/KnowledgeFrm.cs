namespace Wellazo.Exams.Dratetra
{
    using Wellazo.Exams.Dratetra.UserControls;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// 按知识点练习：每个科目一棵知识点树
    /// </summary>
    public class KnowledgeFrm : Form
    {
        private Panel PanelTrees;

        public KnowledgeFrm()
        {
            this.InitializeComponent();
            // The trees are built on a background thread at start-up.
            ExamLauncher.KnowledgeLoadedSignal.WaitOne();
            // Top-docked rows stack upwards, so they are added last subject first.
            foreach (var tree in ExamLauncher.GetKnowledgeTrees().Reverse())
            {
                this.PanelTrees.Controls.Add(new TreeViewItem(tree.Value.Root, tree.Key, false) { Dock = DockStyle.Top });
            }
        }

        private void InitializeComponent()
        {
            this.PanelTrees = new Panel();
            base.SuspendLayout();
            this.PanelTrees.AutoScroll = true;
            this.PanelTrees.BackColor = Color.White;
            this.PanelTrees.Dock = DockStyle.Fill;
            this.PanelTrees.Name = "PanelTrees";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(760, 560);
            base.Controls.Add(this.PanelTrees);
            base.Name = "KnowledgeFrm";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "按知识点练习";
            base.ResumeLayout(false);
        }
    }
}
