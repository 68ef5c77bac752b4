/*
 * Drives the customer display and caller ID from end to end. Each test writes settings through Ui,
 * runs the page or a settings form on the UI thread, and then checks one of two things: the lines
 * the display device wrote to a text file, or the scripts that reached the page. DisplayAfter
 * deletes that file first, so only the lines of its own run are read. Tests that expect display
 * output wait for a count of close lines, because every display exchange ends with one.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraneTia.WinForms.UI;
using Xunit;

public class DeviceTests
{
    /// <summary>
    /// This is a relative path, so it resolves against the working directory of the test process.
    /// </summary>
    private const string DisplayFile = "customer_display.txt";

    private static string[] DisplayAfter(System.Action action)
    {
        // Deleting the file first keeps lines from an earlier run out of the counts. File.Delete
        // does nothing when the file is absent.
        File.Delete(DisplayFile);
        Ui.Run(action);
        // A run that writes nothing gives an empty array, and the display-off check relies on
        // that.
        return File.Exists(DisplayFile) ? File.ReadAllLines(DisplayFile) : new string[0];
    }

    [Fact]
    public void PageShowsTheAmountWithTheLampOfItsTypeOnlyWhileTheDisplayIsOn()
    {
        // Settings takes alternating name and value arguments. The stored port here is /dev/ttyS0,
        // yet the assertions below expect each call to open COM0.
        Ui.Settings("IsStarDisplay", "open", "DisplayPortNumber", "/dev/ttyS0");
        string[] shown = DisplayAfter(() =>
        {
            Page.Start();
            // Types 1, 2, 3, 4 and 0 are sent in that order. The lamp assertion expects total,
            // price, receive, change and clear in the same order, which fixes the lamp for each
            // type.
            foreach (int type in new[] { 1, 2, 3, 4, 0 })
                Page.Call("Display(\"12.5\", " + type + ")");
            // Each display call ends with a close line, so five closes mean all five calls have
            // finished before the file is read.
            Ui.WaitFor(() => File.Exists(DisplayFile) && File.ReadAllLines(DisplayFile).Count(l => l == "close") == 5);
        });
        Assert.Equal(new[] { "total", "price", "receive", "change", "clear" }, shown.Where(l => l.StartsWith("lamp ")).Select(l => l.Substring(5)));
        Assert.Equal(5, shown.Count(l => l == "show 12.5"));
        Assert.Equal(5, shown.Count(l => l == "open COM0"));

        // With the display off, a later showMessage acts as a marker. Once its message shows, the
        // Display call queued before it has been handled, and the file must still be empty.
        Ui.Settings("IsStarDisplay", "close");
        string[] off = DisplayAfter(() =>
        {
            Page.Start();
            Page.Call("Display(\"9\", 1)");
            Page.Call("showMessage(\"after\")");
            Ui.WaitFor(() => Ui.LastMessage() == "after");
        });
        Assert.Empty(off);
    }

    [Fact]
    public void DisplaySettingRefusesOkWithoutPortThenTestsAndSavesTheFirstListedPort()
    {
        Ui.Settings("IsStarDisplay", "close", "DisplayPortNumber", "");
        string listed = null;
        string[] shown = DisplayAfter(() =>
        {
            DisplaySetting form = new DisplaySetting();
            form.Show();
            CheckBox on = Ui.Get<CheckBox>(form, "ckIsStar");
            ComboBox port = Ui.Get<ComboBox>(form, "cbPort");
            Assert.False(on.Checked);
            on.Checked = true;
            port.SelectedIndex = 0;
            Ui.Click(form, "btnOK");
            // OK with index 0 selected is refused with the port prompt, and the stored switch
            // stays closed. So the first entry of cbPort is not a usable port.
            Assert.Equal("请选择端口号", Ui.LastMessage());
            Assert.Equal("close", Ui.Setting("IsStarDisplay"));

            // Index 1 is therefore the first listed port. Without one, the test fails here with a
            // message.
            Assert.True(port.Items.Count > 1, "no serial port listed");
            port.SelectedIndex = 1;
            listed = (string)port.SelectedItem;
            Ui.Get<TextBox>(form, "txtTest").Text = "12.5";
            // The test output expected below uses the price lamp (the lamp that type 2 gives
            // through the page) and opens the port chosen in cbPort.
            Ui.Get<ComboBox>(form, "cbTestPort").SelectedIndex = 2;
            Ui.Click(form, "btnTest");
            Ui.Click(form, "btnOK");
            Assert.True(form.IsDisposed || !form.Visible);
            Assert.Equal("open", Ui.Setting("IsStarDisplay"));
            Assert.Equal(listed, Ui.Setting("DisplayPortNumber"));

            DisplaySetting again = new DisplaySetting();
            again.Show();
            Assert.True(Ui.Get<CheckBox>(again, "ckIsStar").Checked);
            Assert.Equal(listed, Ui.Get<ComboBox>(again, "cbPort").SelectedItem);

            Page.Start();
            Page.Call("Display(\"36.8\", 1)");
            // Two closes are expected: one from the Test button and one from the page's Display
            // call, which goes to the saved port.
            Ui.WaitFor(() => File.ReadAllLines(DisplayFile).Count(l => l == "close") == 2);
        });
        // The expected open line uses the trailing digits of the listed name. For example,
        // /dev/ttyS1 gives "open COM1".
        string open = "open COM" + System.Text.RegularExpressions.Regex.Match(listed, @"\d+$").Value;
        Assert.Equal(new[] { open, "clear", "lamp price", "show 12.5", "close", open, "clear", "lamp total", "show 36.8", "close" }, shown);
    }

    [Fact]
    public void CallerIdReachesThePageFloatPanel()
    {
        Ui.Run(() =>
        {
            Page.Start();
            // Events go to the file Page passes to the program in CALLERID_EVENTS. The first
            // number loses its leading zero in the page call, while the second keeps it. Rings are
            // counted: the second ring of the second call gives 2. Pickup gives 801, hangup 901
            // and ring-off 902.
            File.AppendAllText(Page.CallerIdEvents, "phone 013800138000\nring\npickup\nhangup\nphone 01088886666\nring\nring\nringoff\n");
            string[] expected =
            {
                "CreateCallMessageFloatPanel('13800138000',1)", "CreateCallMessageFloatPanel('13800138000',801)",
                "CreateCallMessageFloatPanel('13800138000',901)", "CreateCallMessageFloatPanel('01088886666',1)",
                "CreateCallMessageFloatPanel('01088886666',2)", "CreateCallMessageFloatPanel('01088886666',902)"
            };
            // Waiting for the last expected call first means every event has been handled before
            // the order is checked.
            Assert.True(Ui.WaitFor(() => Page.Scripts.Contains(expected.Last())), Page.Scripts);
            int at = -1;
            foreach (string call in expected)
            {
                // Each call is searched only after the previous match, so the calls must appear in
                // this order. IndexOf returns -1 for a missing call, which fails the next > at
                // check.
                int next = Page.Scripts.IndexOf(call, at + 1, System.StringComparison.Ordinal);
                Assert.True(next > at, call + " missing or out of order");
                at = next;
            }
        });
    }

    [Fact]
    public void MissingCallerIdBoxIsReported()
    {
        // The value none for CALLERID_DEVICE makes the caller-ID device fail to open when
        // CallMessage is shown. The variable is cleared afterwards.
        Environment.SetEnvironmentVariable("CALLERID_DEVICE", "none");
        Ui.Run(() =>
        {
            new CallMessage().Show();
            Assert.True(Ui.WaitFor(() => Ui.LastMessage() == "来电设备打开失败！"), Ui.LastMessage());
        });
        Environment.SetEnvironmentVariable("CALLERID_DEVICE", null);
    }
}
