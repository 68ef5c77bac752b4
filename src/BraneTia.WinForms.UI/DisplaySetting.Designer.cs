namespace BraneTia.WinForms.UI
{
    partial class DisplaySetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbPort = new System.Windows.Forms.ComboBox();
            this.btnCancel = new TorbeRo.DalriNor.AlButton();
            this.btnOK = new TorbeRo.DalriNor.AlButton();
            this.ckIsStar = new System.Windows.Forms.CheckBox();
            this.cbTestPort = new System.Windows.Forms.ComboBox();
            this.txtTest = new System.Windows.Forms.TextBox();
            this.btnTest = new TorbeRo.DalriNor.AlButton();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.Color.Transparent;
            this.groupBox1.Controls.Add(this.cbPort);
            this.groupBox1.Location = new System.Drawing.Point(50, 62);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(268, 55);
            this.groupBox1.TabIndex = 1006;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "端口设置";
            // 
            // cbPort
            // 
            this.cbPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPort.FormattingEnabled = true;
            this.cbPort.Location = new System.Drawing.Point(19, 20);
            this.cbPort.Name = "cbPort";
            this.cbPort.Size = new System.Drawing.Size(224, 20);
            this.cbPort.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(216, 213);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 1008;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(69, 213);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1007;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ckIsStar
            // 
            this.ckIsStar.AutoSize = true;
            this.ckIsStar.BackColor = System.Drawing.Color.Transparent;
            this.ckIsStar.Location = new System.Drawing.Point(116, 123);
            this.ckIsStar.Name = "ckIsStar";
            this.ckIsStar.Size = new System.Drawing.Size(132, 16);
            this.ckIsStar.TabIndex = 1009;
            this.ckIsStar.Text = "是否启用客户显示器";
            this.ckIsStar.UseVisualStyleBackColor = false;
            // 
            // cbTestPort
            // 
            this.cbTestPort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTestPort.FormattingEnabled = true;
            this.cbTestPort.Items.AddRange(new object[] {
            "清屏",
            "总计",
            "单价",
            "收款",
            "找零"});
            this.cbTestPort.Location = new System.Drawing.Point(50, 155);
            this.cbTestPort.Name = "cbTestPort";
            this.cbTestPort.Size = new System.Drawing.Size(74, 20);
            this.cbTestPort.TabIndex = 1010;
            // 
            // txtTest
            // 
            this.txtTest.Location = new System.Drawing.Point(130, 155);
            this.txtTest.Name = "txtTest";
            this.txtTest.Size = new System.Drawing.Size(100, 21);
            this.txtTest.TabIndex = 1011;
            this.txtTest.Text = "888888.88";
            // 
            // btnTest
            // 
            this.btnTest.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnTest.BackColor = System.Drawing.Color.Transparent;
            this.btnTest.Location = new System.Drawing.Point(243, 152);
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new System.Drawing.Size(75, 23);
            this.btnTest.TabIndex = 1012;
            this.btnTest.Text = "测试";
            this.btnTest.UseVisualStyleBackColor = false;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // DisplaySetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(0, 190, 238);
            this.ClientSize = new System.Drawing.Size(361, 248);
            this.Controls.Add(this.btnTest);
            this.Controls.Add(this.txtTest);
            this.Controls.Add(this.cbTestPort);
            this.Controls.Add(this.ckIsStar);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox1);
            this.Name = "DisplaySetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "客户显示器设置";
            this.Load += new System.EventHandler(this.DisplaySetting_Load);
            this.Controls.SetChildIndex(this.groupBox1, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.ckIsStar, 0);
            this.Controls.SetChildIndex(this.cbTestPort, 0);
            this.Controls.SetChildIndex(this.txtTest, 0);
            this.Controls.SetChildIndex(this.btnTest, 0);
            this.groupBox1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox1;
        private TorbeRo.DalriNor.AlButton btnCancel;
        private TorbeRo.DalriNor.AlButton btnOK;
        private System.Windows.Forms.CheckBox ckIsStar;
        private System.Windows.Forms.ComboBox cbPort;
        private System.Windows.Forms.ComboBox cbTestPort;
        private System.Windows.Forms.TextBox txtTest;
        private TorbeRo.DalriNor.AlButton btnTest;
    }
}
