namespace Wellazo.Exams.Dratetra.UserControls
{
    using Wellazo.Exams.DataAccess;
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 题号的显示方式
    /// </summary>
    public enum DisplayMode
    {
        /// <summary>
        /// 未作答的选择题
        /// </summary>
        Normal,
        /// <summary>
        /// 未完成的操作题
        /// </summary>
        NoDone,
        /// <summary>
        /// 已作答
        /// </summary>
        Done
    }

    /// <summary>
    /// 题号方块的大小
    /// </summary>
    public enum IconSize
    {
        Large,
        Small
    }

    /// <summary>
    /// 题号方块：颜色表示作答状态，下划线表示标记
    /// </summary>
    public class UCQuestionNo : UserControl
    {
        private int no;
        private IconSize iconSize;
        private DisplayMode displayMode;
        private bool isShowLine;

        public event EventHandler ClickHandler;

        public UCQuestionNo()
        {
            this.InitializeComponent();
        }

        private void InitializeComponent()
        {
            base.SuspendLayout();
            base.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
            this.Cursor = Cursors.Hand;
            this.Font = new Font("宋体", 9f);
            base.Name = "UCQuestionNo";
            base.Size = new Size(30, 30);
            base.ResumeLayout(false);
        }

        public int No
        {
            get { return this.no; }
            set { this.no = value; base.Invalidate(); }
        }

        public IconSize IconSize
        {
            get { return this.iconSize; }
            set { this.iconSize = value; base.Invalidate(); }
        }

        public DisplayMode DisplayMode
        {
            get { return this.displayMode; }
            set { this.displayMode = value; base.Invalidate(); }
        }

        /// <summary>
        /// 是否在题号下画线（标记的试题）
        /// </summary>
        public bool IsShowLine
        {
            get { return this.isShowLine; }
            set { this.isShowLine = value; base.Invalidate(); }
        }

        public Question Question { get; set; }

        /// <summary>
        /// 把题号方块画成图片
        /// </summary>
        public Image SaveImage()
        {
            Bitmap bitmap = new Bitmap(base.Width, base.Height);
            base.DrawToBitmap(bitmap, new Rectangle(0, 0, base.Width, base.Height));
            return bitmap;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (this.ClickHandler != null)
            {
                this.ClickHandler(this, e);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Large tiles fill up to 30 px, small ones up to 22 px; 3 px at the bottom stay free for the line.
            int side = Math.Min(Math.Min(base.ClientSize.Width, base.ClientSize.Height - 3), this.iconSize == IconSize.Large ? 30 : 22);
            if (side <= 0) return;
            Rectangle tile = new Rectangle((base.ClientSize.Width - side) / 2, 0, side - 1, side - 1);
            Color back = Color.White;
            Color border = Color.FromArgb(160, 160, 160);
            Color fore = this.ForeColor;
            if (this.displayMode == DisplayMode.NoDone)
            {
                back = Color.FromArgb(249, 249, 249);
                border = Color.FromArgb(240, 96, 0);
            }
            else if (this.displayMode == DisplayMode.Done)
            {
                back = border = Color.FromArgb(0x34, 0x99, 0xea);
                fore = Color.White;
            }
            using (Brush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, tile);
            using (Pen pen = new Pen(border))
                e.Graphics.DrawRectangle(pen, tile);
            using (Font font = new Font(this.Font.FontFamily, this.iconSize == IconSize.Large ? this.Font.Size + 3f : this.Font.Size, FontStyle.Bold))
                TextRenderer.DrawText(e.Graphics, this.no.ToString(), font, tile, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine);
            if (this.isShowLine)
            {
                using (Pen pen = new Pen(Color.Red, 2f))
                    e.Graphics.DrawLine(pen, tile.Left, tile.Bottom + 2, tile.Right, tile.Bottom + 2);
            }
        }
    }
}
