/*
 * Formats a zoom factor as a whole-number percentage for the status bar, and parses plain numbers
 * back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;



namespace taldeLin
{
    public class StatusBarZoomPercentConverter : MarkupExtension, IValueConverter
    {
        public StatusBarZoomPercentConverter()
        {
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }

        public object Convert(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            string result = "0%";

            try
            {
                // The "0%" format multiplies by 100 and rounds, so 1.25 gives "125%" and 0.333
                // gives "33%"; the current culture is used, not the culture parameter.
                result = ((double)value).ToString("0%");

                return result;
            }
            catch
            {
                // A value that is not a boxed double, such as null or an int, fails the cast and
                // yields "0%".
                return result;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter,
            System.Globalization.CultureInfo culture)
        {
            double ret;
            // Text such as "125%" fails to parse and gives UnsetValue, while "1.25" gives 1.25.
            if (double.TryParse(value as string, out ret))
                return ret; 
            return DependencyProperty.UnsetValue; 
        }
    }

}
