namespace AlveLix
{
    partial class FrmCont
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

        #region Windows Form 디자이너에서 생성한 코드

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmCont));
            this.textBoxX1_번호 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            this.dateTimeInput3_공포일 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateTimeInput2_종료일 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.dateTimeInput1_시행일 = new DevComponents.Editors.DateTimeAdv.DateTimeInput();
            this.comboBoxEx1_구분 = new DevComponents.DotNetBar.Controls.ComboBoxEx();
            this.textBoxX2_부속번호 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX3_제목 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX5_종료차수 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.textBoxX4_시행차수 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.labelX10_파일네임 = new DevComponents.DotNetBar.LabelX();
            this.buttonX3_종료 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX2_저장 = new DevComponents.DotNetBar.ButtonX();
            this.buttonX1_파일추가 = new DevComponents.DotNetBar.ButtonX();
            this.labelX9 = new DevComponents.DotNetBar.LabelX();
            this.labelX8 = new DevComponents.DotNetBar.LabelX();
            this.labelX6 = new DevComponents.DotNetBar.LabelX();
            this.labelX7 = new DevComponents.DotNetBar.LabelX();
            this.labelX10 = new DevComponents.DotNetBar.LabelX();
            this.labelX5 = new DevComponents.DotNetBar.LabelX();
            this.labelX11 = new DevComponents.DotNetBar.LabelX();
            this.labelX4 = new DevComponents.DotNetBar.LabelX();
            this.labelX3 = new DevComponents.DotNetBar.LabelX();
            this.labelX2 = new DevComponents.DotNetBar.LabelX();
            this.labelX1 = new DevComponents.DotNetBar.LabelX();
            this.textBoxX_별지서식공 = new DevComponents.DotNetBar.Controls.TextBoxX();
            this.superValidator1 = new DevComponents.DotNetBar.Validator.SuperValidator();
            this.requiredFieldValidator1 = new DevComponents.DotNetBar.Validator.RequiredFieldValidator("제목을 입력하세요!");
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.buttonX1 = new DevComponents.DotNetBar.ButtonX();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput3_공포일)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput2_종료일)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1_시행일)).BeginInit();
            this.panelEx1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // textBoxX1_번호
            // 
            this.textBoxX1_번호.BackColor = System.Drawing.Color.White;
            this.textBoxX1_번호.Border.Class = "TextBoxBorder";
            this.textBoxX1_번호.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX1_번호.ForeColor = System.Drawing.Color.Black;
            this.highlighter1.SetHighlightOnFocus(this.textBoxX1_번호, true);
            this.textBoxX1_번호.Location = new System.Drawing.Point(71, 57);
            this.textBoxX1_번호.MaxLength = 3;
            this.textBoxX1_번호.Name = "textBoxX1_번호";
            this.textBoxX1_번호.Size = new System.Drawing.Size(59, 21);
            this.textBoxX1_번호.TabIndex = 61;
            this.textBoxX1_번호.TextChanged += new System.EventHandler(this.textBoxX1_번호_TextChanged);
            this.textBoxX1_번호.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX1_번호_KeyPress);
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this;
            this.highlighter1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // dateTimeInput3_공포일
            // 
            this.dateTimeInput3_공포일.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput3_공포일.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput3_공포일.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput3_공포일.ButtonDropDown.Visible = true;
            this.dateTimeInput3_공포일.Enabled = false;
            this.highlighter1.SetHighlightOnFocus(this.dateTimeInput3_공포일, true);
            this.dateTimeInput3_공포일.IsPopupCalendarOpen = false;
            this.dateTimeInput3_공포일.Location = new System.Drawing.Point(194, 264);
            this.dateTimeInput3_공포일.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dateTimeInput3_공포일.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput3_공포일.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateTimeInput3_공포일.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput3_공포일.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput3_공포일.MonthCalendar.DisplayMonth = new System.DateTime(2012, 8, 1, 0, 0, 0, 0);
            this.dateTimeInput3_공포일.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimeInput3_공포일.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dateTimeInput3_공포일.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput3_공포일.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput3_공포일.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput3_공포일.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput3_공포일.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput3_공포일.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimeInput3_공포일.Name = "dateTimeInput3_공포일";
            this.dateTimeInput3_공포일.Size = new System.Drawing.Size(134, 21);
            this.dateTimeInput3_공포일.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput3_공포일.TabIndex = 68;
            this.dateTimeInput3_공포일.ValueChanged += new System.EventHandler(this.dateTimeInput3_공포일_ValueChanged);
            // 
            // dateTimeInput2_종료일
            // 
            this.dateTimeInput2_종료일.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput2_종료일.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput2_종료일.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput2_종료일.ButtonDropDown.Visible = true;
            this.dateTimeInput2_종료일.Enabled = false;
            this.highlighter1.SetHighlightOnFocus(this.dateTimeInput2_종료일, true);
            this.dateTimeInput2_종료일.IsPopupCalendarOpen = false;
            this.dateTimeInput2_종료일.Location = new System.Drawing.Point(194, 233);
            this.dateTimeInput2_종료일.MonthCalendar.AnnuallyMarkedDates = new System.DateTime[0];
            this.dateTimeInput2_종료일.MonthCalendar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput2_종료일.MonthCalendar.CalendarDimensions = new System.Drawing.Size(1, 1);
            this.dateTimeInput2_종료일.MonthCalendar.ClearButtonVisible = true;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.BorderTopColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.BorderTopWidth = 1;
            this.dateTimeInput2_종료일.MonthCalendar.CommandsBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput2_종료일.MonthCalendar.DisplayMonth = new System.DateTime(2012, 8, 1, 0, 0, 0, 0);
            this.dateTimeInput2_종료일.MonthCalendar.MarkedDates = new System.DateTime[0];
            this.dateTimeInput2_종료일.MonthCalendar.MonthlyMarkedDates = new System.DateTime[0];
            this.dateTimeInput2_종료일.MonthCalendar.NavigationBackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.dateTimeInput2_종료일.MonthCalendar.NavigationBackgroundStyle.BackColorGradientAngle = 90;
            this.dateTimeInput2_종료일.MonthCalendar.NavigationBackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.dateTimeInput2_종료일.MonthCalendar.NavigationBackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput2_종료일.MonthCalendar.TodayButtonVisible = true;
            this.dateTimeInput2_종료일.MonthCalendar.WeeklyMarkedDays = new System.DayOfWeek[0];
            this.dateTimeInput2_종료일.Name = "dateTimeInput2_종료일";
            this.dateTimeInput2_종료일.Size = new System.Drawing.Size(134, 21);
            this.dateTimeInput2_종료일.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.dateTimeInput2_종료일.TabIndex = 67;
            this.dateTimeInput2_종료일.ValueChanged += new System.EventHandler(this.dateTimeInput2_종료일_ValueChanged);
            // 
            // dateTimeInput1_시행일
            // 
            this.dateTimeInput1_시행일.BackgroundStyle.Class = "DateTimeInputBackground";
            this.dateTimeInput1_시행일.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.dateTimeInput1_시행일.ButtonDropDown.Shortcut = DevComponents.DotNetBar.eShortcut.AltDown;
            this.dateTimeInput1_시행일.ButtonDropDown.Visible = true;
            this.dateTimeInput1_시행일.Enabled = false;
            this.highlighter1.SetHighlightOnFocus(this.dateTimeInput1_시행일, true);
            this.dateTimeInput1_시행일.IsPopupCalendarOpen = false;
            this.dateTimeInput1_시행일.Location = new System.Drawing.Point(194, 199);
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
            this.dateTimeInput1_시행일.TabIndex = 65;
            this.dateTimeInput1_시행일.ValueChanged += new System.EventHandler(this.dateTimeInput1_시행일_ValueChanged);
            // 
            // comboBoxEx1_구분
            // 
            this.comboBoxEx1_구분.DisplayMember = "Text";
            this.comboBoxEx1_구분.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxEx1_구분.FormattingEnabled = true;
            this.highlighter1.SetHighlightOnFocus(this.comboBoxEx1_구분, true);
            this.comboBoxEx1_구분.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.comboBoxEx1_구분.ItemHeight = 15;
            this.comboBoxEx1_구분.Location = new System.Drawing.Point(71, 25);
            this.comboBoxEx1_구분.Name = "comboBoxEx1_구분";
            this.comboBoxEx1_구분.Size = new System.Drawing.Size(150, 21);
            this.comboBoxEx1_구분.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.comboBoxEx1_구분.TabIndex = 60;
            this.comboBoxEx1_구분.SelectedIndexChanged += new System.EventHandler(this.comboBoxEx1_구분_SelectedIndexChanged);
            this.comboBoxEx1_구분.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxEx1_구분_KeyPress);
            // 
            // textBoxX2_부속번호
            // 
            this.textBoxX2_부속번호.BackColor = System.Drawing.Color.White;
            this.textBoxX2_부속번호.Border.Class = "TextBoxBorder";
            this.textBoxX2_부속번호.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX2_부속번호.ForeColor = System.Drawing.Color.Black;
            this.highlighter1.SetHighlightOnFocus(this.textBoxX2_부속번호, true);
            this.textBoxX2_부속번호.Location = new System.Drawing.Point(238, 57);
            this.textBoxX2_부속번호.Name = "textBoxX2_부속번호";
            this.textBoxX2_부속번호.Size = new System.Drawing.Size(90, 21);
            this.textBoxX2_부속번호.TabIndex = 62;
            this.textBoxX2_부속번호.TextChanged += new System.EventHandler(this.textBoxX2_부속번호_TextChanged);
            this.textBoxX2_부속번호.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX1_번호_KeyPress);
            // 
            // textBoxX3_제목
            // 
            this.textBoxX3_제목.BackColor = System.Drawing.Color.White;
            this.textBoxX3_제목.Border.Class = "TextBoxBorder";
            this.textBoxX3_제목.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX3_제목.Enabled = false;
            this.textBoxX3_제목.ForeColor = System.Drawing.Color.Black;
            this.highlighter1.SetHighlightOnFocus(this.textBoxX3_제목, true);
            this.textBoxX3_제목.ImeMode = System.Windows.Forms.ImeMode.Hangul;
            this.textBoxX3_제목.Location = new System.Drawing.Point(71, 127);
            this.textBoxX3_제목.Name = "textBoxX3_제목";
            this.textBoxX3_제목.Size = new System.Drawing.Size(257, 21);
            this.textBoxX3_제목.TabIndex = 63;
            this.superValidator1.SetValidator1(this.textBoxX3_제목, this.requiredFieldValidator1);
            this.textBoxX3_제목.TextChanged += new System.EventHandler(this.textBoxX3_제목_TextChanged);
            // 
            // textBoxX5_종료차수
            // 
            this.textBoxX5_종료차수.BackColor = System.Drawing.Color.White;
            this.textBoxX5_종료차수.Border.Class = "TextBoxBorder";
            this.textBoxX5_종료차수.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX5_종료차수.Enabled = false;
            this.textBoxX5_종료차수.ForeColor = System.Drawing.Color.Black;
            this.highlighter1.SetHighlightOnFocus(this.textBoxX5_종료차수, true);
            this.textBoxX5_종료차수.Location = new System.Drawing.Point(71, 233);
            this.textBoxX5_종료차수.Name = "textBoxX5_종료차수";
            this.textBoxX5_종료차수.Size = new System.Drawing.Size(59, 21);
            this.textBoxX5_종료차수.TabIndex = 66;
            this.textBoxX5_종료차수.TextChanged += new System.EventHandler(this.textBoxX5_종료차수_TextChanged);
            this.textBoxX5_종료차수.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX1_번호_KeyPress);
            // 
            // textBoxX4_시행차수
            // 
            this.textBoxX4_시행차수.AcceptsReturn = true;
            this.textBoxX4_시행차수.BackColor = System.Drawing.Color.White;
            this.textBoxX4_시행차수.Border.Class = "TextBoxBorder";
            this.textBoxX4_시행차수.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX4_시행차수.Enabled = false;
            this.textBoxX4_시행차수.ForeColor = System.Drawing.Color.Black;
            this.highlighter1.SetHighlightOnFocus(this.textBoxX4_시행차수, true);
            this.textBoxX4_시행차수.Location = new System.Drawing.Point(71, 199);
            this.textBoxX4_시행차수.Name = "textBoxX4_시행차수";
            this.textBoxX4_시행차수.Size = new System.Drawing.Size(59, 21);
            this.textBoxX4_시행차수.TabIndex = 64;
            this.textBoxX4_시행차수.TextChanged += new System.EventHandler(this.textBoxX4_시행차수_TextChanged);
            this.textBoxX4_시행차수.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxX1_번호_KeyPress);
            // 
            // panelEx1
            // 
            this.panelEx1.CanvasColor = System.Drawing.SystemColors.Control;
            this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.panelEx1.Controls.Add(this.buttonX1);
            this.panelEx1.Controls.Add(this.checkBox1);
            this.panelEx1.Controls.Add(this.labelX10_파일네임);
            this.panelEx1.Controls.Add(this.buttonX3_종료);
            this.panelEx1.Controls.Add(this.buttonX2_저장);
            this.panelEx1.Controls.Add(this.buttonX1_파일추가);
            this.panelEx1.Controls.Add(this.dateTimeInput3_공포일);
            this.panelEx1.Controls.Add(this.dateTimeInput2_종료일);
            this.panelEx1.Controls.Add(this.dateTimeInput1_시행일);
            this.panelEx1.Controls.Add(this.comboBoxEx1_구분);
            this.panelEx1.Controls.Add(this.textBoxX2_부속번호);
            this.panelEx1.Controls.Add(this.textBoxX3_제목);
            this.panelEx1.Controls.Add(this.textBoxX5_종료차수);
            this.panelEx1.Controls.Add(this.textBoxX4_시행차수);
            this.panelEx1.Controls.Add(this.textBoxX1_번호);
            this.panelEx1.Controls.Add(this.labelX9);
            this.panelEx1.Controls.Add(this.labelX8);
            this.panelEx1.Controls.Add(this.labelX6);
            this.panelEx1.Controls.Add(this.labelX7);
            this.panelEx1.Controls.Add(this.labelX10);
            this.panelEx1.Controls.Add(this.labelX5);
            this.panelEx1.Controls.Add(this.labelX11);
            this.panelEx1.Controls.Add(this.labelX4);
            this.panelEx1.Controls.Add(this.labelX3);
            this.panelEx1.Controls.Add(this.labelX2);
            this.panelEx1.Controls.Add(this.labelX1);
            this.panelEx1.Controls.Add(this.textBoxX_별지서식공);
            this.panelEx1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelEx1.Location = new System.Drawing.Point(0, 0);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.Size = new System.Drawing.Size(361, 429);
            this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelEx1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.panelEx1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelEx1.Style.GradientAngle = 90;
            this.panelEx1.TabIndex = 59;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(242, 25);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(71, 16);
            this.checkBox1.TabIndex = 73;
            this.checkBox1.Text = "image조";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // labelX10_파일네임
            // 
            this.labelX10_파일네임.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10_파일네임.Location = new System.Drawing.Point(28, 294);
            this.labelX10_파일네임.Name = "labelX10_파일네임";
            this.labelX10_파일네임.Size = new System.Drawing.Size(300, 73);
            this.labelX10_파일네임.TabIndex = 63;
            this.labelX10_파일네임.Text = "labelX10";
            this.labelX10_파일네임.WordWrap = true;
            // 
            // buttonX3_종료
            // 
            this.buttonX3_종료.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX3_종료.CausesValidation = false;
            this.buttonX3_종료.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX3_종료.Image = ((System.Drawing.Image)(resources.GetObject("buttonX3_종료.Image")));
            this.buttonX3_종료.Location = new System.Drawing.Point(238, 382);
            this.buttonX3_종료.Name = "buttonX3_종료";
            this.buttonX3_종료.Size = new System.Drawing.Size(91, 23);
            this.buttonX3_종료.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX3_종료.TabIndex = 71;
            this.buttonX3_종료.Text = "취 소";
            this.buttonX3_종료.Click += new System.EventHandler(this.buttonX3_종료_Click);
            // 
            // buttonX2_저장
            // 
            this.buttonX2_저장.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX2_저장.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX2_저장.Image = ((System.Drawing.Image)(resources.GetObject("buttonX2_저장.Image")));
            this.buttonX2_저장.Location = new System.Drawing.Point(133, 382);
            this.buttonX2_저장.Name = "buttonX2_저장";
            this.buttonX2_저장.Size = new System.Drawing.Size(91, 23);
            this.buttonX2_저장.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX2_저장.TabIndex = 70;
            this.buttonX2_저장.Text = "저 장";
            this.buttonX2_저장.Click += new System.EventHandler(this.buttonX2_저장_Click);
            // 
            // buttonX1_파일추가
            // 
            this.buttonX1_파일추가.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1_파일추가.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1_파일추가.Image = ((System.Drawing.Image)(resources.GetObject("buttonX1_파일추가.Image")));
            this.buttonX1_파일추가.Location = new System.Drawing.Point(28, 382);
            this.buttonX1_파일추가.Name = "buttonX1_파일추가";
            this.buttonX1_파일추가.Size = new System.Drawing.Size(91, 23);
            this.buttonX1_파일추가.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1_파일추가.TabIndex = 69;
            this.buttonX1_파일추가.Text = "파일추가";
            this.buttonX1_파일추가.Click += new System.EventHandler(this.buttonX1_파일추가_Click);
            // 
            // labelX9
            // 
            this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX9.Location = new System.Drawing.Point(145, 264);
            this.labelX9.Name = "labelX9";
            this.labelX9.Size = new System.Drawing.Size(67, 21);
            this.labelX9.TabIndex = 0;
            this.labelX9.Text = "공포일";
            // 
            // labelX8
            // 
            this.labelX8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX8.Location = new System.Drawing.Point(145, 233);
            this.labelX8.Name = "labelX8";
            this.labelX8.Size = new System.Drawing.Size(67, 21);
            this.labelX8.TabIndex = 0;
            this.labelX8.Text = "종료일";
            // 
            // labelX6
            // 
            this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX6.Location = new System.Drawing.Point(14, 233);
            this.labelX6.Name = "labelX6";
            this.labelX6.Size = new System.Drawing.Size(67, 21);
            this.labelX6.TabIndex = 0;
            this.labelX6.Text = "종료차수";
            // 
            // labelX7
            // 
            this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX7.Location = new System.Drawing.Point(145, 199);
            this.labelX7.Name = "labelX7";
            this.labelX7.Size = new System.Drawing.Size(67, 21);
            this.labelX7.TabIndex = 0;
            this.labelX7.Text = "시행일";
            // 
            // labelX10
            // 
            this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX10.Location = new System.Drawing.Point(14, 127);
            this.labelX10.Name = "labelX10";
            this.labelX10.Size = new System.Drawing.Size(67, 21);
            this.labelX10.TabIndex = 0;
            this.labelX10.Text = "제목";
            // 
            // labelX5
            // 
            this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX5.Location = new System.Drawing.Point(14, 199);
            this.labelX5.Name = "labelX5";
            this.labelX5.Size = new System.Drawing.Size(67, 21);
            this.labelX5.TabIndex = 0;
            this.labelX5.Text = "시행차수";
            // 
            // labelX11
            // 
            this.labelX11.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX11.Location = new System.Drawing.Point(71, 151);
            this.labelX11.Name = "labelX11";
            this.labelX11.Size = new System.Drawing.Size(257, 39);
            this.labelX11.TabIndex = 0;
            this.labelX11.Text = "7777.12.31은 공포일이 지정되면\r\n자동으로 변경됩니다.";
            this.labelX11.Visible = false;
            this.labelX11.WordWrap = true;
            // 
            // labelX4
            // 
            this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX4.Location = new System.Drawing.Point(71, 91);
            this.labelX4.Name = "labelX4";
            this.labelX4.Size = new System.Drawing.Size(257, 21);
            this.labelX4.TabIndex = 0;
            this.labelX4.Text = "0을 입력하면 번호가 보이지 않습니다.";
            // 
            // labelX3
            // 
            this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX3.Location = new System.Drawing.Point(145, 57);
            this.labelX3.Name = "labelX3";
            this.labelX3.Size = new System.Drawing.Size(67, 21);
            this.labelX3.TabIndex = 0;
            this.labelX3.Text = "부속번호";
            // 
            // labelX2
            // 
            this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX2.Location = new System.Drawing.Point(14, 57);
            this.labelX2.Name = "labelX2";
            this.labelX2.Size = new System.Drawing.Size(67, 21);
            this.labelX2.TabIndex = 0;
            this.labelX2.Text = "번호";
            // 
            // labelX1
            // 
            this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.labelX1.Location = new System.Drawing.Point(14, 25);
            this.labelX1.Name = "labelX1";
            this.labelX1.Size = new System.Drawing.Size(67, 21);
            this.labelX1.TabIndex = 0;
            this.labelX1.Text = "구분";
            // 
            // textBoxX_별지서식공
            // 
            this.textBoxX_별지서식공.BackColor = System.Drawing.Color.White;
            this.textBoxX_별지서식공.Border.Class = "TextBoxBorder";
            this.textBoxX_별지서식공.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.textBoxX_별지서식공.ForeColor = System.Drawing.Color.Black;
            this.textBoxX_별지서식공.Location = new System.Drawing.Point(71, 57);
            this.textBoxX_별지서식공.Name = "textBoxX_별지서식공";
            this.textBoxX_별지서식공.Size = new System.Drawing.Size(257, 21);
            this.textBoxX_별지서식공.TabIndex = 72;
            // 
            // superValidator1
            // 
            this.superValidator1.ContainerControl = this;
            this.superValidator1.ErrorProvider = this.errorProvider1;
            this.superValidator1.Highlighter = this.highlighter1;
            this.superValidator1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.superValidator1.ValidationType = DevComponents.DotNetBar.Validator.eValidationType.ValidatingEventPerControl;
            // 
            // requiredFieldValidator1
            // 
            this.requiredFieldValidator1.ErrorMessage = "제목을 입력하세요!";
            this.requiredFieldValidator1.HighlightColor = DevComponents.DotNetBar.Validator.eHighlightColor.Red;
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            this.errorProvider1.Icon = ((System.Drawing.Icon)(resources.GetObject("errorProvider1.Icon")));
            // 
            // buttonX1
            // 
            this.buttonX1.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.buttonX1.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonX1.Location = new System.Drawing.Point(274, 154);
            this.buttonX1.Name = "buttonX1";
            this.buttonX1.Size = new System.Drawing.Size(55, 23);
            this.buttonX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.buttonX1.TabIndex = 75;
            this.buttonX1.Text = "연혁보기";
            this.buttonX1.Click += new System.EventHandler(this.buttonX1_Click);
            // 
            // FrmCont
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 429);
            this.ControlBox = false;
            this.Controls.Add(this.panelEx1);
            this.DoubleBuffered = true;
            this.Name = "FrmCont";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "구조편집";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmCont_FormClosing);
            this.Load += new System.EventHandler(this.FrmCont_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput3_공포일)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput2_종료일)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateTimeInput1_시행일)).EndInit();
            this.panelEx1.ResumeLayout(false);
            this.panelEx1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX1_번호;
        private DevComponents.DotNetBar.Validator.Highlighter highlighter1;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.Controls.ComboBoxEx comboBoxEx1_구분;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX2_부속번호;
        private DevComponents.DotNetBar.LabelX labelX6;
        private DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.LabelX labelX4;
        private DevComponents.DotNetBar.LabelX labelX3;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.ButtonX buttonX3_종료;
        private DevComponents.DotNetBar.ButtonX buttonX2_저장;
        private DevComponents.DotNetBar.ButtonX buttonX1_파일추가;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput3_공포일;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput2_종료일;
        private DevComponents.Editors.DateTimeAdv.DateTimeInput dateTimeInput1_시행일;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX3_제목;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX5_종료차수;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX4_시행차수;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX10_파일네임;
        private DevComponents.DotNetBar.Validator.SuperValidator superValidator1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private DevComponents.DotNetBar.Validator.RequiredFieldValidator requiredFieldValidator1;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.Controls.TextBoxX textBoxX_별지서식공;
        private DevComponents.DotNetBar.LabelX labelX11;
        private System.Windows.Forms.CheckBox checkBox1;
        private DevComponents.DotNetBar.ButtonX buttonX1;
    }
}
