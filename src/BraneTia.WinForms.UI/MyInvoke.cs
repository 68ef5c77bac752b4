using System.Windows.Forms;

namespace BraneTia.WinForms.UI
{
    /// <param name="percent">进度</param>
    /// <param name="index">当前单据进度</param>
    public delegate void MyInvoke(float percent, int index);
}
