// Stand-in for the Renvaren mobile control toolkit's DetailView items (namespace
// Renvaren.Controls.DetailView): each item is a label and a WinForms editor (text box, combo box,
// check box, date picker, link) showing the value of its DataMember and writing edits back through
// the DetailView. Item itself shows its text read-only; ItemPageBreak starts a page.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Renvaren.Controls.DetailView
{
	public class Item
	{
		internal const int DefaultHeight = 20;

		internal DetailView Owner;
		private readonly Label label = new Label();
		private Control editor;
		private bool editorCreated;
		private bool enabled = true;
		private bool visible = true;
		private int height = DefaultHeight;
		private int labelWidth;
		private int itemWidth;
		private HorizontalAlignment labelAlignment;

		public Item()
		{
			label.Click += delegate { Clicked(); };
		}

		/// <summary>
		/// The editor of the item (null for a page break).
		/// </summary>
		public Control Control
		{
			get
			{
				if (!editorCreated)
				{
					editorCreated = true;
					editor = CreateEditor();
					if (editor != null)
					{
						editor.Click += delegate { Clicked(); };
						editor.Enter += delegate { if (Owner != null) Owner.OnItemFocused(this, true); };
						editor.Leave += delegate { if (Owner != null) Owner.OnItemFocused(this, false); };
					}
				}
				return editor;
			}
		}

		public string Label
		{
			get { return label.Text; }
			set
			{
				label.Text = value;
				Relayout();
			}
		}

		/// <summary>
		/// The text shown; setting it stores it in the bound property (or shows it when unbound).
		/// </summary>
		public virtual string Text
		{
			get { return Control == null ? label.Text : Control.Text; }
			set
			{
				if (Owner != null && Owner.Current != null && !string.IsNullOrEmpty(DataMember))
					Owner.Commit(this, value);
				else if (Control != null)
					Control.Text = value;
				else
					label.Text = value;
			}
		}

		/// <summary>
		/// The editor's value: the text, or null when empty.
		/// </summary>
		public object Value
		{
			get { return ReadValue(); }
		}

		public string DataMember { get; set; }

		public string Name { get; set; }

		public bool Enabled
		{
			get { return enabled; }
			set
			{
				enabled = value;
				if (Control != null)
					Control.Enabled = value;
			}
		}

		public bool Visible
		{
			get { return visible; }
			set
			{
				visible = value;
				Relayout();
			}
		}

		public int Height
		{
			get { return height; }
			set
			{
				height = value;
				Relayout();
			}
		}

		public int LabelWidth
		{
			get { return labelWidth; }
			set
			{
				labelWidth = value;
				Relayout();
			}
		}

		public int ItemWidth
		{
			get { return itemWidth; }
			set
			{
				itemWidth = value;
				Relayout();
			}
		}

		public HorizontalAlignment LabelAlignment
		{
			get { return labelAlignment; }
			set
			{
				labelAlignment = value;
				label.TextAlign = value == HorizontalAlignment.Right ? ContentAlignment.MiddleRight : value == HorizontalAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
			}
		}

		public Font LabelFont
		{
			get { return label.Font; }
			set { label.Font = value; }
		}

		public Color LabelForeColor
		{
			get { return label.ForeColor; }
			set { label.ForeColor = value; }
		}

		public int LabelHeight { get; set; }

		public Font TextFont
		{
			get { return Control == null ? label.Font : Control.Font; }
			set
			{
				if (Control != null)
					Control.Font = value;
			}
		}

		public Color TextBackColor
		{
			get { return Control == null ? label.BackColor : Control.BackColor; }
			set
			{
				if (Control != null && value.A == 255)
					Control.BackColor = value;
			}
		}

		public ItemBorder ItemBorder { get; set; }

		public VerticalAlignment LineAlign { get; set; }

		public bool NewLine { get; set; }

		public RenvarenItemStyle Style { get; set; }

		internal Label LabelControl
		{
			get { return label; }
		}

		/// <summary>
		/// Makes the editor; the plain item shows its text read-only.
		/// </summary>
		internal virtual Control CreateEditor()
		{
			Label text = new Label();
			text.AutoEllipsis = true;
			return text;
		}

		/// <summary>
		/// Shows a bound value: as text, after ItemValidating.
		/// </summary>
		internal virtual void ShowValue(object value)
		{
			Control.Text = Owner.Validate(this, FormatValue(value));
		}

		internal virtual string FormatValue(object value)
		{
			return DataAccess.Format(value);
		}

		internal virtual object ReadValue()
		{
			string text = Text;
			return string.IsNullOrEmpty(text) ? null : text;
		}

		internal virtual void Clear()
		{
			if (Control != null)
				Control.Text = string.Empty;
		}

		internal virtual void CloseEditor()
		{
		}

		/// <summary>
		/// Writes the editor's value back, unless the item is being filled.
		/// </summary>
		internal void Changed()
		{
			if (Owner != null && !Owner.Loading)
				Owner.Commit(this, ReadValue());
		}

		private void Clicked()
		{
			if (Owner != null)
				Owner.OnItemClicked(this);
		}

		private void Relayout()
		{
			if (Owner != null)
				Owner.LayoutItems();
		}
	}

	/// <summary>
	/// Text item; edits are written back when the box is left.
	/// </summary>
	public class ItemTextBox : Item
	{
		public bool AutoHeight { get; set; }

		public bool ReadOnly
		{
			get { return Box.ReadOnly; }
			set { Box.ReadOnly = value; }
		}

		public bool MultiLine
		{
			get { return Box.Multiline; }
			set { Box.Multiline = value; }
		}

		public bool WordWrap
		{
			get { return Box.WordWrap; }
			set { Box.WordWrap = value; }
		}

		private TextBox Box
		{
			get { return (TextBox)Control; }
		}

		internal override Control CreateEditor()
		{
			TextBox box = new TextBox();
			box.Leave += delegate { if (box.Modified) { box.Modified = false; Changed(); } };
			return box;
		}

		internal override void ShowValue(object value)
		{
			// Text being typed is kept until the box is left.
			if (Box.Modified && Box.Focused)
				return;
			string text = Owner.Validate(this, FormatValue(value));
			if (Box.Text != text)
				Box.Text = text;
			Box.Modified = false;
		}

		internal override void CloseEditor()
		{
			if (Box.Modified)
			{
				Box.Modified = false;
				Changed();
			}
		}
	}

	/// <summary>
	/// Number item: text parsed as a decimal within Minimum and Maximum; an empty box (or
	/// NoneText) is no value.
	/// </summary>
	public class ItemNumeric : Item
	{
		private decimal? minimum;
		private decimal? maximum;

		public bool ReadOnly
		{
			get { return Box.ReadOnly; }
			set { Box.ReadOnly = value; }
		}

		public bool AllowNoneValue { get; set; }

		public string NoneText { get; set; }

		public HorizontalAlignment TextAlign
		{
			get { return Box.TextAlign; }
			set { Box.TextAlign = value; }
		}

		public Renvaren.Controls.NumericUpDown.UpDownAlignment UpDownAlign { get; set; }

		public Renvaren.Controls.NumericUpDown.UpDownStyle UpDownStyle { get; set; }

		public int UpDownWidth { get; set; }

		public decimal Minimum
		{
			get { return minimum ?? 0; }
			set { minimum = value; }
		}

		public decimal Maximum
		{
			get { return maximum ?? 100; }
			set { maximum = value; }
		}

		private TextBox Box
		{
			get { return (TextBox)Control; }
		}

		internal override Control CreateEditor()
		{
			TextBox box = new TextBox();
			box.Leave += delegate { if (box.Modified) { box.Modified = false; Changed(); } };
			return box;
		}

		internal override string FormatValue(object value)
		{
			if (value == null || value == DBNull.Value)
				return NoneText ?? string.Empty;
			return DataAccess.Format(value);
		}

		internal override void ShowValue(object value)
		{
			// Text being typed is kept until the box is left.
			if (Box.Modified && Box.Focused)
				return;
			string text = Owner.Validate(this, FormatValue(value));
			if (Box.Text != text)
				Box.Text = text;
			Box.Modified = false;
		}

		internal override object ReadValue()
		{
			string text = Box.Text.Trim();
			if (text.Length == 0 || text == NoneText)
				return null;
			decimal number;
			if (!decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out number))
				return text;
			if (minimum.HasValue && number < minimum.Value)
				number = minimum.Value;
			if (maximum.HasValue && number > maximum.Value)
				number = maximum.Value;
			return number;
		}

		internal override void CloseEditor()
		{
			if (Box.Modified)
			{
				Box.Modified = false;
				Changed();
			}
		}
	}

	/// <summary>
	/// Drop-down item: the list comes from DataSource (DisplayMember/ValueMember) or from
	/// StringData and Add; Value is the selected value, Text the selected text.
	/// </summary>
	public class ItemComboBox : Item
	{
		private object dataSource;
		private string displayMember;
		private string valueMember;
		private readonly List<string> strings = new List<string>();

		public RenvarenComboBoxStyle DropDownStyle { get; set; }

		public ErrorBackground ErrorBackground { get; set; }

		public object DataSource
		{
			get { return dataSource; }
			set
			{
				dataSource = value;
				Fill();
			}
		}

		public string DisplayMember
		{
			get { return displayMember; }
			set
			{
				displayMember = value;
				Fill();
			}
		}

		public string ValueMember
		{
			get { return valueMember; }
			set
			{
				valueMember = value;
				Fill();
			}
		}

		public string[] StringData
		{
			get { return strings.ToArray(); }
			set
			{
				strings.Clear();
				if (value != null)
					strings.AddRange(value);
				Fill();
			}
		}

		/// <summary>
		/// Adds a text to the list.
		/// </summary>
		public void Add(string item)
		{
			strings.Add(item);
			Fill();
		}

		/// <summary>
		/// The selected text; setting it selects the entry with that text.
		/// </summary>
		public override string Text
		{
			get { return Combo.Text; }
			set
			{
				for (int i = 0; i < Combo.Items.Count; i++)
					if (((ListEntry)Combo.Items[i]).Text == value)
					{
						Combo.SelectedIndex = i;
						return;
					}
				Combo.SelectedIndex = -1;
			}
		}

		private ComboBox Combo
		{
			get { return (ComboBox)Control; }
		}

		internal override Control CreateEditor()
		{
			ComboBox combo = new ComboBox();
			combo.DropDownStyle = ComboBoxStyle.DropDownList;
			combo.SelectedIndexChanged += delegate { Changed(); };
			return combo;
		}

		internal override void ShowValue(object value)
		{
			Combo.SelectedIndex = IndexOfValue(value);
		}

		internal override object ReadValue()
		{
			ListEntry entry = Combo.SelectedItem as ListEntry;
			return entry == null ? null : entry.Value;
		}

		internal override void Clear()
		{
			Combo.SelectedIndex = -1;
		}

		internal override void CloseEditor()
		{
			Combo.DroppedDown = false;
		}

		private int IndexOfValue(object value)
		{
			for (int i = 0; i < Combo.Items.Count; i++)
				if (DataAccess.ValueEquals(((ListEntry)Combo.Items[i]).Value, value))
					return i;
			return -1;
		}

		private void Fill()
		{
			object selected = ReadValue();
			Combo.BeginUpdate();
			Combo.Items.Clear();
			if (dataSource != null)
				Combo.Items.AddRange(ListEntry.FromDataSource(dataSource, displayMember, valueMember));
			else
				foreach (string text in strings)
					Combo.Items.Add(new ListEntry(text, text, text));
			int index = selected == null ? -1 : IndexOfValue(selected);
			Combo.EndUpdate();
			if (Owner != null && Owner.Current != null && !string.IsNullOrEmpty(DataMember))
				Owner.RefreshItem(this);
			else if (Combo.SelectedIndex != index)
				Combo.SelectedIndex = index;
		}
	}

	/// <summary>
	/// Drop-down item on an AdvancedComboBox; Value is its SelectedValue.
	/// </summary>
	public class ItemAdvancedComboBox : Item
	{
		private readonly AdvComboTemplateCollection templates = new AdvComboTemplateCollection();

		public object DataSource
		{
			get { return Combo.DataSource; }
			set
			{
				Combo.DataSource = value;
				Reshow();
			}
		}

		public string DisplayMember
		{
			get { return Combo.DisplayMember; }
			set { Combo.DisplayMember = value; }
		}

		public string ValueMember
		{
			get { return Combo.ValueMember; }
			set
			{
				Combo.ValueMember = value;
				Reshow();
			}
		}

		public bool DroppedDown
		{
			get { return Combo.DroppedDown; }
			set
			{
				Combo.Inner.Focus();
				Combo.DroppedDown = value;
			}
		}

		public bool CancelButtonVisible { get; set; }

		public bool FullScreenList { get; set; }

		public AdvComboTemplateCollection Templates
		{
			get { return templates; }
		}

		public int TextBoxTemplateIndex { get; set; }

		public bool TouchScrolling { get; set; }

		public int AlternateTemplateIndex { get; set; }

		public ErrorBackground ErrorBackground { get; set; }

		/// <summary>
		/// Moves the focus to the combo box.
		/// </summary>
		public void SetFocus()
		{
			Combo.Inner.Focus();
		}

		/// <summary>
		/// Moves the focus to the combo box, opening its list when dropDown is true.
		/// </summary>
		public void SetFocus(bool dropDown)
		{
			Combo.Inner.Focus();
			if (dropDown)
				Combo.DroppedDown = true;
		}

		private Renvaren.Controls.AdvancedComboBox.AdvancedComboBox Combo
		{
			get { return (Renvaren.Controls.AdvancedComboBox.AdvancedComboBox)Control; }
		}

		internal override Control CreateEditor()
		{
			Renvaren.Controls.AdvancedComboBox.AdvancedComboBox combo = new Renvaren.Controls.AdvancedComboBox.AdvancedComboBox();
			combo.SelectedIndexChanged += delegate { Changed(); };
			return combo;
		}

		internal override void ShowValue(object value)
		{
			Combo.SelectedValue = value;
		}

		internal override object ReadValue()
		{
			return Combo.SelectedValue;
		}

		internal override void Clear()
		{
			Combo.SelectedIndex = -1;
		}

		internal override void CloseEditor()
		{
			Combo.Close();
		}

		private void Reshow()
		{
			if (Owner != null && Owner.Current != null && !string.IsNullOrEmpty(DataMember))
				Owner.RefreshItem(this);
		}
	}

	public class AdvComboTemplateCollection
	{
		private readonly List<Renvaren.Controls.AdvancedComboBox.ItemTemplate> templates = new List<Renvaren.Controls.AdvancedComboBox.ItemTemplate>();

		public void Add(Renvaren.Controls.AdvancedComboBox.ItemTemplate template)
		{
			templates.Add(template);
		}
	}

	/// <summary>
	/// Check-box item bound to a bool; with ThreeState the third state is no value.
	/// </summary>
	public class ItemCheckBox : Item
	{
		private CheckState lastState;

		public RenvarenCheckBoxLocation CheckBoxLocation { get; set; }

		public bool QuickChange { get; set; }

		public bool ThreeState
		{
			get { return Box.ThreeState; }
			set { Box.ThreeState = value; }
		}

		private CheckBox Box
		{
			get { return (CheckBox)Control; }
		}

		internal override Control CreateEditor()
		{
			CheckBox box = new CheckBox();
			// Mono raises only CheckedChanged when Checked is set, .NET both events.
			box.CheckStateChanged += delegate { StateChanged(); };
			box.CheckedChanged += delegate { StateChanged(); };
			return box;
		}

		private void StateChanged()
		{
			if (Box.CheckState == lastState)
				return;
			lastState = Box.CheckState;
			Changed();
		}

		internal override void ShowValue(object value)
		{
			if (value == null || value == DBNull.Value)
				Box.CheckState = ThreeState ? CheckState.Indeterminate : CheckState.Unchecked;
			else
				Box.CheckState = Convert.ToBoolean(value) ? CheckState.Checked : CheckState.Unchecked;
		}

		internal override object ReadValue()
		{
			if (Box.CheckState == CheckState.Indeterminate)
				return null;
			return Box.Checked;
		}

		internal override void Clear()
		{
			Box.CheckState = CheckState.Unchecked;
		}
	}

	/// <summary>
	/// Date item on a DateTimePicker; unticking it is no value.
	/// </summary>
	public class ItemDateTime : Item
	{
		private RenvarenDateTimePickerStyle dateTimeStyle;
		private string format;

		public bool CalendarTitleVistaStyle { get; set; }

		public RenvarenDateTimePickerStyle DateTimeStyle
		{
			get { return dateTimeStyle; }
			set
			{
				dateTimeStyle = value;
				SetFormat(Picker);
			}
		}

		public string Format
		{
			get { return format; }
			set
			{
				format = value;
				SetFormat(Picker);
			}
		}

		internal DateTimePicker Picker
		{
			get { return (DateTimePicker)Control; }
		}

		internal virtual DateTimePicker NewPicker()
		{
			return new DateTimePicker();
		}

		internal override Control CreateEditor()
		{
			DateTimePicker picker = NewPicker();
			picker.ShowCheckBox = true;
			picker.Checked = false;
			SetFormat(picker);
			picker.ValueChanged += delegate { Changed(); };
			return picker;
		}

		internal override void ShowValue(object value)
		{
			// an unset SmartDate gives DateTime.MinValue
			if (value == null || value == DBNull.Value || DateTime.MinValue.Equals(value))
			{
				Picker.Checked = false;
				return;
			}
			DateTime date = Convert.ToDateTime(value);
			if (date < Picker.MinDate)
				date = Picker.MinDate;
			if (date > Picker.MaxDate)
				date = Picker.MaxDate;
			Picker.Value = date;
			Picker.Checked = true;
		}

		internal override object ReadValue()
		{
			if (!Picker.Checked)
				return null;
			return Picker.Value;
		}

		internal override void Clear()
		{
			Picker.Checked = false;
		}

		private void SetFormat(DateTimePicker picker)
		{
			DateTimeFormatInfo info = CultureInfo.CurrentCulture.DateTimeFormat;
			picker.Format = DateTimePickerFormat.Custom;
			picker.CustomFormat = !string.IsNullOrEmpty(format) ? format : dateTimeStyle == RenvarenDateTimePickerStyle.Date ? info.ShortDatePattern : info.ShortDatePattern + " " + info.ShortTimePattern;
		}
	}

	/// <summary>
	/// Touch date item on a DVUIDateTimePicker; unticking it is no value.
	/// </summary>
	public class ItemUIDateTime : ItemDateTime
	{
		/// <summary>
		/// Dates beyond the range the inner picker supports (as the designer's 9999-12-31 and year 1) are
		/// taken as that range's end.
		/// </summary>
		public DateTime MaxDate
		{
			get { return Picker.MaxDate; }
			set { Picker.MaxDate = value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value; }
		}

		public DateTime MinDate
		{
			get { return Picker.MinDate; }
			set { Picker.MinDate = value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime : value; }
		}

		public string NoneText { get; set; }

		internal override DateTimePicker NewPicker()
		{
			return new DVUIDateTimePicker();
		}
	}

	/// <summary>
	/// The date picker of an ItemUIDateTime; Format is a custom date format string.
	/// </summary>
	public class DVUIDateTimePicker : DateTimePicker
	{
		public new string Format
		{
			get { return CustomFormat; }
			set
			{
				base.Format = DateTimePickerFormat.Custom;
				CustomFormat = value;
			}
		}
	}

	/// <summary>
	/// Read-only item showing its value as a link; a tap raises ItemClick.
	/// </summary>
	public class ItemLink : Item
	{
		internal override Control CreateEditor()
		{
			LinkLabel link = new LinkLabel();
			link.AutoEllipsis = true;
			return link;
		}
	}

	/// <summary>
	/// Starts a page of the DetailView; Text is the page caption.
	/// </summary>
	public class ItemPageBreak : Item
	{
		private string text;

		public override string Text
		{
			get { return text; }
			set
			{
				text = value;
				if (Owner != null)
					Owner.LayoutItems();
			}
		}

		public Color TabPageColor { get; set; }

		public Color TextForeColor { get; set; }

		public RoundedCornerStyles RoundedCorner { get; set; }

		/// <summary>
		/// Makes this page the current page.
		/// </summary>
		public void Show()
		{
			if (Owner != null)
				Owner.CurrentPageIndex = Owner.Pages.IndexOf(this);
		}

		internal override Control CreateEditor()
		{
			return null;
		}

		internal override void ShowValue(object value)
		{
		}

		internal override object ReadValue()
		{
			return null;
		}
	}
}
