using System.Windows.Forms;

namespace TorbeRo.DalriNor
{
    /// <summary>
    /// 按钮：允许透明背景色
    /// </summary>
    public class AlButton : Button
    {
        public AlButton()
        {
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        }
    }
}
