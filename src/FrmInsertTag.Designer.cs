namespace AlveLix
{
    partial class FrmInsertTag
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.buttonX_태그작업 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_닫기 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_보기 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_저장 = new DevComponents.DotNetBar.ButtonX();
            this.panelEx_web = new DevComponents.DotNetBar.PanelEx();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.panelEx_grid = new DevComponents.DotNetBar.PanelEx();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.richTextBoxEx1 = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
            this.richTextBoxEx2 = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.panelEx3 = new DevComponents.DotNetBar.PanelEx();
            this.label1 = new System.Windows.Forms.Label();
            this.panelEx1.SuspendLayout();
            this.panelEx_web.SuspendLayout();
            this.panelEx_grid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panelEx2.SuspendLayout();
            this.panelEx3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx1.Controls.Add(this.label1);
            this.panelEx1.Controls.Add(this.buttonX_태그작업);
            this.panelEx1.Controls.Add(this.buttonX_닫기);
            this.panelEx1.Controls.Add(this.buttonX_보기);
            this.panelEx1.Controls.Add(this.buttonX_저장);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(746, 67);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 0;
            // 
            // buttonX_태그작업
            // 
            this.buttonX_태그작업.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_태그작업.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_태그작업.Location = new System.Drawing.Point(93, 7);
            this.buttonX_태그작업.Name = "buttonX_태그작업";
            this.buttonX_태그작업.Size = new System.Drawing.Size(75, 23);
            this.buttonX_태그작업.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonX_태그작업.TabIndex = 1;
            this.buttonX_태그작업.Text = "태그저장";
            this.buttonX_태그작업.Click += new System.EventHandler(this.buttonX_태그작업_Click);
            // 
            // buttonX_닫기
            // 
            this.buttonX_닫기.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_닫기.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_닫기.Location = new System.Drawing.Point(255, 7);
            this.buttonX_닫기.Name = "buttonX_닫기";
            this.buttonX_닫기.Size = new System.Drawing.Size(75, 23);
            this.buttonX_닫기.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonX_닫기.TabIndex = 1;
            this.buttonX_닫기.Text = "닫기";
            this.buttonX_닫기.Click += new System.EventHandler(this.buttonX_닫기_Click);
            // 
            // buttonX_보기
            // 
            this.buttonX_보기.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_보기.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_보기.Location = new System.Drawing.Point(12, 7);
            this.buttonX_보기.Name = "buttonX_보기";
            this.buttonX_보기.Size = new System.Drawing.Size(75, 23);
            this.buttonX_보기.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonX_보기.TabIndex = 1;
            this.buttonX_보기.Text = "미리보기";
            this.buttonX_보기.Visible = false;
            this.buttonX_보기.Click += new System.EventHandler(this.buttonX_보기_Click);
            // 
            // buttonX_저장
            // 
            this.buttonX_저장.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_저장.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_저장.Location = new System.Drawing.Point(174, 7);
            this.buttonX_저장.Name = "buttonX_저장";
            this.buttonX_저장.Size = new System.Drawing.Size(75, 23);
            this.buttonX_저장.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.buttonX_저장.TabIndex = 1;
            this.buttonX_저장.Text = "저장후 닫기";
            this.buttonX_저장.Click += new System.EventHandler(this.buttonX_저장_Click);
            // 
            // panelEx_web
            // 
            this.panelEx_web.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_web.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx_web.Controls.Add(this.webBrowser1);
            this.panelEx_web.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx_web.Location = new System.Drawing.Point(0, 0);
            this.panelEx_web.Name = "panelEx_web";
            this.panelEx_web.Size = new System.Drawing.Size(746, 480);
            this.panelEx_web.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_web.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_web.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx_web.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_web.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_web.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_web.Style.GradientAngle = 90;
            this.panelEx_web.TabIndex = 1;
            this.panelEx_web.Text = "panelEx2";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Location = new System.Drawing.Point(0, 0);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(746, 480);
            this.webBrowser1.TabIndex = 0;
            // 
            // panelEx_grid
            // 
            this.panelEx_grid.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx_grid.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx_grid.Controls.Add(this.dataGridView1);
            this.panelEx_grid.Controls.Add(this.richTextBoxEx1);
            this.panelEx_grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx_grid.Location = new System.Drawing.Point(0, 127);
            this.panelEx_grid.Name = "panelEx_grid";
            this.panelEx_grid.Size = new System.Drawing.Size(746, 353);
            this.panelEx_grid.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx_grid.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx_grid.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx_grid.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx_grid.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx_grid.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx_grid.Style.GradientAngle = 90;
            this.panelEx_grid.TabIndex = 2;
            this.panelEx_grid.Text = "panelEx3";
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 0);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(746, 353);
            this.dataGridView1.TabIndex = 1;
            // 
            // richTextBoxEx1
            // 
            this.richTextBoxEx1.BackgroundStyle.Class = "RichTextBoxBorder";
            this.richTextBoxEx1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.richTextBoxEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEx1.Location = new System.Drawing.Point(0, 0);
            this.richTextBoxEx1.Name = "richTextBoxEx1";
            this.richTextBoxEx1.Rtf = "{\\rtf1\\ansi\\deff0{\\fonttbl{\\f0\\fnil\\fcharset129 \\\'b1\\\'bc\\\'b8\\\'b2;}}\r\n\\viewkind4" +
                "\\uc1\\pard\\lang1042\\f0\\fs18 richTextBoxEx1\\par\r\n}\r\n";
            this.richTextBoxEx1.Size = new System.Drawing.Size(746, 353);
            this.richTextBoxEx1.TabIndex = 0;
            this.richTextBoxEx1.Text = "richTextBoxEx1";
            // 
            // panelEx2
            // 
            this.panelEx2.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx2.Controls.Add(this.richTextBoxEx2);
            this.panelEx2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx2.Location = new System.Drawing.Point(0, 0);
            this.panelEx2.Name = "panelEx2";
            this.panelEx2.Size = new System.Drawing.Size(746, 480);
            this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx2.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx2.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx2.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx2.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx2.Style.GradientAngle = 90;
            this.panelEx2.TabIndex = 2;
            this.panelEx2.Text = "panelEx2";
            // 
            // richTextBoxEx2
            // 
            this.richTextBoxEx2.BackgroundStyle.Class = "RichTextBoxBorder";
            this.richTextBoxEx2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.richTextBoxEx2.Location = new System.Drawing.Point(53, 39);
            this.richTextBoxEx2.Name = "richTextBoxEx2";
            this.richTextBoxEx2.Rtf = "{\\rtf1\\ansi\\ansicpg949\\deff0\\deflang1033\\deflangfe1042{\\fonttbl{\\f0\\fnil\\fcharset12" +
                "9 \\\'b1\\\'bc\\\'b8\\\'b2;}}\r\n\\viewkind4\\uc1\\pard\\lang1042\\f0\\fs18\\par\r\n}\r\n";
            this.richTextBoxEx2.Size = new System.Drawing.Size(625, 236);
            this.richTextBoxEx2.TabIndex = 0;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBox1.Location = new System.Drawing.Point(0, 67);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.Size = new System.Drawing.Size(746, 60);
            this.richTextBox1.TabIndex = 2;
            this.richTextBox1.Text = "";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // panelEx3
            // 
            this.panelEx3.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx3.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
            this.panelEx3.Controls.Add(this.richTextBox1);
            this.panelEx3.Controls.Add(this.panelEx1);
            this.panelEx3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelEx3.Location = new System.Drawing.Point(0, 0);
            this.panelEx3.Name = "panelEx3";
            this.panelEx3.Size = new System.Drawing.Size(746, 127);
            this.panelEx3.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx3.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx3.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelEx3.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx3.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelEx3.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx3.Style.GradientAngle = 90;
            this.panelEx3.TabIndex = 3;
            this.panelEx3.Text = "panelEx3";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 45);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(38, 12);
            this.label1.TabIndex = 2;
            this.label1.Text = "label1";
            // 
            // FrmInsertTag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(746, 480);
            this.Controls.Add(this.panelEx_grid);
            this.Controls.Add(this.panelEx3);
            this.Controls.Add(this.panelEx2);
            this.Controls.Add(this.panelEx_web);
            this.Name = "FrmInsertTag";
            this.Text = "FrmInsertTag";
            this.Load += new System.EventHandler(this.FrmInsertTag_Load);
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            this.panelEx_web.ResumeLayout(false);
            this.panelEx_grid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panelEx2.ResumeLayout(false);
            this.panelEx3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.PanelEx panelEx_web;
        private DevComponents.DotNetBar.PanelEx panelEx_grid;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx1;
        private DevComponents.DotNetBar.ButtonX buttonX_보기;
        private DevComponents.DotNetBar.ButtonX buttonX_저장;
        private DevComponents.DotNetBar.ButtonX buttonX_닫기;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevComponents.DotNetBar.ButtonX buttonX_태그작업;
        private System.Windows.Forms.WebBrowser webBrowser1;
        private DevComponents.DotNetBar.PanelEx panelEx2;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx2;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.Label label1;
        private DevComponents.DotNetBar.PanelEx panelEx3;
    }
}
