namespace AlveLix
{
    partial class FrmApproval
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.textControl1 = new TXTextControl.TextControl();
            this.textControl2 = new TXTextControl.TextControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // textControl1
            // 
            this.textControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl1.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl1.Location = new System.Drawing.Point(0, 0);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new System.Drawing.Size(467, 348);
            this.textControl1.TabIndex = 0;
            // 
            // textControl2
            // 
            this.textControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textControl2.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl2.Location = new System.Drawing.Point(0, 0);
            this.textControl2.Name = "textControl2";
            this.textControl2.Size = new System.Drawing.Size(467, 348);
            this.textControl2.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.textControl2);
            this.panel1.Controls.Add(this.textControl1);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(467, 348);
            this.panel1.TabIndex = 2;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // FrmApproval
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(467, 348);
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Name = "FrmApproval";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmApproval_FormClosing);
            this.Load += new System.EventHandler(this.FrmApproval_Load);
            this.Shown += new System.EventHandler(this.FrmApproval_Shown);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private TXTextControl.TextControl textControl1;
        private TXTextControl.TextControl textControl2;
        private System.Windows.Forms.Panel panel1;
    }
}
