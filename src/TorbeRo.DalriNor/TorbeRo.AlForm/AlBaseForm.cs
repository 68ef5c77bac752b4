using System.Drawing;
using System.Windows.Forms;

namespace TorbeRo.AlForm
{
    /// <summary>
    /// 窗体基类：白底的固定边框窗体
    /// </summary>
    public class AlBaseForm : Form
    {
        public AlBaseForm()
        {
            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
        }
    }
}
