namespace AlveLix
{
    partial class FrmTXTFunc
    {
        // transParameter 로 받는 값 (받기 전에는 현재 문서 정보)
        private string _sRevCha = clsDef.BookInfo.revCha;
        private string _sBookId = clsDef.BookInfo.bookId;
        private string _sStateHisoryId = clsDef.BookInfo.stateHistoryId;
        private static string _sLawTitle = clsDef.BookInfo.lawTitle;
        private static string _sStateCd = clsDef.BookInfo.stateCd;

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
            this.textControl1 = new TXTextControl.TextControl();
            this.textControl2 = new TXTextControl.TextControl();
            this.textControl3 = new TXTextControl.TextControl();
            this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
            this.circularProgress1 = new DevComponents.DotNetBar.Controls.CircularProgress();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            this.SuspendLayout();
            // 
            // textControl1
            // 
            this.textControl1.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl1.Location = new System.Drawing.Point(12, 12);
            this.textControl1.Name = "textControl1";
            this.textControl1.Size = new System.Drawing.Size(180, 120);
            this.textControl1.TabIndex = 0;
            // 
            // textControl2
            // 
            this.textControl2.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl2.Location = new System.Drawing.Point(198, 12);
            this.textControl2.Name = "textControl2";
            this.textControl2.Size = new System.Drawing.Size(180, 120);
            this.textControl2.TabIndex = 1;
            // 
            // textControl3
            // 
            this.textControl3.Font = new System.Drawing.Font("Arial", 10F);
            this.textControl3.Location = new System.Drawing.Point(384, 12);
            this.textControl3.Name = "textControl3";
            this.textControl3.Size = new System.Drawing.Size(180, 120);
            this.textControl3.TabIndex = 2;
            // 
            // styleManager1
            // 
            this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
            this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(163)))), ((int)(((byte)(26))))));
            // 
            // circularProgress1
            // 
            this.circularProgress1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.circularProgress1.Location = new System.Drawing.Point(12, 138);
            this.circularProgress1.Name = "circularProgress1";
            this.circularProgress1.Size = new System.Drawing.Size(60, 60);
            this.circularProgress1.Style = DevComponents.DotNetBar.eDotNetBarStyle.OfficeXP;
            this.circularProgress1.TabIndex = 3;
            // 
            // progressBarX1
            // 
            this.progressBarX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.progressBarX1.Location = new System.Drawing.Point(78, 160);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(486, 15);
            this.progressBarX1.TabIndex = 4;
            this.progressBarX1.Text = "progressBarX1";
            // 
            // FrmTXTFunc
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(576, 210);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.circularProgress1);
            this.Controls.Add(this.textControl3);
            this.Controls.Add(this.textControl2);
            this.Controls.Add(this.textControl1);
            this.Name = "FrmTXTFunc";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "FrmTXTFunc";
            this.Load += new System.EventHandler(this.FrmTXTFunc_Load);
            this.Shown += new System.EventHandler(this.FrmTXTFunc_Shown);
            this.ResumeLayout(false);

        }
    }
}
