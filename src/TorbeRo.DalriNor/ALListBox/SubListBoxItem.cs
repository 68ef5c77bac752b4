/*
 * Holds one row of SubListBox: text, a normal icon, a hover icon used for both selected and
 * hovered rows, and a free-form tag. SubListBox reads these values when it paints, and ToString
 * returns the text. Dispose clears the references without disposing the images.
 */
using System;
using System.ComponentModel;
using System.Drawing;
namespace TorbeRo.DalriNor.ALListBox
{
    /// <summary>
    /// 定义 SubListBox 的项目。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class SubListBoxItem : IDisposable
    {

        #region
        /// <summary>
        /// Starts empty, so an item built with the parameterless constructor shows no text and
        /// ToString returns "".
        /// </summary>
        private String _text = "";
        /// <summary>
        /// Drawn at its natural size for rows that are neither selected nor hovered; when it is
        /// null no icon is drawn.
        /// </summary>
        private Image _image;
        private object _tag;
        /// <summary>
        /// Shown when the row is selected or under the mouse; when it is null no icon is drawn.
        /// </summary>
        private Image _image_hover;
        /// <summary>
        /// 构造 SubListBoxItem 对象。
        /// </summary>
        public SubListBoxItem()
        {
        }

        /// <summary>
        /// 使用指定文本初始化 SubListBoxItem 对象。
        /// </summary>
        /// <param name="text">指定显示文本。</param>
        public SubListBoxItem(String text,Image image,Image hover)
        {
            // Values are stored as passed, with no null checks.
            this._text = text;
            this._image = image;
            this._image_hover = hover;
        }
        #endregion

        #region 属性原型

        /// <summary>
        /// 显示图标。
        /// </summary>
        [DefaultValue(typeof(Image), "null")]
        public Image Image
        {
            get
            {
                return _image;
            }
            set
            {
                _image = value;
            }
        }
        /// <summary>
        /// 鼠标遍历时图标。
        /// </summary>
        [DefaultValue(typeof(Image), "null")]
        public Image Image_Hover
        {
            get
            {
                return _image_hover;
            }
            set
            {
                _image_hover = value;
            }
        }
        /// <summary>
        /// 显示文本。
        /// </summary>
        public String Text
        {
            get
            {
                return this._text;
            }
            set
            {
                this._text = value;
            }
        }
        /// <summary>
        /// 与项目关联的用户定义的数据。
        /// </summary>
        [Localizable(false)]
        [Bindable(true)]
        [DefaultValue("")]
        [TypeConverter(typeof(StringConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object Tag
        {
            get
            {
                return _tag;
            }
            set
            {
                _tag = value;
            }
        }
        #endregion

        #region 公共方法

        /// <summary>
        /// 返回项目文本。
        /// </summary>
        /// <returns>一个 string，包含项目文本。</returns>
        public override string ToString()
        {
            // Returns the stored text unchanged, which can be null if null was assigned.
            return _text;
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放与项目相关的资源。
        /// </summary>
        public void Dispose()
        {
            // Dropping the references leaves the Image objects undisposed, so images shared with
            // other items stay valid.
            _image = null;
            _tag = null;
            _image_hover = null;
        }

        #endregion
    }
}
