/*
 * Tab page that paints its own background: a vertical gradient from ShadeColor1 to ShadeColor2
 * over the top ShadeHeight pixels, with ShadeColor2 filling the rest. Equal colours give a plain
 * fill, and a zero height stretches the gradient over the area being repainted. The property
 * setters do not invalidate, so changes appear on the next paint.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using LuckSoft.LuckSkin;

namespace TorbeRo.DalriNor
{
    public class AlShadeTabPage : TabPage
    {
        private Color _color1 = SkinVariable.SoftBaseColor;
        private Color _color2 = Color.Black;
        private int _height = 100;

        public AlShadeTabPage()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.SetStyle(ControlStyles.Selectable, true);
        }

        [Category("自定义属性"), Description("渐变颜色1")]
        public Color ShadeColor1
        {
            get { return _color1; }
            set { _color1 = value; }
        }

        [Category("自定义属性"), Description("渐变颜色2")]
        public Color ShadeColor2
        {
            get { return _color2; }
            set { _color2 = value; }
        }

        [Category("自定义属性"), Description("渐变高度")]
        public int ShadeHeight
        {
            get { return _height; }
            set { _height = value; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaintTheTabPageBackGround(e);
        }

        private void PaintTheTabPageBackGround(PaintEventArgs e)
        {
            // When the colours are equal the gradient would be uniform, so a single solid fill of
            // the clip area is used instead.
            if (_color1 != _color2)
            {
                if (_height != 0)
                {
                    // For a 100-pixel band on a 300-pixel page, rows 0–99 get the gradient and
                    // rows 100–299 are then overpainted with solid ShadeColor2 by the second fill.
                    Rectangle rec = new Rectangle(0, 0, this.Width, _height);
                    LinearGradientBrush brush = new LinearGradientBrush(rec, _color1, _color2, LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brush, e.ClipRectangle);
                    brush.Dispose();

                    Rectangle rec2 = new Rectangle(0, _height, this.Width, this.Height - _height);
                    SolidBrush brush2 = new SolidBrush(_color2);
                    e.Graphics.FillRectangle(brush2, rec2);
                    brush2.Dispose();
                }
                else
                {
                    // With no band height, the gradient spans the clip rectangle rather than the
                    // page, so its extent follows the area being repainted.
                    LinearGradientBrush brush = new LinearGradientBrush(e.ClipRectangle, _color1, _color2, LinearGradientMode.Vertical);
                    e.Graphics.FillRectangle(brush, e.ClipRectangle);
                    brush.Dispose();
                }
            }
            else
            {
                SolidBrush brush = new SolidBrush(_color2);
                e.Graphics.FillRectangle(brush, e.ClipRectangle);
                brush.Dispose();
            }
        }
    }
}
