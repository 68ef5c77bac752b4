/*
 * Checks the main window that Page starts: the address it shows, the company dialog that stores
 * its code encrypted, and the menu items that open each dialog. Menu looks for an item by text
 * among the top-level menus and their direct drop-down items; First throws when no text matches.
 * Ui.WithDialog runs the action that opens a dialog and passes that dialog to the check.
 */
using System.Linq;
using System.Windows.Forms;
using BraneTia.Common;
using BraneTia.WinForms.UI;
using Xunit;

public class MainWindowTests
{
    /// <summary>
    /// Only one level of drop-down items is searched, so a nested menu entry would not be found.
    /// </summary>
    private static ToolStripItem Menu(string text)
    {
        return Page.Main.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
            .SelectMany(m => new ToolStripItem[] { m }.Concat(m.DropDownItems.Cast<ToolStripItem>()))
            .First(i => i.Text == text);
    }

    [Fact]
    public void StartShowsTheSystemAddressAndCompanySettingSavesTheEncryptedCode()
    {
        Ui.Run(() =>
        {
            Page.Start();
            // Page.Start stores this same encrypted code, so the shown address must carry it as
            // its code value.
            string code = DESEncryptHelper.Encrypt("demo01", "CHANGEME");
            Assert.Equal("MainForm", Page.Main.Name);
            Assert.Contains("http://127.0.0.1:8080/pos/index?code=" + code, Page.View.Text);

            Ui.WithDialog<CompSetting>(() => Menu("企业设置").PerformClick(), dialog =>
            {
                TextBox text = Ui.Get<TextBox>(dialog, "txtCompCode");
                Assert.Equal("demo01", text.Text);
                // A single space counts as empty: the message shows and the stored code is left
                // unchanged.
                text.Text = " ";
                Ui.Click(dialog, "btnOK");
                Assert.Equal("企业代码不能为空", Ui.LastMessage());
                Assert.Equal(code, Ui.Setting("CompCode"));
                text.Text = "shop02";
                Ui.Click(dialog, "btnOK");
            });
            string saved = Ui.Setting("CompCode");
            // The stored value must be the encrypted form that decrypts back to the new code. The
            // view must then move to the address built from it.
            Assert.NotEqual("shop02", saved);
            Assert.Equal("shop02", DESEncryptHelper.Decrypt(saved, "CHANGEME"));
            Assert.True(Ui.WaitFor(() => Page.View.Text.Contains(ConfigHelper.GetSystemUrl(saved))));
        });
    }

    [Fact]
    public void WithoutCompanyCodeTheCompanySettingOpensFirst()
    {
        Ui.Run(() =>
        {
            Page.Start();
            // Clearing the code after Start makes a new MainForm open the company dialog when
            // shown. The pump gives it time to appear before the check cancels it.
            Ui.Settings("CompCode", "");
            MainForm main = new MainForm();
            Ui.WithDialog<CompSetting>(() => { main.Show(); Ui.Pump(300); }, dialog => Ui.Click(dialog, "btnCancel"));
            main.Dispose();
        });
    }

    [Theory]
    [InlineData("打印机设置", typeof(PrinterSetting))]
    [InlineData("客显设置", typeof(DisplaySetting))]
    [InlineData("IC卡设置", typeof(ICCardSetting))]
    [InlineData("检查更新", typeof(BraneTia.WinForms.UI.AutoUpdate))]
    public void MenuOpensItsDialog(string entry, System.Type dialogType)
    {
        Ui.Run(() =>
        {
            Page.Start();
            // WithDialog<Form> accepts any form, so the dialog's type is asserted separately.
            Ui.WithDialog<Form>(() => Menu(entry).PerformClick(), dialog => Assert.IsType(dialogType, dialog));
        });
    }

    [Fact]
    public void MenuOpensTheICCardToolWithTheReaderTypeFromTheSettings()
    {
        Ui.Settings("IsEnableICCard", "1", "ICCardType", "1");
        Ui.Run(() =>
        {
            Page.Start();
            // ICCardType "1" in settings must reach the tool as the USB contact reader.
            Ui.WithDialog<ICCardTool>(() => Menu("IC卡工具").PerformClick(), tool => Assert.Equal(BraneTia.ICCard.ICCardType.接触式IC卡_USB, tool._ICCardType));

            // IC cards off: the tool says there is no reader and closes, without an error on the UI thread.
            System.Exception error = null;
            // Any exception raised on the UI thread while the tool is shown is recorded. The
            // handler is removed as soon as Show returns.
            System.Threading.ThreadExceptionEventHandler record = (s, e) => error = e.Exception;
            Application.ThreadException += record;
            new ICCardTool { _ICCardType = BraneTia.ICCard.ICCardType.未启用 }.Show();
            Application.ThreadException -= record;
            Assert.StartsWith("未检测到正确的IC卡设备", Ui.LastMessage());
            Assert.Null(error);
            // The disabled tool must end with no visible ICCardTool left open.
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<ICCardTool>().Any(f => f.Visible)));
        });
    }

    [Fact]
    public void PageMessageBoxShowsTheText()
    {
        Ui.Run(() =>
        {
            Page.Start();
            Page.Call("showMessage(\"hello\")");
            Assert.True(Ui.WaitFor(() => Ui.LastMessage() == "hello"));
        });
    }
}
