namespace AlveLix
{
    partial class FrmColorTag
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmColorTag));
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.buttonItem_색상선택 = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem_색상적용 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_전체색상해제 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_선택색상해제 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_저장 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_닫기 = new DevComponents.DotNetBar.ButtonItem();
            this.textBox1 = new DevComponents.DotNetBar.TextBoxItem();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Malgun Gothic", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_색상선택,
            this.labelItem1,
            this.buttonItem_색상적용,
            this.buttonItem_전체색상해제,
            this.buttonItem_선택색상해제,
            this.buttonItem_저장,
            this.buttonItem_닫기});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(714, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_색상선택
            // 
            this.buttonItem_색상선택.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_색상선택.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_색상선택.Image")));
            this.buttonItem_색상선택.Name = "buttonItem_색상선택";
            this.buttonItem_색상선택.Text = "조전체색상선택";
            this.buttonItem_색상선택.Click += new System.EventHandler(this.buttonItem_색상선택_Click);
            // 
            // labelItem1
            // 
            this.labelItem1.Name = "labelItem1";
            this.labelItem1.Text = "labelItem1";
            this.labelItem1.Visible = false;
            // 
            // buttonItem_색상적용
            // 
            this.buttonItem_색상적용.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_색상적용.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_색상적용.Image")));
            this.buttonItem_색상적용.Name = "buttonItem_색상적용";
            this.buttonItem_색상적용.Text = "색상적용";
            this.buttonItem_색상적용.Click += new System.EventHandler(this.buttonItem_색상적용_Click);
            // 
            // buttonItem_전체색상해제
            // 
            this.buttonItem_전체색상해제.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_전체색상해제.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_전체색상해제.Image")));
            this.buttonItem_전체색상해제.Name = "buttonItem_전체색상해제";
            this.buttonItem_전체색상해제.Text = "전체색상해제";
            this.buttonItem_전체색상해제.Click += new System.EventHandler(this.buttonItem_전체색상해제_Click);
            // 
            // buttonItem_선택색상해제
            // 
            this.buttonItem_선택색상해제.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_선택색상해제.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_선택색상해제.Image")));
            this.buttonItem_선택색상해제.Name = "buttonItem_선택색상해제";
            this.buttonItem_선택색상해제.Text = "선택색상해제";
            this.buttonItem_선택색상해제.Click += new System.EventHandler(this.buttonItem_선택색상해제_Click);
            // 
            // buttonItem_저장
            // 
            this.buttonItem_저장.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_저장.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_저장.Image")));
            this.buttonItem_저장.Name = "buttonItem_저장";
            this.buttonItem_저장.Text = "저장";
            this.buttonItem_저장.Click += new System.EventHandler(this.buttonItem_저장_Click);
            // 
            // buttonItem_닫기
            // 
            this.buttonItem_닫기.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_닫기.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem_닫기.Image")));
            this.buttonItem_닫기.Name = "buttonItem_닫기";
            this.buttonItem_닫기.Text = "닫기";
            this.buttonItem_닫기.Click += new System.EventHandler(this.buttonItem_닫기_Click);
            // 
            // textBox1
            // 
            this.textBox1.Name = "textBox1";
            this.textBox1.WatermarkColor = System.Drawing.SystemColors.GrayText;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Location = new System.Drawing.Point(0, 27);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 23;
            this.dataGridView1.Size = new System.Drawing.Size(714, 417);
            this.dataGridView1.TabIndex = 1;
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            // 
            // FrmColorTag
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(714, 444);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.bar1);
            this.Name = "FrmColorTag";
            this.Text = "조 색상지정";
            this.Load += new System.EventHandler(this.FrmColorTag_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_색상적용;
        private DevComponents.DotNetBar.ButtonItem buttonItem_전체색상해제;
        private DevComponents.DotNetBar.ButtonItem buttonItem_선택색상해제;
        private DevComponents.DotNetBar.ButtonItem buttonItem_저장;
        private DevComponents.DotNetBar.ButtonItem buttonItem_닫기;
        private System.Windows.Forms.DataGridView dataGridView1;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.TextBoxItem textBox1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_색상선택;
        private System.Windows.Forms.ColorDialog colorDialog1;
    }
}
