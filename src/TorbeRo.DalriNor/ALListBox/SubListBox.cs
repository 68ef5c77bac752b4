/*
 * Draws a submenu-style list box with the same structure as ALListBox but its own look. Each row
 * shows an optional icon and bold text without a trailing mark, on a fixed translucent grey
 * background. Mouse moves and leaves keep mouseitem current and invalidate, selection changes also
 * invalidate, and OnPaint redraws every row from that state. Clicks are mapped to row indexes and
 * raised through ItemClick, and Items exposes a SubListBoxItemCollection bound to the control.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using LuckSoft.LuckSkin;
namespace TorbeRo.DalriNor.ALListBox
{
    /// <summary>
    /// 自绘子菜单 ListBox。
    /// </summary>
    public class SubListBox :
        System.Windows.Forms.ListBox
    {
        #region 成员变量
        /// <summary>
        /// Item currently under the mouse; set by OnMouseMove and cleared when the pointer moves
        /// off the rows or leaves the list.
        /// </summary>
        public SubListBoxItem mouseitem;
        
 
        #endregion
        #region 构造方法
        /// <summary>
        /// Created once in the constructor with this control as its owner, and never replaced
        /// afterwards.
        /// </summary>
        private SubListBoxItemCollection _items;
        /// <summary>
        /// 构造SubListBox对象。
        /// </summary>
        public SubListBox()
        {
            // The collection is built first so Items is already set before styles are applied or
            // any handler can run.
            _items = new SubListBoxItemCollection(this);
            // Variable owner-draw mode makes the base ListBox raise MeasureItem for each row.
            base.DrawMode = DrawMode.OwnerDrawVariable;
            InitializeComponent();

            // UserPaint hands all drawing to OnPaint, and the buffering flags that follow keep the
            // repaint after each hover change from flickering.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // A fixed grey at alpha 200 rather than a skin colour, so this list keeps its own
            // shade.
            this.BackColor = Color.FromArgb(200,128,128,128);
        }
        #endregion

        #region 属性原型
        /// <summary>
        /// 项目列表。
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        public SubListBoxItemCollection Items
        {
            get
            {
                return _items;
            }
        }

        /// <summary>
        /// Gives code in the same assembly the base ListBox collection, which the custom Items
        /// property hides.
        /// </summary>
        internal System.Windows.Forms.ListBox.ObjectCollection OldItems
        {
            get
            {
                return base.Items;
            }
        }
        #endregion

        #region UserDraw
        /// <summary>
        /// Draws the selected row first, then loops over every row, drawing unselected rows
        /// normally and the hovered one a second time with its highlight.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            //被选中
            if (this.SelectedItem != null)
            {
                // Rectangle of the selected row, which is also where its hover icon and bold
                // accent text go.
                Rectangle rect = this.GetItemRectangle(this.SelectedIndex);

                // Alpha 200 black makes the selected row much darker than ALListBox's alpha 20
                // fill.
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(200, 0, 0, 0)))
                    g.FillRectangle(fill, rect);
                Image img = this.Items[this.SelectedIndex].Image_Hover;
                if (img != null)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    // The icon sits 20 px from the left and a quarter of ItemHeight down; for
                    // ItemHeight 32 that is 8 px.
                    g.DrawImage(img, new Rectangle(rect.X + 20, rect.Y + ItemHeight / 4, img.Size.Width, img.Size.Height));
                }
                Color col = Color.FromArgb(69,200,220);
                // Text starts 60 px in, at the same quarter-height offset as the icon, with no
                // trailing "》" mark.
                using (Font font = new System.Drawing.Font("微软雅黑", 11,FontStyle.Bold))
                using (SolidBrush textBrush = new SolidBrush(col))
                    g.DrawString(this.Items[this.SelectedIndex].Text, font, textBrush, rect.Left + 40 + 20, rect.Top + ItemHeight / 4);
            }
            // The selected row fails the test below, so its dark highlight is not painted over.
            for (int i = 0; i < this.Items.Count; i++)
            {
                Rectangle rect = this.GetItemRectangle(i);
                SubListBoxItem item = this.Items[i];
                Image img = item.Image;
                Image hover = item.Image_Hover;

                string text = item.ToString();
                Color drawColor = Color.FromArgb(255, 255, 255);
                // This is a reference comparison between the collection's item and the base
                // control's SelectedItem.
                if (item != this.SelectedItem)
                {   

                    // A pale blue at alpha 20 over the 1 px inset rectangle lightens each normal
                    // row slightly against the grey background.
                    Color col = Color.FromArgb(20, 192, 224, 248);
                    using (SolidBrush b = new SolidBrush(col))
                    {

                        // The rectangle is inset 1 px on the left, right and top; a row at
                        // (0,32,180,32) becomes (1,33,178,31).
                        g.FillRectangle(b, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height-1));
                        if (img != null)
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            g.DrawImage(img, new Rectangle(rect.X + 20, rect.Y + ItemHeight / 4, img.Width, img.Height));
                        }
                        using (Font font = new System.Drawing.Font("微软雅黑", 11,FontStyle.Bold))
                        using (SolidBrush textBrush = new SolidBrush(drawColor))
                            g.DrawString(item.Text, font, textBrush, rect.Left + 40 + 20, rect.Top + ItemHeight / 4);

                    }
                }
                // The hovered row was already drawn in its normal state, so this alpha 100 black
                // layer goes on top of it, followed by the hover icon and accent-coloured text.
                if (this.mouseitem == this.Items[i] && this.mouseitem != this.SelectedItem)
                {
                    drawColor = Color.FromArgb(69, 200, 220);
                    Color col = Color.FromArgb(100,0,0,0);

                    using (SolidBrush b = new SolidBrush(col))
                    {

                        g.FillRectangle(b, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height-1));
                        if (hover != null)
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            g.DrawImage(hover, new Rectangle(rect.X + 20, rect.Y + ItemHeight / 4, hover.Width, hover.Height));
                        }
                        using (Font font = new System.Drawing.Font("微软雅黑", 11,FontStyle.Bold))
                        using (SolidBrush textBrush = new SolidBrush(drawColor))
                            g.DrawString(item.Text, font, textBrush, rect.Left + 40 + 20, rect.Top + ItemHeight / 4);

                    }
                }
            }

            // Calling the base last raises the Paint event after the rows are drawn, so external
            // Paint handlers draw on top of them.
            base.OnPaint(e);
        }
        #endregion

        #region

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            base.OnMeasureItem(e);
            try
            {
                SubListBoxItem item = this.Items[e.Index];
            }
            catch
            {
            }
        }
        #endregion

        #region 事件基础处理
        /// <summary>
        /// Invalidates the whole control so both the old and the new selected rows are redrawn.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// Invalidates only when the row under the pointer changes, so plain movement within one
        /// row does not repaint. Below the last row nothing is hovered.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            for (int i = 0; i < this.Items.Count; i++)
            {
                Rectangle rect = this.GetItemRectangle(i);
                if (rect.Contains(e.X, e.Y))
                {
                    if (this.Items[i] != this.mouseitem)
                    {
                        this.mouseitem = this.Items[i];
                        this.Invalidate();
                    }
                    return;
                }

            }
            if (this.mouseitem != null)
            {
                this.mouseitem = null;
                this.Invalidate();
            }
        }
        /// <summary>
        /// Clears the hover and repaints even when no row was hovered.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseitem = null;
            this.Invalidate();
        }
        /// <summary>
        /// Only drags that carry string data are shown as a Move; any other data gets no drop
        /// effect.
        /// </summary>
        protected override void OnDragOver(DragEventArgs e)
        {
            base.OnDragOver(e);
            if (e.Data.GetDataPresent(typeof(System.String)))
            {
                e.Effect = DragDropEffects.Move; //设置拖放复合效果
            }
            else
                e.Effect = DragDropEffects.None;
        }
        /// <summary>
        /// Adds no behaviour of its own to the base drop handling.
        /// </summary>
        protected override void OnDragDrop(DragEventArgs drgevent)
        {
            base.OnDragDrop(drgevent);
        }
        private int StringLength(string text)//计算字符串长度
        {
            int count = 0;
            for (int i = 0; i < text.Length; i++)
            {
                byte[] b = System.Text.Encoding.Default.GetBytes(text.Substring(i, 1));
                if (b.Length > 1) //汉字
                    count += 2;
                else
                    count += 1;
            }
            return count;
        }

        /// <summary>
        /// Static key for ItemClick handlers in the Events list, shared by every SubListBox.
        /// </summary>
        private static readonly object EventItemClick = new object();

        /// <summary>
        /// Handlers are kept in the inherited Events list under EventItemClick rather than in a
        /// delegate field.
        /// </summary>
        public event EventHandler<ListBoxItemEventArgs> ItemClick
        {
            add
            {
                Events.AddHandler(EventItemClick, value);
            }
            remove
            {
                Events.RemoveHandler(EventItemClick, value);
            }
        }
        /// <summary>
        /// 引发 ItemClick 事件。
        /// </summary>
        /// <param name="e">一个包含有关项目选中事件的事件数据。</param>
        protected virtual void OnItemClick(ListBoxItemEventArgs e)
        {
            // The lookup returns null when no handler has been added, which the check below guards
            // against.
            EventHandler<ListBoxItemEventArgs> handler = (EventHandler<ListBoxItemEventArgs>)Events[EventItemClick];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        /// Click arguments have no coordinates, so the current cursor position is converted to
        /// client coordinates and tested against each row; only the first match raises ItemClick,
        /// and clicks outside every row raise nothing.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            for (int i = 0; i < this.Items.Count; i++)
            {
                if (this.GetItemRectangle(i).Contains(PointToClient(Control.MousePosition)))
                {
                    OnItemClick(new ListBoxItemEventArgs(i));
                    return;
                }
            }
        }

        #endregion

        #region 组件设计器生成的代码

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes the container created in InitializeComponent before the base class cleans
            // up.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        #endregion
        #endregion
        /// <summary>
        /// Replaced by InitializeComponent during construction, because field initialisers run
        /// before the constructor body.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
    }
}
