/*
 * Dialog that loads receipt-printer settings from the "config" section of an INI file into its
 * controls on Load and writes them back when OK is clicked. The stored keys are PrinterName,
 * PrinterNumber (copies), PrinterSize ("2" for 80MM, "1" for 58MM), Print_LOGO (an image path) and
 * Print_CHK (comma-separated 0/1 flags for the four check boxes). Choosing a logo copies the image
 * into a PrintLogo folder under the startup path and puts the copy's path in the text box. That
 * path is saved only on OK, and Cancel closes without writing.
 */
using System;
using System.Windows.Forms;
using BraneTia.Common;
using System.IO;
using DalriNor = TorbeRo.DalriNor;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// 打印机设置窗口
    /// </summary>
    public class PrinterSetting : TorbeRo.AlForm.AlBaseForm
    {
        #region ================= Variable =================
        private GroupBox gbxDefaultPrinter;
        private GroupBox gbxNumberAndSize;
        private ComboBox cbxPrinterList;
        private DalriNor.AlButton btnOK;
        private DalriNor.AlButton btnCancel;
        private Panel panel1;
        private RadioButton rbtnSize80;
        private RadioButton rbtnSize58;
        private Label lblPrintSize;
        private NumericUpDown nrdPrintNumber;
        private Label lblPrintNumber;
        private GroupBox groupBox1;
        private Button btnUpload;
        private TextBox TB_Print_LOGO;
        private CheckBox chkPrintMoney;
        private CheckBox chkPrintPoint;
        private CheckBox chkPrintRemark;
        private CheckBox chkPrintActivity;
        private OpenFileDialog openFileDialog1;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region ================= Constructor =================
        /// <summary>
        /// Captions are set after InitializeComponent, so they replace the designer text, including
        /// the "PrinterSetting" form title.
        /// </summary>
        public PrinterSetting()
        {
            InitializeComponent();
            //Form
            this.Text = "打印机设置";
            gbxDefaultPrinter.Text = "默认打印机";
            gbxNumberAndSize.Text = "份数和尺寸";
            lblPrintNumber.Text = "份数";
            lblPrintSize.Text = "尺寸";
            btnOK.Text = "确认";
            btnCancel.Text = "取消";
        }
        #endregion
        #region ================= Event =================
        private void PrinterSetting_Load(object sender, EventArgs e)
        {
            //Bind printer list
            BindPrinterList();
            //Print number
            decimal numberResult = new decimal(0);
            string ValueSize = new INIFile().IniReadValue("config", "PrinterSize");
            // PrinterNumber is applied only when it parses; otherwise the designer value 1 stays.
            // The NumericUpDown setter throws for values outside its range (minimum 1, default
            // maximum 100).
            if (decimal.TryParse(new INIFile().IniReadValue("config", "PrinterNumber"),out numberResult))
            {
                nrdPrintNumber.Value = numberResult;
            }
            // Any PrinterSize other than "2", including a missing key, selects 58MM.
            if (ValueSize == "2")
            {
                rbtnSize80.Checked =true;
                rbtnSize58.Checked =false;
            }
            else
            {
                rbtnSize80.Checked = false;
                rbtnSize58.Checked = true;
            }

            //logo地址
            string Print_LOGO = new INIFile().IniReadValue("config", "Print_LOGO");
            TB_Print_LOGO.Text = Print_LOGO;

            //复选框选择是否打印
            string[] Print_CHK = new INIFile().IniReadValue("config", "Print_CHK").Split(',');

            int i = 0;
            // The counter i advances for every direct child of the form. The SetChildIndex calls
            // in InitializeComponent put the four check boxes at positions 0–3 (activity, remark,
            // point, money), the same order btnOK_Click writes the flags. Only an entry equal to
            // "1" checks a box.
            foreach(Control ac in this.Controls)
            {
                if(ac is CheckBox)
                {
                    if(i < Print_CHK.Length && Print_CHK[i]=="1")
                    {
                        ((CheckBox)ac).Checked = true;
                    }
                }
                i++;
            }
        }
        /// <summary>
        /// 获得并绑定打印机列表
        /// </summary>
        private void BindPrinterList()
        {
            var printerList = PrinterHelper.GetPrinterList();
            var PrinterName = new INIFile().IniReadValue("config", "PrinterName");
            // An empty stored name falls back to the system default printer.
            if (PrinterName == "")
            {
                PrinterName = PrinterHelper.GetDeaultPrinterName();
            }
            cbxPrinterList.DataSource = printerList;
            // The combo is only reselected when the name is among installed printers; otherwise
            // the selection made by data binding stays.
            if (PrinterHelper.PrinterInList(PrinterName))
            {
                cbxPrinterList.SelectedIndex = cbxPrinterList.Items.IndexOf(PrinterName);
            }
        }
        /// <summary>
        /// 保存设置并关闭窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string PrinterName = cbxPrinterList.Text;
            new INIFile().IniWriteValue("config", "PrinterNumber", nrdPrintNumber.Value.ToString());
            new INIFile().IniWriteValue("config", "PrinterName", PrinterName);
            if (rbtnSize80.Checked)
            {
                new INIFile().IniWriteValue("config", "PrinterSize", "2");
            }
            else
                new INIFile().IniWriteValue("config", "PrinterSize", "1");

            string Print_LOGO = TB_Print_LOGO.Text;
            new INIFile().IniWriteValue("config", "Print_LOGO", Print_LOGO);
            string mChkValue = "";
            // Flags are appended in Controls order with a trailing comma. For example, only
            // chkPrintMoney checked gives "0,0,0,1,".
            foreach(Control ac in this.Controls)
            {
                if (ac is CheckBox)
                {
                    string CheckValue = "0";
                    if (((CheckBox)ac).Checked)
                    {
                        CheckValue = "1";
                    }
                    mChkValue = mChkValue + CheckValue + ",";
                }
            }
            new INIFile().IniWriteValue("config", "Print_CHK", mChkValue);
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnUpload_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "*.BMP,*.JPG;*.GIF|*.BMP;*.JPG;*.GIF";
            // The dialog result is ignored because the copy happens in the FileOk handler, which
            // runs only when a file is confirmed.
            openFileDialog1.ShowDialog();
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
            
            string basePath = Path.Combine(Application.StartupPath, "PrintLogo") + Path.DirectorySeparatorChar;
            // The extension is everything after the last dot; a name without a dot yields the
            // whole file name.
            string filetype = openFileDialog1.FileName.Substring(openFileDialog1.FileName.LastIndexOf(".") + 1);
            // The name is a timestamp to hundredths of a second plus the lowercased extension, so
            // ".JPG" becomes ".jpg". File.Copy does not overwrite, so a name clash goes to the
            // failure message and leaves the text box unchanged.
            string targetName = DateTime.Now.ToString("yyMMddHHmmssff")+"."+filetype.ToLower();
            try
            {
                if (!Directory.Exists(basePath))
                {
                    Directory.CreateDirectory(basePath);
                }
                File.Copy(openFileDialog1.FileName, basePath + targetName);
            }
            catch (Exception)
            {
                MessageBox.Show("上传失败！");
                return;
            }
            TB_Print_LOGO.Text = basePath + targetName;

        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.gbxDefaultPrinter = new System.Windows.Forms.GroupBox();
            this.cbxPrinterList = new System.Windows.Forms.ComboBox();
            this.gbxNumberAndSize = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.rbtnSize80 = new System.Windows.Forms.RadioButton();
            this.rbtnSize58 = new System.Windows.Forms.RadioButton();
            this.lblPrintSize = new System.Windows.Forms.Label();
            this.nrdPrintNumber = new System.Windows.Forms.NumericUpDown();
            this.lblPrintNumber = new System.Windows.Forms.Label();
            this.btnOK = new TorbeRo.DalriNor.AlButton();
            this.btnCancel = new TorbeRo.DalriNor.AlButton();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.TB_Print_LOGO = new System.Windows.Forms.TextBox();
            this.btnUpload = new System.Windows.Forms.Button();
            this.chkPrintMoney = new System.Windows.Forms.CheckBox();
            this.chkPrintPoint = new System.Windows.Forms.CheckBox();
            this.chkPrintRemark = new System.Windows.Forms.CheckBox();
            this.chkPrintActivity = new System.Windows.Forms.CheckBox();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.gbxDefaultPrinter.SuspendLayout();
            this.gbxNumberAndSize.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrdPrintNumber)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxDefaultPrinter
            // 
            this.gbxDefaultPrinter.BackColor = System.Drawing.Color.Transparent;
            this.gbxDefaultPrinter.Controls.Add(this.cbxPrinterList);
            this.gbxDefaultPrinter.Location = new System.Drawing.Point(25, 48);
            this.gbxDefaultPrinter.Name = "gbxDefaultPrinter";
            this.gbxDefaultPrinter.Size = new System.Drawing.Size(268, 58);
            this.gbxDefaultPrinter.TabIndex = 0;
            this.gbxDefaultPrinter.TabStop = false;
            this.gbxDefaultPrinter.Text = "默认打印机";
            // 
            // cbxPrinterList
            // 
            this.cbxPrinterList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPrinterList.FormattingEnabled = true;
            this.cbxPrinterList.Location = new System.Drawing.Point(36, 20);
            this.cbxPrinterList.Name = "cbxPrinterList";
            this.cbxPrinterList.Size = new System.Drawing.Size(216, 20);
            this.cbxPrinterList.TabIndex = 0;
            // 
            // gbxNumberAndSize
            // 
            this.gbxNumberAndSize.BackColor = System.Drawing.Color.Transparent;
            this.gbxNumberAndSize.Controls.Add(this.panel1);
            this.gbxNumberAndSize.Controls.Add(this.lblPrintSize);
            this.gbxNumberAndSize.Controls.Add(this.nrdPrintNumber);
            this.gbxNumberAndSize.Controls.Add(this.lblPrintNumber);
            this.gbxNumberAndSize.Location = new System.Drawing.Point(25, 112);
            this.gbxNumberAndSize.Name = "gbxNumberAndSize";
            this.gbxNumberAndSize.Size = new System.Drawing.Size(268, 86);
            this.gbxNumberAndSize.TabIndex = 1;
            this.gbxNumberAndSize.TabStop = false;
            this.gbxNumberAndSize.Text = "份数和尺寸";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbtnSize80);
            this.panel1.Controls.Add(this.rbtnSize58);
            this.panel1.Location = new System.Drawing.Point(132, 47);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(120, 27);
            this.panel1.TabIndex = 4;
            // 
            // rbtnSize80
            // 
            this.rbtnSize80.AutoSize = true;
            this.rbtnSize80.Location = new System.Drawing.Point(62, 3);
            this.rbtnSize80.Name = "rbtnSize80";
            this.rbtnSize80.Size = new System.Drawing.Size(47, 16);
            this.rbtnSize80.TabIndex = 4;
            this.rbtnSize80.TabStop = true;
            this.rbtnSize80.Text = "80MM";
            this.rbtnSize80.UseVisualStyleBackColor = true;
            // 
            // rbtnSize58
            // 
            this.rbtnSize58.AutoSize = true;
            this.rbtnSize58.Location = new System.Drawing.Point(3, 3);
            this.rbtnSize58.Name = "rbtnSize58";
            this.rbtnSize58.Size = new System.Drawing.Size(47, 16);
            this.rbtnSize58.TabIndex = 3;
            this.rbtnSize58.Text = "58MM";
            this.rbtnSize58.UseVisualStyleBackColor = true;
            // 
            // lblPrintSize
            // 
            this.lblPrintSize.AutoSize = true;
            this.lblPrintSize.Location = new System.Drawing.Point(23, 55);
            this.lblPrintSize.Name = "lblPrintSize";
            this.lblPrintSize.Size = new System.Drawing.Size(29, 12);
            this.lblPrintSize.TabIndex = 2;
            this.lblPrintSize.Text = "尺寸";
            // 
            // nrdPrintNumber
            // 
            this.nrdPrintNumber.Location = new System.Drawing.Point(132, 20);
            this.nrdPrintNumber.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nrdPrintNumber.Name = "nrdPrintNumber";
            this.nrdPrintNumber.Size = new System.Drawing.Size(109, 21);
            this.nrdPrintNumber.TabIndex = 1;
            this.nrdPrintNumber.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // lblPrintNumber
            // 
            this.lblPrintNumber.AutoSize = true;
            this.lblPrintNumber.Location = new System.Drawing.Point(23, 22);
            this.lblPrintNumber.Name = "lblPrintNumber";
            this.lblPrintNumber.Size = new System.Drawing.Size(29, 12);
            this.lblPrintNumber.TabIndex = 0;
            this.lblPrintNumber.Text = "份数";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(82, 335);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(163, 335);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.TB_Print_LOGO);
            this.groupBox1.Controls.Add(this.btnUpload);
            this.groupBox1.Location = new System.Drawing.Point(25, 204);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 57);
            this.groupBox1.TabIndex = 1005;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "打印小票LOGO";
            // 
            // TB_Print_LOGO
            // 
            this.TB_Print_LOGO.Location = new System.Drawing.Point(25, 22);
            this.TB_Print_LOGO.Name = "TB_Print_LOGO";
            this.TB_Print_LOGO.Size = new System.Drawing.Size(178, 21);
            this.TB_Print_LOGO.TabIndex = 1;
            // 
            // btnUpload
            // 
            this.btnUpload.Location = new System.Drawing.Point(209, 22);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(43, 23);
            this.btnUpload.TabIndex = 0;
            this.btnUpload.Text = "选择";
            this.btnUpload.UseVisualStyleBackColor = true;
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            // 
            // chkPrintMoney
            // 
            this.chkPrintMoney.AutoSize = true;
            this.chkPrintMoney.BackColor = System.Drawing.Color.Transparent;
            this.chkPrintMoney.Location = new System.Drawing.Point(25, 272);
            this.chkPrintMoney.Name = "chkPrintMoney";
            this.chkPrintMoney.Size = new System.Drawing.Size(132, 16);
            this.chkPrintMoney.TabIndex = 1006;
            this.chkPrintMoney.Text = "打印时是否显示余额";
            this.chkPrintMoney.UseVisualStyleBackColor = false;
            // 
            // chkPrintPoint
            // 
            this.chkPrintPoint.AutoSize = true;
            this.chkPrintPoint.BackColor = System.Drawing.Color.Transparent;
            this.chkPrintPoint.Location = new System.Drawing.Point(173, 272);
            this.chkPrintPoint.Name = "chkPrintPoint";
            this.chkPrintPoint.Size = new System.Drawing.Size(120, 16);
            this.chkPrintPoint.TabIndex = 1007;
            this.chkPrintPoint.Text = "是否打印会员积分";
            this.chkPrintPoint.UseVisualStyleBackColor = false;
            // 
            // chkPrintRemark
            // 
            this.chkPrintRemark.AutoSize = true;
            this.chkPrintRemark.BackColor = System.Drawing.Color.Transparent;
            this.chkPrintRemark.Location = new System.Drawing.Point(25, 304);
            this.chkPrintRemark.Name = "chkPrintRemark";
            this.chkPrintRemark.Size = new System.Drawing.Size(132, 16);
            this.chkPrintRemark.TabIndex = 1008;
            this.chkPrintRemark.Text = "打印时是否显示备注";
            this.chkPrintRemark.UseVisualStyleBackColor = false;
            // 
            // chkPrintActivity
            // 
            this.chkPrintActivity.AutoSize = true;
            this.chkPrintActivity.BackColor = System.Drawing.Color.Transparent;
            this.chkPrintActivity.Location = new System.Drawing.Point(173, 304);
            this.chkPrintActivity.Name = "chkPrintActivity";
            this.chkPrintActivity.Size = new System.Drawing.Size(120, 16);
            this.chkPrintActivity.TabIndex = 1009;
            this.chkPrintActivity.Text = "是否打印优惠活动";
            this.chkPrintActivity.UseVisualStyleBackColor = false;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // PrinterSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(329, 370);
            this.Controls.Add(this.chkPrintActivity);
            this.Controls.Add(this.chkPrintRemark);
            this.Controls.Add(this.chkPrintPoint);
            this.Controls.Add(this.chkPrintMoney);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbxNumberAndSize);
            this.Controls.Add(this.gbxDefaultPrinter);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PrinterSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinterSetting";
            this.Load += new System.EventHandler(this.PrinterSetting_Load);
            this.Controls.SetChildIndex(this.gbxDefaultPrinter, 0);
            this.Controls.SetChildIndex(this.gbxNumberAndSize, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.chkPrintMoney, 0);
            this.Controls.SetChildIndex(this.chkPrintPoint, 0);
            this.Controls.SetChildIndex(this.chkPrintRemark, 0);
            this.Controls.SetChildIndex(this.chkPrintActivity, 0);
            this.gbxDefaultPrinter.ResumeLayout(false);
            this.gbxNumberAndSize.ResumeLayout(false);
            this.gbxNumberAndSize.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nrdPrintNumber)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
