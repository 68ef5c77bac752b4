using System.Windows.Forms;

namespace TorbeRo.DalriNor
{
    public enum GroupBoxBorderStyle { Single }

    /// <summary>
    /// 分组框：单线边框
    /// </summary>
    public class AlGroupBox : GroupBox
    {
        public GroupBoxBorderStyle BorderStyle { get; set; }
    }
}
