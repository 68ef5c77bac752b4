/*
 * Paints a labelled divider. OnPaint draws a 10-pixel line, then the control's text, then a second
 * line ending at the control's Right value, using the two colour fields.
 */
using LuckSoft.LuckSkin;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace TorbeRo.DalriNor.ALSplit
{
    public class AlSplit : Label
    {
        /// <summary>
        /// Both colours start from the skin's line colour, so the text and the lines match unless
        /// one is changed.
        /// </summary>
        private Color _lineColor = SkinVariable.LineColor;
        private Color _fontColor = SkinVariable.LineColor;
        /// <summary>
        /// 渐变颜色1
        /// </summary>
        [Category("自定义属性")]
        [Browsable(false)]
        [Description("渐变颜色1")]
        private Color LineColor
        {
            get
            {
                return this._lineColor;
            }
            set
            {
                this._lineColor = value;
                this.Invalidate();
            }
        }
        /// <summary>
        /// 字体颜色
        /// </summary>
        [Category("自定义属性")]
        [Browsable(false)]
        [Description("字体颜色")]
        private Color FontColor
        {
            get
            {
                return this._fontColor;
            }
            set
            {
                this._fontColor = value;
                this.Invalidate();
            }
        }
        public AlSplit()
        {
            // With UserPaint and AllPaintingInWmPaint set, OnPaint alone draws the control,
            // replacing the base Label's own text rendering.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.UpdateStyles();

            // A 12-pixel height puts the lines drawn at y = 6 on the vertical middle.
            this.Height = 12;
            this.Width = 200;
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            Pen pen = new Pen(this._lineColor);
            int y = 6;
            int startX = 10;
            e.Graphics.DrawLine(pen, 0, y, startX, y);
            Size size = e.Graphics.MeasureString(this.Text, this.Font).ToSize();
            using (SolidBrush brush = new SolidBrush(this.FontColor))
                e.Graphics.DrawString(this.Text, this.Font, brush, startX + 2, 0);
            // The right line starts 4 pixels past the measured text width. For text 40 pixels wide
            // drawn from x = 12, it starts at 10 + 40 + 4 = 54, leaving a 2-pixel gap after the
            // text.
            e.Graphics.DrawLine(pen, startX + size.Width + 4, y, this.Right, y);
            pen.Dispose();
        }
    }
}
