/*
 * Panel that paints its own centered icon with a line of bold text below it, switching to a hover
 * image and white text while the mouse is over it. Mouse enter and leave write a state code
 * through a property that invalidates the control, and OnPaint reads that code to pick the image
 * and colour to draw.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LuckSoft.LuckSkin;

namespace TorbeRo.DalriNor.ImageButton
{
    public class ImageButton : Panel
    {
        /// <summary>
        /// 文字
        /// </summary>
        private string _text;

        public ImageButton()
        {
            this.Init();
        }

        public ImageButton(string name)
        {
            this.Name = name;
            this.Init();
        }

        private void Init()
        {
            // User painting with double buffering means all drawing happens in OnPaint without
            // flicker; SupportsTransparentBackColor must be enabled before BackColor is set to
            // Transparent, or WinForms rejects that assignment.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.SetStyle(ControlStyles.StandardDoubleClick, false);
            this.SetStyle(ControlStyles.Selectable, true);
            Width = 70;
            Height = 80;
            BackColor = Color.Transparent;
            // Painted text never uses ForeColor; it takes _fontColor or _hoverfontColor instead.
            ForeColor = new Color();
            // Text is taken from Name once here, so the named constructor has to assign Name
            // before calling Init for the text to start as that name.
            this._text = this.Name;
        }

        /// <summary>
        /// 图片
        /// </summary>
        private Image _image = null;

        /// <summary>
        /// 光环
        /// </summary>
        private Image _himage = null;

        /// <summary>
        /// 图标
        /// </summary>
        [Description("图标")]
        [Category("自定义属性")]
        public Image BtnImage
        {
            get { return this._image; }
            set { this._image = value; }
        }

        /// <summary>
        /// 图标
        /// </summary>
        [Description("图标")]
        [Category("自定义属性")]
        public Image BtnHoverImage
        {
            get { return this._himage; }
            set { this._himage = value; }
        }

        /// <summary>
        /// 文字
        /// </summary>
        [Category("自定义属性")]
        [Description("文字")]
        public string BtnText
        {
            get { return this._text; }
            set { this._text = value; }
        }

        /// <summary>
        /// 光标的颜色
        /// </summary>
        private Color _overColor = SkinVariable.LineColor;

        /// <summary>
        /// 文字字体颜色
        /// </summary>
        private Color _fontColor = Color.FromArgb(33, 136, 156);

        /// <summary>
        /// 鼠标移动时的颜色
        /// </summary>
        private Color _hoverfontColor = Color.White;

        /// <summary>
        /// 鼠标状态
        /// 0初始状态; 1用户悬停; 2鼠标离开
        /// </summary>
        private int _mouseState = 0; 

        /// <summary>
        /// Each assignment invalidates the control, so every mouse state change triggers a repaint.
        /// </summary>
        private int IPhoneMouseState
        {
            get
            {
                return _mouseState;
            }
            set
            {
                _mouseState = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// 重载OnPaint方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DrawIPhoneButton(e);       
        }
        private void DrawIPhoneButton(PaintEventArgs e)
        {        
            Color foreColor = this._fontColor;
            Image image = this._image;
            // Only state 1 selects the hover pair; states 0 and 2 both draw the normal image and
            // colour. If the hover image is null, state 1 draws no image and the text moves up to
            // y = 0.
            if (_mouseState == 1)
            {
                foreColor = this._hoverfontColor;
                 image= this._himage;
            }
            if (_mouseState == 2)
            {
                foreColor = this._fontColor;
                image = this._image;
            }
           
            //画图片
            int x=0, y=0;
            if (image != null)
            {
                // Image is centered horizontally with a 10 px top margin; e.g. Width 70 and a
                // 48x48 image gives x = 11, and the text then starts at y = 10 + 48 + 5 = 63.
                x = (Width - image.Width) / 2;
                y = 10;
                e.Graphics.DrawImage(image, x, y, image.Width, image.Height);
                y += image.Height + 5;
            }
         
        
            //画文字 
            Font font=new Font("微软雅黑", 14, FontStyle.Bold, GraphicsUnit.Pixel);
            // Text is measured on every paint so it can be centered; text wider than the control
            // gives a negative x and is clipped on both sides.
            Size strSize = e.Graphics.MeasureString(_text, font).ToSize();
            Brush foreBrush = new SolidBrush(foreColor);
                           
      
            x = (Width - strSize.Width) / 2;            
            e.Graphics.DrawString(_text, font,foreBrush, x, y);
            // Brush and font are created for each paint, so they are disposed here.
            foreBrush.Dispose();
            font.Dispose();
        }

        /// <summary>
        /// 鼠标进入的处理方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            

            IPhoneMouseState = 1;
        }

        /// <summary>
        /// 鼠标离开的处理方法
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);           
            IPhoneMouseState = 2;
        }

        protected override void Dispose(bool disposing)
        {
            // Contained components are released only on explicit disposal and only if the
            // container was created, before the panel itself is disposed.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }
       
      
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 设计器支持所需的初始化代码
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
