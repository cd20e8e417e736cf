/*
 * Holds the editable settings of one web element on a page: its IDs, name, URL, background,
 * border, drop shadow, position, size and rotation. Each Color property has a string twin that
 * formats with Color.ToString and parses with the WPF ColorConverter. The background mode has a
 * string twin in the same way, and both read and write one shared field. Only the position, size
 * and angle setters raise PropertyChanged, so listeners hear about those changes and no others.
 * The Category attributes group the properties under Background, Border, Position or an empty
 * name.
 */
using System;
using System.Windows.Media;
using System.ComponentModel;

namespace taldeLin.DataClass
{
    //ウェブ要素
    public class WebData : IDisposable, INotifyPropertyChanged
    {

        /// <summary>
        /// Backing field shared by BackMode and BackModeString, so writing either one changes what
        /// the other returns.
        /// </summary>
        ElementBackModes backElementMode;

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Backing fields for the Position properties, whose setters raise PropertyChanged after
        /// storing the value.
        /// </summary>
        double webWidth;
        double webHeight;
        double webLeft;
        double webTop;
        double Angle_element;

        public void Dispose()
        {
        }

        [Category("")]
        public int WebID { get; set; }
        [Category("")]
        public string WebName { get; set; }
        [Category("")]
        public int PageID { get; set; }
        [Category("")]
        public string URL { get; set; }
        [Category("Background")]
        public ElementBackModes BackMode { get { return backElementMode; } set { backElementMode = value; } }
        [Category("Background")]
        public string BackModeString
        {
            get
            {
                string ret = "";
                // Maps the mode to its text; a mode value outside the three cases returns the
                // empty string.
                switch (backElementMode)
                {
                    case ElementBackModes.SingleColor:
                        ret = "Single";
                        break;
                    case ElementBackModes.GradientColor:
                        ret = "Gradient";
                        break;
                    case ElementBackModes.Picture:
                        ret = "Picture";
                        break;
                    default:
                        break;
                }
                return ret;
            }

            set
            {
                // Resets to SingleColor before the switch, so any unmatched text ends as
                // SingleColor. The match is case-sensitive: "Gradient" gives GradientColor, but
                // "gradient" gives SingleColor.
                backElementMode = ElementBackModes.SingleColor;
                switch (value)
                {
                    case "Single":
                        backElementMode = ElementBackModes.SingleColor;
                        break;
                    case "Gradient":
                        backElementMode = ElementBackModes.GradientColor;
                        break;
                    case "Picture":
                        backElementMode = ElementBackModes.Picture;
                        break;
                    default:
                        break;
                }
            }
        }
        [Category("Background")]
        public string BackColorString
        {
            get
            {
                // Color.ToString gives the #AARRGGBB form, for example "#FFFF0000" for opaque red,
                // which ConvertFromString parses back to the same color.
                return BackColor.ToString();
            }

            set
            {
                // ConvertFromString accepts named colors such as "Red" as well as hex forms. Text
                // it cannot parse throws, and BackColor keeps its old value.
                BackColor = (Color)ColorConverter.ConvertFromString(value);
            }
        }
        [Category("Background")]
        public Color BackColor { get; set; }
        [Category("Background")]
        public string GradientColorString1
        {
            get
            {
                return GradientColor1.ToString();
            }

            set
            {
                // Same parsing as BackColorString; GradientColor1 is the first of the two gradient
                // stops.
                GradientColor1 = (Color)ColorConverter.ConvertFromString(value);
            }
        }
        [Category("Background")]
        public Color GradientColor1 { get; set; }
        [Category("Background")]
        public string GradientColorString2
        {
            get
            {
                return GradientColor2.ToString();
            }

            set
            {
                // Same parsing for the second gradient stop.
                GradientColor2 = (Color)ColorConverter.ConvertFromString(value);
            }
        }
        [Category("Background")]
        public Color GradientColor2 { get; set; }
        [Category("Background")]
        public string PictureFileName { get; set; }
        [Category("")]
        public int TransitionID { get; set; }
        [Category("Border")]
        public string BorderColorString
        {
            get
            {
                return BorderColor.ToString();
            }

            set
            {
                // Same parsing as the other color strings, here writing BorderColor.
                BorderColor = (Color)ColorConverter.ConvertFromString(value);
            }
        }
        [Category("Border")]
        public Color BorderColor { get; set; }
        [Category("Border")]
        public int BorderThickness { get; set; }
        [Category("Border")]
        public double CornerRadius { get; set; }
        [Category("Border")]
        public double BorderPadding { get; set; }
        [Category("Position")]
        public double WebLeft
        {
            get => webLeft;
            set
            {
                webLeft = value;
                // The event is raised only after the field is stored, so handlers read the new
                // value. It fires even when the value is unchanged.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebLeft"));
            }
        }
        [Category("Position")]
        public double WebTop
        {
            get => webTop;
            set
            {
                webTop = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebTop"));
            }
        }
        [Category("Position")]
        public double WebWidth
        {
            get => webWidth;
            set
            {
                webWidth = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebWidth"));
            }
        }
        [Category("Position")]
        public double WebHeight
        {
            get => webHeight;
            set
            {
                webHeight = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("WebHeight"));
            }
        }

        [Category("Position")]
        public double Angle
        {
            get => Angle_element;
            set
            {
                Angle_element = value;
                // The event name must match the property name "Angle" for bindings to pick up the
                // change.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Angle"));
            }
        }
        [Category("Border")]
        public bool BorderShadowEnabled { get; set; }
        [Category("Border")]
        public string BorderShadowEnabledString {
            // Formats the flag as "True" or "False".
            get 
            {
                if (BorderShadowEnabled) return "True";
                else return "False";
            }
            // Assignments through this string leave BorderShadowEnabled as it is; only the bool
            // property changes the flag.
            set
            {
            }
        }
        [Category("Border")]
        public double BorderShadowDepth { get; set; }
        [Category("Border")]
        public double BorderShadowDirection { get; set; }
        [Category("Border")]
        public string BorderShadowColorString
        {
            get
            {
                return BorderShadowColor.ToString();
            }

            set
            {
                // Same parsing as the other color strings; opacity is held separately in
                // BorderShadowOpacity.
                BorderShadowColor = (Color)ColorConverter.ConvertFromString(value);
            }
        }
        [Category("Border")]
        public Color BorderShadowColor { get; set; }
        [Category("Border")]
        public double BorderShadowOpacity { get; set; }
        [Category("Border")]
        public double BorderShadowBlurRadius { get; set; }
    }
}
