/*
 * Exercises the program's custom list boxes, split line, shaded tab page, image button and list
 * view on small shown forms, plus the INIFile settings reader. Colour checks render each control
 * with Draw and scan the result with HasColor, which needs exact ARGB matches. The list tests hand
 * event arguments to named On… handlers. The INI test writes its own config.ini beside the tests
 * and puts back any earlier one afterwards.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LuckSoft.LuckSkin;
using TorbeRo.DalriNor;
using TorbeRo.DalriNor.ALListBox;
using TorbeRo.DalriNor.ALSplit;
using Xunit;

public class ControlsTests
{
    /// <summary>
    /// Renders at the control's current size, so it is called after the form is shown; a control of
    /// zero width or height would make the Bitmap constructor throw.
    /// </summary>
    private static Bitmap Draw(Control control)
    {
        Bitmap bmp = new Bitmap(control.Width, control.Height);
        control.DrawToBitmap(bmp, new Rectangle(Point.Empty, control.Size));
        return bmp;
    }

    /// <summary>
    /// Compares ToArgb, so alpha must match too, and stops at the first hit; a miss reads every
    /// pixel, which is 60,000 GetPixel calls for a 300 by 200 list.
    /// </summary>
    private static bool HasColor(Bitmap bmp, Color color)
    {
        for (int x = 0; x < bmp.Width; x++)
            for (int y = 0; y < bmp.Height; y++)
                if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb())
                    return true;
        return false;
    }

    [Fact]
    public void MenuListHighlightsTheHoveredRowAndRaisesItemClickForTheRowUnderTheCursor()
    {
        Ui.Run(() =>
        {
            Form form = new Form { ClientSize = new Size(300, 200) };
            ALListBox list = new ALListBox { Dock = DockStyle.Fill, ItemHeight = 40 };
            Bitmap icon = new Bitmap(16, 16);
            foreach (string text in new[] { "会员", "消费", "报表" })
                list.Items.Add(new AlListBoxItem(text, icon, icon));
            form.Controls.Add(list);
            int clicked = -1;
            // clicked stays -1 unless ItemClick fires; e.ListBoxItem carries the row index,
            // expected to be 1 for the middle row here.
            list.ItemClick += (s, e) => clicked = e.ListBoxItem;
            form.Show();
            Ui.Pump(200);

            // With 40-pixel rows from the top and no scrolling, row 1 spans y 40 to 79, so the
            // centre point sits at y 60, inside the middle row.
            Rectangle row = list.GetItemRectangle(1);
            Point center = new Point(row.X + row.Width / 2, row.Y + row.Height / 2);
            Ui.Call(list, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, center.X, center.Y, 0));
            Assert.Same(list.Items[1], list.mouseitem);
            Assert.True(HasColor(Draw(list), Color.FromArgb(69, 200, 220)), "hovered row not highlighted");

            // OnClick gets no coordinates, so the row has to come from the real cursor: it is
            // moved to the row centre, and the next line's condition holds once
            // Control.MousePosition maps back to that point.
            Cursor.Position = list.PointToScreen(center);
            Ui.WaitFor(() => list.PointToClient(Control.MousePosition) == center, 2000);
            Ui.Call(list, "OnClick", System.EventArgs.Empty);
            Assert.Equal(1, clicked);
        });
    }

    [Fact]
    public void MenuListsTakeAClearedSelectionAndADoubleClickWithNoRowSelected()
    {
        Ui.Run(() =>
        {
            Form form = new Form { ClientSize = new Size(300, 200) };
            ALListBox list = new ALListBox { Bounds = new Rectangle(0, 0, 150, 200), ItemHeight = 40 };
            list.Items.Add(new AlListBoxItem("会员", null, null));
            SubListBox sub = new SubListBox { Bounds = new Rectangle(150, 0, 150, 200), ItemHeight = 32 };
            sub.Items.Add(new SubListBoxItem("充值", null, null));
            form.Controls.Add(list);
            form.Controls.Add(sub);
            form.Show();
            foreach (ListBox box in new ListBox[] { list, sub })
            {
                // Selecting and then clearing leaves SelectedIndex at -1, so the double-click
                // handler runs with no row selected; the test passes if nothing throws and the
                // selection stays cleared.
                box.SelectedIndex = 0;
                box.SelectedIndex = -1;
                Ui.Call(box, "OnDoubleClick", System.EventArgs.Empty);
                Assert.Equal(-1, box.SelectedIndex);
            }
        });
    }

    [Fact]
    public void SplitLabelShadeTabPageImageButtonAndListViewDraw()
    {
        Ui.Run(() =>
        {
            Form form = new Form { ClientSize = new Size(400, 300) };
            AlSplit split = new AlSplit { Text = "分隔", Width = 200, Location = new Point(0, 0) };
            TabControl tabs = new TabControl { Bounds = new Rectangle(0, 20, 200, 200) };
            AlShadeTabPage page = new AlShadeTabPage { ShadeHeight = 50 };
            tabs.TabPages.Add(page);
            TorbeRo.DalriNor.ImageButton.ImageButton button = new TorbeRo.DalriNor.ImageButton.ImageButton { Bounds = new Rectangle(210, 0, 80, 80), BtnText = "打印" };
            Bitmap image = new Bitmap(32, 32);
            using (Graphics g = Graphics.FromImage(image))
                g.Clear(Color.Red);
            button.BtnImage = image;
            AlListView listView = new AlListView { Bounds = new Rectangle(210, 90, 150, 100), View = View.List };
            listView.Items.Add("一号");
            form.Controls.AddRange(new Control[] { split, tabs, button, listView });
            form.Show();
            Ui.Pump(200);

            Assert.True(HasColor(Draw(split), SkinVariable.LineColor), "split line not drawn");
            Bitmap shade = Draw(page);
            // The top row of the shade needs a blue channel within 16 of
            // SkinVariable.SoftBaseColor's, while the row two above the bottom must be exactly
            // opaque black.
            Assert.InRange(shade.GetPixel(5, 0).B, SkinVariable.SoftBaseColor.B - 16, SkinVariable.SoftBaseColor.B + 16);
            Assert.Equal(Color.Black.ToArgb(), shade.GetPixel(5, page.Height - 2).ToArgb());
            Assert.True(HasColor(Draw(button), Color.Red), "button image not drawn");
            Assert.Equal("一号", listView.Items[0].Text);
        });
    }

    [Fact]
    public void SettingsFileAnswersEmptyOrZeroForMissingKeysAndKeepsSectionsApart()
    {
        string file = Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "config.ini");
        string saved = File.Exists(file) ? File.ReadAllText(file) : null;
        try
        {
            // PrinterNumber appears in two sections and is numeric only in [other], so the reads
            // of [config] check both that sections stay apart and the zero for non-numeric text.
            File.WriteAllText(file, "[other]\nPrinterNumber=7\n[config]\nPrinterNumber=abc\n");
            INIFile ini = new INIFile();
            Assert.Equal("", ini.IniReadValue("config", "Missing"));
            Assert.Equal("", ini.IniReadValue("nosection", "PrinterNumber"));
            Assert.Equal(0, ini.GetSettingsNumberValue("config", "PrinterNumber"));
            Assert.Equal(0, ini.GetSettingsNumberValue("config", "Missing"));

            // Rewriting an existing key must replace its line: the count below allows one
            // PrinterNumber=2 line, while [other] keeps 7, and the new key and new section must
            // both be added.
            ini.IniWriteValue("config", "PrinterNumber", "2");
            ini.IniWriteValue("config", "PrinterSize", "1");
            ini.IniWriteValue("new", "Key", "v");
            Assert.Equal(2, ini.GetSettingsNumberValue("config", "PrinterNumber"));
            Assert.Equal("1", ini.IniReadValue("config", "PrinterSize"));
            Assert.Equal("7", ini.IniReadValue("other", "PrinterNumber"));
            Assert.Equal("v", ini.IniReadValue("new", "Key"));
            Assert.Equal(1, File.ReadAllLines(file).Count(l => l.StartsWith("PrinterNumber=2")));
        }
        finally
        {
            // Puts back the earlier config.ini, or deletes the test's file when there was none,
            // even when an assertion has failed.
            if (saved == null) File.Delete(file); else File.WriteAllText(file, saved);
        }
    }
}
