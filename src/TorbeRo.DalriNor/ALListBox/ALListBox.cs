/*
 * Draws a list box with its own paint routine. Each row shows an optional icon, its text and a
 * trailing "》" mark, and translucent fills mark the selected row and the row under the mouse. Rows
 * come from the AlListBoxItemCollection that Items exposes, while OldItems still reaches the base
 * ListBox collection. Mouse moves and leaves update mouseitem and invalidate, selection changes
 * also invalidate, and OnPaint then redraws every row from that state. A click is mapped to a row
 * by testing the cursor against row rectangles, and that row's index goes to ItemClick handlers in
 * a ListBoxItemEventArgs.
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
    /// 自绘 ListBox。
    /// </summary>
    public class ALListBox :
        System.Windows.Forms.ListBox
    {
        #region 成员变量
        /// <summary>
        /// Item currently under the mouse; set by OnMouseMove and cleared when the pointer moves
        /// off the rows or leaves the list.
        /// </summary>
        public AlListBoxItem mouseitem;
        /// <summary>
        /// Key under which ItemClick handlers are stored in the control's Events list; being
        /// static, one key serves every instance.
        /// </summary>
        private static readonly object EventItemClick = new object();

        #endregion
        #region 构造方法
        /// <summary>
        /// Set once in the constructor and never replaced, so Items always returns the same
        /// collection bound to this control.
        /// </summary>
        private AlListBoxItemCollection _items;
        /// <summary>
        /// 构造ALListBox对象。
        /// </summary>
        public ALListBox()
        {
            // The collection is created before the styles are set and before any paint or mouse
            // handler can run, so code reading Items never sees null.
            _items = new AlListBoxItemCollection(this);
            // Variable owner-draw mode makes the base ListBox raise MeasureItem for each row,
            // which reaches the OnMeasureItem override below.
            base.DrawMode = DrawMode.OwnerDrawVariable;
            // Creates the components container that Dispose later releases.
            InitializeComponent();

            // With UserPaint the control's own OnPaint draws the whole surface, and the
            // double-buffering flags that follow keep the frequent Invalidate calls from mouse
            // moves from flickering.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // The rows are painted with translucent fills, so this skin colour shows through them.
            this.BackColor = SkinVariable.SoftBaseColor;
        }
        #endregion

        #region 属性原型
        /// <summary>
        /// 项目列表。
        /// </summary>
        [Localizable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [MergableProperty(false)]
        public AlListBoxItemCollection Items
        {
            get
            {
                return _items;
            }
        }

        /// <summary>
        /// Items hides the base property with the custom collection, so this gives code in the same
        /// assembly a way to reach the base ListBox collection.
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
        /// Paints in two phases: the selected row first, then a loop over all rows that draws every
        /// unselected row and lays a second highlight over the hovered one.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            //被选中
            if (this.SelectedItem != null)
            {
                // A black fill at alpha 20 over the whole rectangle of the selected row gives it a
                // slight darkening.
                Rectangle rect = this.GetItemRectangle(this.SelectedIndex);
                using (SolidBrush fill = new SolidBrush(Color.FromArgb(20, 0, 0, 0)))
                    g.FillRectangle(fill, rect);

                // The selected row shows its hover icon at natural size, 12 px from the left and a
                // quarter of ItemHeight down; with ItemHeight 40 the icon starts 10 px below the
                // top of the row.
                Image img = this.Items[this.SelectedIndex].Image_Hover;
                if (img != null)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                    g.DrawImage(img, new Rectangle(rect.X + 12, rect.Y + ItemHeight / 4, img.Size.Width, img.Size.Height));
                }
                Color col = Color.FromArgb(69,200,220);

                using (Font font = new System.Drawing.Font("微软雅黑", 12))
                using (Font boldFont = new System.Drawing.Font("微软雅黑", 12, System.Drawing.FontStyle.Bold))
                using (SolidBrush textBrush = new SolidBrush(col))
                {
                    // Text starts 60 px in and the "》" mark 170 px in, both a third of ItemHeight
                    // down with integer division; for ItemHeight 40 that is 13 px.
                    g.DrawString(this.Items[this.SelectedIndex].Text, font, textBrush, rect.Left + 40 + 20, rect.Top + ItemHeight / 3);
                    g.DrawString("》", boldFont, textBrush, rect.Left + 40 + 20 + 110, rect.Top + ItemHeight / 3);
                }
            }
            // Each row is handled independently, and the selected row fails the test below, so the
            // normal-state drawing does not cover the highlight drawn above.
            for (int i = 0; i < this.Items.Count; i++)
            {
                Rectangle rect = this.GetItemRectangle(i);
                AlListBoxItem item = this.Items[i];
                Image img = item.Image;
                Image hover = item.Image_Hover;

                string text = item.ToString();
                Color drawColor = Color.FromArgb(255, 255, 255);
                // This is a reference comparison between the collection's item and the base
                // control's SelectedItem.
                if (item != this.SelectedItem)
                {
                    Color col = Color.FromArgb(20, 216, 211, 211);
                    using (SolidBrush b = new SolidBrush(col))
                    {
                        // The fill is inset 1 px on the left, right and top; a row at
                        // (0,40,200,40) gets (1,41,198,39), which leaves a thin seam between rows.
                        g.FillRectangle(b, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 1));
                        if (img != null)
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            g.DrawImage(img, new Rectangle(rect.X + 12, rect.Y + ItemHeight / 4, img.Size.Width, img.Size.Height));
                        }
                        using (Font font = new System.Drawing.Font("微软雅黑", 12))
                        using (SolidBrush textBrush = new SolidBrush(drawColor))
                        {
                            g.DrawString(item.Text, font, textBrush, rect.Left + 40 + 20, rect.Top + ItemHeight / 3);
                            g.DrawString("》", font, textBrush, rect.Left + 40 + 20 + 110, rect.Top + ItemHeight / 3);
                        }
                    }
                }
                // The hovered row has already been drawn in its normal state above, so this second
                // fill stacks on the first one, and the accent-coloured text and hover icon are
                // drawn over the white text and normal icon.
                if (this.mouseitem == this.Items[i] && this.mouseitem != this.SelectedItem)
                {
                    drawColor = Color.FromArgb(69, 200, 220);
                    Color col = Color.FromArgb(20, 192, 224, 248); 
                    using (SolidBrush b = new SolidBrush(col))
                    {
                        g.FillRectangle(b, new Rectangle(rect.X + 1, rect.Y + 1, rect.Width - 2, rect.Height - 1));
                        if (hover != null)
                        {
                            g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                            g.DrawImage(hover, new Rectangle(rect.X + 12, rect.Y + ItemHeight / 4, hover.Size.Width, hover.Size.Height));
                        }
                        using (Font font = new System.Drawing.Font("微软雅黑", 12))
                        using (SolidBrush textBrush = new SolidBrush(drawColor))
                        {
                            g.DrawString(item.Text, font, textBrush, rect.Left + 40 + 20, rect.Top + ItemHeight / 3);
                            g.DrawString("》", font, textBrush, rect.Left + 40 + 20 + 110, rect.Top + ItemHeight / 3);
                        }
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
                AlListBoxItem item = this.Items[e.Index];
            }
            catch
            {
            }
        }
        #endregion

        #region 事件基础处理
        /// <summary>
        /// The whole control is invalidated because both the old and the new selected rows change
        /// how they look.
        /// </summary>
        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            this.Invalidate();
        }

        /// <summary>
        /// Hit-tests every row; invalidates only when the hovered item changes, not on every mouse
        /// movement. Below the last row nothing is hovered.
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
        /// Unlike OnMouseMove, this clears the hover and repaints even when nothing was hovered.
        /// </summary>
        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            this.mouseitem = null;
            this.Invalidate();
        }
        /// <summary>
        /// Only data that offers a string format gets the Move effect; any other drag shows the
        /// no-drop cursor.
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
        /// Handlers live in the inherited Events list under EventItemClick rather than in a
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
            // The entry is null when no handler has been added or all handlers have been removed,
            // hence the check before the call.
            EventHandler<ListBoxItemEventArgs> handler = (EventHandler<ListBoxItemEventArgs>)Events[EventItemClick];
            if (handler != null)
            {
                handler(this, e);
            }
        }
        /// <summary>
        /// Plain EventArgs carries no position, so the current cursor position is converted to
        /// client coordinates and tested against each row. Only the first row that contains it
        /// raises ItemClick, and a click below the last row raises nothing.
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
            // Releases the container that InitializeComponent created, then lets the base ListBox
            // clean up.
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
        /// The field initialiser runs before the constructor body, so the null set here is replaced
        /// by InitializeComponent during construction.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

    }
}
