/*
 * Starts a Python stub of the update service and runs the main program and the AutoUpdate form
 * against it, covering the version check at start, the download of every file together with
 * list.xml, the messages shown when the server is down or the update log is missing, and the
 * refusal of a file name that leads out of the update folder. UpdateServer builds a temporary data
 * folder and starts the stub. It then polls the port until it accepts connections, and it collects
 * the stub's stderr, which the tests search for the requests made. Every server binds the same
 * fixed port, so the tests depend on the assembly's disabled parallelization.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using BraneTia.WinForms.UI;
using Xunit;

/// <summary>
/// The update service stand-in on 127.0.0.1:8765 (the port in the program's .config), serving a
/// data folder with the given versions of the product.
/// </summary>
class UpdateServer : IDisposable
{
    private readonly Process _process;
    /// <summary>
    /// Lines are appended from the process's asynchronous stderr reader, so both writing and
    /// reading take the lock.
    /// </summary>
    private readonly StringBuilder _log = new StringBuilder();
    public readonly string Data = Ui.TempFolder();

    public UpdateServer(params string[] versions)
    {
        // Written at the top of the data folder, not per version; tests delete it to make fetching
        // the log fail.
        File.WriteAllText(Path.Combine(Data, "updateLog_BraneTia.txt"), "1.0.0.2：会员积分兑换");
        foreach (string version in versions)
        {
            string folder = Path.Combine(Data, "BraneTia", version);
            Directory.CreateDirectory(Path.Combine(folder, "sub"));
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "readme " + version);
            File.WriteAllText(Path.Combine(folder, "empty.txt"), "");
            // A 20000-byte file and the zero-length empty.txt let the download test check exact
            // sizes after transfer.
            File.WriteAllText(Path.Combine(folder, "sub", "x.txt"), new string('x', 20000));
            File.WriteAllBytes(Path.Combine(folder, "setup.exe"), new byte[] { 1, 2, 3 });
        }
        // The script path is relative to the working directory; the port argument must match the
        // address polled below.
        ProcessStartInfo info = new ProcessStartInfo("python3", "../stubs/update-server/update_server.py 8765 " + Data) { UseShellExecute = false, RedirectStandardError = true };
        _process = Process.Start(info);
        // The handler is attached before BeginErrorReadLine so no early line is missed.
        _process.ErrorDataReceived += (s, e) => { lock (_log) _log.AppendLine(e.Data); };
        _process.BeginErrorReadLine();
        // Opens a TCP connection every pass, up to 5000 ms; WaitFor pumps messages between tries.
        Assert.True(Ui.WaitFor(() =>
        {
            try { using (new TcpClient("127.0.0.1", 8765)) return true; }
            catch (SocketException) { return false; }
        }, 5000), "update server did not start");
    }

    public string Log
    {
        get { lock (_log) return _log.ToString(); }
    }

    public void Dispose()
    {
        if (!_process.HasExited)
            _process.Kill();
        // Waiting for exit keeps the old process from still holding the port when the next server
        // starts.
        _process.WaitForExit();
    }
}

public class UpdateTests
{
    /// <summary>
    /// Case one serves a newer version and expects the log fetch and two service POSTs. Case two
    /// serves an older one and expects one POST and no fetch. Case three is newer but has no log
    /// file, and the program must still keep running.
    /// </summary>
    [Theory]
    [InlineData("1.0.0.2", true, true)]
    [InlineData("0.9.9.9", false, true)]
    [InlineData("1.0.0.2", true, false)]
    public void MainProgramChecksForANewerVersionAtStart(string served, bool newer, bool withLog)
    {
        // The company code is stored DES-encrypted in the config section of the settings file.
        Ui.Settings("CompCode", BraneTia.Common.DESEncryptHelper.Encrypt("demo01", "CHANGEME"));
        using (UpdateServer server = new UpdateServer(served))
        {
            if (!withLog)
                File.Delete(Path.Combine(server.Data, "updateLog_BraneTia.txt"));
            ProcessStartInfo info = new ProcessStartInfo("mono", "BraneTia.WinForms.UI.exe") { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true };
            using (Process main = Process.Start(info))
            {
                // Waits for the request that ends the check: the log fetch when newer, otherwise
                // the service POST. The result is ignored because the asserts below decide.
                Ui.WaitFor(() => server.Log.Contains(newer ? "GET /AutoUpdate/updateLog_BraneTia.txt" : "POST /Service.asmx"), 15000);
                // Gives the program time to react, and possibly exit, before HasExited is read.
                Ui.Pump(1500);
                // A failed check leaves the program running.
                Assert.False(main.HasExited);
                main.Kill();
                Assert.Equal(newer, server.Log.Contains("GET /AutoUpdate/updateLog_BraneTia.txt"));
                Assert.Equal(newer ? 2 : 1, server.Log.Split('\n').Count(l => l.Contains("POST /Service.asmx")));
            }
        }
    }

    [Fact]
    public void UpdateDialogShowsTheVersionAndLogAndDownloadsEveryFileWithTheList()
    {
        // Cleared first so that list.xml and the files checked come only from this run.
        string updateDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "update");
        if (Directory.Exists(updateDir))
            Directory.Delete(updateDir, true);
        using (UpdateServer server = new UpdateServer("1.0.0.2"))
        {
            Ui.Run(() =>
            {
                SoftWebService service = new SoftWebService();
                BraneTia.WinForms.UI.AutoUpdate form = new BraneTia.WinForms.UI.AutoUpdate();
                form.netVersion = service.GetVersion();
                form.fileList = service.GetUpdateFiles();
                form.updateLog = service.GetUpdateLog();
                form.Show();
                Assert.Equal("1.0.0.2", Ui.Get<Label>(form, "label_Version1").Text);
                Assert.Equal("1.0.0.2：会员积分兑换", Ui.Get<RichTextBox>(form, "TextBox_log").Text);

                Button next = Ui.Get<Button>(form, "Button_Next");
                next.PerformClick();
                // The Next button turning into the install text, enabled, marks the end of the
                // download; the index of 4 matches the four files per version.
                Assert.True(Ui.WaitFor(() => next.Text == "安装更新" && next.Enabled, 15000));
                Assert.Equal("4", Ui.Get<Label>(form, "label_CurrentIndex").Text);
                Assert.Equal("100.00%", Ui.Get<Label>(form, "label_Percent").Text);
            });
            string list = File.ReadAllText(Path.Combine(updateDir, "list.xml"));
            Assert.Contains("<item File=\"readme.txt\" Local=\"readme.txt\" />", list);
            // sub/x.txt keeps its subfolder in Local, but the downloaded copy is checked directly
            // under update.
            Assert.Contains("<item File=\"x.txt\" Local=\"sub/x.txt\" />", list);
            Assert.Contains("<item File=\"setup.exe\" Local=\"setup.exe\" IsUpdate=\"1\"/>", list);
            Assert.Equal("readme 1.0.0.2", File.ReadAllText(Path.Combine(updateDir, "readme.txt")));
            Assert.Equal(0, new FileInfo(Path.Combine(updateDir, "empty.txt")).Length);
            Assert.Equal(20000, new FileInfo(Path.Combine(updateDir, "x.txt")).Length);
        }
        Directory.Delete(updateDir, true);
    }

    [Fact]
    public void WithTheServerDownTheUpdateCommandSaysAlreadyLatestAndAFailedCheckIsShown()
    {
        Ui.Run(() =>
        {
            BraneTia.WinForms.UI.AutoUpdate form = new BraneTia.WinForms.UI.AutoUpdate();
            form.Show();
            Label message = Ui.Get<Label>(form, "label_Msg");
            Assert.True(Ui.WaitFor(() => message.Text == "当前已是最新版本，无需更新。", 10000), message.Text);
        });
        using (UpdateServer server = new UpdateServer("1.0.0.2"))
        {
            // With the log gone, the check fails even though the server answers.
            File.Delete(Path.Combine(server.Data, "updateLog_BraneTia.txt"));
            Ui.Run(() =>
            {
                BraneTia.WinForms.UI.AutoUpdate form = new BraneTia.WinForms.UI.AutoUpdate();
                form.Show();
                Label message = Ui.Get<Label>(form, "label_Msg");
                Assert.True(Ui.WaitFor(() => message.Text == "检查更新失败，请稍后重试。", 10000), message.Text);
            });
        }
    }

    [Fact]
    public void DownloadedFileNameLeadingOutOfUpdateIsRefused()
    {
        string appDir = AppDomain.CurrentDomain.BaseDirectory;
        using (UpdateServer server = new UpdateServer("1.0.0.2"))
        {
            Ui.Run(() =>
            {
                BraneTia.WinForms.UI.AutoUpdate form = new BraneTia.WinForms.UI.AutoUpdate();
                form.netVersion = new[] { "1.0.0.2" };
                form.fileList = new List<TempFileInfo>
                {
                    new TempFileInfo { FileUrl = "http://127.0.0.1:8765/files/BraneTia/1.0.0.2/readme.txt", FileName = "..\\escaped.txt", LocalPath = "escaped.txt" }
                };
                form.Show();
                Ui.Get<Button>(form, "Button_Next").PerformClick();
                Assert.True(Ui.WaitFor(() => Ui.LastMessage() == "数据写入失败，请重试。", 10000), Ui.LastMessage());
            });
        }
        // Nothing may land in the output folder above update.
        Assert.False(File.Exists(Path.Combine(appDir, "escaped.txt")));
        Directory.Delete(Path.Combine(appDir, "update"), true);
    }
}
