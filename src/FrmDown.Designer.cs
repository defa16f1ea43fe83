namespace AlveLix
{
    partial class FrmDown
    {
        /// <summary>
        /// 필수 디자이너 변수입니다.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        /// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form 디자이너에서 생성한 코드

        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마세요.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmDown));
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.닫기r = new DevComponents.DotNetBar.ButtonItem();
            this.인쇄r = new DevComponents.DotNetBar.ButtonItem();
            this.저장r = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem4 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem5 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem6 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem9 = new DevComponents.DotNetBar.ButtonItem();
            this.sliderItem1 = new DevComponents.DotNetBar.SliderItem();
            this.panel1_HWP = new System.Windows.Forms.Panel();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.SuspendLayout();
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1,
            this.닫기r,
            this.itemContainer1});
            this.bar2.Location = new System.Drawing.Point(0, 0);
            this.bar2.Name = "bar2";
            this.bar2.PaddingLeft = 5;
            this.bar2.Size = new System.Drawing.Size(1107, 36);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 13;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            this.bar2.ThemeAware = true;
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "  ";
            this.labelItem1.ThemeAware = true;
            // 
            // 닫기r
            // 
            this.닫기r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.닫기r.Image = ((System.Drawing.Image)(resources.GetObject("닫기r.Image")));
            this.닫기r.Name = "닫기r";
            this.닫기r.Text = "닫기";
            this.닫기r.ThemeAware = true;
            this.닫기r.Click += new System.EventHandler(this.닫기r_Click);
            // 
            // 인쇄r
            // 
            this.인쇄r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.인쇄r.Image = ((System.Drawing.Image)(resources.GetObject("인쇄r.Image")));
            this.인쇄r.Name = "인쇄r";
            this.인쇄r.Text = "인쇄";
            this.인쇄r.ThemeAware = true;
            this.인쇄r.Click += new System.EventHandler(this.인쇄r_Click);
            // 
            // 저장r
            // 
            this.저장r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.저장r.Image = ((System.Drawing.Image)(resources.GetObject("저장r.Image")));
            this.저장r.Name = "저장r";
            this.저장r.Text = "저장";
            this.저장r.ThemeAware = true;
            this.저장r.Click += new System.EventHandler(this.저장r_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem3,
            this.buttonItem4,
            this.buttonItem5,
            this.buttonItem6,
            this.buttonItem7,
            this.buttonItem8,
            this.buttonItem9});
            this.buttonItem2.Text = "ZOOM";
            this.buttonItem2.ThemeAware = true;
            this.buttonItem2.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem3
            // 
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "25%";
            this.buttonItem3.ThemeAware = true;
            this.buttonItem3.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem4
            // 
            this.buttonItem4.Name = "buttonItem4";
            this.buttonItem4.Text = "50%";
            this.buttonItem4.ThemeAware = true;
            this.buttonItem4.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem5
            // 
            this.buttonItem5.Name = "buttonItem5";
            this.buttonItem5.Text = "75%";
            this.buttonItem5.ThemeAware = true;
            this.buttonItem5.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem6
            // 
            this.buttonItem6.Name = "buttonItem6";
            this.buttonItem6.Text = "100%";
            this.buttonItem6.ThemeAware = true;
            this.buttonItem6.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem7
            // 
            this.buttonItem7.Name = "buttonItem7";
            this.buttonItem7.Text = "150%";
            this.buttonItem7.ThemeAware = true;
            this.buttonItem7.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem8
            // 
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Text = "200%";
            this.buttonItem8.ThemeAware = true;
            this.buttonItem8.Click += new System.EventHandler(this.changeZoomL);
            // 
            // buttonItem9
            // 
            this.buttonItem9.Name = "buttonItem9";
            this.buttonItem9.Text = "300%";
            this.buttonItem9.ThemeAware = true;
            this.buttonItem9.Click += new System.EventHandler(this.changeZoomL);
            // 
            // sliderItem1
            // 
            this.sliderItem1.LabelWidth = 80;
            this.sliderItem1.Maximum = 500;
            this.sliderItem1.Minimum = 50;
            this.sliderItem1.Name = "sliderItem1";
            this.sliderItem1.Text = "확대/축소";
            this.sliderItem1.ThemeAware = true;
            this.sliderItem1.Value = 0;
            this.sliderItem1.Width = 300;
            this.sliderItem1.ValueChanged += new System.EventHandler(this.sliderItem1_ValueChanged);
            // 
            // panel1_HWP
            // 
            this.panel1_HWP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1_HWP.Location = new System.Drawing.Point(0, 36);
            this.panel1_HWP.Name = "panel1_HWP";
            this.panel1_HWP.Size = new System.Drawing.Size(1107, 646);
            this.panel1_HWP.TabIndex = 14;
            // 
            // itemContainer1
            // 
            // 
            // 
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.인쇄r,
            this.저장r,
            this.buttonItem2,
            this.sliderItem1});
            this.itemContainer1.ThemeAware = true;
            // 
            // 
            // 
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // FrmDown
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1107, 682);
            this.Controls.Add(this.panel1_HWP);
            this.Controls.Add(this.bar2);
            this.Name = "FrmDown";
            this.Text = "전문";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmDown_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FrmDown_FormClosed);
            this.Load += new System.EventHandler(this.FrmDown_Load);
            this.Shown += new System.EventHandler(this.FrmDown_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem buttonItem4;
        private DevComponents.DotNetBar.ButtonItem buttonItem5;
        private DevComponents.DotNetBar.ButtonItem buttonItem6;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem9;
        private DevComponents.DotNetBar.ButtonItem 인쇄r;
        private DevComponents.DotNetBar.ButtonItem 저장r;
        private DevComponents.DotNetBar.SliderItem sliderItem1;
        private DevComponents.DotNetBar.ButtonItem 닫기r;
        private System.Windows.Forms.Panel panel1_HWP;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
    
    }
}
