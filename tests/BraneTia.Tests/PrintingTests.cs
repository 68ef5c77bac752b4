/*
 * Sends receipt JSON through the page's print call and reads the CUPS job it makes. PrintFromPage
 * notes the last spooled job number before printing, and Printout.After reads the job with the
 * next number. Each test writes the printer settings first, and the copies, paper width, logo and
 * footer options are checked against them. The type, data, printer name and end mark are also
 * checked in the program's dated error log. Further tests cover an empty receipt, a missing logo,
 * and the printer settings form saving and showing its values.
 */
using System.IO;
using System.Linq;
using Xunit;

public class PrintingTests
{
    /// <summary>
    /// One receipt's data with the fields of every print type.
    /// </summary>
    private const string Receipt = "{\"BillCode\":\"B2026121301\",\"CardID\":\"8800123\",\"CardName\":\"张三\",\"Money\":120.5,\"Point\":300,"
        + "\"TotalNumber\":2,\"TotalNum\":2,\"TotalMoney\":\"88.00\",\"PayMoney\":\"50\",\"GiveMoney\":\"5\",\"RealMoney\":\"55\","
        + "\"ExcNum\":1,\"ExcPoint\":100,\"StartPoint\":10,\"ChangePoint\":20,\"EndPoint\":30,\"OutShop\":\"一号店\",\"InShop\":\"二号店\","
        + "\"SupplierName\":\"供货商甲\",\"pBillCode\":\"P2026121301\",\"lBillCode\":\"L2026121301\",\"ShopTitle\":\"示例小店|欢迎光临\","
        + "\"Contact\":\"010-1234\",\"Footer\":\"谢谢惠顾\",\"Activity\":\"满百减十\",\"Remark\":\"备注内容\",\"CreateTime\":20261213120000,"
        + "\"MasterName\":\"收银员甲\",\"IsResting\":1,\"rows\":[ROW],\"rows1\":[ROW],\"rows2\":[ROW],\"rows3\":[ROW],\"rows4\":[ROW]}";
    /// <summary>
    /// One row carrying the field names of every row list, so each print type finds the columns it
    /// reads.
    /// </summary>
    private const string Row = "{\"Code\":\"A01\",\"Name\":\"拿铁咖啡\",\"GoodsName\":\"拿铁咖啡\",\"GiftName\":\"拿铁咖啡\",\"Qty\":\"2\","
        + "\"Price\":\"30.00\",\"Sum\":\"60.00\",\"Money\":\"60.00\",\"Number\":\"2\",\"GoodsPrice\":\"30.00\",\"ExcNum\":\"1\",\"ExcPoint\":\"100\","
        + "\"ReservedNumber\":\"5\",\"ReservedNumber1\":\"3\",\"ReservedNumber2\":\"2\",\"StartTime\":\"09:00\",\"EndTime\":\"10:00\"}";

    private static string Json
    {
        // Replace puts the same row into all five row lists of the receipt.
        get { return Receipt.Replace("ROW", Row); }
    }

    private static Printout PrintFromPage(string json, int type)
    {
        Printout printout = null;
        Ui.Run(() =>
        {
            Page.Start();
            // The last job number is read on the UI thread, just before the print call is queued.
            int job = Printout.LastJob();
            Page.Call("print('" + json + "', " + type + ")");
            // After waits only for the next job number, up to its default 15 seconds, and gives
            // null when nothing arrives.
            printout = Printout.After(job);
        });
        return printout;
    }

    [Theory]
    [InlineData(100, "会员充值", "赠送金额：5")]
    [InlineData(101, "会员充次", "拿铁咖啡")]
    [InlineData(102, "快速消费", "会员卡号：8800123")]
    [InlineData(103, "商品消费", "拿铁咖啡")]
    [InlineData(104, "商品消费（重打）", "拿铁咖啡")]
    [InlineData(105, "快速消费（重打）", "会员姓名：张三")]
    [InlineData(106, "会员退货", "拿铁咖啡")]
    [InlineData(107, "礼品兑换", "拿铁咖啡")]
    [InlineData(108, "商品进货", "供应商：供货商甲")]
    [InlineData(109, "商品退货", "拿铁咖啡")]
    [InlineData(110, "商品调拨", "调入店：二号店")]
    [InlineData(111, "库存盘点", "增溢30.0053单价库存报损30.0052")]
    [InlineData(200, "会员充值（重打）", "到账金额：55")]
    [InlineData(201, "会员充次（重打）", "拿铁咖啡")]
    [InlineData(300, "积分变动", "变动积分：20")]
    public void PagePrintsTheReceiptOfEachPrintType(int type, string title, string data)
    {
        // Print_CHK with every flag set keeps all footer option lines. PrinterSize 1 is the
        // narrower paper in the width test.
        Ui.Settings("PrinterName", "Receipt", "PrinterNumber", "1", "PrinterSize", "1", "Print_LOGO", "", "Print_CHK", "1,1,1,1,");
        Printout p = PrintFromPage(Json, type);
        Assert.NotNull(p);
        // The text has its white space removed, and the bar in ShopTitle does not appear in it, so
        // the two halves and the title run together.
        Assert.StartsWith("示例小店欢迎光临" + title, p.Text);
        // The reprint mark must appear exactly when the expected title has it.
        Assert.Equal(title.EndsWith("（重打）"), p.Text.Contains("（重打）"));
        Assert.Contains(data, p.Text);
        Assert.Contains("操作员：收银员甲", p.Text);
        Assert.Contains("谢谢惠顾", p.Text);
        // The log file is relative to the working directory and named with today's date. It must
        // hold the type followed by a newline, the JSON, the printer name, and end with the finish
        // mark.
        string log = File.ReadAllText("LogFiles/ErrorLog" + System.DateTime.Now.ToString("yyyyMMdd") + ".txt");
        Assert.Contains(type + "\n", log.Replace("\r", ""));
        Assert.Contains(Json, log);
        Assert.Contains("Receipt", log);
        Assert.EndsWith("打印结束", log.TrimEnd());
    }

    [Fact]
    public void CopiesWidthLogoAndFooterOptionsFollowThePrinterSettings()
    {
        Ui.Settings("PrinterName", "Receipt", "PrinterNumber", "1", "PrinterSize", "1", "Print_LOGO", "", "Print_CHK", "1,1,1,1,");
        Printout narrow = PrintFromPage(Json, 102);
        string logo = Path.Combine(Ui.TempFolder(), "logo.bmp");
        using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(40, 20))
            bmp.Save(logo, System.Drawing.Imaging.ImageFormat.Bmp);
        // The second print uses three copies, the wider size, a 40×20 logo and no footer options.
        Ui.Settings("PrinterNumber", "3", "PrinterSize", "2", "Print_LOGO", logo, "Print_CHK", "");
        Printout wide = PrintFromPage(Json, 102);

        Assert.Equal(1, narrow.Copies);
        Assert.Equal(3, wide.Copies);
        Assert.True(Width(wide) > Width(narrow), Width(wide) + " <= " + Width(narrow));
        // A logo shows up as an /ImageType entry in the PostScript, which only the print with a
        // logo has.
        Assert.DoesNotContain("/ImageType", narrow.PostScript);
        Assert.Contains("/ImageType", wide.PostScript);
        foreach (string option in new[] { "优惠活动", "备注：", "会员积分", "会员余额" })
        {
            Assert.Contains(option, narrow.Text);
            Assert.DoesNotContain(option, wide.Text);
        }
    }

    private static int Width(Printout p)
    {
        // Captures the first and third numbers of the %%BoundingBox line, the left and right x.
        // For example, "%%BoundingBox: 10 0 237 400" gives a width of 237 − 10 = 227.
        string[] box = System.Text.RegularExpressions.Regex.Match(p.PostScript, @"%%BoundingBox: (\d+) \d+ (\d+)").Groups.Cast<System.Text.RegularExpressions.Group>().Skip(1).Select(g => g.Value).ToArray();
        return int.Parse(box[1]) - int.Parse(box[0]);
    }

    [Fact]
    public void EmptyReceiptIsRefusedAndAFailedPrintIsReportedWithoutPrinting()
    {
        Ui.Settings("PrinterName", "Receipt", "PrinterNumber", "1", "PrinterSize", "1", "Print_LOGO", "", "Print_CHK", "1,1,1,1,");
        // The job number is read before both prints. It must be unchanged afterwards, so neither
        // the empty receipt nor the failed one reached the spool.
        int job = Printout.LastJob();
        Ui.Run(() =>
        {
            Page.Start();
            Page.Call("print('', 102)");
            Assert.True(Ui.WaitFor(() => Ui.LastMessage() == "小票打印数据为空"));

            // A logo that is gone stops the job.
            Ui.Settings("Print_LOGO", Path.Combine(Ui.TempFolder(), "gone.bmp"));
            Page.Call("print('" + Json + "', 102)");
            // ?? keeps StartsWith from running on a null while no message has shown yet.
            Assert.True(Ui.WaitFor(() => (Ui.LastMessage() ?? "").StartsWith("小票打印失败：")), Ui.LastMessage());
        });
        // The logo setting is cleared after Run so later tests do not print with the missing file.
        Ui.Settings("Print_LOGO", "");
        Assert.Equal(job, Printout.LastJob());
    }

    [Fact]
    public void PrinterSettingSavesPrinterCopiesWidthLogoAndFooterOptionsAndShowsThemAgain()
    {
        // The extension is upper case here, but the saved copy is expected to end in lower-case
        // .bmp.
        string logo = Path.Combine(Ui.TempFolder(), "Logo.BMP");
        using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(10, 10))
            bmp.Save(logo, System.Drawing.Imaging.ImageFormat.Bmp);
        Ui.Settings("PrinterName", "", "PrinterNumber", "1", "PrinterSize", "1", "Print_LOGO", "", "Print_CHK", "");
        Ui.Run(() =>
        {
            BraneTia.WinForms.UI.PrinterSetting setting = new BraneTia.WinForms.UI.PrinterSetting();
            setting.Show();
            System.Windows.Forms.ComboBox printers = Ui.Get<System.Windows.Forms.ComboBox>(setting, "cbxPrinterList");
            Assert.Contains("Receipt", printers.Items.Cast<string>());
            // With no printer stored, the list shows the system default printer.
            Assert.Equal(BraneTia.Common.PrinterHelper.GetDeaultPrinterName(), printers.Text);
            printers.SelectedItem = "Receipt";
            Ui.Get<System.Windows.Forms.NumericUpDown>(setting, "nrdPrintNumber").Value = 2;
            Ui.Get<System.Windows.Forms.RadioButton>(setting, "rbtnSize80").Checked = true;
            Ui.Get<System.Windows.Forms.CheckBox>(setting, "chkPrintMoney").Checked = true;
            System.Windows.Forms.OpenFileDialog dialog = Ui.Get<System.Windows.Forms.OpenFileDialog>(setting, "openFileDialog1");
            dialog.FileName = logo;
            // The file dialog's OK handler is called directly, so no dialog window opens.
            Ui.Call(setting, "openFileDialog1_FileOk", dialog, new System.ComponentModel.CancelEventArgs());
            Ui.Click(setting, "btnOK");
        });
        Assert.Equal("Receipt", Ui.Setting("PrinterName"));
        Assert.Equal("2", Ui.Setting("PrinterNumber"));
        Assert.Equal("2", Ui.Setting("PrinterSize"));
        // Only the money box is checked, so only the fourth flag is 1, and every flag is followed
        // by a comma.
        Assert.Equal("0,0,0,1,", Ui.Setting("Print_CHK"));
        string copied = Ui.Setting("Print_LOGO");
        // The logo is copied into a PrintLogo folder under the program's base directory with the
        // same bytes.
        Assert.Equal(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "PrintLogo"), Path.GetDirectoryName(copied));
        Assert.EndsWith(".bmp", copied);
        Assert.Equal(File.ReadAllBytes(logo), File.ReadAllBytes(copied));

        Ui.Run(() =>
        {
            BraneTia.WinForms.UI.PrinterSetting again = new BraneTia.WinForms.UI.PrinterSetting();
            again.Show();
            Assert.Equal("Receipt", Ui.Get<System.Windows.Forms.ComboBox>(again, "cbxPrinterList").Text);
            Assert.Equal(2, Ui.Get<System.Windows.Forms.NumericUpDown>(again, "nrdPrintNumber").Value);
            Assert.True(Ui.Get<System.Windows.Forms.RadioButton>(again, "rbtnSize80").Checked);
            Assert.Equal(copied, Ui.Get<System.Windows.Forms.TextBox>(again, "TB_Print_LOGO").Text);
            Assert.True(Ui.Get<System.Windows.Forms.CheckBox>(again, "chkPrintMoney").Checked);
            Assert.False(Ui.Get<System.Windows.Forms.CheckBox>(again, "chkPrintActivity").Checked);
        });
        // The copy lives under the base directory rather than the temp folder, so it is deleted
        // here.
        File.Delete(copied);
    }
}
