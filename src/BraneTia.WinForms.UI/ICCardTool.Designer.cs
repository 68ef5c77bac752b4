namespace BraneTia.WinForms.UI
{
    partial class ICCardTool
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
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
            this.components = new System.ComponentModel.Container();
            this.timer_M1 = new System.Windows.Forms.Timer(this.components);
            this.timer_4442_USB = new System.Windows.Forms.Timer(this.components);
            this.timer_4442 = new System.Windows.Forms.Timer(this.components);
            this.lblResult = new System.Windows.Forms.Label();
            this.gbxWarn = new System.Windows.Forms.GroupBox();
            this.lblCardID = new System.Windows.Forms.Label();
            this.txtCardID = new System.Windows.Forms.TextBox();
            this.btnRandomCard = new TorbeRo.DalriNor.AlButton();
            this.btnWriteCard = new TorbeRo.DalriNor.AlButton();
            this.btnInitCard = new TorbeRo.DalriNor.AlButton();
            this.gbxWarn.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer_M1
            // 
            this.timer_M1.Tick += new System.EventHandler(this.timer_M1_Tick);
            // 
            // timer_4442_USB
            // 
            this.timer_4442_USB.Interval = 500;
            this.timer_4442_USB.Tick += new System.EventHandler(this.timer_4442_USB_Tick);
            // 
            // timer_4442
            // 
            this.timer_4442.Interval = 500;
            this.timer_4442.Tick += new System.EventHandler(this.timer_4442_Tick);
            // 
            // lblResult
            // 
            this.lblResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblResult.Location = new System.Drawing.Point(3, 17);
            this.lblResult.Name = "lblResult";
            this.lblResult.Size = new System.Drawing.Size(490, 49);
            this.lblResult.TabIndex = 0;
            this.lblResult.Text = "请正确连接IC卡设备，然后刷卡";
            this.lblResult.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // gbxWarn
            // 
            this.gbxWarn.BackColor = System.Drawing.Color.Transparent;
            this.gbxWarn.Controls.Add(this.lblResult);
            this.gbxWarn.Location = new System.Drawing.Point(12, 59);
            this.gbxWarn.Name = "gbxWarn";
            this.gbxWarn.Size = new System.Drawing.Size(496, 69);
            this.gbxWarn.TabIndex = 1;
            this.gbxWarn.TabStop = false;
            this.gbxWarn.Text = "注意";
            // 
            // lblCardID
            // 
            this.lblCardID.AutoSize = true;
            this.lblCardID.BackColor = System.Drawing.Color.Transparent;
            this.lblCardID.Location = new System.Drawing.Point(17, 135);
            this.lblCardID.Name = "lblCardID";
            this.lblCardID.Size = new System.Drawing.Size(29, 12);
            this.lblCardID.TabIndex = 2;
            this.lblCardID.Text = "卡号";
            // 
            // txtCardID
            // 
            this.txtCardID.Location = new System.Drawing.Point(52, 132);
            this.txtCardID.Name = "txtCardID";
            this.txtCardID.Size = new System.Drawing.Size(453, 21);
            this.txtCardID.TabIndex = 3;
            this.txtCardID.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtCardID_KeyPress);
            // 
            // btnRandomCard
            // 
            this.btnRandomCard.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnRandomCard.BackColor = System.Drawing.Color.Transparent;
            this.btnRandomCard.Location = new System.Drawing.Point(91, 176);
            this.btnRandomCard.Name = "btnRandomCard";
            this.btnRandomCard.Size = new System.Drawing.Size(143, 23);
            this.btnRandomCard.TabIndex = 4;
            this.btnRandomCard.Text = "发卡（系统随机卡号）";
            this.btnRandomCard.UseVisualStyleBackColor = false;
            this.btnRandomCard.Click += new System.EventHandler(this.btnRandomCard_Click);
            // 
            // btnWriteCard
            // 
            this.btnWriteCard.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnWriteCard.BackColor = System.Drawing.Color.Transparent;
            this.btnWriteCard.Location = new System.Drawing.Point(240, 176);
            this.btnWriteCard.Name = "btnWriteCard";
            this.btnWriteCard.Size = new System.Drawing.Size(107, 23);
            this.btnWriteCard.TabIndex = 5;
            this.btnWriteCard.Text = "发卡（自定义）";
            this.btnWriteCard.UseVisualStyleBackColor = false;
            this.btnWriteCard.Click += new System.EventHandler(this.btnWriteCard_Click);
            // 
            // btnInitCard
            // 
            this.btnInitCard.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnInitCard.BackColor = System.Drawing.Color.Transparent;
            this.btnInitCard.Location = new System.Drawing.Point(353, 176);
            this.btnInitCard.Name = "btnInitCard";
            this.btnInitCard.Size = new System.Drawing.Size(75, 23);
            this.btnInitCard.TabIndex = 6;
            this.btnInitCard.Text = "初始化";
            this.btnInitCard.UseVisualStyleBackColor = false;
            this.btnInitCard.Click += new System.EventHandler(this.btnInitCard_Click);
            // 
            // ICCardTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(520, 209);
            this.Controls.Add(this.btnInitCard);
            this.Controls.Add(this.btnWriteCard);
            this.Controls.Add(this.btnRandomCard);
            this.Controls.Add(this.txtCardID);
            this.Controls.Add(this.lblCardID);
            this.Controls.Add(this.gbxWarn);
            this.Name = "ICCardTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ICCardTool";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ICCardTool_FormClosed);
            this.Load += new System.EventHandler(this.ICCardTool_Load);
            this.Shown += new System.EventHandler(this.ICCardTool_Shown);
            this.Controls.SetChildIndex(this.gbxWarn, 0);
            this.Controls.SetChildIndex(this.lblCardID, 0);
            this.Controls.SetChildIndex(this.txtCardID, 0);
            this.Controls.SetChildIndex(this.btnRandomCard, 0);
            this.Controls.SetChildIndex(this.btnWriteCard, 0);
            this.Controls.SetChildIndex(this.btnInitCard, 0);
            this.gbxWarn.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Timer timer_M1;
        private System.Windows.Forms.Timer timer_4442_USB;
        private System.Windows.Forms.Timer timer_4442;
        private System.Windows.Forms.Label lblResult;
        private System.Windows.Forms.GroupBox gbxWarn;
        private System.Windows.Forms.Label lblCardID;
        private System.Windows.Forms.TextBox txtCardID;
        private TorbeRo.DalriNor.AlButton btnRandomCard;
        private TorbeRo.DalriNor.AlButton btnWriteCard;
        private TorbeRo.DalriNor.AlButton btnInitCard;
    }
}
