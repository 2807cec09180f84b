/*
 * Keeps a hint string in a TextBox while it holds no real text, with IsEmpty as the shared state.
 * Focus leaving an empty box writes the hint in WatermarkColor with masking off. Focus entering
 * restores the stored mask and text color and clears the hint. TextChanged recomputes IsEmpty
 * except when the hint itself is written. ForeColor, Text and PasswordChar all branch on IsEmpty,
 * so callers read null instead of the hint and set the color of whichever state is showing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Wellazo.Windows.Forms
{

    public class WaterMarkTextBox : TextBox
    {

        /// <summary>
        /// The caller's mask character; it reaches base.PasswordChar only when real text is shown,
        /// so the hint is never masked.
        /// </summary>
        private char newPassword { get; set; }

        private string _watermark = null;

        /// <summary>
        /// Starts true, so a Watermark set after construction is written straight into the box.
        /// </summary>
        public bool IsEmpty { get; private set; } = true;

        #region Constructor
        public WaterMarkTextBox()
        {
            InitializeComponent();
        }

        public WaterMarkTextBox(System.ComponentModel.IContainer container)
        {
            // Required for Windows.Forms Class Composition Designer support
            container.Add(this);

            InitializeComponent();
        }
        #endregion


        void Control_Leave(object sender, EventArgs e)
        {
            // The assignment updates IsEmpty as a side effect before it is tested.
            if (IsEmpty = string.IsNullOrEmpty(base.Text))
            {

                base.PasswordChar = '\0';
                ForeColor = WatermarkColor;
                // Writing the hint raises TextChanged, which leaves IsEmpty true because the text
                // equals Watermark.
                base.Text = Watermark;
            }
        }

        void Control_Enter(object sender, EventArgs e)
        {
            if (IsEmpty)
            {
                // Reads the hiding PasswordChar and TextForeColor, so the saved mask and color are
                // back before the user types.
                base.PasswordChar = this.PasswordChar;
                base.ForeColor = this.TextForeColor;
                this.Clear();
            }
        }

        void Control_TextChanged(object sender, EventArgs e)
        {
            // Writing the hint while empty keeps the box empty; any other text decides emptiness.
            if (!this.IsEmpty || base.Text != this.Watermark)
            {
                this.IsEmpty = string.IsNullOrEmpty(base.Text);
            }
        }

        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;

                // One setter serves both states: while empty the value becomes WatermarkColor,
                // otherwise the real-text color.
                if (this.IsEmpty)
                {
                    this.WatermarkColor = value;
                }
                else
                {

                    this.textForeColor = value;
                }
            }
        }

        Color textForeColor { get; set; }

        public Color TextForeColor
        {
            get
            {
                return this.textForeColor;
            }

            set
            {

                this.textForeColor = value;

                if (!this.IsEmpty)
                {
                    // Goes through the ForeColor override, which sees IsEmpty false and stores
                    // into the textForeColor field, not this property, so there is no recursion.
                    this.ForeColor = value;
                }
            }
        }

        private Color _waterColor { get; set; }

        [System.ComponentModel.Browsable(true)]
        public Color WatermarkColor
        {
            get
            {
                return this._waterColor;
            }

            set
            {
                this._waterColor = value;

                // Repaints at once only while the hint is showing; otherwise the color is used on
                // the next Leave.
                if (this.IsEmpty)
                {
                    base.ForeColor = value;
                }
            }
        }

        [System.ComponentModel.Browsable(true)]
        public string Watermark
        {
            get
            {
                return this._watermark;
            }

            set
            {
                this._watermark = value;

                if (this.IsEmpty)
                {
                    base.Text = value;
                }
            }
        }

        public override string Text
        {
            get
            {
                // Example: with Watermark "Search" showing, base.Text is "Search" but this returns
                // null at run time and "" in the designer.
                if (!this.IsEmpty)
                {

                    return base.Text;
                }

                if (this.DesignMode)
                {

                    return "";
                }

                return null;
            }
            set
            {

                // IsEmpty is set before base.Text so the TextChanged handler already sees the new
                // state; an empty value leaves the box blank until the next Leave writes the hint.
                this.IsEmpty = string.IsNullOrEmpty(value);

                if (!this.IsEmpty)
                {
                    base.ForeColor = this.TextForeColor;
                    base.PasswordChar = this.newPassword;
                }

                base.Text = value;
            }
        }

        /// <summary>
        /// Hides TextBox.PasswordChar; setting it only stores the char, and code holding a TextBox
        /// reference reaches the base property instead.
        /// </summary>
        public new char PasswordChar
        {
            get
            {
                return this.newPassword;
            }

            set
            {
                this.newPassword = value;
            }
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The container is disposed only on an explicit Dispose, not on the finalizer path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        System.ComponentModel.IContainer components;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WaterMarkTextBox
            // 
            this.TextChanged += Control_TextChanged;
            this.Enter += Control_Enter;
            this.Leave += Control_Leave;
            this.ResumeLayout(false);

        }
        #endregion
    }
}
