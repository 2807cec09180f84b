/*
 * Holds per-side border settings and paints them around a control's client area. BorderDrawStyle
 * keeps one BoundaryStyle (color, line style, width) for each side. DrawBorder hands all four
 * sides to ControlPaint.DrawBorder. SetBorder hooks the control's Paint event so the border is
 * redrawn on every repaint.
 */
namespace Wellazo.Windows.Forms
{
    using System.Drawing;
    using System.Windows.Forms;

    public class BorderDrawStyle
    {
        public BoundaryStyle Top
        {
            get;
            set;
        }
        public BoundaryStyle Left
        {
            get;
            set;
        }
        public BoundaryStyle Right
        {
            get;
            set;
        }
        public BoundaryStyle Bottom
        {
            get;
            set;
        }

        public BorderDrawStyle(Color color, ButtonBorderStyle style, int width)
        {
            BoundaryStyle b = new BoundaryStyle(color, style, width);
            // Each side gets its own copy of the struct, so reassigning one side later leaves the
            // other three unchanged.
            Left = Right = Top = Bottom = b;
        }

        /// <summary>
        /// Parameters run top, left, bottom, right. Any side left out is default(BoundaryStyle),
        /// with Style ButtonBorderStyle.None and width 0, so that side is not drawn.
        /// </summary>
        public BorderDrawStyle(BoundaryStyle top = default(BoundaryStyle), BoundaryStyle left = default(BoundaryStyle),
            BoundaryStyle bottom = default(BoundaryStyle), BoundaryStyle right = default(BoundaryStyle))
        {
            Top = top;
            Left = left;
            Right = right;
            Bottom = bottom;
        }
    }

    public struct BoundaryStyle
    {
        public Color Color
        {
            get; set;
        }
        public ButtonBorderStyle Style
        {
            get; set;
        }

        public int Width
        {
            get; set;
        }

        public BoundaryStyle(Color color, ButtonBorderStyle style, int width) : this()
        {
            this.Color = color;
            this.Style = style;
            this.Width = width;
        }
    }

    public static class ControlPaintHelper
    {
        public static void DrawBorder(this Control control, Graphics graphis, BorderDrawStyle border)
        {
            // ControlPaint.DrawBorder takes the sides in left, top, right, bottom order.
            ControlPaint.DrawBorder(graphis, control.ClientRectangle,
                border.Left.Color, border.Left.Width, border.Left.Style,
                border.Top.Color, border.Top.Width, border.Top.Style,
                border.Right.Color, border.Right.Width, border.Right.Style,
                border.Bottom.Color, border.Bottom.Width, border.Bottom.Style);
        }

        public static void SetBorder(this Control control, BorderDrawStyle border)
        {
            // Each call adds another handler that is never removed. The border object is read at
            // paint time, so later changes to its sides show on the next repaint.
            control.Paint += (o, e) =>
            {
                DrawBorder(control, e.Graphics, border);
            };
        }
    }
}
