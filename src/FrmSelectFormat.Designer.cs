namespace AlveLix
{
    partial class FrmSelectFormat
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
            this.checkBoxX_HWP = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_PDF = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_DOCX = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_ONEFILEBYUL = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.buttonX_OK = new DevComponents.DotNetBar.ButtonX();
            this.buttonX_CANCEL = new DevComponents.DotNetBar.ButtonX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_TotalOneFile = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxX_hideTag = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.checkBoxX_zip = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxItem1 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxX1 = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.checkBoxItem_HideTag = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem_공포일보이기 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem_useglaw = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem2 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem3 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxItem4 = new DevComponents.DotNetBar.CheckBoxItem();
            this.checkBoxX_useglaw = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.SuspendLayout();
            // 
            // checkBoxX_HWP
            // 
            this.checkBoxX_HWP.BackColor = System.Drawing.Color.White;
            this.checkBoxX_HWP.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_HWP.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_HWP.Checked = true;
            this.checkBoxX_HWP.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_HWP.CheckValue = "Y";
            this.checkBoxX_HWP.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_HWP.Location = new System.Drawing.Point(27, 41);
            this.checkBoxX_HWP.Name = "checkBoxX_HWP";
            this.checkBoxX_HWP.Size = new System.Drawing.Size(67, 23);
            this.checkBoxX_HWP.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_HWP.TabIndex = 1;
            this.checkBoxX_HWP.Text = "HWP";
            this.checkBoxX_HWP.CheckedChanged += new System.EventHandler(this.checkBoxX_HWP_CheckedChanged);
            // 
            // checkBoxX_PDF
            // 
            this.checkBoxX_PDF.BackColor = System.Drawing.Color.White;
            this.checkBoxX_PDF.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_PDF.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_PDF.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_PDF.Location = new System.Drawing.Point(164, 41);
            this.checkBoxX_PDF.Name = "checkBoxX_PDF";
            this.checkBoxX_PDF.Size = new System.Drawing.Size(60, 23);
            this.checkBoxX_PDF.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_PDF.TabIndex = 2;
            this.checkBoxX_PDF.Text = "PDF";
            this.checkBoxX_PDF.CheckedChanged += new System.EventHandler(this.checkBoxX_PDF_CheckedChanged);
            // 
            // checkBoxX_DOCX
            // 
            this.checkBoxX_DOCX.BackColor = System.Drawing.Color.White;
            this.checkBoxX_DOCX.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_DOCX.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.checkBoxX_DOCX.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_DOCX.Location = new System.Drawing.Point(100, 41);
            this.checkBoxX_DOCX.Name = "checkBoxX_DOCX";
            this.checkBoxX_DOCX.Size = new System.Drawing.Size(58, 23);
            this.checkBoxX_DOCX.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_DOCX.TabIndex = 3;
            this.checkBoxX_DOCX.Text = "DOCX";
            this.checkBoxX_DOCX.CheckedChanged += new System.EventHandler(this.checkBoxX_DOCX_CheckedChanged);
            // 
            // labelX1
            // 
            this.labelX1.BackColor = System.Drawing.Color.White;
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.ForeColor = System.Drawing.Color.Black;
            this.labelX1.Location = new System.Drawing.Point(27, 12);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(558, 23);
            this.labelX1.TabIndex = 4;
            this.labelX1.Text = "다운로드 받을 본문 포맷을 선택하세요.";
            // 
            // checkBoxX_ONEFILEBYUL
            // 
            this.checkBoxX_ONEFILEBYUL.BackColor = System.Drawing.Color.White;
            this.checkBoxX_ONEFILEBYUL.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_ONEFILEBYUL.Checked = true;
            this.checkBoxX_ONEFILEBYUL.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_ONEFILEBYUL.CheckValue = "Y";
            this.checkBoxX_ONEFILEBYUL.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_ONEFILEBYUL.Location = new System.Drawing.Point(26, 136);
            this.checkBoxX_ONEFILEBYUL.Name = "checkBoxX_ONEFILEBYUL";
            this.checkBoxX_ONEFILEBYUL.Size = new System.Drawing.Size(576, 30);
            this.checkBoxX_ONEFILEBYUL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_ONEFILEBYUL.TabIndex = 5;
            this.checkBoxX_ONEFILEBYUL.Text = "본문과 별표를 한파일로 받으시려면 체크하세요!";
            // 
            // labelX2
            // 
            this.labelX2.BackColor = System.Drawing.Color.White;
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.ForeColor = System.Drawing.Color.Black;
            this.labelX2.Location = new System.Drawing.Point(27, 210);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(655, 27);
            this.labelX2.TabIndex = 4;
            this.labelX2.Text = "선택하신 본문 포맷과 별표 포맷이 틀릴경우는 별도의 파일로 다운로드 됩니다.";
            this.labelX2.WordWrap = true;
            // 
            // buttonX_OK
            // 
            this.buttonX_OK.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_OK.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_OK.Location = new System.Drawing.Point(236, 324);
            this.buttonX_OK.Name = "buttonX_OK";
            this.buttonX_OK.Size = new System.Drawing.Size(75, 23);
            this.buttonX_OK.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_OK.TabIndex = 6;
            this.buttonX_OK.Text = "확인";
            this.buttonX_OK.Click += new System.EventHandler(this.buttonX_OK_Click);
            // 
            // buttonX_CANCEL
            // 
            this.buttonX_CANCEL.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX_CANCEL.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX_CANCEL.Location = new System.Drawing.Point(317, 323);
            this.buttonX_CANCEL.Name = "buttonX_CANCEL";
            this.buttonX_CANCEL.Size = new System.Drawing.Size(75, 23);
            this.buttonX_CANCEL.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX_CANCEL.TabIndex = 7;
            this.buttonX_CANCEL.Text = "취소";
            this.buttonX_CANCEL.Click += new System.EventHandler(this.buttonX_CANCEL_Click);
            // 
            // labelX3
            // 
            this.labelX3.BackColor = System.Drawing.Color.White;
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.ForeColor = System.Drawing.Color.Black;
            this.labelX3.Location = new System.Drawing.Point(27, 232);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(541, 36);
            this.labelX3.TabIndex = 4;
            this.labelX3.Text = "PDF를 선택하신 경우에는 본문과 별표가 하나의 파일로 합쳐집니다.";
            this.labelX3.WordWrap = true;
            // 
            // checkBoxX_TotalOneFile
            // 
            this.checkBoxX_TotalOneFile.BackColor = System.Drawing.Color.White;
            this.checkBoxX_TotalOneFile.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_TotalOneFile.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_TotalOneFile.Location = new System.Drawing.Point(27, 70);
            this.checkBoxX_TotalOneFile.Name = "checkBoxX_TotalOneFile";
            this.checkBoxX_TotalOneFile.Size = new System.Drawing.Size(433, 34);
            this.checkBoxX_TotalOneFile.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_TotalOneFile.TabIndex = 8;
            this.checkBoxX_TotalOneFile.Text = "전체문서를 하나의 파일로 합하시려면 체크하세요!";
            this.checkBoxX_TotalOneFile.CheckedChanged += new System.EventHandler(this.checkBoxX_TotalOneFile_CheckedChanged);
            // 
            // checkBoxX_hideTag
            // 
            this.checkBoxX_hideTag.BackColor = System.Drawing.Color.White;
            this.checkBoxX_hideTag.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_hideTag.Checked = true;
            this.checkBoxX_hideTag.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX_hideTag.CheckValue = "Y";
            this.checkBoxX_hideTag.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_hideTag.Location = new System.Drawing.Point(27, 172);
            this.checkBoxX_hideTag.Name = "checkBoxX_hideTag";
            this.checkBoxX_hideTag.Size = new System.Drawing.Size(559, 23);
            this.checkBoxX_hideTag.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_hideTag.TabIndex = 5;
            this.checkBoxX_hideTag.Text = "본문에 개정태그를 안보이게 하려면 체크하세요.";
            // 
            // labelX4
            // 
            this.labelX4.BackColor = System.Drawing.Color.White;
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.ForeColor = System.Drawing.Color.Black;
            this.labelX4.Location = new System.Drawing.Point(27, 263);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(575, 39);
            this.labelX4.TabIndex = 4;
            this.labelX4.Text = "DOC를 선택하신 경우에는 본문과 별표가 각각의 파일로 다운로드됩니다.";
            this.labelX4.WordWrap = true;
            // 
            // checkBoxX_zip
            // 
            this.checkBoxX_zip.BackColor = System.Drawing.Color.White;
            this.checkBoxX_zip.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_zip.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_zip.Location = new System.Drawing.Point(349, 41);
            this.checkBoxX_zip.Name = "checkBoxX_zip";
            this.checkBoxX_zip.Size = new System.Drawing.Size(277, 23);
            this.checkBoxX_zip.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_zip.TabIndex = 9;
            this.checkBoxX_zip.Text = "다운받은 파일을 압축하시려면 체크하세요!";
            // 
            // checkBoxItem1
            // 
            this.checkBoxItem1.Checked = true;
            this.checkBoxItem1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxItem1.Name = "checkBoxItem1";
            this.checkBoxItem1.Text = "header,footer 포함";
            this.checkBoxItem1.ThemeAware = true;
            // 
            // checkBoxX1
            // 
            this.checkBoxX1.BackColor = System.Drawing.Color.White;
            this.checkBoxX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX1.Checked = true;
            this.checkBoxX1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxX1.CheckValue = "Y";
            this.checkBoxX1.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX1.Location = new System.Drawing.Point(26, 107);
            this.checkBoxX1.Name = "checkBoxX1";
            this.checkBoxX1.Size = new System.Drawing.Size(125, 23);
            this.checkBoxX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX1.TabIndex = 10;
            this.checkBoxX1.Text = "header,footer 포함";
            this.checkBoxX1.CheckedChanged += new System.EventHandler(this.checkBoxX1_CheckedChanged);
            // 
            // checkBoxItem_HideTag
            // 
            this.checkBoxItem_HideTag.Name = "checkBoxItem_HideTag";
            this.checkBoxItem_HideTag.Text = "개정태그숨기기";
            this.checkBoxItem_HideTag.ThemeAware = true;
            // 
            // checkBoxItem_공포일보이기
            // 
            this.checkBoxItem_공포일보이기.Name = "checkBoxItem_공포일보이기";
            this.checkBoxItem_공포일보이기.Text = "공포일보이기";
            this.checkBoxItem_공포일보이기.ThemeAware = true;
            // 
            // checkBoxItem_useglaw
            // 
            this.checkBoxItem_useglaw.Name = "checkBoxItem_useglaw";
            this.checkBoxItem_useglaw.Text = "개정부분 표시";
            this.checkBoxItem_useglaw.ThemeAware = true;
            // 
            // checkBoxItem2
            // 
            this.checkBoxItem2.Name = "checkBoxItem2";
            this.checkBoxItem2.Text = "개정태그숨기기";
            this.checkBoxItem2.ThemeAware = true;
            // 
            // checkBoxItem3
            // 
            this.checkBoxItem3.Name = "checkBoxItem3";
            this.checkBoxItem3.Text = "공포일보이기";
            this.checkBoxItem3.ThemeAware = true;
            // 
            // checkBoxItem4
            // 
            this.checkBoxItem4.Name = "checkBoxItem4";
            this.checkBoxItem4.Text = "개정부분 표시";
            this.checkBoxItem4.ThemeAware = true;
            // 
            // checkBoxX_useglaw
            // 
            this.checkBoxX_useglaw.BackColor = System.Drawing.Color.White;
            this.checkBoxX_useglaw.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.checkBoxX_useglaw.ForeColor = System.Drawing.Color.Black;
            this.checkBoxX_useglaw.Location = new System.Drawing.Point(177, 107);
            this.checkBoxX_useglaw.Name = "checkBoxX_useglaw";
            this.checkBoxX_useglaw.Size = new System.Drawing.Size(100, 23);
            this.checkBoxX_useglaw.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.checkBoxX_useglaw.TabIndex = 13;
            this.checkBoxX_useglaw.Text = "개정부분 표시";
            this.checkBoxX_useglaw.CheckedChanged += new System.EventHandler(this.checkBoxX_useglaw_CheckedChanged);
            // 
            // FrmSelectFormat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 380);
            this.ControlBox = false;
            this.Controls.Add(this.checkBoxX_useglaw);
            this.Controls.Add(this.checkBoxX1);
            this.Controls.Add(this.checkBoxX_zip);
            this.Controls.Add(this.checkBoxX_TotalOneFile);
            this.Controls.Add(this.buttonX_CANCEL);
            this.Controls.Add(this.buttonX_OK);
            this.Controls.Add(this.checkBoxX_hideTag);
            this.Controls.Add(this.checkBoxX_ONEFILEBYUL);
            this.Controls.Add(this.labelX4);
            this.Controls.Add(this.labelX3);
            this.Controls.Add(this.labelX2);
            this.Controls.Add(this.labelX1);
            this.Controls.Add(this.checkBoxX_DOCX);
            this.Controls.Add(this.checkBoxX_PDF);
            this.Controls.Add(this.checkBoxX_HWP);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "FrmSelectFormat";
            this.ShowIcon = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "다운로드 포맷설정";
            this.Load += new System.EventHandler(this.FrmSelectFormat_Load);
            this.Shown += new System.EventHandler(this.FrmSelectFormat_Shown);
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonX_OK;
        private DevComponents.DotNetBar.ButtonX buttonX_CANCEL;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_HWP;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_PDF;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_DOCX;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_ONEFILEBYUL;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_TotalOneFile;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_hideTag;
        private DevComponents.DotNetBar.LabelX labelX4;
        internal DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_zip;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_header;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem1;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX1;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_HideTag;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_공포일보이기;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem_useglaw;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem2;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem3;
        private DevComponents.DotNetBar.CheckBoxItem checkBoxItem4;
        private DevComponents.DotNetBar.Controls.CheckBoxX checkBoxX_useglaw;
    }
}
