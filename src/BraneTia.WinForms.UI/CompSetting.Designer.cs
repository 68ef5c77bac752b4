namespace BraneTia.WinForms.UI
{
    partial class CompSetting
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
            this.gbxCompCode = new System.Windows.Forms.GroupBox();
            this.txtCompCode = new System.Windows.Forms.TextBox();
            this.btnOK = new TorbeRo.DalriNor.AlButton();
            this.btnCancel = new TorbeRo.DalriNor.AlButton();
            this.gbxCompCode.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbxCompCode
            // 
            this.gbxCompCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.gbxCompCode.BackColor = System.Drawing.Color.Transparent;
            this.gbxCompCode.Controls.Add(this.txtCompCode);
            this.gbxCompCode.Location = new System.Drawing.Point(13, 45);
            this.gbxCompCode.Name = "gbxCompCode";
            this.gbxCompCode.Size = new System.Drawing.Size(281, 49);
            this.gbxCompCode.TabIndex = 0;
            this.gbxCompCode.TabStop = false;
            this.gbxCompCode.Text = "企业代码";
            // 
            // txtCompCode
            // 
            this.txtCompCode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCompCode.Location = new System.Drawing.Point(6, 20);
            this.txtCompCode.Name = "txtCompCode";
            this.txtCompCode.Size = new System.Drawing.Size(269, 21);
            this.txtCompCode.TabIndex = 0;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.BackColor = System.Drawing.Color.Transparent;
            this.btnOK.Location = new System.Drawing.Point(76, 108);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(157, 108);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CompSetting
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(307, 141);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbxCompCode);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CompSetting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "企业设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CompSetting_Load);
            this.Controls.SetChildIndex(this.gbxCompCode, 0);
            this.Controls.SetChildIndex(this.btnOK, 0);
            this.Controls.SetChildIndex(this.btnCancel, 0);
            this.gbxCompCode.ResumeLayout(false);
            this.gbxCompCode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox gbxCompCode;
        private System.Windows.Forms.TextBox txtCompCode;
        private TorbeRo.DalriNor.AlButton btnOK;
        private TorbeRo.DalriNor.AlButton btnCancel;
    }
}
