// Stand-in for DevComponents DotNetBar (a commercial WinForms control suite): the namespaces
// DevComponents.Editors (ComboItem) and DevComponents.Editors.DateTimeAdv (DateTimeInput, a
// DateTimePicker with the settings its designers assign).
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.Editors
{
    /// <summary>An entry of a combo box: shown by its Text, carrying a Value.</summary>
    public class ComboItem
    {
        public string Text { get; set; } = "";
        public object Value { get; set; }
        public override string ToString() { return Text; }
    }
}

namespace DevComponents.Editors.DateTimeAdv
{
    public class DropDownButtonSettings
    {
        public eShortcut Shortcut { get; set; }
        public bool Visible { get; set; }
    }

    public class MonthCalendarSettings
    {
        public DateTime[] AnnuallyMarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MarkedDates { get; set; } = new DateTime[0];
        public DateTime[] MonthlyMarkedDates { get; set; } = new DateTime[0];
        public DayOfWeek[] WeeklyMarkedDays { get; set; } = new DayOfWeek[0];
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CommandsBackgroundStyle { get; } = new ElementStyle();
        public ElementStyle NavigationBackgroundStyle { get; } = new ElementStyle();
        public Size CalendarDimensions { get; set; } = new Size(1, 1);
        public bool ClearButtonVisible { get; set; }
        public bool TodayButtonVisible { get; set; }
        public DateTime DisplayMonth { get; set; }
    }

    /// <summary>A date box. Text takes a date as "yyyy-MM-dd", "yyyyMMdd" or any form the culture parses.</summary>
    public class DateTimeInput : DateTimePicker, ISupportInitialize
    {
        public DateTimeInput() { Format = DateTimePickerFormat.Short; }
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public DropDownButtonSettings ButtonDropDown { get; } = new DropDownButtonSettings();
        public MonthCalendarSettings MonthCalendar { get; } = new MonthCalendarSettings();
        public eDotNetBarStyle Style { get; set; }
        public bool IsPopupCalendarOpen { get; set; }

        public override string Text
        {
            get { return base.Text; }
            set
            {
                if (string.IsNullOrEmpty(value)) return;
                DateTime d;
                if (DateTime.TryParseExact(value.Trim(), new[] { "yyyyMMdd", "yyyy-MM-dd", "yyyy.MM.dd", "yyyy/MM/dd" },
                        CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                    || DateTime.TryParse(value, out d))
                    Value = d;
                else
                    throw new FormatException("Not a date: " + value);
            }
        }

        // The DateTimePicker underneath stops at 9998-12-31; the value itself may be any DateTime
        // (9999-12-31 is "no end date"): a value outside the picker's range is kept here.
        DateTime? _outside;
        bool _setting;

        public new DateTime Value
        {
            get { return _outside ?? base.Value; }
            set
            {
                DateTime old = Value;
                _setting = true;
                try
                {
                    _outside = value < MinDate || value > MaxDate ? value : (DateTime?)null;
                    base.Value = _outside == null ? value : (value > MaxDate ? MaxDate : MinDate);
                }
                finally { _setting = false; }
                if (old != Value) base.OnValueChanged(EventArgs.Empty);
            }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (_setting) return;
            _outside = null;
            base.OnValueChanged(eventargs);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
