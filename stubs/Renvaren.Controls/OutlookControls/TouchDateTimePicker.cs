// Stand-in for the Renvaren toolkit's touch date picker (Renvaren.Controls.OutlookControls.TouchDateTimePicker).
// The date is exchanged as Text: it reads in CustomFormat when Format is Custom and CustomFormat is set,
// else as a short date, and empty in the none state (IsNone). A tap opens a calendar; picking a date sets
// it and raises ValueChanged.
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Renvaren.Controls.OutlookControls
{
	public enum DateTimePickerFormat
	{
		Short,
		Custom
	}

	public class TouchDateTimePicker : Control
	{
		private DateTime value = DateTime.Today;
		private bool isNone;
		private string customFormat;
		private DateTimePickerFormat format;

		public TouchDateTimePicker()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
			BackColor = SystemColors.Window;
		}

		public event EventHandler ValueChanged;

		public Color ActualItemForeColor { get; set; }

		public Color BackColorOfCalendar { get; set; }

		public Color CalendarColorWindowFrame { get; set; }

		public Size DatePickerSize { get; set; }

		public Size TimePickerSize { get; set; }

		public Color DefaultTextColor { get; set; }

		public string TodayText { get; set; }

		public bool IsNone
		{
			get { return isNone; }
			set
			{
				isNone = value;
				Invalidate();
			}
		}

		public string CustomFormat
		{
			get { return customFormat; }
			set
			{
				customFormat = value;
				Invalidate();
			}
		}

		public DateTimePickerFormat Format
		{
			get { return format; }
			set
			{
				format = value;
				Invalidate();
			}
		}

		public override string Text
		{
			get
			{
				if (isNone) return String.Empty;
				if (format == DateTimePickerFormat.Custom && !String.IsNullOrEmpty(customFormat)) return value.ToString(customFormat);
				return value.ToShortDateString();
			}
			set
			{
				DateTime parsed;
				if (format == DateTimePickerFormat.Custom && !String.IsNullOrEmpty(customFormat)
					&& DateTime.TryParseExact(value, customFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out parsed)
					|| DateTime.TryParse(value, out parsed))
				{
					this.value = parsed;
					isNone = false;
				}
				else
				{
					isNone = true;
				}
				Invalidate();
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			MonthCalendar calendar = new MonthCalendar();
			calendar.MaxSelectionCount = 1;
			calendar.SetDate(value);
			ToolStripDropDown dropDown = new ToolStripDropDown();
			dropDown.Items.Add(new ToolStripControlHost(calendar));
			calendar.DateSelected += delegate(object sender, DateRangeEventArgs args)
			{
				dropDown.Close();
				value = args.Start;
				isNone = false;
				Invalidate();
				if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
			};
			dropDown.Closed += delegate { dropDown.Dispose(); };
			dropDown.Show(this, new Point(0, Height));
		}
	}
}
