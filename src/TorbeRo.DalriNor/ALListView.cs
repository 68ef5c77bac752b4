/*
 * Turns on double-buffered painting for a standard ListView and applies it with UpdateStyles to
 * reduce flicker.
 */
using System.Windows.Forms;

namespace TorbeRo.DalriNor
{
    public class AlListView : ListView
    {
        public AlListView()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
            this.UpdateStyles();
        }
    }
}
