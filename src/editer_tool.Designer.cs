namespace AlveLix
{
    partial class editer_tool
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
            this.buttonItem_표 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_저장 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem_취소 = new DevComponents.DotNetBar.ButtonItem();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.richTextBoxEx1 = new DevComponents.DotNetBar.Controls.RichTextBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            // 
            // bar1
            // 
            this.bar1.AntiAlias = true;
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("맑은 고딕", 9F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.buttonItem_표,
            this.buttonItem_저장,
            this.buttonItem_취소});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(900, 27);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.VS2010;
            this.bar1.TabIndex = 0;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // buttonItem_표
            // 
            this.buttonItem_표.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_표.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_표.Name = "buttonItem_표";
            this.buttonItem_표.Text = "표 삽입/편집";
            this.buttonItem_표.Click += new System.EventHandler(this.buttonItem_표_Click);
            // 
            // buttonItem_저장
            // 
            this.buttonItem_저장.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_저장.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_저장.Name = "buttonItem_저장";
            this.buttonItem_저장.Text = "저장";
            this.buttonItem_저장.Click += new System.EventHandler(this.buttonItem_저장_Click);
            // 
            // buttonItem_취소
            // 
            this.buttonItem_취소.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem_취소.ForeColor = System.Drawing.Color.Black;
            this.buttonItem_취소.Name = "buttonItem_취소";
            this.buttonItem_취소.Text = "취소";
            this.buttonItem_취소.Click += new System.EventHandler(this.buttonItem_취소_Click);
            // 
            // listBox1
            // 
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Left;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.ItemHeight = 12;
            this.listBox1.Location = new System.Drawing.Point(0, 27);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(200, 573);
            this.listBox1.TabIndex = 1;
            this.listBox1.SelectedIndexChanged += new System.EventHandler(this.listBox1_SelectedIndexChanged);
            // 
            // richTextBoxEx1
            // 
            this.richTextBoxEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.richTextBoxEx1.Location = new System.Drawing.Point(200, 27);
            this.richTextBoxEx1.Name = "richTextBoxEx1";
            this.richTextBoxEx1.Size = new System.Drawing.Size(700, 573);
            this.richTextBoxEx1.TabIndex = 2;
            // 
            // editer_tool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.richTextBoxEx1);
            this.Controls.Add(this.listBox1);
            this.Controls.Add(this.bar1);
            this.Name = "editer_tool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "개정창";
            this.Load += new System.EventHandler(this.editer_tool_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem_표;
        private DevComponents.DotNetBar.ButtonItem buttonItem_저장;
        private DevComponents.DotNetBar.ButtonItem buttonItem_취소;
        private System.Windows.Forms.ListBox listBox1;
        private DevComponents.DotNetBar.Controls.RichTextBoxEx richTextBoxEx1;
    }
}
