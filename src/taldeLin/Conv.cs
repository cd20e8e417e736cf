/*
 * Maps a DevExpress MaskType to a bool: false for DateTime and Numeric, and true for every other
 * mask type and for any value that is not a MaskType.
 */
using DevExpress.Xpf.Editors;
using System;
using System.Windows.Data;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using MaskType = DevExpress.Xpf.Editors.MaskType;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace taldeLin
{
    public class Conv : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {

            if(value is MaskType)
            {
                MaskType e = (MaskType)value;

                return(e != MaskType.DateTime) && (e != MaskType.Numeric);
            }

            return true;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Returning the same instance lets XAML use the converter inline as a markup extension
        /// without declaring a resource.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
