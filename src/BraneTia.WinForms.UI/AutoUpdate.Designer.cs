namespace BraneTia.WinForms.UI
{
    partial class AutoUpdate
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

        #region Windows 窗体设计器生成的代码

        private void InitializeComponent()
        {
            this.panel_step2 = new System.Windows.Forms.Panel();
            this.alGroupBox1 = new TorbeRo.DalriNor.AlGroupBox();
            this.TextBox_log = new System.Windows.Forms.RichTextBox();
            this.label_Version1 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.panel_step3 = new System.Windows.Forms.Panel();
            this.label_Percent = new System.Windows.Forms.Label();
            this.label_Version2 = new System.Windows.Forms.Label();
            this.progressBar_Update = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.label_DownOk = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label_CurrentIndex = new System.Windows.Forms.Label();
            this.label_FileNumber = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.panel_step1 = new System.Windows.Forms.Panel();
            this.alLoadingProgress1 = new TorbeRo.DalriNor.AlLoadingProgress();
            this.label_Msg = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.Button_Close = new TorbeRo.DalriNor.AlButton();
            this.Button_Next = new TorbeRo.DalriNor.AlButton();
            this.panel_step2.SuspendLayout();
            this.alGroupBox1.SuspendLayout();
            this.panel_step3.SuspendLayout();
            this.panel_step1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel_step2
            // 
            this.panel_step2.BackColor = System.Drawing.Color.Transparent;
            this.panel_step2.Controls.Add(this.alGroupBox1);
            this.panel_step2.Controls.Add(this.label_Version1);
            this.panel_step2.Controls.Add(this.label6);
            this.panel_step2.Location = new System.Drawing.Point(424, 32);
            this.panel_step2.Name = "panel_step2";
            this.panel_step2.Size = new System.Drawing.Size(400, 200);
            this.panel_step2.TabIndex = 5;
            // 
            // alGroupBox1
            // 
            this.alGroupBox1.BorderStyle = default(TorbeRo.DalriNor.GroupBoxBorderStyle);
            this.alGroupBox1.Controls.Add(this.TextBox_log);
            this.alGroupBox1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(208)))), ((int)(((byte)(153)))));
            this.alGroupBox1.Location = new System.Drawing.Point(16, 49);
            this.alGroupBox1.Name = "alGroupBox1";
            this.alGroupBox1.Size = new System.Drawing.Size(370, 141);
            this.alGroupBox1.TabIndex = 8;
            this.alGroupBox1.TabStop = false;
            this.alGroupBox1.Text = "升级日志";
            // 
            // TextBox_log
            // 
            this.TextBox_log.BackColor = System.Drawing.Color.White;
            this.TextBox_log.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TextBox_log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TextBox_log.Location = new System.Drawing.Point(3, 17);
            this.TextBox_log.Name = "TextBox_log";
            this.TextBox_log.ReadOnly = true;
            this.TextBox_log.Size = new System.Drawing.Size(364, 121);
            this.TextBox_log.TabIndex = 0;
            this.TextBox_log.Text = "";
            // 
            // label_Version1
            // 
            this.label_Version1.AutoSize = true;
            this.label_Version1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Version1.ForeColor = System.Drawing.Color.Red;
            this.label_Version1.Location = new System.Drawing.Point(237, 28);
            this.label_Version1.Name = "label_Version1";
            this.label_Version1.Size = new System.Drawing.Size(75, 12);
            this.label_Version1.TabIndex = 3;
            this.label_Version1.Text = "10.10.25.0";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(22, 28);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(209, 12);
            this.label6.TabIndex = 0;
            this.label6.Text = "您的软件当前已有新的版本，版本号：";
            // 
            // panel_step3
            // 
            this.panel_step3.BackColor = System.Drawing.Color.Transparent;
            this.panel_step3.Controls.Add(this.label_Percent);
            this.panel_step3.Controls.Add(this.label_Version2);
            this.panel_step3.Controls.Add(this.progressBar_Update);
            this.panel_step3.Controls.Add(this.label2);
            this.panel_step3.Controls.Add(this.label_DownOk);
            this.panel_step3.Controls.Add(this.label23);
            this.panel_step3.Controls.Add(this.label4);
            this.panel_step3.Controls.Add(this.label_CurrentIndex);
            this.panel_step3.Controls.Add(this.label_FileNumber);
            this.panel_step3.Controls.Add(this.label1);
            this.panel_step3.Location = new System.Drawing.Point(8, 282);
            this.panel_step3.Name = "panel_step3";
            this.panel_step3.Size = new System.Drawing.Size(400, 200);
            this.panel_step3.TabIndex = 6;
            // 
            // label_Percent
            // 
            this.label_Percent.AutoSize = true;
            this.label_Percent.ForeColor = System.Drawing.Color.Red;
            this.label_Percent.Location = new System.Drawing.Point(74, 120);
            this.label_Percent.Name = "label_Percent";
            this.label_Percent.Size = new System.Drawing.Size(29, 12);
            this.label_Percent.TabIndex = 10;
            this.label_Percent.Text = "100%";
            // 
            // label_Version2
            // 
            this.label_Version2.AutoSize = true;
            this.label_Version2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Version2.Location = new System.Drawing.Point(171, 28);
            this.label_Version2.Name = "label_Version2";
            this.label_Version2.Size = new System.Drawing.Size(75, 12);
            this.label_Version2.TabIndex = 3;
            this.label_Version2.Text = "10.10.25.0";
            // 
            // progressBar_Update
            // 
            this.progressBar_Update.BackColor = System.Drawing.Color.Silver;
            this.progressBar_Update.Location = new System.Drawing.Point(83, 91);
            this.progressBar_Update.Name = "progressBar_Update";
            this.progressBar_Update.Size = new System.Drawing.Size(272, 23);
            this.progressBar_Update.TabIndex = 9;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(22, 28);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "正在升级到新版，版本号：";
            // 
            // label_DownOk
            // 
            this.label_DownOk.AutoSize = true;
            this.label_DownOk.Location = new System.Drawing.Point(22, 175);
            this.label_DownOk.Name = "label_DownOk";
            this.label_DownOk.Size = new System.Drawing.Size(269, 12);
            this.label_DownOk.TabIndex = 7;
            this.label_DownOk.Text = "下载完成，请单击“安装更新”使更新文件生效。";
            this.label_DownOk.Visible = false;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(23, 120);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(53, 12);
            this.label23.TabIndex = 8;
            this.label23.Text = "百分比：";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(21, 96);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(65, 12);
            this.label4.TabIndex = 8;
            this.label4.Text = "下载进度：";
            // 
            // label_CurrentIndex
            // 
            this.label_CurrentIndex.AutoSize = true;
            this.label_CurrentIndex.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_CurrentIndex.ForeColor = System.Drawing.Color.Red;
            this.label_CurrentIndex.Location = new System.Drawing.Point(222, 71);
            this.label_CurrentIndex.Name = "label_CurrentIndex";
            this.label_CurrentIndex.Size = new System.Drawing.Size(12, 12);
            this.label_CurrentIndex.TabIndex = 6;
            this.label_CurrentIndex.Text = "0";
            // 
            // label_FileNumber
            // 
            this.label_FileNumber.AutoSize = true;
            this.label_FileNumber.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_FileNumber.ForeColor = System.Drawing.Color.Red;
            this.label_FileNumber.Location = new System.Drawing.Point(54, 73);
            this.label_FileNumber.Name = "label_FileNumber";
            this.label_FileNumber.Size = new System.Drawing.Size(12, 12);
            this.label_FileNumber.TabIndex = 7;
            this.label_FileNumber.Text = "0";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(23, 73);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(245, 12);
            this.label1.TabIndex = 5;
            this.label1.Text = "共有    个文件需下载，正在下载第    个。";
            // 
            // panel_step1
            // 
            this.panel_step1.BackColor = System.Drawing.Color.Transparent;
            this.panel_step1.Controls.Add(this.alLoadingProgress1);
            this.panel_step1.Controls.Add(this.label_Msg);
            this.panel_step1.Controls.Add(this.label15);
            this.panel_step1.Controls.Add(this.label14);
            this.panel_step1.Location = new System.Drawing.Point(8, 32);
            this.panel_step1.Name = "panel_step1";
            this.panel_step1.Size = new System.Drawing.Size(400, 200);
            this.panel_step1.TabIndex = 8;
            // 
            // alLoadingProgress1
            // 
            this.alLoadingProgress1.BaseColor = System.Drawing.Color.Olive;
            this.alLoadingProgress1.Location = new System.Drawing.Point(43, 28);
            this.alLoadingProgress1.Name = "alLoadingProgress1";
            this.alLoadingProgress1.Size = new System.Drawing.Size(60, 60);
            this.alLoadingProgress1.TabIndex = 5;
            this.alLoadingProgress1.Text = "alLoadingProgress1";
            // 
            // label_Msg
            // 
            this.label_Msg.AutoSize = true;
            this.label_Msg.ForeColor = System.Drawing.Color.Black;
            this.label_Msg.Location = new System.Drawing.Point(122, 52);
            this.label_Msg.Name = "label_Msg";
            this.label_Msg.Size = new System.Drawing.Size(173, 12);
            this.label_Msg.TabIndex = 1;
            this.label_Msg.Text = "正在检查软件版本，请稍候……";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(22, 150);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(233, 12);
            this.label15.TabIndex = 1;
            this.label15.Text = "防火墙功能，防止升级操作被防火墙拦截。";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(22, 127);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(353, 12);
            this.label14.TabIndex = 1;
            this.label14.Text = "请确保您的电脑能够正常连接互联网，如果有安装防火墙，请暂停";
            // 
            // Button_Close
            // 
            this.Button_Close.BackColor = System.Drawing.Color.Transparent;
            this.Button_Close.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Button_Close.Location = new System.Drawing.Point(326, 238);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(75, 23);
            this.Button_Close.TabIndex = 5;
            this.Button_Close.Text = "退出更新";
            this.Button_Close.UseVisualStyleBackColor = false;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close1_Click);
            // 
            // Button_Next
            // 
            this.Button_Next.BackColor = System.Drawing.Color.Transparent;
            this.Button_Next.ForeColor = System.Drawing.SystemColors.ControlText;
            this.Button_Next.Location = new System.Drawing.Point(234, 238);
            this.Button_Next.Name = "Button_Next";
            this.Button_Next.Size = new System.Drawing.Size(75, 23);
            this.Button_Next.TabIndex = 5;
            this.Button_Next.Text = "下一步";
            this.Button_Next.UseVisualStyleBackColor = false;
            this.Button_Next.Click += new System.EventHandler(this.Button_Next_Click);
            // 
            // AutoUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 271);
            this.Controls.Add(this.panel_step1);
            this.Controls.Add(this.panel_step3);
            this.Controls.Add(this.Button_Next);
            this.Controls.Add(this.Button_Close);
            this.Controls.Add(this.panel_step2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AutoUpdate";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "欢迎使用自动更新向导";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AutoUpdate_FormClosing);
            this.Load += new System.EventHandler(this.AutoUpdate_Load);
            this.Controls.SetChildIndex(this.panel_step2, 0);
            this.Controls.SetChildIndex(this.Button_Close, 0);
            this.Controls.SetChildIndex(this.Button_Next, 0);
            this.Controls.SetChildIndex(this.panel_step3, 0);
            this.Controls.SetChildIndex(this.panel_step1, 0);
            this.panel_step2.ResumeLayout(false);
            this.panel_step2.PerformLayout();
            this.alGroupBox1.ResumeLayout(false);
            this.panel_step3.ResumeLayout(false);
            this.panel_step3.PerformLayout();
            this.panel_step1.ResumeLayout(false);
            this.panel_step1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel_step2;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Panel panel_step3;
        private System.Windows.Forms.Label label_Percent;
        private System.Windows.Forms.ProgressBar progressBar_Update;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label_CurrentIndex;
        private System.Windows.Forms.Label label_FileNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Version1;
        private System.Windows.Forms.Panel panel_step1;
        private TorbeRo.DalriNor.AlButton Button_Close;
        private System.Windows.Forms.Label label_Msg;
        private TorbeRo.DalriNor.AlButton Button_Next;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label_DownOk;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label_Version2;
        private System.Windows.Forms.Label label2;
        private TorbeRo.DalriNor.AlLoadingProgress alLoadingProgress1;
        private TorbeRo.DalriNor.AlGroupBox alGroupBox1;
        private System.Windows.Forms.RichTextBox TextBox_log;
    }
}
