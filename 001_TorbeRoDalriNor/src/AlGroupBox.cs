using System.Drawing;
using System.Windows.Forms;

namespace TorbeRo.DalriNor
{
    public enum GroupBoxBorderStyle { Single, None }

    /// <summary>
    /// 分组框：BorderStyle 为 None 时只画标题，不画边框
    /// </summary>
    public class AlGroupBox : GroupBox
    {
        private GroupBoxBorderStyle _borderStyle = GroupBoxBorderStyle.Single;

        public GroupBoxBorderStyle BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; this.Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (_borderStyle == GroupBoxBorderStyle.Single)
            {
                base.OnPaint(e);
                return;
            }
            using (SolidBrush b = new SolidBrush(this.ForeColor))
                e.Graphics.DrawString(this.Text, this.Font, b, 6, 0);
        }
    }
}
