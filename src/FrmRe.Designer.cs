namespace AlveLix
{
    partial class FrmRe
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
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.개정r = new DevComponents.DotNetBar.ButtonItem();
            this.전부개정r = new DevComponents.DotNetBar.ButtonItem();
            this.삭제r = new DevComponents.DotNetBar.ButtonItem();
            this.삭제표시r = new DevComponents.DotNetBar.ButtonItem();
            this.개정취소r = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_하위추가 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_위에추가 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_아래추가 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_구조수정 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_내용편집 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_저장 = new DevComponents.DotNetBar.ButtonItem();
            this.bar2 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_조문비교 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_색상태그 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_개정태그 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_오타수정 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_시행일 = new DevComponents.DotNetBar.ButtonItem();
            this.맞춤법검사c = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_검토의견 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_심사반영 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_별표개정내역 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_별표보기 = new DevComponents.DotNetBar.ButtonItem();
            this.advTree1 = new DevComponents.AdvTree.AdvTree();
            this.splitter1 = new System.Windows.Forms.Splitter();
            this.panel_byul = new System.Windows.Forms.Panel();
            this.progressBarX1 = new DevComponents.DotNetBar.Controls.ProgressBarX();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.개정r,
            this.전부개정r,
            this.삭제r,
            this.삭제표시r,
            this.개정취소r,
            this.buttonItem_하위추가,
            this.buttonItem_위에추가,
            this.buttonItem_아래추가,
            this.buttonItem_구조수정,
            this.buttonItem_내용편집,
            this.buttonItem_저장});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1200, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // 개정r
            // 
            this.개정r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.개정r.ForeColor = System.Drawing.Color.Black;
            this.개정r.Name = "개정r";
            this.개정r.Text = "개정";
            this.개정r.Click += new System.EventHandler(this.개정r_Click);
            // 
            // 전부개정r
            // 
            this.전부개정r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.전부개정r.ForeColor = System.Drawing.Color.Black;
            this.전부개정r.Name = "전부개정r";
            this.전부개정r.Text = "전부개정";
            this.전부개정r.Click += new System.EventHandler(this.전부개정r_Click);
            // 
            // 삭제r
            // 
            this.삭제r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.삭제r.ForeColor = System.Drawing.Color.Black;
            this.삭제r.Name = "삭제r";
            this.삭제r.Text = "삭제";
            this.삭제r.Click += new System.EventHandler(this.삭제r_Click);
            // 
            // 삭제표시r
            // 
            this.삭제표시r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.삭제표시r.ForeColor = System.Drawing.Color.Black;
            this.삭제표시r.Name = "삭제표시r";
            this.삭제표시r.Text = "삭제표시";
            this.삭제표시r.Click += new System.EventHandler(this.삭제표시r_Click);
            // 
            // 개정취소r
            // 
            this.개정취소r.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.개정취소r.ForeColor = System.Drawing.Color.Black;
            this.개정취소r.Name = "개정취소r";
            this.개정취소r.Text = "개정취소";
            this.개정취소r.Click += new System.EventHandler(this.개정취소r_Click);
            // 
            // buttonItem_하위추가
            // 
            this.buttonItem_하위추가.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_하위추가.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_하위추가.Name = "buttonItem_하위추가";
            this.buttonItem_하위추가.Text = "하위구조추가";
            this.buttonItem_하위추가.Click += new System.EventHandler(this.buttonItem_하위추가_Click);
            // 
            // buttonItem_위에추가
            // 
            this.buttonItem_위에추가.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_위에추가.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_위에추가.Name = "buttonItem_위에추가";
            this.buttonItem_위에추가.Text = "위에추가";
            this.buttonItem_위에추가.Click += new System.EventHandler(this.buttonItem_위에추가_Click);
            // 
            // buttonItem_아래추가
            // 
            this.buttonItem_아래추가.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_아래추가.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_아래추가.Name = "buttonItem_아래추가";
            this.buttonItem_아래추가.Text = "아래추가";
            this.buttonItem_아래추가.Click += new System.EventHandler(this.buttonItem_아래추가_Click);
            // 
            // buttonItem_구조수정
            // 
            this.buttonItem_구조수정.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_구조수정.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_구조수정.Name = "buttonItem_구조수정";
            this.buttonItem_구조수정.Text = "구조수정";
            this.buttonItem_구조수정.Click += new System.EventHandler(this.buttonItem_구조수정_Click);
            // 
            // buttonItem_내용편집
            // 
            this.buttonItem_내용편집.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_내용편집.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_내용편집.Name = "buttonItem_내용편집";
            this.buttonItem_내용편집.Text = "내용편집";
            this.buttonItem_내용편집.Click += new System.EventHandler(this.buttonItem_내용편집_Click);
            // 
            // buttonItem_저장
            // 
            this.buttonItem_저장.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_저장.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_저장.Name = "buttonItem_저장";
            this.buttonItem_저장.Text = "저장";
            this.buttonItem_저장.Click += new System.EventHandler(this.buttonItem_저장_Click);
            // 
            // bar2
            // 
            this.bar2.AntiAlias = true;
            this.bar2.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar2.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_조문비교,
            this.buttonItem_색상태그,
            this.buttonItem_개정태그,
            this.buttonItem_오타수정,
            this.buttonItem_시행일,
            this.맞춤법검사c,
            this.buttonItem_검토의견,
            this.buttonItem_심사반영,
            this.buttonItem_별표개정내역,
            this.buttonItem_별표보기});
            this.bar2.Location = new System.Drawing.Point(0, 27);
            this.bar2.Name = "bar2";
            this.bar2.Size = new System.Drawing.Size(1200, 27);
            this.bar2.Stretch = true;
            this.bar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.bar2.TabIndex = 1;
            this.bar2.TabStop = false;
            this.bar2.Text = "bar2";
            // 
            // buttonItem_조문비교
            // 
            this.buttonItem_조문비교.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_조문비교.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_조문비교.Name = "buttonItem_조문비교";
            this.buttonItem_조문비교.Text = "조문비교";
            this.buttonItem_조문비교.Click += new System.EventHandler(this.buttonItem_조문비교_Click);
            // 
            // buttonItem_색상태그
            // 
            this.buttonItem_색상태그.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_색상태그.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_색상태그.Name = "buttonItem_색상태그";
            this.buttonItem_색상태그.Text = "색상태그";
            this.buttonItem_색상태그.Click += new System.EventHandler(this.buttonItem_색상태그_Click);
            // 
            // buttonItem_개정태그
            // 
            this.buttonItem_개정태그.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_개정태그.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_개정태그.Name = "buttonItem_개정태그";
            this.buttonItem_개정태그.Text = "개정태그";
            this.buttonItem_개정태그.Click += new System.EventHandler(this.buttonItem_개정태그_Click);
            // 
            // buttonItem_오타수정
            // 
            this.buttonItem_오타수정.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_오타수정.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_오타수정.Name = "buttonItem_오타수정";
            this.buttonItem_오타수정.Text = "오타수정";
            this.buttonItem_오타수정.Click += new System.EventHandler(this.buttonItem_오타수정_Click);
            // 
            // buttonItem_시행일
            // 
            this.buttonItem_시행일.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_시행일.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_시행일.Name = "buttonItem_시행일";
            this.buttonItem_시행일.Text = "시행일";
            this.buttonItem_시행일.Click += new System.EventHandler(this.buttonItem_시행일_Click);
            // 
            // 맞춤법검사c
            // 
            this.맞춤법검사c.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.맞춤법검사c.ForeColor = System.Drawing.Color.Black;
            this.맞춤법검사c.Name = "맞춤법검사c";
            this.맞춤법검사c.Text = "맞춤법검사";
            this.맞춤법검사c.Click += new System.EventHandler(this.맞춤법검사c_Click);
            // 
            // buttonItem_검토의견
            // 
            this.buttonItem_검토의견.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_검토의견.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_검토의견.Name = "buttonItem_검토의견";
            this.buttonItem_검토의견.Text = "검토의견";
            this.buttonItem_검토의견.Click += new System.EventHandler(this.buttonItem_검토의견_Click);
            // 
            // buttonItem_심사반영
            // 
            this.buttonItem_심사반영.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_심사반영.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_심사반영.Name = "buttonItem_심사반영";
            this.buttonItem_심사반영.Text = "심사의견반영";
            this.buttonItem_심사반영.Click += new System.EventHandler(this.buttonItem_심사반영_Click);
            // 
            // buttonItem_별표개정내역
            // 
            this.buttonItem_별표개정내역.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_별표개정내역.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_별표개정내역.Name = "buttonItem_별표개정내역";
            this.buttonItem_별표개정내역.Text = "별표개정내역";
            this.buttonItem_별표개정내역.Click += new System.EventHandler(this.buttonItem_별표개정내역_Click);
            // 
            // buttonItem_별표보기
            // 
            this.buttonItem_별표보기.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_별표보기.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_별표보기.Name = "buttonItem_별표보기";
            this.buttonItem_별표보기.Text = "별표보기";
            this.buttonItem_별표보기.Click += new System.EventHandler(this.buttonItem_별표보기_Click);
            // 
            // advTree1
            // 
            this.advTree1.Dock = System.Windows.Forms.DockStyle.Left;
            this.advTree1.Location = new System.Drawing.Point(0, 54);
            this.advTree1.Name = "advTree1";
            this.advTree1.Size = new System.Drawing.Size(460, 734);
            this.advTree1.TabIndex = 2;
            // 
            // splitter1
            // 
            this.splitter1.Location = new System.Drawing.Point(460, 54);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new System.Drawing.Size(4, 734);
            this.splitter1.TabIndex = 3;
            this.splitter1.TabStop = false;
            // 
            // panel_byul
            // 
            this.panel_byul.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_byul.Location = new System.Drawing.Point(464, 54);
            this.panel_byul.Name = "panel_byul";
            this.panel_byul.Size = new System.Drawing.Size(736, 734);
            this.panel_byul.TabIndex = 4;
            this.panel_byul.Resize += new System.EventHandler(this.panel_byul_Resize);
            // 
            // progressBarX1
            // 
            this.progressBarX1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.progressBarX1.Location = new System.Drawing.Point(0, 788);
            this.progressBarX1.Name = "progressBarX1";
            this.progressBarX1.Size = new System.Drawing.Size(1200, 12);
            this.progressBarX1.TabIndex = 5;
            // 
            // FrmRe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Controls.Add(this.panel_byul);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.advTree1);
            this.Controls.Add(this.progressBarX1);
            this.Controls.Add(this.bar2);
            this.Controls.Add(this.bar1);
            this.Name = "FrmRe";
            this.Text = "규정 개정";
            this.Load += new System.EventHandler(this.FrmRe_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        internal DevComponents.DotNetBar.ButtonItem 개정r;
        private DevComponents.DotNetBar.ButtonItem 전부개정r;
        private DevComponents.DotNetBar.ButtonItem 삭제r;
        private DevComponents.DotNetBar.ButtonItem 삭제표시r;
        private DevComponents.DotNetBar.ButtonItem 개정취소r;
        private DevComponents.DotNetBar.ButtonItem buttonItem_하위추가;
        private DevComponents.DotNetBar.ButtonItem buttonItem_위에추가;
        private DevComponents.DotNetBar.ButtonItem buttonItem_아래추가;
        private DevComponents.DotNetBar.ButtonItem buttonItem_구조수정;
        private DevComponents.DotNetBar.ButtonItem buttonItem_내용편집;
        private DevComponents.DotNetBar.ButtonItem buttonItem_저장;
        private DevComponents.DotNetBar.Bar bar2;
        private DevComponents.DotNetBar.ButtonItem buttonItem_조문비교;
        private DevComponents.DotNetBar.ButtonItem buttonItem_색상태그;
        private DevComponents.DotNetBar.ButtonItem buttonItem_개정태그;
        private DevComponents.DotNetBar.ButtonItem buttonItem_오타수정;
        private DevComponents.DotNetBar.ButtonItem buttonItem_시행일;
        internal DevComponents.DotNetBar.ButtonItem 맞춤법검사c;
        internal DevComponents.DotNetBar.ButtonItem buttonItem_검토의견;
        private DevComponents.DotNetBar.ButtonItem buttonItem_심사반영;
        private DevComponents.DotNetBar.ButtonItem buttonItem_별표개정내역;
        private DevComponents.DotNetBar.ButtonItem buttonItem_별표보기;
        internal DevComponents.AdvTree.AdvTree advTree1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.Panel panel_byul;
        private DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
    }
}
