/*
 * Drives the AutoUpdate form end to end: each test stages files in update/ beside the test
 * binaries, writes a list.xml mapping each File there to a Local path under the program folder,
 * opens the form and reads back its message and exit button caption. The success test also checks
 * the copied files, the mark of a compiled setup program, an emptied update/, two settings and a
 * newly started main program. The theory expects refusals, and Clean runs before and after staging
 * so leftovers cannot leak between runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

/// <summary>
/// AutoUpdate.exe applies update/list.xml beside the programs (the tests run in their folder).
/// </summary>
public class AutoUpdaterTests
{
    private static readonly string AppDir = AppDomain.CurrentDomain.BaseDirectory;
    private static readonly string UpdateDir = Path.Combine(AppDir, "update");

    /// <summary>
    /// A setup program that leaves a mark beside itself and prints the given text.
    /// </summary>
    public static void BuildSetup(string exe, string printed)
    {
        // The compiled program writes setup-ran.txt into the folder it runs from, so finding that
        // mark in AppDir rather than in update/ shows the updater ran the copy at its Local path.
        string source = Path.Combine(Ui.TempFolder(), "setup.cs");
        File.WriteAllText(source, "class Setup { static void Main() { System.IO.File.WriteAllText(System.AppDomain.CurrentDomain.BaseDirectory + \"setup-ran.txt\", \"1\"); System.Console.WriteLine(\"" + printed + "\"); } }");
        // The exit code of mcs is not read; a failed compile is caught by the existence check
        // below, and Clean has already removed any older setup.exe.
        using (Process mcs = Process.Start(new ProcessStartInfo("mcs", "-out:\"" + exe + "\" \"" + source + "\"") { UseShellExecute = false }))
            mcs.WaitForExit();
        Assert.True(File.Exists(exe), "mcs did not build the setup program");
    }

    /// <summary>
    /// Returns the message label and exit button caption joined by |, the form every test compares:
    /// 恭喜，您的软件已经升级到最新版本！|启动软件 on success, or an error text ending in |退出更新 on refusal.
    /// </summary>
    private static string RunUpdate(string listXml)
    {
        File.WriteAllText(Path.Combine(UpdateDir, "list.xml"), listXml);
        string message = null;
        Ui.Run(() =>
        {
            AutoUpdate.Update form = new AutoUpdate.Update();
            form.Show();
            Label label = Ui.Get<Label>(form, "label_msg");
            Ui.WaitFor(() => label.Text != "正在执行更新程序，请稍候……", 15000);
            message = label.Text + "|" + Ui.Get<Button>(form, "Button_Exit").Text;
            Ui.WaitFor(() => Directory.GetFiles(UpdateDir).Length == 0, 3000);
        });
        return message;
    }

    private static void Clean()
    {
        // Deletes every path the tests place in AppDir and recreates update/ empty, so a run that
        // failed halfway cannot feed stale files to the next one.
        foreach (string path in new[] { "updtest", "updtest-top.txt", "setup-ran.txt", "updtest-setup.exe" })
        {
            string full = Path.Combine(AppDir, path);
            if (Directory.Exists(full)) Directory.Delete(full, true);
            if (File.Exists(full)) File.Delete(full);
        }
        if (Directory.Exists(UpdateDir)) Directory.Delete(UpdateDir, true);
        Directory.CreateDirectory(UpdateDir);
    }

    [Fact]
    public void UpdatePutsFilesInPlaceRunsSetupClearsUpdateAndStartsTheMainProgram()
    {
        Clean();
        File.WriteAllText(Path.Combine(UpdateDir, "top.txt"), "top");
        File.WriteAllText(Path.Combine(UpdateDir, "data.txt"), "data");
        BuildSetup(Path.Combine(UpdateDir, "setup.exe"), "已完成");
        // The second Local uses backslashes and two folders that do not exist yet. The assertion
        // below reads it as updtest/sub/data.txt, so the updater has to create the folders and map
        // the separators.
        string message = RunUpdate("<root><item File=\"top.txt\" Local=\"updtest-top.txt\"/><item File=\"data.txt\" Local=\"updtest\\sub\\data.txt\"/>"
            + "<item File=\"setup.exe\" Local=\"updtest-setup.exe\" IsUpdate=\"1\"/></root>");

        Assert.Equal("恭喜，您的软件已经升级到最新版本！|启动软件", message);
        Assert.Equal("top", File.ReadAllText(Path.Combine(AppDir, "updtest-top.txt")));
        Assert.Equal("data", File.ReadAllText(Path.Combine(AppDir, "updtest", "sub", "data.txt")));
        Assert.True(File.Exists(Path.Combine(AppDir, "setup-ran.txt")));
        Assert.Empty(Directory.GetFiles(UpdateDir));

        // Counting first lets a process started by this test be told apart from main programs that
        // were already running.
        int before = MainPrograms().Length;
        Ui.Run(() =>
        {
            File.WriteAllText(Path.Combine(UpdateDir, "list.xml"), "<root/>");
            AutoUpdate.Update form = new AutoUpdate.Update();
            form.Show();
            Button exit = Ui.Get<Button>(form, "Button_Exit");
            Assert.True(Ui.WaitFor(() => exit.Text == "启动软件", 15000));
            exit.PerformClick();
        });
        // The update thread clears update/ after the click; the folder is removed only once it has.
        Assert.True(Ui.WaitFor(() => Directory.GetFiles(UpdateDir).Length == 0, 3000));
        Assert.Equal("1", Ui.Setting("up"));
        Assert.Equal("1", Ui.Setting("upInfo"));
        Assert.True(Ui.WaitFor(() => MainPrograms().Length > before, 5000), "main program not started");
        foreach (int pid in MainPrograms())
            Process.GetProcessById(pid).Kill();
        Clean();
    }

    /// <summary>
    /// Processes running BraneTia.WinForms.UI.exe.
    /// </summary>
    public static int[] MainPrograms()
    {
        // Scans the numeric /proc entries and looks for the program name in each cmdline, whose
        // arguments are NUL-separated; a process that ends or cannot be read during the scan is
        // skipped.
        return Directory.GetDirectories("/proc").Select(Path.GetFileName).Where(d => d.All(char.IsDigit)).Where(pid =>
        {
            try { return File.ReadAllText("/proc/" + pid + "/cmdline").Contains("BraneTia.WinForms.UI.exe"); }
            catch (IOException) { return false; }
            catch (UnauthorizedAccessException) { return false; }
        }).Select(int.Parse).ToArray();
    }

    /// <summary>
    /// Both rows stage top.txt and a setup that prints 失败 instead of 已完成. The first row lists that
    /// setup to run; the second points a Local path one level above the program folder.
    /// </summary>
    [Theory]
    [InlineData("<item File=\"setup.exe\" Local=\"updtest-setup.exe\" IsUpdate=\"1\"/>", "自动更新文件执行失败")]
    [InlineData("<item File=\"top.txt\" Local=\"../updtest-top.txt\"/>", "更新文件路径无效：../updtest-top.txt")]
    public void SetupThatDoesNotFinishAndPathsLeavingTheFolderAreRefused(string item, string error)
    {
        Clean();
        File.WriteAllText(Path.Combine(UpdateDir, "top.txt"), "top");
        BuildSetup(Path.Combine(UpdateDir, "setup.exe"), "失败");
        string message = RunUpdate("<root>" + item + "</root>");
        Assert.StartsWith(error, message);
        Assert.EndsWith("|退出更新", message);
        Assert.False(File.Exists(Path.Combine(AppDir, "..", "updtest-top.txt")));
        Clean();
    }

    [Fact]
    public void WithoutArgumentTheUpdaterRefusesToStart()
    {
        Ui.Run(() =>
        {
            // Program.Main is non-public, so it is found by reflection and called in this process
            // with an empty argument array.
            MethodInfo main = typeof(AutoUpdate.Update).Assembly.GetType("AutoUpdate.Program").GetMethod("Main", BindingFlags.Static | BindingFlags.NonPublic);
            main.Invoke(null, new object[] { new string[0] });
            Assert.Equal("参数错误！", Ui.LastMessage());
            Assert.Empty(Application.OpenForms.OfType<AutoUpdate.Update>());
        });
    }
}
