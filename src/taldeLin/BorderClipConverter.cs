/*
 * Converts a width, a height and a CornerRadius into a frozen rectangle geometry with rounded
 * corners, usable as a clip. The conversion works in one direction only.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;

namespace taldeLin
{
    public class BorderClipConverter : IMultiValueConverter
    {
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Any other count or type of values returns UnsetValue, so the binding uses its
            // fallback.
            if(values.Length == 3
                && values[0] is double
                && values[1] is double
                && values[2] is CornerRadius)
            {
                double width = (double)values[0];
                double height = (double)values[1];

                // A zero or negative size gives an empty geometry instead of a degenerate
                // rectangle.
                if(width < double.Epsilon || height < double.Epsilon)
                {
                    return Geometry.Empty;
                }

                CornerRadius radius = (CornerRadius)values[2];

                // Only TopLeft is used, as both the X and the Y radius, so CornerRadius(8,2,2,2)
                // rounds all four corners by 8.
                RectangleGeometry rect = new RectangleGeometry(new Rect(0, 0, width, height), radius.TopLeft, radius.TopLeft);
                // Freezing makes the geometry immutable, which lets WPF share it across threads.
                rect.Freeze();

                return rect;

            }

            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(
            object value,
            Type[] targetTypes,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
