// Stand-in for the commercial DevExpress controls (not served by any registry): the editors that
// the project calls, each a subclass of the matching Windows Forms control.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        NoBorder,
        Simple
    }

    public enum ButtonPredefines
    {
        Ellipsis,
        Combo
    }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }

        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; private set; }
    }

    public class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button)
        {
            Button = button;
        }

        public EditorButton Button { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public class ComboBoxItem
    {
        public object Value { get; set; }

        public override string ToString()
        {
            return Convert.ToString(Value);
        }
    }

    public class ImageComboBoxItem : ComboBoxItem
    {
        public string Description { get; set; }

        public override string ToString()
        {
            return Description;
        }
    }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; private set; }

        public string Description { get; private set; }
    }
}

namespace DevExpress.XtraEditors
{
    /// <summary>The Properties object of an editor.</summary>
    public class RepositoryItem : ISupportInitialize
    {
        public RepositoryItem(Control owner)
        {
            Appearance = new AppearanceObject(owner);
        }

        public AppearanceObject Appearance { get; private set; }

        public BorderStyles BorderStyle { get; set; }

        public void BeginInit() { }

        public void EndInit() { }
    }

    /// <summary>
    /// Every overload hands its arguments to the Windows Forms MessageBox, so the plain system
    /// dialog appears instead of the skinned DevExpress form. The DialogResult values are the same.
    /// </summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text)
        {
            return MessageBox.Show(text);
        }

        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return MessageBox.Show(text, caption, buttons);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return MessageBox.Show(text, caption, buttons, icon, defaultButton);
        }
    }

    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; private set; }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; private set; }

        public new BorderStyles BorderStyle
        {
            get { return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? BorderStyles.NoBorder : BorderStyles.Simple; }
            set { base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }

        public void EndInit() { }
    }

    public class LabelControl : Label
    {
    }

    public class SimpleButton : Button
    {
        private readonly ControlToolTip tip;

        public SimpleButton()
        {
            tip = new ControlToolTip(this);
        }

        public string ToolTip { get { return tip.Text; } set { tip.Text = value; } }
        public string ToolTipTitle { get { return tip.Title; } set { tip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return tip.IconType; } set { tip.IconType = value; } }
    }

    public class TextEditProperties : RepositoryItem
    {
        private readonly TextBox owner;

        public TextEditProperties(TextBox owner) : base(owner)
        {
            this.owner = owner;
        }

        public char PasswordChar
        {
            get { return owner.PasswordChar; }
            set { owner.PasswordChar = value; }
        }

        public int MaxLength
        {
            get { return owner.MaxLength; }
            set { owner.MaxLength = value; }
        }
    }

    public class TextEdit : TextBox
    {
        private readonly ControlToolTip tip;

        public TextEdit()
        {
            tip = new ControlToolTip(this);
            Properties = CreateProperties();
            TextChanged += delegate { OnEditValueChanged(); };
        }

        protected virtual TextEditProperties CreateProperties()
        {
            return new TextEditProperties(this);
        }

        public TextEditProperties Properties { get; private set; }

        /// <summary>
        /// EditValue is the Text here, so a value read back is always a string: setting 5 gives
        /// "5", and null gives "" through Convert.ToString. The DevExpress TextEdit keeps the
        /// object that was set.
        /// </summary>
        public object EditValue
        {
            get { return Text; }
            set { Text = Convert.ToString(value); }
        }

        public event EventHandler EditValueChanged;

        protected void OnEditValueChanged()
        {
            if (EditValueChanged != null)
                EditValueChanged(this, EventArgs.Empty);
        }

        public string ToolTip { get { return tip.Text; } set { tip.Text = value; } }
        public string ToolTipTitle { get { return tip.Title; } set { tip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return tip.IconType; } set { tip.IconType = value; } }
    }

    public class ButtonEditProperties : TextEditProperties
    {
        private readonly ButtonEdit owner;

        public ButtonEditProperties(ButtonEdit owner) : base(owner)
        {
            this.owner = owner;
            Buttons = new EditorButtonCollection(owner);
        }

        public EditorButtonCollection Buttons { get; private set; }

        public event ButtonPressedEventHandler ButtonClick;

        internal void RaiseButtonClick(EditorButton button)
        {
            if (ButtonClick != null)
                ButtonClick(owner, new ButtonPressedEventArgs(button));
        }
    }

    /// <summary>The buttons of a ButtonEdit, each shown as a small button at its right edge.</summary>
    public class EditorButtonCollection
    {
        private readonly TextBox owner;

        public EditorButtonCollection(TextBox owner)
        {
            this.owner = owner;
        }

        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                // Buttons appear only when the owner is a ButtonEdit. For any other owner,
                // including the null that ImageComboBoxProperties passes, they are dropped,
                // whereas DevExpress draws them on that editor too.
                ButtonEdit edit = owner as ButtonEdit;
                if (edit == null)
                    continue;
                EditorButton current = button;
                Button shown = new Button();
                // Every button shows "..." whatever its Kind, so a Combo button looks like an
                // ellipsis; DevExpress draws a glyph that matches the kind.
                shown.Text = "...";
                shown.Width = 20;
                shown.Dock = DockStyle.Right;
                shown.Cursor = Cursors.Default;
                shown.Click += delegate { edit.Properties.RaiseButtonClick(current); };
                edit.Controls.Add(shown);
            }
        }
    }

    public class ButtonEdit : TextEdit
    {
        protected override TextEditProperties CreateProperties()
        {
            return new ButtonEditProperties(this);
        }

        public new ButtonEditProperties Properties
        {
            get { return (ButtonEditProperties)base.Properties; }
        }
    }

    public class ImageComboBoxProperties : RepositoryItem
    {
        public ImageComboBoxProperties(ComboBox owner) : base(owner)
        {
            Items = owner.Items;
            Buttons = new EditorButtonCollection(null);
        }

        public ComboBox.ObjectCollection Items { get; private set; }

        public EditorButtonCollection Buttons { get; private set; }
    }

    public class ImageComboBoxEdit : ComboBox
    {
        private readonly ControlToolTip tip;

        public ImageComboBoxEdit()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
            tip = new ControlToolTip(this);
            Properties = new ImageComboBoxProperties(this);
            SelectedIndexChanged += delegate
            {
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            };
        }

        public ImageComboBoxProperties Properties { get; private set; }

        /// <summary>
        /// EditValue is read-only here. It gives the Value of the selected ComboBoxItem, or null
        /// when nothing or another kind of item is selected; in DevExpress, setting it selects the
        /// matching item.
        /// </summary>
        public object EditValue
        {
            get { return SelectedItem is ComboBoxItem ? ((ComboBoxItem)SelectedItem).Value : null; }
        }

        public event EventHandler EditValueChanged;

        public string ToolTip { get { return tip.Text; } set { tip.Text = value; } }
        public string ToolTipTitle { get { return tip.Title; } set { tip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return tip.IconType; } set { tip.IconType = value; } }
    }

    public class TimeEdit : DateTimePicker
    {
        private readonly ControlToolTip tip;

        public TimeEdit()
        {
            Format = DateTimePickerFormat.Time;
            ShowUpDown = true;
            tip = new ControlToolTip(this);
            Properties = new RepositoryItem(this);
        }

        public RepositoryItem Properties { get; private set; }

        /// <summary>The time of day; the date part is not edited.</summary>
        public DateTime Time
        {
            get { return Value; }
            set { Value = DateTime.Today.Add(value.TimeOfDay); }
        }

        public object EditValue
        {
            get { return Value; }
            // The cast unboxes, so only a DateTime is accepted: null throws NullReferenceException
            // and any other type throws InvalidCastException, while DevExpress editors take null
            // as no value. Time then moves the time of day onto today's date.
            set { Time = (DateTime)value; }
        }

        public string ToolTip { get { return tip.Text; } set { tip.Text = value; } }
        public string ToolTipTitle { get { return tip.Title; } set { tip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return tip.IconType; } set { tip.IconType = value; } }
    }

    public class MarqueeProgressBarProperties : RepositoryItem
    {
        private readonly ProgressBar owner;

        public MarqueeProgressBarProperties(ProgressBar owner) : base(owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// ProgressAnimationMode is stored but never read in this stub, so the bar's look does not
        /// change; in DevExpress it selects the animation style.
        /// </summary>
        public ProgressAnimationMode ProgressAnimationMode { get; set; }

        /// <summary>A stopped bar shows no animation.</summary>
        public bool Stopped
        {
            get { return owner.MarqueeAnimationSpeed == 0; }
            set { owner.MarqueeAnimationSpeed = value ? 0 : 100; }
        }
    }

    public class MarqueeProgressBarControl : ProgressBar
    {
        public MarqueeProgressBarControl()
        {
            Style = ProgressBarStyle.Marquee;
            Properties = new MarqueeProgressBarProperties(this);
        }

        public MarqueeProgressBarProperties Properties { get; private set; }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToInt32(value); }
        }
    }

    /// <summary>The items of a RadioGroup; each change rebuilds its radio buttons.</summary>
    public class RadioGroupItemCollection
    {
        private readonly RadioGroup owner;
        private readonly ArrayList items = new ArrayList();

        internal RadioGroupItemCollection(RadioGroup owner)
        {
            this.owner = owner;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public RadioGroupItem this[int index]
        {
            get { return (RadioGroupItem)items[index]; }
        }

        public void Add(RadioGroupItem item)
        {
            items.Add(item);
            owner.Rebuild();
        }

        public void AddRange(RadioGroupItem[] newItems)
        {
            items.AddRange(newItems);
            owner.Rebuild();
        }

        public void Remove(RadioGroupItem item)
        {
            items.Remove(item);
            owner.Rebuild();
        }

        public RadioGroupItem GetItemByValue(object value)
        {
            foreach (RadioGroupItem item in items)
                if (Equals(item.Value, value))
                    return item;
            return null;
        }

        internal int IndexOf(RadioGroupItem item)
        {
            return items.IndexOf(item);
        }
    }

    public class RadioGroupProperties : RepositoryItem
    {
        public RadioGroupProperties(RadioGroup owner) : base(owner)
        {
            Items = new RadioGroupItemCollection(owner);
        }

        public RadioGroupItemCollection Items { get; private set; }
    }

    public class RadioGroup : Panel
    {
        private readonly ControlToolTip tip;
        private object editValue;

        public RadioGroup()
        {
            tip = new ControlToolTip(this);
            Properties = new RadioGroupProperties(this);
        }

        public RadioGroupProperties Properties { get; private set; }

        public event EventHandler SelectedIndexChanged;

        /// <summary>The index of the checked item, -1 when none is checked.</summary>
        public int SelectedIndex
        {
            get
            {
                RadioGroupItem item = Properties.Items.GetItemByValue(editValue);
                return item == null ? -1 : Properties.Items.IndexOf(item);
            }
            set
            {
                EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                foreach (Control c in Controls)
                    ((RadioButton)c).Checked = Equals(((RadioGroupItem)c.Tag).Value, value);
                if (SelectedIndexChanged != null)
                    SelectedIndexChanged(this, EventArgs.Empty);
            }
        }

        internal void Rebuild()
        {
            Controls.Clear();
            for (int i = Properties.Items.Count - 1; i >= 0; i--)
            {
                RadioGroupItem item = Properties.Items[i];
                RadioButton button = new RadioButton();
                button.Text = item.Description;
                button.Tag = item;
                button.Dock = DockStyle.Top;
                button.Checked = Equals(item.Value, editValue);
                button.CheckedChanged += delegate
                {
                    if (button.Checked && !Equals(editValue, item.Value))
                        EditValue = item.Value;
                };
                Controls.Add(button);
            }
        }

        public string ToolTip { get { return tip.Text; } set { tip.Text = value; } }
        public string ToolTipTitle { get { return tip.Title; } set { tip.Title = value; } }
        public ToolTipIconType ToolTipIconType { get { return tip.IconType; } set { tip.IconType = value; } }
    }
}
