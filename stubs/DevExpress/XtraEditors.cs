// Stand-in for DevExpress WinForms editors (DevExpress.XtraEditors and its sub-namespaces) used by
// Presentation.Core and BOK.Presentation; written from their callers, on plain Windows Forms.
// Each editor hosts one Windows Forms control and keeps EditValue, Text and their change events.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Imitates DevExpress editors on plain Windows Forms. An editor keeps EditValue itself and
    /// shows it through ShowValue, with a pushing, filling or building flag set so the inner
    /// control's change events don't write the value back. Repository items hold the settings, and
    /// their setters and item collections call back into the owning editor to reapply those
    /// settings or to rebuild its items or rows. A validation provider checks controls against
    /// rules and shows failures through a Windows Forms ErrorProvider.
    /// </summary>
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }

    /// <summary>Something that gives editors a common look (a layout control); looks only.</summary>
    public interface IStyleController { }

    /// <summary>Base of the DevExpress controls: a Control with a super tip.</summary>
    public class BaseControl : Control
    {
        private SuperToolTip superTip;
        private static readonly ToolTip toolTip = new ToolTip();
        /// <summary>
        /// The super tip is shown only as a plain Windows Forms tooltip of its ToString() text,
        /// while DevExpress draws a formatted tip with its own title and sections.
        /// </summary>
        public SuperToolTip SuperTip { get => superTip; set { superTip = value; toolTip.SetToolTip(this, value?.ToString()); } }
        public string ToolTip { get => toolTip.GetToolTip(this); set => toolTip.SetToolTip(this, value); }
        public string ToolTipTitle { get; set; }
        /// <summary>
        /// Stored only and never read in this stub, while DevExpress applies the controller's
        /// appearance and border settings to the editor.
        /// </summary>
        public IStyleController StyleController { get; set; }
        public object MenuManager { get; set; }
    }

    /// <summary>Base of all editors: an <see cref="EditValue"/> shown by one inner Windows Forms control.</summary>
    public class BaseEdit : BaseControl
    {
        private object editValue;
        private bool pushing;
        protected readonly RepositoryItem properties;
        protected Control Inner { get; private set; }

        public BaseEdit()
        {
            properties = CreateRepositoryItem();
            properties.Owner = this;
            Inner = CreateInner();
            if (Inner != null)
            {
                Inner.Dock = DockStyle.Fill;
                Controls.Add(Inner);
                Inner.KeyDown += (s, e) => OnKeyDown(e);
                Inner.KeyUp += (s, e) => OnKeyUp(e);
                Inner.KeyPress += (s, e) => OnKeyPress(e);
                Inner.MouseDown += (s, e) => OnMouseDown(e);
                Inner.MouseUp += (s, e) => OnMouseUp(e);
                Inner.Click += (s, e) => OnClick(e);
                Inner.DoubleClick += (s, e) => OnDoubleClick(e);
                Inner.Leave += (s, e) => { if (!ContainsFocus) OnLeave(e); };
            }
            Size = new Size(100, 20);
            ApplyProperties();
            PushValue();
        }

        protected virtual RepositoryItem CreateRepositoryItem() => new RepositoryItem();
        protected virtual Control CreateInner() => null;

        internal RepositoryItem Properties => properties;

        /// <summary>The edited value; setting it from code raises <see cref="EditValueChanged"/> too.</summary>
        [Bindable(true)]
        public virtual object EditValue
        {
            get => editValue;
            set
            {
                if (Equals(editValue, value)) return;
                editValue = value;
                PushValue();
                OnEditValueChanged();
            }
        }

        public event EventHandler EditValueChanged;

        protected virtual void OnEditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
            properties.RaiseEditValueChanged(this);
            OnTextChanged(EventArgs.Empty);
        }

        /// <summary>Shows the value in the inner control without feeding it back.</summary>
        protected void PushValue()
        {
            if (Inner == null) return;
            pushing = true;
            try { ShowValue(editValue); } finally { pushing = false; }
        }

        protected virtual void ShowValue(object value) { Inner.Text = DisplayText(value); }

        /// <summary>Called by the inner control when the user changed the value.</summary>
        protected void ValueFromUser(object value)
        {
            if (pushing || Equals(editValue, value)) return;
            editValue = value;
            OnEditValueChanged();
        }

        /// <summary>The display text of a value.</summary>
        protected internal virtual string DisplayText(object value) => Convert.ToString(value, CultureInfo.CurrentCulture) ?? "";

        public override string Text
        {
            get => DisplayText(editValue);
            set => EditValue = value;
        }

        /// <summary>Copies the Properties settings to the inner control.</summary>
        protected internal virtual void ApplyProperties() { }

        protected override void OnEnabledChanged(EventArgs e) { base.OnEnabledChanged(e); ApplyProperties(); }
        /// <summary>The inner control has a colour of its own (text boxes do), so the editor's is handed on.</summary>
        protected override void OnForeColorChanged(EventArgs e) { base.OnForeColorChanged(e); if (Inner != null) Inner.ForeColor = ForeColor; }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); Inner?.Focus(); }
    }

    /// <summary>A one-line text box; EditValue is the typed text.</summary>
    public class TextEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTextEdit();
        public new RepositoryItemTextEdit Properties => (RepositoryItemTextEdit)properties;
        protected TextBox TextBox => (TextBox)Inner;

        protected override Control CreateInner()
        {
            var t = new TextBox { BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle };
            t.TextChanged += (s, e) => ValueFromUser(t.Text);
            return t;
        }

        protected override void ShowValue(object value) { if (TextBox.Text != DisplayText(value)) TextBox.Text = DisplayText(value); }

        protected internal override void ApplyProperties()
        {
            if (TextBox == null) return;
            var p = Properties;
            TextBox.ReadOnly = p.ReadOnly;
            TextBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            TextBox.UseSystemPasswordChar = p.UseSystemPasswordChar;
        }
    }

    /// <summary>A multi-line text box.</summary>
    public class MemoEdit : TextEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMemoEdit();
        public new RepositoryItemMemoEdit Properties => (RepositoryItemMemoEdit)properties;

        protected override Control CreateInner()
        {
            var t = (TextBox)base.CreateInner();
            t.Multiline = true;
            t.AcceptsReturn = true;
            t.WordWrap = true;
            t.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            return t;
        }

        protected internal override void ApplyProperties()
        {
            base.ApplyProperties();
            if (TextBox != null) TextBox.ScrollBars = Properties.ScrollBars;
        }
    }

    /// <summary>A drop-down list of arbitrary items shown by ToString(); EditValue is the chosen item or the typed text.</summary>
    public class ComboBoxEdit : BaseEdit
    {
        private bool filling;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemComboBox();
        public new RepositoryItemComboBox Properties => (RepositoryItemComboBox)properties;
        private ComboBox Combo => (ComboBox)Inner;

        /// <summary>Raised before the list drops down; Cancel closes it again.</summary>
        public event CancelEventHandler QueryPopUp;
        public event EventHandler SelectedIndexChanged;
        private int lastIndex = -1;

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            int i = SelectedIndex;
            if (i != lastIndex) { lastIndex = i; SelectedIndexChanged?.Invoke(this, EventArgs.Empty); }
        }

        protected override Control CreateInner()
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDown };
            c.TextChanged += (s, e) =>
            {
                if (filling) return;
                int i = c.SelectedIndex;
                if (i >= 0 && i < Properties.Items.Count && Properties.Items[i].ToString() == c.Text) ValueFromUser(Properties.Items[i]);
                else if (c.DropDownStyle == ComboBoxStyle.DropDown) ValueFromUser(c.Text);
            };
            c.SelectedIndexChanged += (s, e) => { if (!filling && c.SelectedIndex >= 0 && c.SelectedIndex < Properties.Items.Count) ValueFromUser(Properties.Items[c.SelectedIndex]); };
            c.DropDown += (s, e) =>
            {
                var args = new CancelEventArgs();
                QueryPopUp?.Invoke(this, args);
                if (args.Cancel) c.DroppedDown = false;
            };
            return c;
        }

        /// <summary>Copies the items to the inner list (called when Properties.Items changes).</summary>
        internal void RefreshItems()
        {
            if (Combo == null) return;
            filling = true;
            try
            {
                Combo.BeginUpdate();
                Combo.Items.Clear();
                foreach (var item in Properties.Items) Combo.Items.Add(item?.ToString() ?? "");
                Combo.EndUpdate();
            }
            finally { filling = false; }
            PushValue();
        }

        protected override void ShowValue(object value)
        {
            filling = true;
            try
            {
                int i = Properties.Items.IndexOf(value);
                // A text set as the value (Text = "...") is shown like the item that shows the same text.
                if (i < 0 && value is string text) i = Combo.FindStringExact(text);
                if (Combo.SelectedIndex != i && i < Combo.Items.Count) Combo.SelectedIndex = i;
                if (i < 0 && Combo.DropDownStyle == ComboBoxStyle.DropDown) Combo.Text = DisplayText(value);
            }
            finally { filling = false; }
        }

        protected internal override void ApplyProperties()
        {
            if (Combo == null) return;
            var style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (Combo.DropDownStyle != style) { Combo.DropDownStyle = style; PushValue(); }
            Combo.Enabled = Enabled && !Properties.ReadOnly;
        }

        public int SelectedIndex
        {
            get => Properties.Items.IndexOf(EditValue);
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
        }

        public object SelectedItem
        {
            get { int i = SelectedIndex; return i >= 0 ? Properties.Items[i] : null; }
            set => EditValue = value;
        }
    }

    /// <summary>A list whose items come from a data source; EditValue is the value member of the chosen row.</summary>
    public class LookUpEdit : BaseEdit
    {
        private bool filling;
        private IList rows = new object[0];
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemLookUpEdit();
        public new RepositoryItemLookUpEdit Properties => (RepositoryItemLookUpEdit)properties;
        private ComboBox Combo => (ComboBox)Inner;

        protected override Control CreateInner()
        {
            var c = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            c.SelectedIndexChanged += (s, e) =>
            {
                if (!filling && c.SelectedIndex >= 0 && c.SelectedIndex < rows.Count) ValueFromUser(Properties.GetValue(rows[c.SelectedIndex], Properties.ValueMember));
            };
            return c;
        }

        /// <summary>Reads the rows of the data source again (called when it or its members change).</summary>
        internal void RefreshRows()
        {
            rows = Properties.GetRows();
            filling = true;
            try
            {
                Combo.Items.Clear();
                foreach (var row in rows) Combo.Items.Add(Convert.ToString(Properties.GetValue(row, Properties.DisplayMember), CultureInfo.CurrentCulture) ?? "");
            }
            finally { filling = false; }
            PushValue();
        }

        private int IndexOfValue(object value)
        {
            if (value == null) return -1;
            for (int i = 0; i < rows.Count; i++)
            {
                var v = Properties.GetValue(rows[i], Properties.ValueMember);
                if (Equals(v, value) || (v != null && Convert.ToString(v, CultureInfo.InvariantCulture) == Convert.ToString(value, CultureInfo.InvariantCulture))) return i;
            }
            return -1;
        }

        protected override void ShowValue(object value)
        {
            filling = true;
            try { Combo.SelectedIndex = Math.Min(IndexOfValue(value), Combo.Items.Count - 1); } finally { filling = false; }
        }

        protected internal override string DisplayText(object value)
        {
            int i = IndexOfValue(value);
            return i >= 0 ? Convert.ToString(Properties.GetValue(rows[i], Properties.DisplayMember), CultureInfo.CurrentCulture) : base.DisplayText(value);
        }

        protected internal override void ApplyProperties() { if (Combo != null) Combo.Enabled = Enabled && !Properties.ReadOnly; }

        /// <summary>The value of a column (field) of the row that holds the edit value.</summary>
        public object GetColumnValue(string fieldName)
        {
            int i = IndexOfValue(EditValue);
            return i >= 0 ? Properties.GetValue(rows[i], fieldName) : null;
        }
    }

    /// <summary>A check box; EditValue is the bool state.</summary>
    public class CheckEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemCheckEdit();
        public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)properties;
        private CheckBox Box => (CheckBox)Inner;

        public CheckEdit() { base.EditValue = false; }

        protected override Control CreateInner()
        {
            var b = new CheckBox { AutoCheck = true };
            b.CheckedChanged += (s, e) => ValueFromUser(b.Checked);
            return b;
        }

        protected override void ShowValue(object value) { Box.Checked = value is bool b && b; }

        public bool Checked { get => EditValue is bool b && b; set => EditValue = value; }

        public event EventHandler CheckedChanged;

        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value == null || value == DBNull.Value ? (object)false : Convert.ToBoolean(value, CultureInfo.InvariantCulture);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string Text { get => Properties.Caption; set => Properties.Caption = value; }

        protected internal override void ApplyProperties()
        {
            if (Box == null) return;
            Box.Text = Properties.Caption;
            Box.AutoCheck = !Properties.ReadOnly;
        }
    }

    /// <summary>A set of radio buttons, one per item; EditValue is the value of the chosen item.</summary>
    public class RadioGroup : BaseEdit
    {
        private bool building;
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemRadioGroup();
        public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)properties;
        private TableLayoutPanel Panel => (TableLayoutPanel)Inner;

        protected override Control CreateInner() => new TableLayoutPanel();

        internal void RefreshItems()
        {
            building = true;
            try
            {
                Panel.SuspendLayout();
                Panel.Controls.Clear();
                int n = Properties.Items.Count, cols = Math.Max(1, n);
                Panel.ColumnCount = cols;
                Panel.RowCount = Math.Max(1, (n + cols - 1) / cols);
                Panel.ColumnStyles.Clear();
                for (int c = 0; c < cols; c++) Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / cols));
                Panel.RowStyles.Clear();
                for (int r = 0; r < Panel.RowCount; r++) Panel.RowStyles.Add(new RowStyle(SizeType.Percent, 100f / Panel.RowCount));
                for (int i = 0; i < n; i++)
                {
                    var item = Properties.Items[i];
                    var rb = new RadioButton { Text = item.Description, Dock = DockStyle.Fill, Margin = System.Windows.Forms.Padding.Empty, Tag = item };
                    rb.CheckedChanged += (s, e) => { if (!building && rb.Checked) ValueFromUser(((RadioGroupItem)rb.Tag).Value); };
                    Panel.Controls.Add(rb, i % cols, i / cols);
                }
                Panel.ResumeLayout();
            }
            finally { building = false; }
            PushValue();
        }

        protected override void ShowValue(object value)
        {
            int sel = SelectedIndex;
            building = true;
            try { for (int i = 0; i < Panel.Controls.Count; i++) ((RadioButton)Panel.Controls[i]).Checked = i == sel; }
            finally { building = false; }
        }

        /// <summary>Index of the item whose value is the edit value; -1 when none (for example null).</summary>
        public int SelectedIndex
        {
            get
            {
                for (int i = 0; i < Properties.Items.Count; i++)
                    if (Equals(Properties.Items[i].Value, EditValue)) return i;
                return -1;
            }
            set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
        }

        protected internal override string DisplayText(object value) => SelectedIndex >= 0 ? Properties.Items[SelectedIndex].Description : "";

        protected internal override void ApplyProperties() { if (Panel != null) Panel.Enabled = !Properties.ReadOnly; }
    }

    /// <summary>A date picker; EditValue is a DateTime or null (shown empty).</summary>
    public class DateEdit : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemDateEdit();
        public new RepositoryItemDateEdit Properties => (RepositoryItemDateEdit)properties;
        protected DateTimePicker Picker => (DateTimePicker)Inner;
        protected virtual string PickerFormat => CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;

        protected override Control CreateInner()
        {
            var p = new DateTimePicker { Format = DateTimePickerFormat.Custom };
            p.ValueChanged += (s, e) => { ValueFromUser(Normalize(p.Value)); if (EditValue != null) p.CustomFormat = PickerFormat; };
            return p;
        }

        protected virtual DateTime Normalize(DateTime value) => value.Date;
        protected internal override string DisplayText(object value) => value is DateTime d ? d.ToString(PickerFormat, CultureInfo.CurrentCulture) : base.DisplayText(value);

        protected override void ShowValue(object value)
        {
            if (value is DateTime d)
            {
                Picker.CustomFormat = PickerFormat;
                if (d >= Picker.MinDate && d <= Picker.MaxDate) Picker.Value = d;
            }
            else Picker.CustomFormat = " ";
        }

        public override object EditValue
        {
            get => base.EditValue;
            set => base.EditValue = value is string s ? (string.IsNullOrWhiteSpace(s) ? null : (object)DateTime.Parse(s, CultureInfo.CurrentCulture)) : value;
        }

        protected internal override void ApplyProperties() { if (Picker != null) Picker.Enabled = Enabled && !Properties.ReadOnly; }
    }

    /// <summary>A time picker (up-down); EditValue is a DateTime or null.</summary>
    public class TimeEdit : DateEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemTimeEdit();
        public new RepositoryItemTimeEdit Properties => (RepositoryItemTimeEdit)properties;
        protected override string PickerFormat => string.IsNullOrEmpty(Properties.Mask.EditMask) ? CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern : Properties.Mask.EditMask;
        protected override DateTime Normalize(DateTime value) => value;
        public TimeEdit() { Picker.ShowUpDown = true; }
    }

    /// <summary>A progress bar that runs continuously.</summary>
    public class MarqueeProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemMarqueeProgressBar();
        public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)properties;
        protected override Control CreateInner() => new ProgressBar { Style = ProgressBarStyle.Marquee, MarqueeAnimationSpeed = 30 };
        protected override void ShowValue(object value) { }
    }

    /// <summary>A progress bar with a position.</summary>
    public class ProgressBarControl : BaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() => new RepositoryItemProgressBar();
        public new RepositoryItemProgressBar Properties => (RepositoryItemProgressBar)properties;
        private ProgressBar Bar => (ProgressBar)Inner;
        protected override Control CreateInner() => new ProgressBar();
        public int Position { get => EditValue == null ? 0 : Convert.ToInt32(EditValue, CultureInfo.InvariantCulture); set => EditValue = value; }
        protected override void ShowValue(object value)
        {
            int v = value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
            Bar.Value = Math.Max(Bar.Minimum, Math.Min(Bar.Maximum, v));
        }
        protected internal override void ApplyProperties()
        {
            if (Bar == null) return;
            Bar.Minimum = Properties.Minimum;
            Bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            Bar.Step = Properties.Step;
        }
    }

    /// <summary>A text label.</summary>
    public class LabelControl : Label
    {
        public LabelControl() { AutoSize = true; }
        public LabelAutoSizeMode AutoSizeMode
        {
            get => AutoSize ? LabelAutoSizeMode.Default : LabelAutoSizeMode.None;
            set => AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal;
        }
        public IStyleController StyleController { get; set; }
        /// <summary>
        /// Kept but never drawn, and it hides Label.BorderStyle, so this label shows no border; a
        /// DevExpress label draws the chosen border style.
        /// </summary>
        public new BorderStyles BorderStyle { get; set; }
    }

    /// <summary>A panel.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        public new BorderStyles BorderStyle { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A panel with a caption (its Text) and an optional caption image.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// Stored only and never drawn by the group box, while a DevExpress group control shows
        /// this image in its caption.
        /// </summary>
        public Image CaptionImage { get; set; }
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A push button (a Windows Forms button inside).</summary>
    public class BaseButton : BaseControl, IButtonControl
    {
        private readonly Button button = new Button { Dock = DockStyle.Fill, UseVisualStyleBackColor = true };
        public BaseButton()
        {
            Size = new Size(75, 23);
            Controls.Add(button);
            button.Click += (s, e) => OnClick(e);
            button.KeyDown += (s, e) => OnKeyDown(e);
        }
        public override string Text { get => button.Text; set { button.Text = value; base.Text = value; } }
        public DialogResult DialogResult { get; set; }
        public void NotifyDefault(bool value) { }
        public void PerformClick() { if (Enabled && Visible) OnClick(EventArgs.Empty); }
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            var form = FindForm();
            if (form != null && DialogResult != DialogResult.None) form.DialogResult = DialogResult;
        }
        protected override void OnGotFocus(EventArgs e) { base.OnGotFocus(e); button.Focus(); }
    }

    public class SimpleButton : BaseButton { }

    /// <summary>A splitter between docked controls.</summary>
    public class SplitterControl : Splitter { }

    /// <summary>A user control.</summary>
    public class XtraUserControl : UserControl
    {
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>A form.</summary>
    public class XtraForm : Form { }

    /// <summary>Message box: the Windows Forms one.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows the standard Windows Forms message box rather than a skinned DevExpress one; the
        /// caller gets the same DialogResult either way.
        /// </summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Ellipsis, Delete, Down, Close, Right, Left, Up, OK, Plus, Minus, Redo, Undo, Combo, SpinUp, SpinDown, Search, Clear, Separator, Glyph, DropDown }
    public enum CheckStyles { Standard, Radio, UserDefined }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>The items of a combo box; any change is shown by the owning editor.</summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        private readonly List<object> items = new List<object>();
        internal Action Changed;
        public int Count => items.Count;
        internal object this[int index] => items[index];
        public void AddRange(ICollection collection) { foreach (var o in collection) items.Add(o); Changed?.Invoke(); }
        public void Clear() { items.Clear(); Changed?.Invoke(); }
        internal int IndexOf(object item) => item == null ? -1 : items.FindIndex(o => Equals(o, item));
        public IEnumerator GetEnumerator() => items.GetEnumerator();
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem(string description, object value, int imageIndex) { Description = description; Value = value; ImageIndex = imageIndex; }
        internal string Description { get; }
        internal object Value { get; }
        internal int ImageIndex { get; }
    }

    public class ImageComboBoxItemCollection : List<ImageComboBoxItem>
    {
        public void AddRange(ImageComboBoxItem[] items) { base.AddRange(items); }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        internal object Value { get; }
        internal string Description { get; }
    }

    public class RadioGroupItemCollection : List<RadioGroupItem>
    {
        internal Action Changed;
        public void AddRange(RadioGroupItem[] items) { base.AddRange(items); Changed?.Invoke(); }
    }

    /// <summary>A button of a button editor (kept as data).</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        public ButtonPredefines Kind { get; set; }
        public int Width { get; set; } = -1;
        public bool Enabled { get; set; } = true;
        public bool Visible { get; set; } = true;
    }

    public class EditorButtonCollection : List<EditorButton>
    {
        public void AddRange(EditorButton[] buttons) { base.AddRange(buttons); }
    }

    /// <summary>A column of a look-up editor's drop-down.</summary>
    public class LookUpColumnInfo
    {
        internal LookUpColumnInfo(string fieldName) { FieldName = fieldName; Caption = fieldName; }
        internal string FieldName { get; }
        public string Caption { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class LookUpColumnInfoCollection : List<LookUpColumnInfo>
    {
        public LookUpColumnInfo this[string fieldName] => Find(c => c.FieldName == fieldName);
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor (its Properties), or of an in-place editor of a grid column.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool readOnly;
        internal BaseEdit Owner;
        public bool ReadOnly { get => readOnly; set { readOnly = value; Changed(); } }
        public BorderStyles BorderStyle { get; set; }
        public bool AutoHeight { get; set; } = true;
        public string Name { get; set; }
        public event EventHandler EditValueChanged;
        internal void RaiseEditValueChanged(object sender) { EditValueChanged?.Invoke(sender, EventArgs.Empty); }
        protected void Changed() { Owner?.ApplyProperties(); }
        public void BeginInit() { }
        public void EndInit() { Changed(); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int maxLength;
        private bool useSystemPasswordChar;
        public int MaxLength { get => maxLength; set { maxLength = value; Changed(); } }
        public bool UseSystemPasswordChar { get => useSystemPasswordChar; set { useSystemPasswordChar = value; Changed(); } }
        /// <summary>
        /// Stored only, so an empty text box shows nothing, while DevExpress shows this prompt in
        /// grey text inside the empty editor.
        /// </summary>
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public FormatInfo EditFormat { get; } = new FormatInfo();
        /// <summary>
        /// Typing in a TextEdit is not limited by this mask, while DevExpress restricts input to
        /// it; here only TimeEdit reads EditMask, and uses it as its picker format.
        /// </summary>
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars scrollBars = ScrollBars.Vertical;
        public ScrollBars ScrollBars { get => scrollBars; set { scrollBars = value; Changed(); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles textEditStyle;
        /// <summary>
        /// These buttons are never shown on any editor in this stub, while a DevExpress button
        /// editor draws them beside its text box.
        /// </summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get => textEditStyle; set { textEditStyle = value; Changed(); } }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        public RepositoryItemComboBox() { Items.Changed = () => (Owner as ComboBoxEdit)?.RefreshItems(); }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
    }

    /// <summary>In-place editor of a grid column that shows, for each value, the description of its item.</summary>
    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        public new ImageComboBoxItemCollection Items { get; } = new ImageComboBoxItemCollection();
        public object LargeImages { get; set; }
        public HorzAlignment GlyphAlignment { get; set; }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private object dataSource;
        private string displayMember = "", valueMember = "";
        public object DataSource { get => dataSource; set { dataSource = value; Refresh(); } }
        public string DisplayMember { get => displayMember; set { displayMember = value ?? ""; Refresh(); } }
        public string ValueMember { get => valueMember; set { valueMember = value ?? ""; Refresh(); } }
        /// <summary>
        /// Kept as data only; the drop-down here is a plain list of DisplayMember texts, while a
        /// DevExpress look-up shows these columns in a grid.
        /// </summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        private void Refresh() { (Owner as LookUpEdit)?.RefreshRows(); }
        public void ForceInitialize() { Refresh(); }

        /// <summary>Makes one column per field of the data source.</summary>
        public void PopulateColumns()
        {
            Columns.Clear();
            foreach (PropertyDescriptor p in DevExpress.Data.DataSourceReader.GetFields(dataSource)) Columns.Add(new LookUpColumnInfo(p.Name));
        }

        internal IList GetRows()
        {
            var list = DevExpress.Data.DataSourceReader.GetList(dataSource);
            return list ?? new object[0];
        }

        internal object GetValue(object row, string member)
        {
            if (row == null) return null;
            if (string.IsNullOrEmpty(member)) return row;
            var p = TypeDescriptor.GetProperties(row).Find(member, true);
            var v = p?.GetValue(row);
            return v == DBNull.Value ? null : v;
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string caption = "";
        public string Caption { get => caption; set { caption = value ?? ""; Changed(); } }
        public CheckStyles CheckStyle { get; set; }
        public Image PictureChecked { get; set; }
        public Image PictureUnchecked { get; set; }
        public ViewInfo.BaseEditViewInfo CreateViewInfo() => new ViewInfo.CheckEditViewInfo();
        public object CreatePainter() => new Drawing.CheckEditPainter();
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public RepositoryItemRadioGroup() { Items.Changed = () => (Owner as RadioGroup)?.RefreshItems(); }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit { }

    public class RepositoryItemTimeEdit : RepositoryItemDateEdit { }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int minimum, maximum = 100, step = 10;
        public int Minimum { get => minimum; set { minimum = value; Changed(); } }
        public int Maximum { get => maximum; set { maximum = value; Changed(); } }
        public int Step { get => step; set { step = value; Changed(); } }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem { }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { base.AddRange(items); }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>What is drawn for an editor value.</summary>
    public class BaseEditViewInfo
    {
        public Rectangle Bounds { get; set; }
        public object EditValue { get; set; }
        public AppearanceObject PaintAppearance { get; } = new AppearanceObject();
        public virtual void CalcViewInfo(Graphics g) { }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    using DevExpress.Utils.Drawing;
    using DevExpress.XtraEditors.ViewInfo;

    public class ControlGraphicsInfoArgs : ObjectInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) { ViewInfo = viewInfo; Cache = cache; Bounds = bounds; }
        public BaseEditViewInfo ViewInfo { get; }
    }

    /// <summary>Draws a check box, ticked when the edit value is true, centred in the bounds.</summary>
    public class CheckEditPainter : ObjectPainter
    {
        public void Draw(ControlGraphicsInfoArgs e)
        {
            if (e.Graphics == null) return;
            int s = Math.Min(14, Math.Min(e.Bounds.Width, e.Bounds.Height));
            var r = new Rectangle(e.Bounds.X + (e.Bounds.Width - s) / 2, e.Bounds.Y + (e.Bounds.Height - s) / 2, s, s);
            ControlPaint.DrawCheckBox(e.Graphics, r, e.ViewInfo?.EditValue is bool b && b ? ButtonState.Checked : ButtonState.Normal);
        }
    }
}

namespace DevExpress.XtraEditors.DXErrorProvider
{
    public enum ValidationMode { Default, Auto, Manual }

    /// <summary>A rule checked against a control's value.</summary>
    public class ValidationRule
    {
        public string ErrorText { get; set; }
        public virtual bool Validate(Control control, object value) => true;
    }

    /// <summary>Checks controls against their rules and shows each failing rule's ErrorText beside its control.</summary>
    public class DXValidationProvider : Component, ISupportInitialize
    {
        private readonly Dictionary<Control, ValidationRule> rules = new Dictionary<Control, ValidationRule>();
        private readonly List<Control> invalid = new List<Control>();
        private readonly ErrorProvider errorProvider = new ErrorProvider { BlinkStyle = ErrorBlinkStyle.NeverBlink };

        public DXValidationProvider(IContainer container) { container?.Add(this); }

        public ValidationMode ValidationMode { get; set; }

        public void SetValidationRule(Control control, ValidationRule rule)
        {
            if (control == null) return;
            bool known = rules.ContainsKey(control);
            if (rule == null) { rules.Remove(control); SetError(control, null); return; }
            rules[control] = rule;
            if (!known)
            {
                control.Validating += (s, e) => { if (ValidationMode == ValidationMode.Auto) Validate(control); };
                if (control is BaseEdit edit) edit.EditValueChanged += (s, e) => { if (ValidationMode == ValidationMode.Auto) Validate(control); };
            }
        }

        public ValidationRule GetValidationRule(Control control) => control != null && rules.TryGetValue(control, out var r) ? r : null;

        /// <summary>Checks every control with a rule; true when all pass.</summary>
        public bool Validate()
        {
            bool ok = true;
            foreach (var control in rules.Keys.ToList()) ok &= Validate(control);
            return ok;
        }

        /// <summary>Checks one control; a failing rule's ErrorText is shown beside it.</summary>
        private bool Validate(Control control)
        {
            var rule = GetValidationRule(control);
            if (rule == null) return true;
            object value = control is BaseEdit edit ? edit.EditValue : control.Text;
            bool ok = rule.Validate(control, value);
            SetError(control, ok ? null : rule.ErrorText);
            return ok;
        }

        private void SetError(Control control, string text)
        {
            invalid.Remove(control);
            if (text != null) invalid.Add(control);
            errorProvider.SetError(control, text ?? "");
        }

        public IList<Control> GetInvalidControls() => invalid.ToList();
        public void BeginInit() { }
        public void EndInit() { }
    }
}
