namespace BraneTia.WinForms.UI
{
    partial class ICCardSetting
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
            this.cbxEnableIcCard = new System.Windows.Forms.CheckBox();
            this.cbxICCardType = new System.Windows.Forms.ComboBox();
            this.gbxICCardType = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnCancel = new TorbeRo.DalriNor.AlButton();
            this.btnOK = new TorbeRo.DalriNor.AlButton();
            this.gbxICCardType.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbxEnableIcCard
            // 
            this.cbxEnableIcCard.AutoSize = true;
            this.cbxEnableIcCard.BackColor = System.Drawing.Color.Transparent;
            this.cbxEnableIcCard.Location = new System.Drawing.Point(26, 51);
            this.cbxEnableIcCard.Name = "cbxEnableIcCard";
            this.cbxEnableIcCard.Size = new System.Drawing.Size(96, 16);
            this.cbxEnableIcCard.TabIndex = 0;
            this.cbxEnableIcCard.Text = "是否启用IC卡";
            this.cbxEnableIcCard.UseVisualStyleBackColor = false;
            // 
            // cbxICCardType
            // 
            this.cbxICCardType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxICCardType.FormattingEnabled = true;
            this.cbxICCardType.Location = new System.Drawing.Point(15, 20);
            this.cbxICCardType.Name = "cbxICCardType";
            this.cbxICCardType.Size = new System.Drawing.Size(214, 20);
            this.cbxICCardType.TabIndex = 1;
            // 
            // gbxICCardType
            // 
            this.gbxICCardType.BackColor = System.Drawing.Color.Transparent;
            this.gbxICCardType.Controls.Add(this.label1);
            this.gbxICCardType.Controls.Add(this.cbxICCardType);
            this.gbxICCardType.Location = new System.Drawing.Point(26, 73);
            this.gbxICCardType.Name = "gbxICCardType";
            this.gbxICCardType.Size = new System.Drawing.Size(247, 137);
            this.gbxICCardType.TabIndex = 2;
            this.gbxICCardType.TabStop = false;
            this.gbxICCardType.Text = "IC读卡器类型";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("宋体", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 134);
            this.label1.ForeColor = System.Drawing.Color.Red;
            this.label1.Location = new System.Drawing.Point(15, 47);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(214, 99);
            this.label1.TabIndex = 2;
            this.label1.Text = "开启IC卡功能后，可在会员登记、消费、业务变动等页面点击F2进行刷卡";
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(152, 222);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(71, 222);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // ICCardSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(302, 255);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.gbxICCardType);
            this.Controls.Add(this.cbxEnableIcCard);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ICCardSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ICCardSetting";
            this.Load += new System.EventHandler(this.ICCardSetting_Load);
            this.Controls.SetChildIndex(this.cbxEnableIcCard, 0);
            this.Controls.SetChildIndex(this.gbxICCardType, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.gbxICCardType.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbxEnableIcCard;
        private System.Windows.Forms.ComboBox cbxICCardType;
        private System.Windows.Forms.GroupBox gbxICCardType;
        private TorbeRo.DalriNor.AlButton btnCancel;
        private TorbeRo.DalriNor.AlButton btnOK;
        private System.Windows.Forms.Label label1;
    }
}
