namespace AlveLix
{
    partial class FrmGianAttatch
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGianAttatch));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_상신new = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_cancel = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_prt = new DevComponents.DotNetBar.ButtonItem();
            this.sliderItem1 = new DevComponents.DotNetBar.SliderItem();
            this.panel1 = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_상신new,
            this.buttonItem_cancel,
            this.buttonItem_prt,
            this.sliderItem1});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(800, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar1.TabIndex = 1;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_상신new
            // 
            this.buttonItem_상신new.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_상신new.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_상신new.Image")));
            this.buttonItem_상신new.Name = "buttonItem_상신new";
            this.buttonItem_상신new.Text = "결재진행";
            this.buttonItem_상신new.Click += new System.EventHandler(this.buttonItem_상신new_Click);
            // 
            // buttonItem_cancel
            // 
            this.buttonItem_cancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_cancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_cancel.Image")));
            this.buttonItem_cancel.Name = "buttonItem_cancel";
            this.buttonItem_cancel.Text = "취소";
            this.buttonItem_cancel.Click += new System.EventHandler(this.buttonItem_cancel_Click);
            // 
            // buttonItem_prt
            // 
            this.buttonItem_prt.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_prt.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_prt.Image")));
            this.buttonItem_prt.Name = "buttonItem_prt";
            this.buttonItem_prt.Text = "인쇄";
            // 
            // sliderItem1
            // 
            this.sliderItem1.Maximum = 500;
            this.sliderItem1.Minimum = 20;
            this.sliderItem1.Name = "sliderItem1";
            this.sliderItem1.Text = "화면";
            this.sliderItem1.Value = 0;
            this.sliderItem1.Width = 300;
            this.sliderItem1.ValueChanged += new System.EventHandler(this.sliderItem1_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 27);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(800, 423);
            this.panel1.TabIndex = 3;
            this.panel1.Resize += new System.EventHandler(this.panel1_Resize);
            // 
            // FrmGianAttatch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.bar1);
            this.Name = "FrmGianAttatch";
            this.Text = "FrmGianAttatch";
            this.Load += new System.EventHandler(this.FrmGianAttatch_Load);
            this.Shown += new System.EventHandler(this.FrmGianAttatch_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_상신new;
        private DevComponents.DotNetBar.ButtonItem buttonItem_prt;
        private DevComponents.DotNetBar.SliderItem sliderItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_cancel;
        private System.Windows.Forms.Panel panel1;
    }
}
