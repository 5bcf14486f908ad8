/*
 * Turns a DevExpress MaskType into a boolean for XAML bindings: DateTime and Numeric masks give
 * false, while every other mask type, and any value that is not a MaskType, gives true.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.Editors;
using System.Windows.Controls;

namespace Client
{
    public class Conv : System.Windows.Markup.MarkupExtension, System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType,object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is MaskType)
            {
                switch ((MaskType)value)
                {
                    case MaskType.DateTime:
                    case MaskType.Numeric:
                        return false;
                    default:
                        return true;
                }
            }
            return true;
        }
        public object ConvertBack(object value,Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only source-to-target conversion is supported, so bindings using this converter must
            // be one-way.
            throw new NotSupportedException();
        }
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // Returning the instance lets XAML use the converter inline as a markup extension.
            return this;
        }
    }
}
