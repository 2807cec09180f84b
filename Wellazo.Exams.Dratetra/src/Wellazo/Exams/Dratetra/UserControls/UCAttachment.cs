/*
 * A one-row attachment control. FileName is the text of its label, and FilePath is the file that
 * the Open button opens through the shell's file association. The Paint handler draws only a
 * dotted line along the top edge.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Wellazo.Exams.Dratetra.UserControls
{
    /// <summary>
    /// 附件
    /// </summary>
    public partial class UCAttachment : UserControl
    {
        public UCAttachment()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 题目附件
        /// </summary>
        public string FileName
        {
            get
            {
                return this.lblFileName.Text;
            }
            set
            {
                this.lblFileName.Text = value;
            }
        }

        /// <summary>
        /// Null until set. File.Exists returns false for null, so clicking Open does nothing until
        /// a path is assigned.
        /// </summary>
        private string filePath;

        /// <summary>
        /// 附件目录,写入附件的全路径名即可。
        /// </summary>
        /// <example>
        /// <code>
        ///   this.FilePath = Application.StartupPath + @"\附件\练习题.doc";
        /// </code>
        /// </example>
        public string FilePath
        {
            get
            {
                return this.filePath;
            }
            set
            {
                this.filePath = value;
            }
        }

        /// <summary>
        /// 打开
        /// </summary>
        /// <param name="sender">对象</param>
        /// <param name="e">事件</param>
        private void btnOpen_Click(object sender, EventArgs e)
        {
            // A missing file is ignored silently, with no message shown.
            if (File.Exists(FilePath))
            {
                try
                {
                    // Starting a process with a document path opens it with its associated
                    // program. When no association exists, a Win32Exception is thrown and reported
                    // to the user in the catch below.
                    Process.Start(FilePath);
                }
                catch (System.ComponentModel.Win32Exception)
                {
                    MessageBox.Show("未找到打开该文件的关联程序", "错误", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// The designer wires this handler to both the control and PanelMain, so the border is
        /// drawn on the client rectangle of whichever control raised Paint. Only the top edge has
        /// width 1; the others have width 0, so the top dotted line is the only border that
        /// appears.
        /// </summary>
        private void UCAttachment_Paint(object sender, PaintEventArgs e)
        {
            ControlPaint.DrawBorder(
            e.Graphics,
            (sender as Control).ClientRectangle,
            Color.FromArgb(255, 113, 192, 255), 0, ButtonBorderStyle.Solid, // left
            Color.FromArgb(255, 113, 192, 255), 1, ButtonBorderStyle.Dotted,// top
            Color.FromArgb(255, 113, 192, 255), 0, ButtonBorderStyle.Solid,  // right
            Color.FromArgb(255, 113, 192, 255), 0, ButtonBorderStyle.Solid);// bottom
        }
    }
}
