namespace AlveLix
{
    partial class FrmGian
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGian));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_ok = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_승인 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_상신new = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_reject = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_prt = new DevComponents.DotNetBar.ButtonItem();
            this.sliderItem1 = new DevComponents.DotNetBar.SliderItem();
            this.buttonItem_cancel = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.listView = new System.Windows.Forms.ListView();
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX_view = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_del = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_add = new DevComponents.DotNetBar.ButtonX();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_rea = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_gae = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_sin = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_jun = new DevComponents.DotNetBar.ButtonItem();
            this.panelEx_hwp = new DevComponents.DotNetBar.PanelEx();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.panelEx1.SuspendLayout();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_ok,
            this.buttonItem_승인,
            this.buttonItem_상신new,
            this.buttonItem_reject,
            this.buttonItem_prt,
            this.sliderItem1,
            this.buttonItem_cancel});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(886, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_ok
            // 
            this.buttonItem_ok.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_ok.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_ok.Image")));
            this.buttonItem_ok.Name = "buttonItem_ok";
            this.buttonItem_ok.Text = "상신";
            this.buttonItem_ok.Visible = false;
            this.buttonItem_ok.Click += new System.EventHandler(this.buttonItem_ok_Click);
            // 
            // buttonItem_승인
            // 
            this.buttonItem_승인.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_승인.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_승인.Image")));
            this.buttonItem_승인.Name = "buttonItem_승인";
            this.buttonItem_승인.Text = "승인";
            this.buttonItem_승인.Click += new System.EventHandler(this.buttonItem_승인_Click);
            // 
            // buttonItem_상신new
            // 
            this.buttonItem_상신new.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_상신new.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_상신new.Image")));
            this.buttonItem_상신new.Name = "buttonItem_상신new";
            this.buttonItem_상신new.Text = "상신";
            this.buttonItem_상신new.Click += new System.EventHandler(this.buttonItem_상신new_Click);
            // 
            // buttonItem_reject
            // 
            this.buttonItem_reject.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_reject.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_reject.Image")));
            this.buttonItem_reject.Name = "buttonItem_reject";
            this.buttonItem_reject.Text = "반려";
            this.buttonItem_reject.Click += new System.EventHandler(this.buttonItem_reject_Click);
            // 
            // buttonItem_prt
            // 
            this.buttonItem_prt.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_prt.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_prt.Image")));
            this.buttonItem_prt.Name = "buttonItem_prt";
            this.buttonItem_prt.Text = "인쇄";
            this.buttonItem_prt.Click += new System.EventHandler(this.buttonItem_prt_Click);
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
            // buttonItem_cancel
            // 
            this.buttonItem_cancel.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_cancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_cancel.Image")));
            this.buttonItem_cancel.Name = "buttonItem_cancel";
            this.buttonItem_cancel.Text = "취소";
            this.buttonItem_cancel.Click += new System.EventHandler(this.buttonItem_cancel_Click);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.panelEx2);
            this.panelEx1.Controls.Add(this.bar2);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx1.Location = new System.Drawing.Point(0, 322);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(886, 151);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 1;
            this.panelEx1.Text = "panelEx1";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.listView);
            this.panelEx2.Controls.Add(this.panelEx3);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 27);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(886, 124);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 3;
            this.panelEx2.Text = "panelEx2";
            // 
            // listView
            // 
            this.listView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listView.HideSelection = false;
            this.listView.Location = new System.Drawing.Point(0, 0);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(799, 124);
            this.listView.TabIndex = 3;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.DragDrop += new System.Windows.Forms.DragEventHandler(this.listView_DragDrop);
            this.listView.DragOver += new System.Windows.Forms.DragEventHandler(this.listView_DragOver);
            this.listView.Resize += new System.EventHandler(this.listView_Resize);
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx3.Controls.Add(this.buttonX_view);
            this.panelEx3.Controls.Add(this.buttonX_del);
            this.panelEx3.Controls.Add(this.buttonX_add);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelEx3.Location = new System.Drawing.Point(799, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(87, 124);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 1;
            // 
            // buttonX_view
            // 
            this.buttonX_view.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_view.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_view.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_view.Image")));
            this.buttonX_view.Location = new System.Drawing.Point(6, 64);
            this.buttonX_view.Name = "buttonX_view";
            this.buttonX_view.Size = new System.Drawing.Size(75, 23);
            this.buttonX_view.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_view.TabIndex = 0;
            this.buttonX_view.Text = "파일보기";
            this.buttonX_view.Click += new System.EventHandler(this.buttonX_view_Click);
            // 
            // buttonX_del
            // 
            this.buttonX_del.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_del.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_del.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_del.Image")));
            this.buttonX_del.Location = new System.Drawing.Point(6, 35);
            this.buttonX_del.Name = "buttonX_del";
            this.buttonX_del.Size = new System.Drawing.Size(75, 23);
            this.buttonX_del.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_del.TabIndex = 0;
            this.buttonX_del.Text = "파일삭제";
            this.buttonX_del.Click += new System.EventHandler(this.buttonX_del_Click);
            // 
            // buttonX_add
            // 
            this.buttonX_add.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_add.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_add.Image = ((System.Drawing.Image)(resources.GetObject("buttonX_add.Image")));
            this.buttonX_add.Location = new System.Drawing.Point(6, 6);
            this.buttonX_add.Name = "buttonX_add";
            this.buttonX_add.Size = new System.Drawing.Size(75, 23);
            this.buttonX_add.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_add.TabIndex = 0;
            this.buttonX_add.Text = "파일추가";
            this.buttonX_add.Click += new System.EventHandler(this.buttonX_add_Click);
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.bar2.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_rea,
            this.buttonItem_gae,
            this.buttonItem_sin,
            this.buttonItem_jun});
            this.bar2.Location = new System.Drawing.Point(0, 0);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(886, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.bar2.TabIndex = 0;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // buttonItem_rea
            // 
            this.buttonItem_rea.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_rea.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_rea.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_rea.Image")));
            this.buttonItem_rea.Name = "buttonItem_rea";
            this.buttonItem_rea.Text = "제개정이유";
            this.buttonItem_rea.Click += new System.EventHandler(this.buttonItem_rea_Click);
            // 
            // buttonItem_gae
            // 
            this.buttonItem_gae.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_gae.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_gae.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_gae.Image")));
            this.buttonItem_gae.Name = "buttonItem_gae";
            this.buttonItem_gae.Text = "개정문";
            this.buttonItem_gae.Click += new System.EventHandler(this.buttonItem_gae_Click);
            // 
            // buttonItem_sin
            // 
            this.buttonItem_sin.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_sin.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_sin.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_sin.Image")));
            this.buttonItem_sin.Name = "buttonItem_sin";
            this.buttonItem_sin.Text = "신구조문대비표";
            this.buttonItem_sin.Click += new System.EventHandler(this.buttonItem_sin_Click);
            // 
            // buttonItem_jun
            // 
            this.buttonItem_jun.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_jun.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_jun.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_jun.Image")));
            this.buttonItem_jun.Name = "buttonItem_jun";
            this.buttonItem_jun.Text = "전문";
            this.buttonItem_jun.Click += new System.EventHandler(this.buttonItem_jun_Click);
            // 
            // panelEx_hwp
            // 
            this.panelEx_hwp.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_hwp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_hwp.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx_hwp.Location = new System.Drawing.Point(0, 27);
            this.panelEx_hwp.Name = "panelEx_hwp";
            this.panelEx_hwp.Size = new System.Drawing.Size(886, 295);
            this.panelEx_hwp.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_hwp.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_hwp.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_hwp.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_hwp.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_hwp.Style.GradientAngle = 90;
            this.panelEx_hwp.TabIndex = 2;
            this.panelEx_hwp.Resize += new System.EventHandler(this.panelEx_hwp_Resize);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FrmGian
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(886, 473);
            this.Controls.Add(this.panelEx_hwp);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.bar1);
            this.Name = "FrmGian";
            this.Text = "기안양식";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmGian_FormClosing);
            this.Load += new System.EventHandler(this.FrmGian_Load);
            this.Shown += new System.EventHandler(this.FrmGian_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_ok;
        private DevComponents.DotNetBar.ButtonItem buttonItem_cancel;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.PanelEx panelEx3;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem buttonItem_rea;
        private DevComponents.DotNetBar.ButtonItem buttonItem_gae;
        private DevComponents.DotNetBar.ButtonItem buttonItem_sin;
        private DevComponents.DotNetBar.ButtonItem buttonItem_jun;
        private DevComponents.DotNetBar.PanelEx panelEx_hwp;
        private DevComponents.DotNetBar.ButtonX buttonX_view;
        private DevComponents.DotNetBar.ButtonX buttonX_del;
        private DevComponents.DotNetBar.ButtonX buttonX_add;
        private System.Windows.Forms.ListView listView;
        private System.Windows.Forms.ImageList imageList;
        private DevComponents.DotNetBar.ButtonItem buttonItem_reject;
        private DevComponents.DotNetBar.SliderItem sliderItem1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_prt;
        private DevComponents.DotNetBar.ButtonItem buttonItem_승인;
        private DevComponents.DotNetBar.ButtonItem buttonItem_상신new;
    }
}
