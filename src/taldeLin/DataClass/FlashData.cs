/*
 * Holds the settings of one flash item on a page: identity, source file, background, border,
 * shadow and position, grouped by Category attributes for a property grid. Most values are plain
 * fields. The background mode and the color values also have string twins that convert on each get
 * and set, and the mode text is looked up through Localization.LicenseManager2.DecryptStringAt in
 * both directions. Only the five position setters raise PropertyChanged, so a bound view learns of
 * moves, resizes and rotation but not of other edits.
 */
using taldeLin;
using System;

namespace taldeLin.DataClass
{
    public class FlashData : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        private ElementBackModes backMode;
        private double flashWidth;
        private double flashHeight;
        private double flashLeft;
        private double flashTop;
        private double angle;
        private int flashId;
        private string flashName;
        private int pageId;
        private string flashFileName;
        private System.Windows.Media.Color backColor;
        private System.Windows.Media.Color gradientColor1;
        private System.Windows.Media.Color gradientColor2;
        private string pictureFileName;
        private int transitionId;
        private System.Windows.Media.Color borderColor;
        private int borderThickness;
        private double cornerRadius;
        private double borderPadding;
        private bool borderShadowEnabled;
        private double borderShadowDepth;
        private double borderShadowDirection;
        private System.Windows.Media.Color borderShadowColor;
        private double borderShadowOpacity;
        private double borderShadowBlurRadius;


        public void Dispose()
        {
        }

        /// <summary>
        /// Maps the current mode to its display text by looking up a fixed string index per mode. A
        /// mode outside the three handled cases yields an empty string. ParseBackMode uses the same
        /// three indices, so the two stay in step only while both lists match.
        /// </summary>
        private string GetBackModeString()
        {
            string text = "";
            switch (backMode)
            {
                case ElementBackModes.SingleColor:
                    text = Localization.LicenseManager2.DecryptStringAt(75538);
                    break;
                case ElementBackModes.GradientColor:
                    text = Localization.LicenseManager2.DecryptStringAt(75564);
                    break;
                case ElementBackModes.Picture:
                    text = Localization.LicenseManager2.DecryptStringAt(68724);
                    break;
                default:
                    break;
            }
            return text;
        }

        /// <summary>
        /// Reverses GetBackModeString by comparing the text against the same three looked-up
        /// strings in order, and the first equal one wins. String equality here is ordinal and
        /// case-sensitive.
        /// </summary>
        private ElementBackModes ParseBackMode(string text)
        {
            // Text that matches none of the three strings leaves this default, so an unrecognized
            // value silently becomes SingleColor rather than failing.
            ElementBackModes mode = ElementBackModes.SingleColor;
            if (text == Localization.LicenseManager2.DecryptStringAt(75538))
            {
                mode = ElementBackModes.SingleColor;
            }
            else if (text == Localization.LicenseManager2.DecryptStringAt(75564))
            {
                mode = ElementBackModes.GradientColor;
            }
            else if (text == Localization.LicenseManager2.DecryptStringAt(68724))
            {
                mode = ElementBackModes.Picture;
            }
            return mode;
        }

        /// <summary>
        /// The parameterless Category attribute places these members in the default Misc category
        /// of a property grid, apart from the named Background, Border and Position groups.
        /// </summary>
        [System.ComponentModel.Category]
        public int FlashID { get => flashId; set => flashId = value; }
        [System.ComponentModel.Category]
        public string FlashName { get => flashName; set => flashName = value; }
        [System.ComponentModel.Category]
        public int PageID { get => pageId; set => pageId = value; }
        [System.ComponentModel.Category]
        public string FlashFileName { get => flashFileName; set => flashFileName = value; }
        [System.ComponentModel.Category("Background")]
        public ElementBackModes BackMode { get => backMode; set => backMode = value; }
        /// <summary>
        /// Setting this writes backMode only through ParseBackMode, so odd text never throws and
        /// BackMode only ever receives one of the three handled modes.
        /// </summary>
        [System.ComponentModel.Category("Background")]
        public string BackModeString
        {
            get => GetBackModeString();
            set => backMode = ParseBackMode(value);
        }

        /// <summary>
        /// Reads in WPF's #AARRGGBB form, so opaque red gives #FFFF0000. Setting accepts whatever
        /// ColorConverter parses, such as Red or #FF0000. A string it cannot parse throws before
        /// the assignment, leaving BackColor unchanged.
        /// </summary>
        [System.ComponentModel.Category("Background")]
        public string BackColorString
        {
            get => BackColor.ToString();
            set => BackColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value);
        }

        [System.ComponentModel.Category("Background")]
        public System.Windows.Media.Color BackColor { get => backColor; set => backColor = value; }

        /// <summary>
        /// Uses the same string-to-color round trip as BackColorString, feeding GradientColor1.
        /// GradientColorString2 below does the same for GradientColor2.
        /// </summary>
        [System.ComponentModel.Category("Background")]
        public string GradientColorString1 {
            get => GradientColor1.ToString();
            set => GradientColor1 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value); }
        [System.ComponentModel.Category("Background")]
        public System.Windows.Media.Color GradientColor1 { get => gradientColor1; set => gradientColor1 = value; }
        [System.ComponentModel.Category("Background")]
        public string GradientColorString2 { get => GradientColor2.ToString(); set => GradientColor2 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value); }
        [System.ComponentModel.Category("Background")]
        public System.Windows.Media.Color GradientColor2 { get => gradientColor2; set => gradientColor2 = value; }
        [System.ComponentModel.Category("Background")]
        public string PictureFileName { get => pictureFileName; set => pictureFileName = value; }
        [System.ComponentModel.Category]
        public int TransitionID { get => transitionId; set => transitionId = value; }
        /// <summary>
        /// Uses the same ColorConverter round trip, backed by BorderColor, so an unparsable string
        /// throws and the border color stays as it was.
        /// </summary>
        [System.ComponentModel.Category("Border")]
        public string BorderColorString
        {
            get => BorderColor.ToString();
            set => BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value);
        }
        [System.ComponentModel.Category("Border")]
        public System.Windows.Media.Color BorderColor { get => borderColor; set => borderColor = value; }
        [System.ComponentModel.Category("Border")]
        public int BorderThickness { get => borderThickness; set => borderThickness = value; }
        [System.ComponentModel.Category("Border")]
        public double CornerRadius { get => cornerRadius; set => cornerRadius = value; }
        [System.ComponentModel.Category("Border")]
        public double BorderPadding { get => borderPadding; set => borderPadding = value; }
        /// <summary>
        /// Each position setter stores the value first and then notifies, so a handler that reads
        /// the property back sees the new value. The event fires even when the value is unchanged.
        /// The property name in the event args comes from a string lookup rather than a literal, so
        /// a listener that filters by name depends on that lookup.
        /// </summary>
        [System.ComponentModel.Category("Position")]

        public double FlashLeft
        {
            get => flashLeft;
            set { flashLeft = value;
                // Skips raising when no listener is attached, because invoking a null delegate
                // would throw.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(9296)));
                }
        }
        }

        [System.ComponentModel.Category("Position")]
        public double FlashTop
        {
            get => flashTop;
            set { flashTop = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(9318)));
                }
            }
        }
        [System.ComponentModel.Category("Position")]
        public double FlashWidth
        {
            get => flashWidth;
            set
            {
                flashWidth = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(9338)));
                }
            }
        }
        [System.ComponentModel.Category("Position")]
        public double FlashHeight
        {
            get => flashHeight;
            set { flashHeight = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(9362)));
                }
            }
        }
        [System.ComponentModel.Category("Position")]
        public double Angle
        {
            get => angle;
            set { angle = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(1928)));
                }
            }
        }
        [System.ComponentModel.Category("Border")]
        public bool BorderShadowEnabled { get => borderShadowEnabled; set => borderShadowEnabled = value; }
        /// <summary>
        /// Shows the shadow flag as one of two looked-up strings, chosen by BorderShadowEnabled.
        /// Writes to this property have no effect, so the flag changes only through
        /// BorderShadowEnabled.
        /// </summary>
        [System.ComponentModel.Category("Border")]
        public string BorderShadowEnabledString { get { if (BorderShadowEnabled == true) { return Localization.LicenseManager2.DecryptStringAt(75596); } else { return Localization.LicenseManager2.DecryptStringAt(75612); } }
            set {  } }
        [System.ComponentModel.Category("Border")]
        public double BorderShadowDepth { get => borderShadowDepth; set => borderShadowDepth = value; }
        [System.ComponentModel.Category("Border")]
        public double BorderShadowDirection { get => borderShadowDirection; set => borderShadowDirection = value; }
        /// <summary>
        /// Uses the same ColorConverter round trip, keeping the alpha channel: #80000000 stores
        /// black with alpha 128, about half opacity.
        /// </summary>
        [System.ComponentModel.Category("Border")]
        public string BorderShadowColorString { get => BorderShadowColor.ToString(); set => BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(value); }
        [System.ComponentModel.Category("Border")]
        public System.Windows.Media.Color BorderShadowColor { get => borderShadowColor; set => borderShadowColor = value; }
        [System.ComponentModel.Category("Border")]
        public double BorderShadowOpacity { get => borderShadowOpacity; set => borderShadowOpacity = value; }
        [System.ComponentModel.Category("Border")]
        public double BorderShadowBlurRadius { get => borderShadowBlurRadius; set => borderShadowBlurRadius = value; }
        /// <summary>
        /// Raised only by the FlashLeft, FlashTop, FlashWidth, FlashHeight and Angle setters within
        /// this class.
        /// </summary>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
