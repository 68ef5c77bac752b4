/*
 * Entry point that loads CEF, lets it run this executable as a sub-process when asked, and
 * otherwise initializes CEF, runs MainForm and shuts CEF down afterwards.
 */
using System;
using System.Windows.Forms;

using Xilium.CefGlue;


namespace BraneTia.WinForms.UI
{
    static class Program
    {

        [STAThreadAttribute]
        static int Main(string[] args)
        {
            try
            {

                // Load failures map to exit codes 1 (missing native library), 2 (CEF runtime
                // error) and 3 (anything else).
                CefRuntime.Load();
            }
            catch (DllNotFoundException dllex)
            {
                MessageBox.Show(dllex.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 1;
            }
            catch (CefRuntimeException execef)
            {
                MessageBox.Show(execef.Message, "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 2;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return 3;
            }

            var mainArgs = new CefMainArgs(args);
            var app = new CefWebApp();

            // This returns -1 in the browser process; in a sub-process its exit code is returned
            // straight away.
            var exitCode = CefRuntime.ExecuteProcess(mainArgs, app);
            Console.WriteLine("CefRuntime.ExecuteProcess() returns {0}", exitCode);

            if (exitCode != -1)
                return exitCode;

            // 启动主线程消息泵.
            var cefSettings = new CefSettings
            {
                SingleProcess = false,
                MultiThreadedMessageLoop = false,
                LogSeverity = CefLogSeverity.Disable,
                LogFile = "LuckCef.log"
            };

            CefRuntime.Initialize(mainArgs, cefSettings, app);

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // With MultiThreadedMessageLoop off, CEF work is pumped from the WinForms Idle event.
            if (!cefSettings.MultiThreadedMessageLoop)
            {
                Application.Idle += (sender, e) => CefRuntime.DoMessageLoopWork();
            }


            Application.Run(new MainForm());
            CefRuntime.Shutdown();

            return 0;
        }
    }
}
