/*
 * Holds one row of ALListBox: display text, an icon for the normal state, an icon for hovered and
 * selected states, and a free-form tag. ALListBox reads Text and both images when it paints, and
 * ToString returns the text. Dispose only drops the references and does not dispose the images
 * themselves.
 */
using System;
using System.ComponentModel;
using System.Drawing;
namespace TorbeRo.DalriNor.ALListBox
{
    /// <summary>
    /// 定义 ALListBox 的项目。
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class AlListBoxItem : IDisposable
    {
        #region
        /// <summary>
        /// Starts as an empty string, so an item built with the parameterless constructor returns
        /// "" from ToString rather than null.
        /// </summary>
        private String _text = "";
        /// <summary>
        /// Drawn at its natural pixel size in rows that are neither selected nor hovered; a null
        /// value means no icon is drawn.
        /// </summary>
        private Image _image;
        /// <summary>
        /// Used both for the selected row and for the hovered row, and skipped when null.
        /// </summary>
        private Image _image_hover;
        private object _tag;
        /// <summary>
        /// 构造 ALListBoxItem 对象。
        /// </summary>
        public AlListBoxItem()
        {
        }

        /// <summary>
        /// 使用指定文本初始化 ALListBoxItem 对象。
        /// </summary>
        /// <param name="text">指定显示文本。</param>
        /// <param name="image">显示图标。</param>
        /// <param name="image_hover">鼠标遍历时图标。</param>
        public AlListBoxItem(String text, Image image, Image image_hover)
        {
            // Values are stored exactly as passed: a null text is kept, and null images mean the
            // painter draws no icon.
            this._text = text;
            this._image = image;
            this._image_hover = image_hover;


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
            // Returns the stored text unchanged, including null if null was assigned.
            return _text;
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放与项目相关的资源。
        /// </summary>
        public void Dispose()
        {
            // The references are cleared without calling Dispose on the images, so images shared
            // with other items or forms stay usable.
            _image = null;
            _image_hover = null;
            _tag = null;
        }

        #endregion
    }
}
