namespace BraneTia.WinForms.UI
{
    partial class ICCardMgr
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
            this.components = new System.ComponentModel.Container();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label_Result = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Button_Close = new System.Windows.Forms.Button();
            this.timer_M1 = new System.Windows.Forms.Timer(this.components);
            this.timer_4442_U = new System.Windows.Forms.Timer(this.components);
            this.timer_4442 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 190, 238);
            this.panel1.Controls.Add(this.label_Result);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.Button_Close);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(319, 68);
            this.panel1.TabIndex = 1;
            // 
            // label_Result
            // 
            this.label_Result.AutoSize = true;
            this.label_Result.Font = new System.Drawing.Font("宋体", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_Result.ForeColor = System.Drawing.Color.Orange;
            this.label_Result.Location = new System.Drawing.Point(11, 35);
            this.label_Result.Name = "label_Result";
            this.label_Result.Size = new System.Drawing.Size(91, 14);
            this.label_Result.TabIndex = 1;
            this.label_Result.Text = "正在检测……";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "请正确连接IC卡设备，然后刷卡……";
            // 
            // Button_Close
            // 
            this.Button_Close.BackColor = System.Drawing.Color.Transparent;
            this.Button_Close.ForeColor = System.Drawing.Color.Black;
            this.Button_Close.Location = new System.Drawing.Point(233, 9);
            this.Button_Close.Name = "Button_Close";
            this.Button_Close.Size = new System.Drawing.Size(75, 23);
            this.Button_Close.TabIndex = 0;
            this.Button_Close.Text = "关闭(Esc)";
            this.Button_Close.UseVisualStyleBackColor = false;
            this.Button_Close.Click += new System.EventHandler(this.Button_Close_Click);
            // 
            // timer_M1
            // 
            this.timer_M1.Tick += new System.EventHandler(this.timer_M1_Tick);
            // 
            // timer_4442_U
            // 
            this.timer_4442_U.Interval = 500;
            this.timer_4442_U.Tick += new System.EventHandler(this.timer_4442_U_Tick);
            // 
            // timer_4442
            // 
            this.timer_4442.Interval = 500;
            this.timer_4442.Tick += new System.EventHandler(this.timer_4442_Tick);
            // 
            // ICCardMgr
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(319, 68);
            this.Controls.Add(this.panel1);
            this.Name = "ICCardMgr";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IC卡发卡读卡操作";
            this.Deactivate += new System.EventHandler(this.ICCardMgr_Deactivate);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ICCardMgr_FormClosed);
            this.Load += new System.EventHandler(this.ICCardMgr_Load);
            this.Controls.SetChildIndex(this.panel1, 0);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button Button_Close;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label_Result;
        private System.Windows.Forms.Timer timer_M1;
        private System.Windows.Forms.Timer timer_4442_U;
        private System.Windows.Forms.Timer timer_4442;
    }
}
