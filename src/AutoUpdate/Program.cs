/*
 * Shows the update form on a single-threaded apartment UI thread, but only when at least one
 * command-line argument is given; with none it shows an error box and exits.
 */
using System;
using System.Windows.Forms;

namespace AutoUpdate
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (null == args || args.Length < 1)
            {
                MessageBox.Show("参数错误！");
                return;
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Update());
        }
    }
}
