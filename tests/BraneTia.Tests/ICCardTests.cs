/*
 * Exercises the IC card tool, the swipe dialog and the IC card settings against a card file named
 * in ICCARD_FILE, while ICCARD_READER picks or removes the reader. BlankCard empties that file.
 * Block reads one sixteen-byte block of it as hex, so tests can check what the forms wrote. The
 * forms do their reading after they are shown, so results are waited for through the label text or
 * Ui.LastMessage rather than read at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraneTia.ICCard;
using BraneTia.WinForms.UI;
using Xunit;

public class ICCardTests
{
    /// <summary>
    /// Puts a blank card (an empty card file) on the reader.
    /// </summary>
    private static string BlankCard()
    {
        string card = Path.Combine(Ui.TempFolder(), "card.bin");
        File.WriteAllBytes(card, new byte[0]);
        Environment.SetEnvironmentVariable("ICCARD_FILE", card);
        // Clearing ICCARD_READER restores the default reader after a test that set it to none.
        Environment.SetEnvironmentVariable("ICCARD_READER", null);
        return card;
    }

    private static string Block(string card, ICCardType type, int block)
    {
        // Blocks of the sensing card start at byte 0, while other types skip 32 bytes. For
        // example, block 2 of a contact card starts at 32 + 2 × 16 = 64.
        int offset = (type == ICCardType.感应式IC卡 ? 0 : 32) + block * 16;
        // Skip and Take accept a short file, so a block past its end reads as a shorter or empty
        // string.
        return string.Concat(File.ReadAllBytes(card).Skip(offset).Take(16).Select(b => b.ToString("X2")));
    }

    [Theory]
    [InlineData(ICCardType.感应式IC卡)]
    [InlineData(ICCardType.接触式IC卡_USB)]
    [InlineData(ICCardType.接触式IC卡_串口)]
    public void ToolIssuesReadsRefusesReissueAndInitialisesCards(ICCardType type)
    {
        string card = BlankCard();
        Ui.Run(() =>
        {
            ICCardTool tool = new ICCardTool { _ICCardType = type };
            tool.Show();
            Label result = Ui.Get<Label>(tool, "lblResult");
            TextBox number = Ui.Get<TextBox>(tool, "txtCardID");
            // A blank card is reported as not yet issued as soon as the tool opens.
            Assert.True(Ui.WaitFor(() => result.Text == "此卡还未进行发卡操作，请先发卡！"), result.Text);

            Ui.Click(tool, "btnRandomCard");
            // Issuing writes a random 16-digit number, which must begin block 1.
            Assert.True(Ui.WaitFor(() => result.Text == "卡号读取成功!" && number.Text.Length == 16), result.Text);
            string issued = number.Text;
            Assert.True(issued.All(char.IsDigit));
            Assert.StartsWith(issued, Block(card, type, 1));
            // Block 2 must begin with the current date written as yyyyMMdd digits.
            Assert.StartsWith(DateTime.Now.ToString("yyyyMMdd"), Block(card, type, 2));

            Ui.Click(tool, "btnRandomCard");
            Assert.True(Ui.WaitFor(() => result.Text == "对不起，此IC卡已执行发卡操作，请勿重复发卡。"), result.Text);

            // Initialising resets blocks 1 and 2 to all FF bytes and leaves the issued number in
            // block 3.
            Ui.Click(tool, "btnInitCard");
            Assert.True(Ui.WaitFor(() => result.Text == "此卡还未进行发卡操作，请先发卡！"), result.Text);
            Assert.Equal(new string('F', 32), Block(card, type, 1));
            Assert.Equal(new string('F', 32), Block(card, type, 2));
            Assert.StartsWith(issued, Block(card, type, 3));

            // Two characters are below the three-character minimum, so writing is refused with a
            // message.
            number.Text = "ab";
            Ui.Click(tool, "btnWriteCard");
            Assert.Equal("发卡卡号不能为空且最低设置3位数卡号！", Ui.LastMessage());
            // A number with letters may be written, and reading it back must return the same text.
            number.Text = "12F45";
            Ui.Click(tool, "btnWriteCard");
            Assert.True(Ui.WaitFor(() => result.Text == "卡号读取成功!" && number.Text == "12F45"), result.Text + " " + number.Text);

            // The key handler lets letters through but marks other characters as handled and shows
            // a message.
            KeyPressEventArgs letter = new KeyPressEventArgs('a');
            Ui.Call(tool, "txtCardID_KeyPress", number, letter);
            Assert.False(letter.Handled);
            KeyPressEventArgs sign = new KeyPressEventArgs('#');
            Ui.Call(tool, "txtCardID_KeyPress", number, sign);
            Assert.True(sign.Handled);
            Assert.Equal("只能输入数字或英文", Ui.LastMessage());
        });
    }

    [Fact]
    public void F2InThePageSwipesTheCardAndHandsItsNumberToThePage()
    {
        string card = BlankCard();
        // The card image is 32 prefix bytes and four blocks, all FF. Block 1 gets the number bytes
        // and block 2 gets four more bytes, so the card reads as issued.
        byte[] issued = Enumerable.Repeat((byte)0xFF, 32 + 64).ToArray();
        new byte[] { 0x66, 0x01, 0xF3, 0x45 }.CopyTo(issued, 32 + 16);
        new byte[] { 0x20, 0x26, 0x12, 0x13 }.CopyTo(issued, 32 + 32);
        File.WriteAllBytes(card, issued);
        Ui.Run(() =>
        {
            Page.Start();
            // With the card off and type -1, F2 must open no swipe dialog. The pump gives any such
            // dialog time to appear.
            Ui.Settings("IsEnableICCard", "0", "ICCardType", "-1");
            Ui.Call(Page.View, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Ui.Pump(300);
            Assert.Empty(Application.OpenForms.OfType<ICCardMgr>());

            Ui.Settings("IsEnableICCard", "1", "ICCardType", "1");
            Ui.Call(Page.View, "OnKeyDown", new KeyEventArgs(Keys.F2));
            // With type 1, F2 opens the swipe dialog. It passes block 1 to ICCardReaded as hex,
            // 6601F345, without the FF bytes that follow in the block.
            Assert.True(Ui.WaitFor(() => Page.Scripts.Contains("ICCardReaded('6601F345')")), Page.Scripts);
            // The dialog closes itself after handing over the number.
            Assert.True(Ui.WaitFor(() => !Application.OpenForms.OfType<ICCardMgr>().Any()));
        });
    }

    [Fact]
    public void SwipeDialogReportsUnissuedCardMissingReaderAndWrongPassword()
    {
        string card = BlankCard();
        Ui.Run(() =>
        {
            // M1 reads the same empty file, so it also reports an unissued card.
            ICCardMgr blank = new ICCardMgr { _ICCardType = ICCardType.M1 };
            blank.Show();
            Label result = Ui.Get<Label>(blank, "label_Result");
            Assert.True(Ui.WaitFor(() => result.Text == "此卡还未进行发卡操作，请先发卡！"), result.Text);
            blank.Close();

            // The image is 266 bytes, with 3 at byte 256 and three set bytes after it. The serial
            // contact card must report a password failure, and byte 256 must end lower than 3.
            byte[] locked = Enumerable.Repeat((byte)0xFF, 266).ToArray();
            locked[256] = 3;
            new byte[] { 0x11, 0x22, 0x33 }.CopyTo(locked, 257);
            File.WriteAllBytes(card, locked);
            ICCardMgr serial = new ICCardMgr { _ICCardType = ICCardType.接触式IC卡_串口 };
            serial.Show();
            result = Ui.Get<Label>(serial, "label_Result");
            Assert.True(Ui.WaitFor(() => result.Text == "密码验证失败，请重试！"), result.Text);
            serial.Close();
            Assert.True(File.ReadAllBytes(card)[256] < 3);

            // With the reader set to none, the dialog shows its message and then closes itself.
            Environment.SetEnvironmentVariable("ICCARD_READER", "none");
            ICCardMgr absent = new ICCardMgr { _ICCardType = ICCardType.Card_4442_U };
            absent.Show();
            Assert.True(Ui.WaitFor(() => absent.IsDisposed || !absent.Visible));
            Assert.StartsWith("未检测到正确的IC卡设备", Ui.LastMessage());
            Environment.SetEnvironmentVariable("ICCARD_READER", null);
        });
    }

    [Fact]
    public void ICCardSettingSavesAndShowsTheReaderTypeAndMinusOneWhenOff()
    {
        Ui.Run(() =>
        {
            ICCardSetting setting = new ICCardSetting();
            setting.Show();
            // Enabled with index 2 saves "1" and "2". Once disabled, the type is saved as "-1"
            // whatever index is selected.
            Ui.Get<CheckBox>(setting, "cbxEnableIcCard").Checked = true;
            Ui.Get<ComboBox>(setting, "cbxICCardType").SelectedIndex = 2;
            Ui.Click(setting, "btnOK");
            Assert.Equal("1", Ui.Setting("IsEnableICCard"));
            Assert.Equal("2", Ui.Setting("ICCardType"));

            ICCardSetting again = new ICCardSetting();
            again.Show();
            Assert.True(Ui.Get<CheckBox>(again, "cbxEnableIcCard").Checked);
            Assert.Equal(2, Ui.Get<ComboBox>(again, "cbxICCardType").SelectedIndex);
            Ui.Get<CheckBox>(again, "cbxEnableIcCard").Checked = false;
            Ui.Click(again, "btnOK");
            Assert.Equal("0", Ui.Setting("IsEnableICCard"));
            Assert.Equal("-1", Ui.Setting("ICCardType"));
        });
    }
}
