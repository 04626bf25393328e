// Stand-in for DevComponents DotNetBar (commercial controls, not served by any registry): thin
// subclasses of the standard Windows Forms controls with just the members HtmlGather sets.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.DotNetBar
{
    public enum eCornerType { Square }

    public enum eButtonColor { OrangeWithBackground }

    public enum eDotNetBarStyle { StyleManagerControlled }

    public enum eShortcut { F2 }

    public class ElementStyle
    {
        public string Class { get; set; }
        public eCornerType CornerType { get; set; }
    }

    public class ButtonFreeText
    {
        public eShortcut Shortcut { get; set; }
    }

    public class LabelX : Label
    {
        public LabelX()
        {
            BackgroundStyle = new ElementStyle();
            TextAlign = ContentAlignment.MiddleLeft;
        }

        public ElementStyle BackgroundStyle { get; private set; }

        public StringAlignment TextAlignment
        {
            get { return TextAlign == ContentAlignment.MiddleRight ? StringAlignment.Far : TextAlign == ContentAlignment.MiddleCenter ? StringAlignment.Center : StringAlignment.Near; }
            set { TextAlign = value == StringAlignment.Far ? ContentAlignment.MiddleRight : value == StringAlignment.Center ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft; }
        }
    }

    public class ButtonX : Button
    {
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    /// <summary>
    /// Draws its items itself, since its DrawMode is set to OwnerDrawFixed.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        public eDotNetBarStyle Style { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            if (e.Index >= 0)
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, e.ForeColor, TextFormatFlags.VerticalCenter);
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    public class TextBoxX : TextBox
    {
        public TextBoxX()
        {
            Border = new ElementStyle();
        }

        public ElementStyle Border { get; private set; }
        public Color DisabledBackColor { get; set; }
        public bool PreventEnterBeep { get; set; }
        public string WatermarkText { get; set; }
    }

    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            Border = new ElementStyle();
        }

        public ElementStyle Border { get; private set; }
        public Color DisabledBackColor { get; set; }
    }

    public class ProgressBarX : ProgressBar
    {
        public ProgressBarX()
        {
            BackgroundStyle = new ElementStyle();
        }

        public ElementStyle BackgroundStyle { get; private set; }
    }
}

namespace DevComponents.Editors
{
    /// <summary>
    /// An up-down number box whose bound ValueObject is the value.
    /// </summary>
    public class IntegerInput : NumericUpDown
    {
        public IntegerInput()
        {
            BackgroundStyle = new ElementStyle();
            ButtonFreeText = new ButtonFreeText();
            Minimum = int.MinValue;
            Maximum = int.MaxValue;
        }

        public ElementStyle BackgroundStyle { get; private set; }
        public ButtonFreeText ButtonFreeText { get; private set; }
        public bool ShowUpDown { get; set; }

        /// <summary>
        /// The number as typed, so the bound setting follows the box before the text is parsed.
        /// </summary>
        public object ValueObject
        {
            get
            {
                decimal typed;
                return ConvertValue(decimal.TryParse(Text, out typed) ? typed : Value);
            }
            set { Value = Convert.ToDecimal(value); }
        }

        /// <summary>
        /// Writes each edit to the bound setting at once: on Mono, validation does not always reach
        /// this box before the settings are saved.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            foreach (Binding binding in DataBindings)
                binding.WriteValue();
        }

        protected virtual object ConvertValue(decimal value)
        {
            return Convert.ToInt32(value);
        }
    }

    public class DoubleInput : IntegerInput
    {
        public DoubleInput()
        {
            DecimalPlaces = 2;
        }

        public new double Increment
        {
            get { return (double)base.Increment; }
            set { base.Increment = (decimal)value; }
        }

        protected override object ConvertValue(decimal value)
        {
            return Convert.ToDouble(value);
        }
    }
}
