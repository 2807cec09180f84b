/*
 * Shows one knowledge node as a row with a title, a done/total count and a start button, and
 * builds rows for the node's whole subtree in the constructor by nesting child TreeViewItems
 * inside PanelChildren. Each child keeps a link to its parent row, so count updates can run up the
 * chain while UpdateSubItemQustionCount runs down it. The expand icon toggles Collapse, which
 * hides or shows PanelChildren; the start button opens a practice dialog and refreshes counts once
 * it closes.
 */
using System;
using System.Drawing;
using System.Linq; 
using System.Windows.Forms;
using Wellazo.Collections.Trees;
using Wellazo.Exams.DataAccess;
using Wellazo.Exams.Dratetra.Properties;

namespace Wellazo.Exams.Dratetra.UserControls
{
    public partial class TreeViewItem : UserControl
    {
        #region Properties
        private TreeViewItem parent { get; set; }
        private Subject subject;
        public Subject Subject
        {
            get { return subject; }
            set { subject = value; }
        }
        private QuestionType questionType;
        public QuestionType QuestionType
        {
            get { return questionType; }
            set { questionType = value; }
        }

        /// <summary>
        /// 更新题目数量
        /// </summary>
        public void UpdateQuestionCount()
        {
            // Shows done over total, e.g. 3 of 10 gives "3/10", then refreshes each ancestor in
            // turn through the parent link.
            lblCount.Text = string.Format("{0}/{1}", Node.Value.TotalExcisedCount, Node.Value.TotalCount);
            TreeViewItem item = this;
            if( (item = parent) != null ) {
                item.UpdateQuestionCount();
            }
            // Starting practice is allowed only when the node holds at least one question.
            BtnBegin.Enabled = Node.Value.TotalCount > 0;
        }

        /// <summary>
        /// Walks every descendant depth first and refreshes only its count label; the button's
        /// enabled state is left as it is.
        /// </summary>
        public void UpdateSubItemQustionCount(TreeViewItem tv) {
            foreach( Control item in tv.PanelChildren.Controls ) {
                TreeViewItem sub = item as TreeViewItem;
                sub.lblCount.Text = string.Format("{0}/{1}",sub.Node.Value.TotalExcisedCount,sub.Node.Value.TotalCount);

                UpdateSubItemQustionCount(sub);
            }
        }

        private TreeNode<Knowledge> node;
        public TreeNode<Knowledge> Node
        {
            get { return node; }
            set { node = value; }
        }
        #endregion

        public TreeViewItem(TreeNode<Knowledge> root,Subject subject,bool showBtn,bool collapse = false)
        {
            // Starts collapsed; a leaf never runs the Collapse setter, so it keeps the icon set in
            // the designer.
            _isCollapse = true;
            InitializeComponent();
            this.Node = root;
            this.Subject = subject;
            BtnBegin.Visible = lblCount.Visible = showBtn;
            lblTitle.Text = root.Value.Name;
            if( showBtn ) {
                lblCount.Text = string.Format("{0}/{1}", root.Value.TotalExcisedCount, root.Value.TotalCount);
            }
            if( root.Children != null && root.Children.Count() > 0 ) {
                // Every child row is built with its button and count shown and starts collapsed,
                // whatever the root was given.
                foreach( var r in root.Children.OrderByDescending(o => o.Value.SourceCode) ) {
                    PanelChildren.Controls.Add(new TreeViewItem(r, Subject, true, true) {
                        Dock = System.Windows.Forms.DockStyle.Top ,parent = this
                    });
                }
                // Runs the setter so the icon and the children panel's visibility match the
                // requested state.
                Collapse = collapse;
                picBox.Visible = true;
            } else {
                picBox.Visible = false;
            }
        }
        private bool _isCollapse;
        public bool Collapse {
            get { return _isCollapse; }
            set {
                _isCollapse = value;
                // Tree02 marks collapsed and Tree01 expanded; hiding PanelChildren lets the
                // auto-sized control shrink to its header.
                picBox.BackgroundImage = _isCollapse ? Resources.Tree02 : Resources.Tree01;
                PanelChildren.Visible = !_isCollapse;
            }
        }

        private void TreeViewItem_MouseEnter(object sender, EventArgs e) {
            this.BackColor = Color.FromArgb(248, 248, 248);
        }

        private void TreeViewItem_MouseLeave(object sender, EventArgs e) {
            this.BackColor = Color.White;
        }

        public EventHandler ClickHelper;
        private void TreeViewItem_Click(object sender, EventArgs e) {
            // Raised only for nodes that have children, after which the row takes focus.
            if( ClickHelper != null && Node.Children.Count() > 0 ) {
                ClickHelper(this, e);
                this.Select();
            }
        }

        private void BtnBegin_Click(object sender, EventArgs e) {
            ExciseModeFrm modeFrm = new ExciseModeFrm();
            modeFrm.Node = Node;
            modeFrm.Subject = Subject;
            // The owning form stays hidden while the modal dialog runs; counts are then refreshed
            // up and down the tree before it is shown again.
            this.ParentForm.Hide();
            modeFrm.ShowDialog();
            UpdateQuestionCount();
            this.UpdateSubItemQustionCount(this);
            this.ParentForm.Show();
        }

        private void TreeViewItem_Paint(object sender, PaintEventArgs e)
        {
            Control c = sender as Control;
            // Sides are given left, top, right, bottom; only the bottom is Solid, so a single
            // light gray line separates rows.
            ControlPaint.DrawBorder(e.Graphics, c.ClientRectangle, Color.FromArgb(255, 240, 240, 240), 1, ButtonBorderStyle.None,
                Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.None,
                Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.None,
                Color.FromArgb(255, 240, 240, 240), 1, ButtonBorderStyle.Solid);
        }

        private void picBox_Click(object sender, EventArgs e) {
            Collapse = !Collapse;
        }
    }
}
