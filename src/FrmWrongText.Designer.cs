namespace AlveLix
{
    partial class FrmWrongText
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmWrongText));
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panelEx_cont = new DevComponents.DotNetBar.PanelEx();
            this.panelEx_gae = new DevComponents.DotNetBar.PanelEx();
            this.richTextBoxEx_Gae = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.panelEx_gae2 = new DevComponents.DotNetBar.PanelEx();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.panelEx_bon = new DevComponents.DotNetBar.PanelEx();
            this.richTextBoxEx_bon = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.panelEx_bon2 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX2 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_저장 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_취소 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_contSave = new DevComponents.DotNetBar.ButtonItem();
            this.buttonX3 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelEx_cont.SuspendLayout();
            this.panelEx_gae.SuspendLayout();
            this.panelEx_gae2.SuspendLayout();
            this.panelEx_bon.SuspendLayout();
            this.panelEx_bon2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.SuspendLayout();
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx2.Controls.Add(this.dataGridView1);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 27);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(1198, 229);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 1;
            this.panelEx2.Text = "panelEx2";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.Size = new System.Drawing.Size(1198, 229);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // panelEx_cont
            // 
            this.panelEx_cont.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_cont.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_cont.Controls.Add(this.panelEx_gae);
            this.panelEx_cont.Controls.Add(this.panelEx_bon);
            this.panelEx_cont.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelEx_cont.Location = new System.Drawing.Point(0, 256);
            this.panelEx_cont.Name = "panelEx_cont";
            this.panelEx_cont.Size = new System.Drawing.Size(1198, 200);
            this.panelEx_cont.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_cont.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_cont.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_cont.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_cont.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_cont.Style.GradientAngle = 90;
            this.panelEx_cont.TabIndex = 1;
            this.panelEx_cont.Text = "panelEx3";
            // 
            // panelEx_gae
            // 
            this.panelEx_gae.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_gae.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_gae.Controls.Add(this.richTextBoxEx_Gae);
            this.panelEx_gae.Controls.Add(this.panelEx_gae2);
            this.panelEx_gae.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx_gae.Location = new System.Drawing.Point(0, 106);
            this.panelEx_gae.Name = "panelEx_gae";
            this.panelEx_gae.Size = new System.Drawing.Size(1198, 94);
            this.panelEx_gae.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_gae.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_gae.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_gae.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_gae.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_gae.Style.GradientAngle = 90;
            this.panelEx_gae.TabIndex = 1;
            this.panelEx_gae.Text = "panelEx1";
            // 
            // richTextBoxEx_Gae
            // 
            this.richTextBoxEx_Gae.BackgroundStyle.Class = "RichTextBoxBorder";
            this.richTextBoxEx_Gae.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.richTextBoxEx_Gae.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEx_Gae.ForeColor = System.Drawing.Color.Black;
            this.richTextBoxEx_Gae.Location = new System.Drawing.Point(0, 30);
            this.richTextBoxEx_Gae.Name = "richTextBoxEx_Gae";
            this.richTextBoxEx_Gae.Rtf = "{\\rtf1\\ansi\\ansicpg949\\deff0\\deflang1033\\deflangfe1042{\\fonttbl{\\f0\\fnil\\fcharset129 \\'b1\\'bc\\'b8\\'b2;}}\r\n\\viewkind4\\uc1\\pard\\lang1042\\f0\\fs18\\par\r\n}\r\n";
            this.richTextBoxEx_Gae.Size = new System.Drawing.Size(1198, 64);
            this.richTextBoxEx_Gae.TabIndex = 1;
            // 
            // panelEx_gae2
            // 
            this.panelEx_gae2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_gae2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_gae2.Controls.Add(this.labelX2);
            this.panelEx_gae2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx_gae2.Location = new System.Drawing.Point(0, 0);
            this.panelEx_gae2.Name = "panelEx_gae2";
            this.panelEx_gae2.Size = new System.Drawing.Size(1198, 30);
            this.panelEx_gae2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_gae2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_gae2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_gae2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_gae2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_gae2.Style.GradientAngle = 90;
            this.panelEx_gae2.TabIndex = 2;
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Image = ((System.Drawing.Image)(resources.GetObject("labelX2.Image")));
            this.labelX2.Location = new System.Drawing.Point(0, 0);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(75, 30);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "개정문";
            // 
            // panelEx_bon
            // 
            this.panelEx_bon.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_bon.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_bon.Controls.Add(this.richTextBoxEx_bon);
            this.panelEx_bon.Controls.Add(this.panelEx_bon2);
            this.panelEx_bon.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx_bon.Location = new System.Drawing.Point(0, 0);
            this.panelEx_bon.Name = "panelEx_bon";
            this.panelEx_bon.Size = new System.Drawing.Size(1198, 106);
            this.panelEx_bon.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_bon.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_bon.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_bon.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_bon.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_bon.Style.GradientAngle = 90;
            this.panelEx_bon.TabIndex = 2;
            this.panelEx_bon.Text = "panelEx1";
            // 
            // richTextBoxEx_bon
            // 
            this.richTextBoxEx_bon.BackgroundStyle.Class = "RichTextBoxBorder";
            this.richTextBoxEx_bon.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.richTextBoxEx_bon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEx_bon.ForeColor = System.Drawing.Color.Black;
            this.richTextBoxEx_bon.Location = new System.Drawing.Point(0, 30);
            this.richTextBoxEx_bon.Name = "richTextBoxEx_bon";
            this.richTextBoxEx_bon.Rtf = "{\\rtf1\\ansi\\ansicpg949\\deff0\\deflang1033\\deflangfe1042{\\fonttbl{\\f0\\fnil\\fcharset129 \\'b1\\'bc\\'b8\\'b2;}}\r\n\\viewkind4\\uc1\\pard\\lang1042\\f0\\fs18\\par\r\n}\r\n";
            this.richTextBoxEx_bon.Size = new System.Drawing.Size(1198, 76);
            this.richTextBoxEx_bon.TabIndex = 0;
            // 
            // panelEx_bon2
            // 
            this.panelEx_bon2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_bon2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx_bon2.Controls.Add(this.buttonX3);
            this.panelEx_bon2.Controls.Add(this.buttonX2);
            this.panelEx_bon2.Controls.Add(this.buttonX1);
            this.panelEx_bon2.Controls.Add(this.labelX1);
            this.panelEx_bon2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx_bon2.Location = new System.Drawing.Point(0, 0);
            this.panelEx_bon2.Name = "panelEx_bon2";
            this.panelEx_bon2.Size = new System.Drawing.Size(1198, 30);
            this.panelEx_bon2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_bon2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_bon2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_bon2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_bon2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_bon2.Style.GradientAngle = 90;
            this.panelEx_bon2.TabIndex = 1;
            // 
            // buttonX2
            // 
            this.buttonX2.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2.Location = new System.Drawing.Point(310, 3);
            this.buttonX2.Name = "buttonX2";
            this.buttonX2.Size = new System.Drawing.Size(146, 23);
            this.buttonX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2.TabIndex = 2;
            this.buttonX2.Text = "「선택한문자열」 감싸기";
            this.buttonX2.Click += new System.EventHandler(this.buttonX2_Click);
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Image = ((System.Drawing.Image)(resources.GetObject("buttonX1.Image")));
            this.buttonX1.Location = new System.Drawing.Point(55, 3);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(249, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 1;
            this.buttonX1.Text = "2. 본문수정내역 개정문으로 보내기";
            this.buttonX1.TextColor = System.Drawing.Color.Black;
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Image = ((System.Drawing.Image)(resources.GetObject("labelX1.Image")));
            this.labelX1.Location = new System.Drawing.Point(0, 0);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(49, 30);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "본문";
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_저장,
            this.buttonItem_취소,
            this.labelItem1});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1198, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 2;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_저장
            // 
            this.buttonItem_저장.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_저장.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_저장.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_저장.Image")));
            this.buttonItem_저장.Name = "buttonItem_저장";
            this.buttonItem_저장.Text = "4. 모든수정내역 조에저장";
            this.buttonItem_저장.Click += new System.EventHandler(this.buttonItem_저장_Click);
            // 
            // buttonItem_취소
            // 
            this.buttonItem_취소.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_취소.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_취소.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_취소.Image")));
            this.buttonItem_취소.Name = "buttonItem_취소";
            this.buttonItem_취소.Text = "취소";
            this.buttonItem_취소.Click += new System.EventHandler(this.buttonItem_취소_Click);
            // 
            // labelItem1
            // 
            this.labelItem1.ForeColor = System.Drawing.Color.Black;
            this.labelItem1.Image = ((System.Drawing.Image)(resources.GetObject("labelItem1.Image")));
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "  작업방법 : 1.수정할 구조(항호목단)선택 -> 본문 수정후 2. 본문수정내역 개정문으로 보내기 -> 3. 선택 내용 저장 -> 4. 모든 수정내역 조에저장";
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar2.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_contSave});
            this.bar2.Location = new System.Drawing.Point(0, 456);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(1198, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar2.TabIndex = 3;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // buttonItem_contSave
            // 
            this.buttonItem_contSave.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_contSave.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_contSave.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_contSave.Image")));
            this.buttonItem_contSave.Name = "buttonItem_contSave";
            this.buttonItem_contSave.Text = "3. 선택 내용 저장(현재수정한내역저장)";
            this.buttonItem_contSave.Click += new System.EventHandler(this.buttonItem_contSave_Click);
            // 
            // buttonX3
            // 
            this.buttonX3.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3.Location = new System.Drawing.Point(462, 4);
            this.buttonX3.Name = "buttonX3";
            this.buttonX3.Size = new System.Drawing.Size(146, 23);
            this.buttonX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3.TabIndex = 2;
            this.buttonX3.Text = "<선택한문자열> 감싸기";
            this.buttonX3.Click += new System.EventHandler(this.buttonX3_Click);
            // 
            // FrmWrongText
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1198, 483);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx_cont);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.DoubleBuffered = true;
            this.Name = "FrmWrongText";
            this.ShowIcon = false;
            this.Text = "오타 수정";
            this.Load += new System.EventHandler(this.FrmWrongText_Load);
            this.Resize += new System.EventHandler(this.FrmWrongText_Resize);
            this.panelEx2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelEx_cont.ResumeLayout(false);
            this.panelEx_gae.ResumeLayout(false);
            this.panelEx_gae2.ResumeLayout(false);
            this.panelEx_bon.ResumeLayout(false);
            this.panelEx_bon2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.PanelEx panelEx2;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevComponents.DotNetBar.PanelEx panelEx_cont;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx_Gae;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx_bon;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_저장;
        private DevComponents.DotNetBar.ButtonItem buttonItem_취소;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem buttonItem_contSave;
        private DevComponents.DotNetBar.PanelEx panelEx_gae;
        private DevComponents.DotNetBar.PanelEx panelEx_gae2;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.PanelEx panelEx_bon;
        private DevComponents.DotNetBar.PanelEx panelEx_bon2;
        private DevComponents.DotNetBar.ButtonX buttonX1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.ButtonX buttonX2;
        private DevComponents.DotNetBar.ButtonX buttonX3;
    }
}
