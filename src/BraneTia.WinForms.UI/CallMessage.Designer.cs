namespace BraneTia.WinForms.UI
{
    partial class CallMessage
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
            this.SuspendLayout();
            // 
            // CallMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(116, 0);
            this.Name = "CallMessage";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "CallMessage";
            this.Load += new System.EventHandler(this.CallMessage_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
