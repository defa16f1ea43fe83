namespace AlveLix
{
    partial class FrmSihangDt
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSihangDt));
            this.buttonX3_종료 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2_저장 = new DevComponents.DotNetBar.ButtonX();
            this.dateTimeInput1_시행일 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX1 = new DevComponents.DotNetBar.Controls.TextBoxX();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1_시행일)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonX3_종료
            // 
            this.buttonX3_종료.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3_종료.CausesValidation = false;
            this.buttonX3_종료.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3_종료.Image = ((System.Drawing.Image)(resources.GetObject("buttonX3_종료.Image")));
            this.buttonX3_종료.Location = new System.Drawing.Point(134, 88);
            this.buttonX3_종료.Name = "buttonX3_종료";
            this.buttonX3_종료.Size = new System.Drawing.Size(91, 23);
            this.buttonX3_종료.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3_종료.TabIndex = 75;
            this.buttonX3_종료.Text = "취 소";
            this.buttonX3_종료.Click += new System.EventHandler(this.buttonX3_종료_Click);
            // 
            // buttonX2_저장
            // 
            this.buttonX2_저장.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2_저장.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2_저장.Image = ((System.Drawing.Image)(resources.GetObject("buttonX2_저장.Image")));
            this.buttonX2_저장.Location = new System.Drawing.Point(29, 88);
            this.buttonX2_저장.Name = "buttonX2_저장";
            this.buttonX2_저장.Size = new System.Drawing.Size(91, 23);
            this.buttonX2_저장.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2_저장.TabIndex = 74;
            this.buttonX2_저장.Text = "저 장";
            this.buttonX2_저장.Click += new System.EventHandler(this.buttonX2_저장_Click);
            // 
            // dateTimeInput1_시행일
            // 
            this.dateTimeInput1_시행일.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput1_시행일.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1_시행일.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput1_시행일.ButtonDropDown.Visible = true;
            this.dateTimeInput1_시행일.IsPopupCalendarOpen = false;
            this.dateTimeInput1_시행일.Location = new System.Drawing.Point(106, 49);
            this.dateTimeInput1_시행일.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dateTimeInput1_시행일.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1_시행일.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateTimeInput1_시행일.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput1_시행일.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1_시행일.MonthCalendar.DisplayMonth = new System.DateTime(2012, 8, 1, 0, 0, 0, 0);
            this.dateTimeInput1_시행일.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimeInput1_시행일.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dateTimeInput1_시행일.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput1_시행일.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput1_시행일.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput1_시행일.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1_시행일.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput1_시행일.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimeInput1_시행일.Name = "dateTimeInput1_시행일";
            this.dateTimeInput1_시행일.Size = new System.Drawing.Size(134, 21);
            this.dateTimeInput1_시행일.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput1_시행일.TabIndex = 73;
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(12, 49);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(67, 21);
            this.labelX7.TabIndex = 72;
            this.labelX7.Text = "시행일";
            // 
            // textBoxX1
            // 
            this.textBoxX1.Border.Class = "TextBoxBorder";
            this.textBoxX1.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1.Enabled = false;
            this.textBoxX1.Location = new System.Drawing.Point(12, 14);
            this.textBoxX1.Name = "textBoxX1";
            this.textBoxX1.Size = new System.Drawing.Size(228, 21);
            this.textBoxX1.TabIndex = 76;
            // 
            // FrmSihangDt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 129);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxX1);
            this.Controls.Add(this.buttonX3_종료);
            this.Controls.Add(this.buttonX2_저장);
            this.Controls.Add(this.dateTimeInput1_시행일);
            this.Controls.Add(this.labelX7);
            this.Name = "FrmSihangDt";
            this.Text = "시행일입력";
            this.Shown += new System.EventHandler(this.FrmSihangDt_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1_시행일)).EndInit();
            this.ResumeLayout(false);

        }

        private DevComponents.DotNetBar.ButtonX buttonX3_종료;
        private DevComponents.DotNetBar.ButtonX buttonX2_저장;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput1_시행일;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1;
    }
}
