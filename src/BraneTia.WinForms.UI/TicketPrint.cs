/*
 * Turns one JSON receipt string into a printed ticket, with one drawing routine for each bill
 * kind. The constructor keeps the JSON and the bill kind and reads the copy count and paper size
 * through INIFile. Print then reads the logo path, the option flags and the printer name, attaches
 * PrintDocument_PrintPage and starts the job. That handler sets a heading from the bill kind and
 * calls one layout method, which deserializes the JSON into its own entity type. Each layout draws
 * from the top down and tracks the current y position in a local i that grows by each measured row
 * height. GetPageWidth supplies the paper width, and GetStringRows splits long activity and remark
 * text into rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BraneTia.WinForms.UI.Common;
using BraneTia.Entity;
using System.Drawing.Printing;
using System.Drawing;
using Newtonsoft.Json;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// Each instance handles one print job. The constructor sets the JSON and bill kind, Print
    /// fills the logo path and option flags, and PrintDocument_PrintPage sets PrintTitle just
    /// before a layout runs. The layouts rely on both of those earlier steps having run.
    /// </summary>
    public class TicketPrint
    {
        /// <summary>
        /// json字符串
        /// </summary>
        private string _jsonString;
        /// <summary>
        /// 打印份数
        /// </summary>
        private int _printNumber;
        /// <summary>
        /// 打印纸张大小
        /// </summary>
        private int _printSize;
        /// <summary>
        /// 打印类型
        /// </summary>
        private int _printType;
        /// <summary>
        /// 打印标题
        /// </summary>
        private string _printTitle;
        /// <summary>
        /// 打印logo
        /// </summary>
        private string _printLogo;
        /// <summary>
        /// 打印底部选项
        /// </summary>
        private string[] _printCHK;

        #region 获取值
        /// <summary>
        /// json字符串
        /// </summary>
        public string JsonString
        {
            get { return _jsonString; }
        }
        /// <summary>
        /// 打印份数
        /// </summary>
        public int PrintNumber
        {
            // The constructor fills this from the settings. Print never reads it; it parses the
            // same setting again into a local to set the copy count.
            get { return _printNumber; }
        }
        /// <summary>
        /// 打印纸张大小
        /// </summary>
        public int PrintSize
        {
            // GetPageWidth reads this: 2 selects 80 mm paper and any other value selects 58 mm.
            get { return _printSize; }
        }
        /// <summary>
        /// 打印类型
        /// </summary>
        public int PrintType
        {
            // PrintDocument_PrintPage matches this against Enums.OrderType values. A value that
            // matches no case draws nothing, so the printed page stays blank.
            get { return _printType; }
        }
        /// <summary>
        /// 打印标题
        /// </summary>
        public string PrintTitle
        {
            get { return _printTitle; }
            // A value set from outside does not last until drawing. PrintDocument_PrintPage
            // assigns the title before each layout call, and GoodConsume_PrintPage may replace it
            // again.
            set { _printTitle = value; }
        }
        /// <summary>
        /// 打印logo
        /// </summary>
        public string PrintLogo
        {
            get { return _printLogo; }
            // Print overwrites this from the settings before printing, so any value set earlier is
            // lost. The layouts skip the logo when this is an empty string and otherwise load it
            // as an image file path.
            set { _printLogo = value; }
        }

        /// <summary>
        /// 打印底部选项
        /// </summary>
        public string[] PrintCHK
        {
            get { return _printCHK; }
            // Print replaces this as well. The two consume layouts read indices 0 to 3 and draw a
            // block only when the entry is exactly "1". Index 0 gates the activity text, 1 the
            // remark, 2 the member points line and 3 the member balance line.
            set { _printCHK = value; }
        }
        #endregion

        /// <summary>
        /// Stores the JSON and bill kind and reads the numeric copy count and paper size settings.
        /// The printer name, logo and option flags are read later, in Print, so settings changed
        /// between construction and printing are the ones used for them.
        /// </summary>
        public TicketPrint(string jsonStr, int printType)
        {
            _jsonString = jsonStr;
            _printType = printType;

            //打印属性
            _printNumber = new INIFile().GetSettingsNumberValue("config", "PrinterNumber");
            _printSize = new INIFile().GetSettingsNumberValue("config", "PrinterSize");
        }

        /// <summary>
        /// 开始打印
        /// </summary>
        public void Print()
        {
            // Only null or empty JSON is refused here. Any other text goes on to the layouts, even
            // text that does not parse. The layouts deserialize it while the page is drawn, so
            // parse errors surface from inside pd.Print.
            if (string.IsNullOrEmpty(JsonString))
            {
                // The message is shown and the method ends without creating a PrintDocument, so
                // nothing is sent to a printer.
                System.Windows.Forms.MessageBox.Show("小票打印数据为空");
            }
            else
            {
                
                // Any exception here, including ones thrown while pages are drawn inside pd.Print,
                // stops printing; it is logged and shown to the user.
                try
                {
                    // These two fields must be filled before pd.Print, because the layouts read
                    // them from inside the PrintPage callback. A layout run without this step
                    // would find _printCHK null.
                    _printLogo = new INIFile().IniReadValue("config", "Print_LOGO");
                    // The settings value is split on commas with no trimming, so " 1" does not
                    // match "1". Options not saved yet read as off, as in the printer setting.
                    _printCHK = (new INIFile().IniReadValue("config", "Print_CHK") + ",,,,").Split(',');
                    PrintDocument pd = new PrintDocument();
                    // If the name matches no installed printer, pd.Print throws
                    // InvalidPrinterException, which the catch below logs and shows.
                    pd.PrinterSettings.PrinterName = new INIFile().IniReadValue("config", "PrinterName");
                    // LogError serves as a trace here. The chosen printer name and the copy count
                    // go to the error log on every run, not only when printing fails.
                    BraneTia.WinForms.UI.Common.ConvertHelper.LogError(pd.PrinterSettings.PrinterName);
                    // The handler has to be attached before pd.Print starts the job. It is the
                    // only subscriber shown, and it calls one layout chosen by PrintType.
                    pd.PrintPage += new PrintPageEventHandler(PrintDocument_PrintPage);
                    // This local hides the field of the same name, so the copy count comes from a
                    // fresh parse of the PrinterNumber setting, not from PrintNumber. When the
                    // text is not an integer, TryParse fails and one copy is used. For example,
                    // "2" gives 2 and "" gives 1.
                    int _printNumber = 0;
                    if (!int.TryParse(new INIFile().IniReadValue("config", "PrinterNumber"), out _printNumber))
                    {
                        _printNumber = 1;
                    }
                    // The cast to short is unchecked, so a value above 32767 wraps around. A
                    // negative count makes the Copies setter throw ArgumentException, which the
                    // catch below reports.
                    pd.PrinterSettings.Copies = (short)_printNumber;
                    BraneTia.WinForms.UI.Common.ConvertHelper.LogError(pd.PrinterSettings.Copies.ToString());
                    // Print runs on the calling thread and raises PrintPage once per page. No
                    // layout sets e.HasMorePages, so each job is one page, and extra copies come
                    // only from the Copies setting.
                    pd.Print(); //打印
                    // This line is logged only when pd.Print returns without throwing.
                    BraneTia.WinForms.UI.Common.ConvertHelper.LogError("打印结束");
                }
                catch (Exception ex)
                {
                    // The full exception, stack trace included, goes to the log. The user sees
                    // only its message after the fixed prefix.
                    BraneTia.WinForms.UI.Common.ConvertHelper.LogError(ex.ToString());
                    System.Windows.Forms.MessageBox.Show("小票打印失败：" + ex.Message);
                }
            }
        }

        /// <summary>
        /// 将毫米转换为打印坐标
        /// </summary>
        /// <param name="mm"></param>
        /// <returns></returns>
        private int ConvertMMToPX(double mm)
        {
            // The millimetre value is first divided into inches and truncated to a whole number,
            // then multiplied by 100, the hundredth-of-an-inch unit of print graphics. 58 mm gives
            // 2.28, truncated to 2, so 200. 80 mm gives 3.15, truncated to 3, so 300. Any width
            // under 25.4 mm gives 0.
            return ((int)(mm / 25.4)) * 100;
        }

        /// <summary>
        /// 获取打印页面设置的宽度
        /// </summary>
        /// <returns></returns>
        private int GetPageWidth()
        {
            double w = 0;
            // A PrintSize of 2 picks 80 mm; 1 and every other value fall through to 58 mm. The
            // result is the drawing width w that each layout uses for the logo, the centring boxes
            // (w - 10) and the column offsets.
            switch (PrintSize)
            {
                case 2:
                    w = 80;
                    break;
                case 1:
                default:
                    w = 58;
                    break;
            }
            return ConvertMMToPX(w);
        }

        /// <summary>
        /// 页面打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PrintDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Each case sets the centred heading that the layout draws under the shop lines, then
            // calls the layout. Reprint kinds reuse the layout of the original bill and differ
            // only in their heading. The title must be set before the call because the layouts
            // read PrintTitle while drawing.
            switch (PrintType)
            {
                case (int)Enums.OrderType.QucikConsume://快速消费
                    PrintTitle = "快速消费";
                    QucikConsume_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.GoodConsume://商品消费
                    PrintTitle = "商品消费";
                    GoodConsume_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.RechargeMoney://储值
                    PrintTitle = "会员充值";
                    RechargeMoney_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.RechargeCount://储次
                    PrintTitle = "会员充次";
                    RechargeCount_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.RQucikConsume://重打快速消费
                    PrintTitle = "快速消费（重打）";
                    QucikConsume_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.RGoodConsume://重打商品消费
                    PrintTitle = "商品消费（重打）";
                    GoodConsume_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.RRechargeMoney://重打储值
                    PrintTitle = "会员充值（重打）";
                    RechargeMoney_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.RRechargeCount://重打储次
                    PrintTitle = "会员充次（重打）";
                    RechargeCount_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.GiftExchange://礼品兑换
                    PrintTitle = "礼品兑换";
                    GiftExchange_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.StockIn://进货
                    PrintTitle = "商品进货";
                    StockIn_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.StockInventory://盘点
                    PrintTitle = "库存盘点";
                    StockInventory_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.StockAppropriation://调拨
                    PrintTitle = "商品调拨";
                    StockAppropriation_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.StockReturnGoods://商品退货
                    PrintTitle = "商品退货";
                    StockReturnGoods_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.PointChange://积分变动
                    PrintTitle = "积分变动";
                    PointChange_PrintPage(sender, e);
                    break;
                case (int)Enums.OrderType.ReturnGoods://会员退货
                    PrintTitle = "会员退货";
                    ReturnGoods_PrintPage(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Builds a one-line text box at (left, i) that is 10 units narrower than w and as tall as
        /// msg measures in ssfont, plus 1. The box sets no alignment itself; the StringFormat
        /// passed with it at each call decides that. With NoClip, wrapped text can draw past the
        /// box's bottom edge.
        /// </summary>
        private RectangleF MsgCenter(PrintPageEventArgs e, int left, int i, int w, Font ssfont, string msg)
        {
            //计算每行高度（同一字号）
            return new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(msg, ssfont).Height + 1);
        }

        public void ReturnGoods_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes the JSON as a member return bill; by default Json.NET ignores JSON
            // properties the type lacks. This layout reads no option flags, so the balance and
            // points lines always print.
            ReturnGoods data = JsonConvert.DeserializeObject<ReturnGoods>(JsonString);
            //起始位置
            int left = 5;
            // i is the running y position. It starts 10 units below the top, and each drawn row
            // adds its measured height plus 1, so single-line rows never overlap.
            int i = 10;
            int w = GetPageWidth();

            //打印LOGO
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;
            // Every dispatched layout opens with this same logo block. An empty path skips it. Any
            // other value is loaded with Image.FromFile, which throws for a missing or unreadable
            // file; the catch in Print then reports the error and the print stops.
            if (_printLogo != "")
            {

                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                // Scales the image to the full width w and keeps its aspect ratio. With w = 200
                // and a 400 x 100 image, h = (int)(200 / 400 * 100) = 50. The image is drawn 51
                // tall and i moves down by 51.
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                // Disposing right after drawing releases the file lock that Image.FromFile holds,
                // before the rest of the page is laid out.
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            // ShopTitle is split on '|', and each piece becomes its own centred line. "A|B" prints
            // two heading lines; a title with no '|' prints one.
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                // The text is centred because sf has Center alignment and the text is laid out in
                // a box from left to w - 10. Drawing at a point instead would left-align it.
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            // The bill heading chosen in PrintDocument_PrintPage is drawn centred below the shop
            // lines, still in the larger font.
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            // The body uses the smaller font from here on, so the measured heights that advance i
            // shrink with it.
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, left, i);
            // i grows by the height of the bare label, not of the full formatted line. For
            // single-line text in one font the two heights are equal, so the spacing is the same.
            i += (int)e.Graphics.MeasureString("会员卡号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员姓名", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            // Each separator is followed by a fixed 5-unit gap rather than a measured height, so
            // the next row sits just under the line.
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印商品名
            e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
            // Column x positions are fractions of w added one after another. With w = 200 the
            // headers sit at 5, 55 (+50), 95 (+40) and 155 (+60); with w = 300 they sit at 5, 80,
            // 140 and 230. The row loop below repeats the same steps so each value lines up under
            // its header.
            nextcol += w * 0.25f;
            //打印单价
            e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            //打印数量
            e.Graphics.DrawString("数量", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.3f;
            //打印金额
            e.Graphics.DrawString("合计", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;

            // A null or empty row list prints only the header row; the separators and totals below
            // still print.
            if (data.rows != null && data.rows.Count > 0)
            {
                foreach (ReturnGoods.RowsReturnGoods row in data.rows)
                {
                    // Each item takes two lines. Its name runs across the full width, and the
                    // price, quantity and sum go on the next line in the header's columns.
                    e.Graphics.DrawString(row.GoodsName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsName, ssfont).Height + 1;
                    // nextcol is reset for every item so the column offsets do not keep adding up
                    // from the previous row.
                    nextcol = left;
                    nextcol += w * 0.25f;
                    //打印单价
                    e.Graphics.DrawString(row.Price, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印数量
                    e.Graphics.DrawString(row.Qty, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印金额
                    e.Graphics.DrawString(row.Sum, ssfont, Brushes.Black, nextcol, i);
                    // The price line's measured height moves i below this item, ready for the next
                    // name.
                    i += (int)e.Graphics.MeasureString(row.Price, ssfont).Height + 1;
                }
            }

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            e.Graphics.DrawString(string.Format("退款金额：{0}", data.TotalMoney), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("退款金额", ssfont).Height + 1;

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //单号信息
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            // A single space measures a full line height, so this row leaves a blank line between
            // the totals and the bill details.
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;

            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            // CreateTime is turned into text with ToString and then reformatted by
            // ConvertHelper.ToDateString. The printed form therefore depends on how that helper
            // reads the ToString output.
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            // The footer is drawn at a point, so it is not wrapped to the paper width. i moves by
            // its measured height, which covers several lines if the footer contains line breaks.
            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;


            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

        }

        /// <summary>
        /// Draws a fixed consume receipt from literal values and the current time instead of JSON
        /// data. The width is always 58 mm (w = 200) whatever PrintSize holds, and there is no logo
        /// and no shop title.
        /// </summary>
        private void Test_PrintPage(object sender, PrintPageEventArgs e)
        {
            //起始位置
            int left = 5;
            int i = 10;
            int w = ConvertMMToPX(58);
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            // The heading is centred by laying it into a box from left to w - 10 with a
            // Center-aligned format.
            RectangleF ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString("快速消费", ssfont).Height + 1);
            e.Graphics.DrawString("快速消费", ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString("快速消费", ssfont).Height + 1;

            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8, FontStyle.Regular);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", "13000000000"), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("13000000000", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", "测试会员"), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("测试会员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员余额：{0}", 1000), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员积分：{0}", 200.15), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;
            //金额信息
            e.Graphics.DrawString(string.Format("消费金额：{0}", 100), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("应付金额：{0}", 90), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("应付金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("获得积分：{0}", 9), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("获得积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            e.Graphics.DrawString(string.Format("实际支付：{0}", 100), ssfont, Brushes.Black, left, i);
            // Paired amounts share one row, the left one at x = left and the right one at x = w /
            // 2, here 100. i advances once for the pair.
            e.Graphics.DrawString(string.Format("找零金额：{0}", 10), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("实际支付", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("余额支付：{0}", 0), ssfont, Brushes.Black, left, i);
            e.Graphics.DrawString(string.Format("积分金额：{0}", 0), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("余额支付", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("现金支付：{0}", 100), ssfont, Brushes.Black, left, i);
            e.Graphics.DrawString(string.Format("银联支付：{0}", 0), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("现金支付", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", "XF20150521000001"), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", "测试操作员"), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", "13000000000"), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;
            e.Graphics.DrawString("欢迎惠顾", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("欢迎惠顾", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;

        }

        /// <summary>
        /// 快速消费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void QucikConsume_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a quick-consume bill. Unlike most layouts, this one draws its body into
            // MsgCenter boxes with a Near-aligned format. The balance, points, activity and remark
            // blocks are gated by the _printCHK flags.
            QucikConsume data = JsonConvert.DeserializeObject<QucikConsume>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            //打印LOGO
            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            sf.Alignment = StringAlignment.Near;
            // sf was switched to Near just above, so the MsgCenter boxes from here on left-align
            // their text instead of centring it like the headings.
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("会员卡号：{0}", data.CardID)), sf);
            // i grows by the height of the card number alone; in one font that is one line height.
            i += (int)e.Graphics.MeasureString(data.CardID, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("会员姓名：{0}", data.CardName)), sf);
            i += (int)e.Graphics.MeasureString(data.CardName, ssfont).Height + 1;
            //余额
            if (_printCHK[3] == "1")
            {
                // Drawn only when option 3 is exactly "1". Otherwise the line is skipped and no
                // space is left for it.
                e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("会员余额：{0}", data.Money)), sf);
                i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            }
            //积分
            if (_printCHK[2] == "1")
            {
                // Option 2 gates the points line in the same way.
                e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("会员积分：{0}", data.Point)), sf);
                i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            }
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;
            //金额信息
            e.Graphics.DrawString(string.Format("消费金额：{0}", data.TotalMoney), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("消费金额：{0}", data.TotalMoney)), sf);
            i += (int)e.Graphics.MeasureString("消费金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("应付金额：{0}", data.DiscountMoney), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("应付金额：{0}", data.DiscountMoney)), sf);
            i += (int)e.Graphics.MeasureString("应付金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("获得积分：{0}", data.TotalPoint), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("获得积分：{0}", data.TotalPoint)), sf);
            i += (int)e.Graphics.MeasureString("获得积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //金额支付
            e.Graphics.DrawString(string.Format("余额支付：{0}", data.PayMoney), ssfont, Brushes.Black, MsgCenter(e, left, i, w / 2, ssfont, string.Format("余额支付：{0}", data.PayMoney)), sf);
            // The left amount uses a box half the paper width (w / 2 - 10 wide). The right amount
            // is drawn at a point at x = w / 2, so the two sit side by side on one row.
            e.Graphics.DrawString(string.Format("积分金额：{0}", data.PayPoint), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("余额支付", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("现金支付：{0}", data.PayCash), ssfont, Brushes.Black, MsgCenter(e, left, i, w / 2, ssfont, string.Format("现金支付：{0}", data.PayCash)), sf);
            e.Graphics.DrawString(string.Format("银联支付：{0}", data.PayUnion), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("现金支付", ssfont).Height + 1;

            //打印优惠活动
            if (_printCHK[0] == "1")
            {
                // Option 0 gates the activity block. An empty Activity prints nothing. A null one
                // passes this test and formats as empty text, so only the label prints.
                if (data.Activity != "")
                {
                    // GetStringRows breaks the labelled text into rows no wider than w - 10. It
                    // breaks at CRLF pairs and before any character that would overflow the row.
                    List<string> strArray = GetStringRows(e.Graphics, ssfont, string.Format("优惠活动：{0}", data.Activity), w - 10);
                    // deheight is the height of the whole text measured with no width limit, so it
                    // is one line tall unless the text holds line breaks. The text always has a
                    // label, so Math.Ceiling keeps the value at 1 or more and the division below
                    // never divides by zero.
                    int deheight = (int)Math.Ceiling(e.Graphics.MeasureString(string.Format("优惠活动：{0}", data.Activity), ssfont).Height);
                    // canthei is the y position reached so far divided by that height, which caps
                    // the row count at how many such lines fit above the current position. With i
                    // = 300 and deheight = 12, canthei is 25.
                    int canthei = i / deheight;
                    // starnum is the smaller of that cap and the number of rows returned. For
                    // example, 3 rows with a cap of 25 prints all 3.
                    int starnum = canthei < strArray.Count ? canthei : strArray.Count;
                    for (int iss = 0; iss < starnum; iss++)
                    {
                        // Each row is drawn in its own box, and i moves one line per row. The line
                        // height is measured from the short label, so every row gets the same
                        // height.
                        e.Graphics.DrawString(strArray[iss], ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, strArray[iss]), sf);
                        i += (int)e.Graphics.MeasureString("优惠活动", ssfont).Height + 1;
                    }
                }
            }

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("订单号：{0}", data.BillCode)), sf);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("操作员：{0}", data.MasterName)), sf);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString()))), sf);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, string.Format("联系方式：{0}", data.Contact)), sf);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;
            // Option 1 gates the remark block, which wraps and caps its rows exactly like the
            // activity block above.
            if (_printCHK[1] == "1")
            {
                if(data.Remark != "")
                {
                    List<string> strArray = GetStringRows(e.Graphics, ssfont, string.Format("备注：{0}", data.Remark), w - 10);
                    int deheight = (int)Math.Ceiling(e.Graphics.MeasureString(string.Format("备注：{0}", data.Remark), ssfont).Height);
                    int canthei = i / deheight;
                    int starnum = canthei < strArray.Count ? canthei : strArray.Count;
                    for (int iss = 0; iss < starnum; iss++)
                    {
                        e.Graphics.DrawString(strArray[iss], ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, strArray[iss]), sf);
                        i += (int)e.Graphics.MeasureString("备注", ssfont).Height + 1;
                    }
                }
            }

            // The footer goes in a MsgCenter box, so with Near alignment it wraps at w - 10, and
            // under NoClip any extra lines draw below the box. i still grows by the footer's
            // unwrapped measured height.
            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, data.Footer), sf);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 格式化数据行
        /// </summary>
        /// <param name="text">预显示的内容</param>
        /// <param name="width">点阵宽度</param>
        private List<string> GetStringRows(System.Drawing.Graphics graphic, Font font, string text, int width)
        {
            // Walks the text once. beginpos holds the start of the current row and endpos the
            // character being examined. A row ends at a CRLF pair, which is dropped, or just
            // before a character that makes the row wider than width; that character then starts
            // the next row.
            int beginpos = 0;
            int endpos = 0;
            // Empty text skips the loop and returns an empty list, so callers draw no rows.
            int count = text.Length;
            List<string> ret = new List<string>();

            for (int i = 0; i < count; i++)
            {
                endpos = i;
                // The final character is never width-checked. Everything from beginpos to the end
                // becomes the last row, even if it is wider than width.
                if (i == count - 1)
                {
                    ret.Add(text.Substring(beginpos));
                    continue;
                }
                else
                if ((endpos + 1 < text.Length) && (text.Substring(endpos, 2) == "\r\n"))
                {
                    // Only the two-character CRLF pair splits a row; a lone \n or \r stays in the
                    // row text. Trace for "AB\r\nCD": at i = 2 the pair is found, "AB" is added,
                    // beginpos becomes 4 and the loop moves to i = 4. At i = 5 the last character
                    // flushes "CD", so the result is ["AB", "CD"].
                    ret.Add(text.Substring(beginpos, (endpos - beginpos)));
                    // The next row starts after the line break; the loop's step lands on its first
                    // character, so a last character there is still flushed.
                    endpos = i + 2;
                    i = i + 1;
                    beginpos = endpos;
                    continue;
                }
                else
                //获得点阵宽度
                if (graphic.MeasureString(text.Substring(beginpos, (endpos - beginpos) + 1), font).Width > width)
                {
                    //剩余字符大于点阵宽度时,换行
                    ret.Add(text.Substring(beginpos, (endpos - beginpos)));
                    // The row is measured with the current character included. If that overflows,
                    // the row is cut just before it and the character starts the next row. If each
                    // character measured 30 with width 100, "ABCDE" overflows at i = 3, giving
                    // "ABC", and the last character flushes "DE".
                    beginpos = endpos;
                    continue;
                }
            }
            // Rows keep their original characters apart from the dropped CRLF pairs, and they are
            // returned in text order.
            return ret;
        }

        /// <summary>
        /// 商品消费
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GoodConsume_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a goods-consume bill. The body has up to four item lists and a totals
            // block whose size depends on IsResting. The activity and remark blocks are gated by
            // options as in the quick-consume layout, but most rows are drawn at points rather
            // than in MsgCenter boxes.
            GoodConsume data = JsonConvert.DeserializeObject<GoodConsume>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            // With IsResting equal to 0, this page's heading is replaced by a fixed one. The next
            // PrintDocument_PrintPage call sets the title again from PrintType.
            if (data.IsResting == 0)
            {
                PrintTitle = "商品挂单";
            }
            RectangleF ssrec;
            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardID, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardName, ssfont).Height + 1;
            if (_printCHK[3] == "1")
            {
                e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            }
            if (_printCHK[2] == "1")
            {
                e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            }
            //分隔线
            e.Graphics.DrawLine(System.Drawing.Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印商品名
            e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.25f;
            //打印单价
            e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            //打印数量
            e.Graphics.DrawString("数量|时间", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.3f;
            //打印金额
            e.Graphics.DrawString("合计", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;

            // rows1 and rows2 print the same way under the shared header. rows3 differs only in
            // how its third column is formatted, which is why that header names two things.
            if (data.rows1 != null && data.rows1.Count > 0)
            {
                foreach (RowsData row in data.rows1)
                {
                    e.Graphics.DrawString(row.Name, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.Name, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.25f;
                    //打印单价
                    e.Graphics.DrawString(row.Price, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印数量
                    e.Graphics.DrawString(row.Qty, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印金额
                    e.Graphics.DrawString(row.Sum, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.Price, ssfont).Height + 1;
                }
            }
            if (data.rows2 != null && data.rows2.Count > 0)
            {
                foreach (RowsData row in data.rows2)
                {
                    e.Graphics.DrawString(row.Name, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.Name, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.25f;
                    //打印单价
                    e.Graphics.DrawString(row.Price, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印数量
                    e.Graphics.DrawString(row.Qty, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印金额
                    e.Graphics.DrawString(row.Sum, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.Price, ssfont).Height + 1;
                }
            }

            if (data.rows3 != null && data.rows3.Count > 0)
            {
                foreach (RowsTimeData row in data.rows3)
                {
                    e.Graphics.DrawString(row.Name, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.Name, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.25f;
                    //打印单价
                    e.Graphics.DrawString(row.Price, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印时间
                    e.Graphics.DrawString(ConvertHelper.ToHmsDateString(row.Qty), ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印金额
                    e.Graphics.DrawString(row.Sum, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.Price, ssfont).Height + 1;
                }
            }

            // rows4 gets its own three-column table with a fresh header, right after the earlier
            // rows and with no separator between them. With w = 200 its columns start at 5, 95 and
            // 155 (steps of 0.45 and 0.3 of w).
            if (data.rows4 != null && data.rows4.Count > 0)
            {
                nextcol = left;
                //打印商品名
                e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.45f;
                e.Graphics.DrawString("次数", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.3f;
                //打印剩余
                e.Graphics.DrawString("剩余", ssfont, Brushes.Black, nextcol, i);
                i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;
                foreach (RowsData row in data.rows4)
                {
                    e.Graphics.DrawString(row.Name, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.Name, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.45f;
                    e.Graphics.DrawString(row.Qty, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印剩余
                    e.Graphics.DrawString(row.Sum, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.Qty, ssfont).Height + 1;
                }
            }

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);

            // IsResting decides the totals. Exactly 1 prints the amount, the payable amount, the
            // points earned, a separator and four payment amounts in two columns. Any other value
            // prints only the amount. In both branches i first moves 5 below the separator drawn
            // just above.
            if (data.IsResting == 1)
            {
                i += 5;
                //金额信息
                e.Graphics.DrawString(string.Format("消费金额：{0}", data.TotalMoney), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("消费金额", ssfont).Height + 1;
                e.Graphics.DrawString(string.Format("应付金额：{0}", data.DiscountMoney), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("应付金额", ssfont).Height + 1;
                e.Graphics.DrawString(string.Format("获得积分：{0}", data.TotalPoint), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("获得积分", ssfont).Height + 1;
                //分隔线
                e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
                i += 5;

                //金额支付
                e.Graphics.DrawString(string.Format("余额支付：{0}", data.PayMoney), ssfont, Brushes.Black, left, i);
                e.Graphics.DrawString(string.Format("积分金额：{0}", data.PayPoint), ssfont, Brushes.Black, w / 2, i);
                i += (int)e.Graphics.MeasureString("余额支付", ssfont).Height + 1;
                e.Graphics.DrawString(string.Format("现金支付：{0}", data.PayCash), ssfont, Brushes.Black, left, i);
                e.Graphics.DrawString(string.Format("银联支付：{0}", data.PayUnion), ssfont, Brushes.Black, w / 2, i);
                i += (int)e.Graphics.MeasureString("现金支付", ssfont).Height + 1;
            }
            else
            {
                i += 5;
                //金额信息
                e.Graphics.DrawString(string.Format("消费金额：{0}", data.TotalMoney), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("消费金额", ssfont).Height + 1;
            }

            //打印优惠活动
            if (_printCHK[0] == "1" && data.IsResting == 1)
            {
                // The activity block needs option 0 and IsResting equal to 1. It wraps and caps
                // its rows as in QucikConsume_PrintPage but draws each row left-aligned at a
                // point.
                if (data.Activity != "")
                {
                    List<string> strArray = GetStringRows(e.Graphics, ssfont, string.Format("优惠活动：{0}", data.Activity), w - 10);
                    int deheight = (int)Math.Ceiling(e.Graphics.MeasureString(string.Format("优惠活动：{0}", data.Activity), ssfont).Height);
                    int canthei = i / deheight;
                    int starnum = canthei < strArray.Count ? canthei : strArray.Count;
                    for (int iss = 0; iss < starnum; iss++)
                    {
                        e.Graphics.DrawString(strArray[iss], ssfont, Brushes.Black, left, i);
                        i += (int)e.Graphics.MeasureString("优惠活动", ssfont).Height + 1;
                    }
                }
            }

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;
            if (_printCHK[1] == "1")
            {
                if (data.Remark != "")
                {
                    List<string> strArray = GetStringRows(e.Graphics, ssfont, string.Format("备注：{0}", data.Remark), w - 10);
                    int deheight = (int)Math.Ceiling(e.Graphics.MeasureString(string.Format("备注：{0}", data.Remark), ssfont).Height);
                    int canthei = i / deheight;
                    int starnum = canthei < strArray.Count ? canthei : strArray.Count;
                    for (int iss = 0; iss < starnum; iss++)
                    {
                        // This call passes a box but no StringFormat, so the default format
                        // applies. The text is left-aligned, and without NoClip it is clipped to
                        // the box's one-line height.
                        e.Graphics.DrawString(strArray[iss], ssfont, Brushes.Black, MsgCenter(e, left, i, w, ssfont, strArray[iss]));
                        i += (int)e.Graphics.MeasureString("备注", ssfont).Height + 1;
                    }
                }
            }

            // Here the footer is drawn at a point, left-aligned and unwrapped, unlike the boxed
            // footer in QucikConsume_PrintPage.
            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 储值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RechargeMoney_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a stored-value recharge bill. The balance and points always print here,
            // with no option flags, followed by the recharge amounts and two payment amounts;
            // there is no item table.
            RechargeMoney data = JsonConvert.DeserializeObject<RechargeMoney>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;
            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardID, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardName, ssfont).Height + 1;
            //余额
            e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            //积分
            e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;
            //金额信息
            e.Graphics.DrawString(string.Format("充值金额：{0}", data.PayMoney), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("充值金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("赠送金额：{0}", data.GiveMoney), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("赠送金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("到账金额：{0}", data.RealMoney), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("到账金额", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //金额支付
            e.Graphics.DrawString(string.Format("现金支付：{0}", data.PayCash), ssfont, Brushes.Black, left, i);
            // The second payment amount starts at x = w / 2 on the same row as the first, and i
            // advances once for both.
            e.Graphics.DrawString(string.Format("银联支付：{0}", data.PayUnion), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("现金支付", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 充次
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RechargeCount_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a count-recharge bill. Its member header matches the recharge-money
            // layout; an item table, a count total and four payment amounts follow.
            RechargeCount data = JsonConvert.DeserializeObject<RechargeCount>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;
            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardID, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardName, ssfont).Height + 1;
            //余额
            e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            //积分
            e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印商品名
            e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
            // These offsets differ from the consume tables: with w = 200 the columns start at 5,
            // 65, 105 and 145.
            nextcol += w * 0.3f;
            //打印单价
            e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            //打印数量
            e.Graphics.DrawString("数量", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            //打印金额
            e.Graphics.DrawString("合计", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;

            if (data.rows != null && data.rows.Count > 0)
            {
                foreach (RowsData row in data.rows)
                {
                    e.Graphics.DrawString(row.Name, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.Name, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印单价
                    e.Graphics.DrawString(row.Price, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印数量
                    e.Graphics.DrawString(row.Qty, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印金额
                    e.Graphics.DrawString(row.Sum, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.Price, ssfont).Height + 1;
                }
            }

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //金额信息
            e.Graphics.DrawString(string.Format("消费金额：{0}", data.TotalMoney), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费金额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("充次数量：{0}", data.TotalNum), ssfont, Brushes.Black, left, i);
            // The spacing is measured from a different label than the one drawn; in one font,
            // single-line text gives the same height, so the row spacing is unchanged.
            i += (int)e.Graphics.MeasureString("应付金额", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //金额支付
            e.Graphics.DrawString(string.Format("余额支付：{0}", data.PayMoney), ssfont, Brushes.Black, left, i);
            e.Graphics.DrawString(string.Format("积分金额：{0}", data.PayPoint), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("余额支付", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("现金支付：{0}", data.PayCash), ssfont, Brushes.Black, left, i);
            e.Graphics.DrawString(string.Format("银联支付：{0}", data.PayUnion), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("现金支付", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 礼品兑换
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GiftExchange_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a gift-exchange bill: a member header, a three-column gift table, then
            // the exchanged count and points side by side.
            GiftExchange data = JsonConvert.DeserializeObject<GiftExchange>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;

            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardID, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardName, ssfont).Height + 1;
            //余额
            e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            //积分
            e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印礼品名
            e.Graphics.DrawString("礼品名称", ssfont, Brushes.Black, nextcol, i);
            // Three columns in steps of 0.3 w: 5, 65 and 125 when w = 200.
            nextcol += w * 0.3f;
            //打印数量
            e.Graphics.DrawString("数量", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.3f;
            //打印积分
            e.Graphics.DrawString("积分", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("礼品名称", ssfont).Height + 1;

            if (data.rows != null && data.rows.Count > 0)
            {
                foreach (RowsGift row in data.rows)
                {
                    // Gift rows follow the two-line pattern: the name on its own line, then count
                    // and points under their headers, with the second line sized from the count
                    // text.
                    e.Graphics.DrawString(row.GiftName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GiftName, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印数量
                    e.Graphics.DrawString(row.ExcNum, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印积分
                    e.Graphics.DrawString(row.ExcPoint, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.ExcNum, ssfont).Height + 1;
                }
            }

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //兑换信息
            e.Graphics.DrawString(string.Format("兑换数量：{0}", data.ExcNum), ssfont, Brushes.Black, left, i);
            // Count and points share one row, with the points starting at x = w / 2.
            e.Graphics.DrawString(string.Format("支付积分：{0}", data.ExcPoint), ssfont, Brushes.Black, w / 2, i);
            i += (int)e.Graphics.MeasureString("兑换数量", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 商品进货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockIn_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a stock-in bill. There is no member block: the table starts right after
            // the heading, and a totals row and a supplier line follow it.
            StockIn data = JsonConvert.DeserializeObject<StockIn>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;

            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印商品名
            e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
            // Four columns at 5, 65, 105 and 145 when w = 200; the fourth shows each row's Money.
            nextcol += w * 0.3f;
            //打印单价
            e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            //打印数量
            e.Graphics.DrawString("数量", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            //打印金额
            e.Graphics.DrawString("金额", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;

            if (data.rows != null && data.rows.Count > 0)
            {
                foreach (RowsStock row in data.rows)
                {
                    e.Graphics.DrawString(row.GoodsName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsName, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印单价
                    e.Graphics.DrawString(row.Price, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印数量
                    e.Graphics.DrawString(row.Qty, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印金额
                    e.Graphics.DrawString(row.Money, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.Price, ssfont).Height + 1;
                }
            }

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);

            //金额信息
            e.Graphics.DrawString("合计", ssfont, Brushes.Black, left, i);
            // The totals row is drawn at the same y as the separator above, because i is not
            // advanced between them. It reuses the table offsets so that TotalMoney falls under
            // the amount column.
            nextcol = left;
            nextcol += w * 0.3f;
            e.Graphics.DrawString("", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            e.Graphics.DrawString("", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.2f;
            e.Graphics.DrawString(data.TotalMoney, ssfont, Brushes.Black, nextcol, i);
            i += (int)e.Graphics.MeasureString(data.TotalMoney, ssfont).Height + 1;
            // An extra 5-unit gap follows the totals row before the blank line.
            i += 5;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            // Only this layout has a supplier line, placed between the bill number and the
            // operator.
            e.Graphics.DrawString(string.Format("供应商：{0}", data.SupplierName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("供应商", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("进货时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 盘点单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockInventory_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes an inventory bill and sorts its rows into two lists before drawing.
            // Rows with ReservedNumber1 above zero go into listp, and rows with ReservedNumber2
            // above zero go into listl.
            StockInventory data = JsonConvert.DeserializeObject<StockInventory>(JsonString);

            List<RowsInventory> listp = new List<RowsInventory>();
            List<RowsInventory> listl = new List<RowsInventory>();
            // Unlike the other layouts, rows is iterated with no null test, so a null list throws
            // and the catch in Print reports it. A row with both numbers positive goes into both
            // lists; a row with neither appears in no table.
            foreach (RowsInventory row in data.rows)
            {
                if (row.ReservedNumber1 > 0)
                {
                    listp.Add(row);
                }
                if (row.ReservedNumber2 > 0)
                {
                    listl.Add(row);
                }
            }

            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;

            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            // The first table prints only when the first bill code is present and at least one row
            // qualified for listp. It shows ReservedNumber1 in its last column.
            if (!string.IsNullOrEmpty(data.pBillCode) && listp.Count > 0)
            {
                //打印商品名
                e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.3f;
                //打印单价
                e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.2f;
                //打印库存
                e.Graphics.DrawString("库存", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.2f;
                //打印增溢
                e.Graphics.DrawString("增溢", ssfont, Brushes.Black, nextcol, i);
                //左起第一行为打印条目
                i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;

                foreach (RowsInventory row in listp)
                {
                    e.Graphics.DrawString(row.GoodsName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsName, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印单价
                    e.Graphics.DrawString(row.GoodsPrice, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印库存
                    e.Graphics.DrawString(row.ReservedNumber.ToString(), ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印增溢
                    e.Graphics.DrawString(row.ReservedNumber1.ToString(), ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsPrice, ssfont).Height + 1;
                }
            }

            // nextcol goes back to the left margin so the second table's header starts at x = left
            // whether or not the first table printed.
            nextcol = left;
            // The second table has the same conditions, but uses the second bill code and listl.
            // It shows ReservedNumber2 in its last column.
            if (!string.IsNullOrEmpty(data.lBillCode) && listl.Count > 0)
            {
                //打印商品名
                e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.3f;
                //打印单价
                e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.2f;
                //打印库存
                e.Graphics.DrawString("库存", ssfont, Brushes.Black, nextcol, i);
                nextcol += w * 0.2f;
                //打印报损
                e.Graphics.DrawString("报损", ssfont, Brushes.Black, nextcol, i);
                //左起第一行为打印条目
                i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;
                foreach (RowsInventory row in listl)
                {
                    e.Graphics.DrawString(row.GoodsName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsName, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印单价
                    e.Graphics.DrawString(row.GoodsPrice, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印库存
                    e.Graphics.DrawString(row.ReservedNumber.ToString(), ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.2f;
                    //打印报损
                    e.Graphics.DrawString(row.ReservedNumber2.ToString(), ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsPrice, ssfont).Height + 1;
                }
            }


            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;


            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            if (!string.IsNullOrEmpty(data.pBillCode))
            {
                // Each bill code line prints whenever its code is non-empty, even when the
                // matching table had no rows.
                e.Graphics.DrawString(string.Format("增溢单号：{0}", data.pBillCode), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("增溢单号", ssfont).Height + 1;
            }
            if (!string.IsNullOrEmpty(data.lBillCode))
            {
                e.Graphics.DrawString(string.Format("报损单号：{0}", data.lBillCode), ssfont, Brushes.Black, left, i);
                i += (int)e.Graphics.MeasureString("报损单号", ssfont).Height + 1;
            }
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("退货时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }
        /// <summary>
        /// 调拨单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockAppropriation_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a transfer bill: the heading, a three-column table of name, price and
            // Number, then the bill details with the outgoing and incoming shop names.
            StockAppropriation data = JsonConvert.DeserializeObject<StockAppropriation>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;

            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印商品名
            e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
            // Columns in steps of 0.3 w: 5, 65 and 125 when w = 200.
            nextcol += w * 0.3f;
            //打印单价
            e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.3f;
            //打印数量
            e.Graphics.DrawString("调拨数量", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;
            if (data.rows != null && data.rows.Count > 0)
            {
                foreach (RowsAppropriation row in data.rows)
                {
                    e.Graphics.DrawString(row.GoodsName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsName, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印单价
                    e.Graphics.DrawString(row.GoodsPrice, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印数量
                    e.Graphics.DrawString(row.Number, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsPrice, ssfont).Height + 1;
                }
            }

            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("调出店：{0}", data.OutShop), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("调出店", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("调入店：{0}", data.InShop), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("调入店", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("进货时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 商品退货
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void StockReturnGoods_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a stock return bill. Its shape matches the transfer layout, with
            // ReservedNumber1 in the quantity column and no shop lines.
            StockReturnGoods data = JsonConvert.DeserializeObject<StockReturnGoods>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;

            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            //定义打印列位置
            float nextcol = left;
            //打印商品名
            e.Graphics.DrawString("产品名称", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.3f;
            //打印单价
            e.Graphics.DrawString("单价", ssfont, Brushes.Black, nextcol, i);
            nextcol += w * 0.3f;
            //打印数量
            e.Graphics.DrawString("退货数量", ssfont, Brushes.Black, nextcol, i);
            //左起第一行为打印条目
            i += (int)e.Graphics.MeasureString("产品名称", ssfont).Height + 1;
            if (data.rows != null && data.rows.Count > 0)
            {
                foreach (RowsReturnGoods row in data.rows)
                {
                    e.Graphics.DrawString(row.GoodsName, ssfont, Brushes.Black, left, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsName, ssfont).Height + 1;
                    nextcol = left;
                    nextcol += w * 0.3f;
                    //打印单价
                    e.Graphics.DrawString(row.GoodsPrice, ssfont, Brushes.Black, nextcol, i);
                    nextcol += w * 0.3f;
                    //打印数量
                    e.Graphics.DrawString(row.ReservedNumber1, ssfont, Brushes.Black, nextcol, i);
                    i += (int)e.Graphics.MeasureString(row.GoodsPrice, ssfont).Height + 1;
                }
            }


            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;


            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("退货时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
        }

        /// <summary>
        /// 积分变动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PointChange_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Deserializes a points-change bill: a member header, then the starting, changed and
            // ending points, then the bill details. There is no item table.
            PointChange data = JsonConvert.DeserializeObject<PointChange>(JsonString);
            //起始位置
            int left = 5;
            int i = 10;
            int w = GetPageWidth();

            StringFormat sf = new StringFormat(StringFormatFlags.NoClip);
            sf.Alignment = StringAlignment.Center;
            Font ssfont = new Font(new FontFamily("宋体"), 11);
            RectangleF ssrec;
            //打印LOGO
            if (_printLogo != "")
            {
                //按图片宽度打印高度
                Image img = Image.FromFile(_printLogo);
                int h = (int)((float)w / img.Width * img.Height);
                e.Graphics.DrawImage(img, new Rectangle(left, i, w, h + 1));
                img.Dispose();
                i += h + 1;
            }

            //打印页头
            string[] titles = data.ShopTitle.Split('|');
            for (int ssi = 0; ssi < titles.Length; ssi++)
            {
                ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1);
                e.Graphics.DrawString(titles[ssi], ssfont, Brushes.Black, ssrec, sf);
                i += (int)e.Graphics.MeasureString(titles[ssi], ssfont).Height + 1;
            }
            ssrec = new RectangleF(left, i, w - 10, (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1);
            e.Graphics.DrawString(PrintTitle, ssfont, Brushes.Black, ssrec, sf);
            i += (int)e.Graphics.MeasureString(PrintTitle, ssfont).Height + 1;
            //单据标题
            ssfont = new Font(new FontFamily("宋体"), 8);
            e.Graphics.DrawString(string.Format("会员卡号：{0}", data.CardID), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardID, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员姓名：{0}", data.CardName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.CardName, ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员余额：{0}", data.Money), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员余额", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("会员积分：{0}", data.Point), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("会员积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;
            //积分信息
            e.Graphics.DrawString(string.Format("初始积分：{0}", data.StartPoint), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("初始积分", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("变动积分：{0}", data.ChangePoint), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("变动积分", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("结束积分：{0}", data.EndPoint), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("结束积分", ssfont).Height + 1;
            //分隔线
            e.Graphics.DrawLine(Pens.Black, left, i, w - 10, i);
            i += 5;

            e.Graphics.DrawString(" ", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(" ", ssfont).Height + 1;
            //单号信息
            e.Graphics.DrawString(string.Format("订单号：{0}", data.BillCode), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("订单号", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("操作员：{0}", data.MasterName), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("操作员", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("消费时间：{0}", ConvertHelper.ToDateString(data.CreateTime.ToString())), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("消费时间", ssfont).Height + 1;
            e.Graphics.DrawString(string.Format("联系方式：{0}", data.Contact), ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("联系方式", ssfont).Height + 1;

            e.Graphics.DrawString(data.Footer, ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString(data.Footer, ssfont).Height + 1;

            // This layout ends with empty-string rows where the other layouts use single spaces.
            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;

            e.Graphics.DrawString("", ssfont, Brushes.Black, left, i);
            i += (int)e.Graphics.MeasureString("", ssfont).Height + 1;
        }
    }
}
