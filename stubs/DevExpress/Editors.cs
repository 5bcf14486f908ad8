// Stand-in for the DevExpress WPF editors (DevExpress.Xpf.Editors; not served on NuGet here): only the members that the
// Server and the Client use, each built on the plain WPF control it resembles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors")]
[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/editors", "DevExpress.Xpf.Editors.Settings")]

namespace DevExpress.Xpf.Editors
{
    public delegate void EditValueChangedEventHandler(object sender, EditValueChangedEventArgs e);
    public delegate void BaseEditValidatingEventHandler(object sender, ValidationEventArgs e);

    public class EditValueChangedEventArgs : RoutedEventArgs
    {
        public EditValueChangedEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; }
        public object NewValue { get; }
    }

    public class ValidationEventArgs : RoutedEventArgs
    {
        internal ValidationEventArgs(object value)
        {
            Value = value;
            IsValid = true;
        }

        public object Value { get; }
        public bool IsValid { get; set; }
        public object ErrorContent { get; set; }
    }

    public enum MaskType { DateTime, Numeric }

    internal static class EditValidation
    {
        // raised when the editor is left: an invalid value gets a red border and its error as tooltip
        internal static void Run(Control editor, object value, BaseEditValidatingEventHandler handler)
        {
            if (handler == null)
                return;
            ValidationEventArgs e = new ValidationEventArgs(value);
            handler(editor, e);
            editor.ToolTip = e.IsValid ? null : e.ErrorContent;
            if (e.IsValid)
                editor.ClearValue(Control.BorderBrushProperty);
            else
                editor.BorderBrush = Brushes.Red;
        }
    }

    // a text box whose EditValue follows its Text
    public class TextEdit : TextBox
    {
        public static readonly DependencyProperty EditValueProperty = DependencyProperty.Register("EditValue", typeof(object), typeof(TextEdit),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault,
                (d, e) => ((TextEdit)d).OnEditValueChanged(e), (d, v) => ((TextEdit)d).CoerceEditValue(v)));

        bool syncing;

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public event EditValueChangedEventHandler EditValueChanged;
        public event BaseEditValidatingEventHandler Validate;

        internal virtual object CoerceEditValue(object value) { return value; }

        // the value the typed text stands for, or UnsetValue while it stands for none
        internal virtual object Parse(string text) { return text; }

        internal void ShowValue()
        {
            syncing = true;
            Text = Convert.ToString(EditValue, CultureInfo.CurrentCulture);
            syncing = false;
        }

        protected virtual void OnEditValueChanged(DependencyPropertyChangedEventArgs e)
        {
            if (!syncing)
                ShowValue();
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            object value = syncing ? DependencyProperty.UnsetValue : Parse(Text);
            if (value == DependencyProperty.UnsetValue)
                return;
            syncing = true;
            EditValue = value;
            syncing = false;
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if (IsKeyboardFocusWithin)
                return;
            ShowValue();
            EditValidation.Run(this, EditValue, Validate);
        }
    }

    // a number box: Value is decimal, EditValue mirrors it; the arrow keys step by Increment
    public class SpinEdit : TextEdit
    {
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(decimal), typeof(SpinEdit),
            new FrameworkPropertyMetadata(0m, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((SpinEdit)d).EditValue = e.NewValue));

        public SpinEdit()
        {
            MinValue = decimal.MinValue;
            MaxValue = decimal.MaxValue;
            Increment = 1m;
            IsFloatValue = true;
            EditValue = 0m;
        }

        public decimal Value
        {
            get { return (decimal)GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public decimal Increment { get; set; }
        public bool IsFloatValue { get; set; }

        internal override object CoerceEditValue(object value)
        {
            decimal d;
            try
            {
                d = value == null ? Value : Convert.ToDecimal(value, CultureInfo.CurrentCulture);
            }
            catch (Exception ex) when (ex is FormatException || ex is InvalidCastException || ex is OverflowException)
            {
                return Value;
            }
            if (!IsFloatValue)
                d = Math.Round(d);
            return Math.Max(MinValue, Math.Min(MaxValue, d));
        }

        internal override object Parse(string text)
        {
            decimal d;
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.CurrentCulture, out d) ? (object)d : DependencyProperty.UnsetValue;
        }

        protected override void OnEditValueChanged(DependencyPropertyChangedEventArgs e)
        {
            Value = (decimal)e.NewValue;
            base.OnEditValueChanged(e);
        }

        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            if ((e.Key == Key.Up || e.Key == Key.Down) && !IsReadOnly)
            {
                EditValue = Value + (e.Key == Key.Up ? Increment : -Increment);
                e.Handled = true;
            }
            base.OnPreviewKeyDown(e);
        }
    }

    public class CheckEdit : CheckBox
    {
        public event EditValueChangedEventHandler EditValueChanged;

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property == IsCheckedProperty)
                EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
        }
    }

    // a combo box whose EditValue is the selected item (a ComboBoxEditItem stands for its Content) or the typed text
    public class LookUpEditBase : ComboBox
    {
        public static readonly DependencyProperty EditValueProperty = TextEdit.EditValueProperty.AddOwner(typeof(LookUpEditBase),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((LookUpEditBase)d).OnEditValueChanged(e)));

        bool syncing;

        public LookUpEditBase()
        {
            IsEditable = true;
            AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler((s, e) => TakeValue()));
        }

        public object EditValue
        {
            get { return GetValue(EditValueProperty); }
            set { SetValue(EditValueProperty, value); }
        }

        public bool IsTextEditable
        {
            get { return IsEditable; }
            set { IsEditable = value; }
        }

        public event EditValueChangedEventHandler EditValueChanged;
        public event BaseEditValidatingEventHandler Validate;

        static object ValueOf(object item)
        {
            ComboBoxItem boxItem = item as ComboBoxItem;
            return boxItem != null ? boxItem.Content : item;
        }

        object Find(object value)
        {
            string text = Convert.ToString(value, CultureInfo.CurrentCulture);
            return Items.Cast<object>().FirstOrDefault(i => Convert.ToString(ValueOf(i), CultureInfo.CurrentCulture) == text);
        }

        public object GetDisplayValue(object editValue)
        {
            object item = Find(editValue);
            return item == null ? null : Convert.ToString(ValueOf(item), CultureInfo.CurrentCulture);
        }

        void TakeValue()
        {
            if (syncing)
                return;
            syncing = true;
            EditValue = SelectedItem != null ? ValueOf(SelectedItem) : (IsEditable ? Text : null);
            syncing = false;
        }

        void OnEditValueChanged(DependencyPropertyChangedEventArgs e)
        {
            if (!syncing)
            {
                syncing = true;
                object item = e.NewValue == null ? null : Find(e.NewValue);
                SelectedItem = item;
                if (item == null && IsEditable)
                    Text = Convert.ToString(e.NewValue, CultureInfo.CurrentCulture);
                syncing = false;
            }
            EditValueChanged?.Invoke(this, new EditValueChangedEventArgs(e.OldValue, e.NewValue));
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            TakeValue();
        }

        protected override void OnIsKeyboardFocusWithinChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnIsKeyboardFocusWithinChanged(e);
            if (!IsKeyboardFocusWithin)
                EditValidation.Run(this, EditValue, Validate);
        }
    }

    public class ComboBoxEdit : LookUpEditBase
    {
    }

    public class ComboBoxEditItem : ComboBoxItem
    {
    }

    // the names of the fonts installed here (one list for all font boxes, each with its own selection)
    public class FontEdit : ComboBoxEdit
    {
        static List<string> names;

        public FontEdit()
        {
            if (names == null)
                names = Fonts.SystemFontFamilies.Select(f => f.Source).OrderBy(n => n).ToList();
            IsSynchronizedWithCurrentItem = false;
            ItemsSource = names;
        }
    }

    // a swatch button that opens the colour dialog
    public class PopupColorEdit : Button
    {
        public static readonly DependencyProperty ColorProperty = DependencyProperty.Register("Color", typeof(Color), typeof(PopupColorEdit),
            new FrameworkPropertyMetadata(default(Color), FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, (d, e) => ((PopupColorEdit)d).OnColorChanged()));

        public PopupColorEdit()
        {
            OnColorChanged();
        }

        public Color Color
        {
            get { return (Color)GetValue(ColorProperty); }
            set { SetValue(ColorProperty, value); }
        }

        public event RoutedEventHandler ColorChanged;

        void OnColorChanged()
        {
            Background = new SolidColorBrush(Color);
            Content = Color.ToString();
            ColorChanged?.Invoke(this, new RoutedEventArgs());
        }

        protected override void OnClick()
        {
            base.OnClick();
            using (System.Windows.Forms.ColorDialog dialog = new System.Windows.Forms.ColorDialog())
            {
                dialog.FullOpen = true;
                dialog.Color = System.Drawing.Color.FromArgb(Color.A, Color.R, Color.G, Color.B);
                if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    Color = Color.FromArgb(dialog.Color.A, dialog.Color.R, dialog.Color.G, dialog.Color.B);
            }
        }
    }
}

namespace DevExpress.Xpf.Editors.Settings
{
    // how a BarEditItem's slider runs
    public class TrackBarEditSettings
    {
        public TrackBarEditSettings()
        {
            Maximum = 10;
            SmallStep = 1;
            LargeStep = 5;
        }

        public double Minimum { get; set; }
        public double Maximum { get; set; }
        public double SmallStep { get; set; }
        public double LargeStep { get; set; }
    }
}
