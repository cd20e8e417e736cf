/*
 * Holds the editable settings of one text block on a page: its identity, background, border, text
 * shadow, position and rotation, grouped into property-grid categories by CategoryAttribute. Most
 * members are plain get/set wrappers over backing fields, with no validation or clamping. Each
 * color and the background mode also has a string twin that converts to and from text on every
 * access, through ColorConverter and fixed names, rather than keeping a second copy. Only the four
 * position setters and Angle raise PropertyChanged, so a bound view sees live moves, resizes and
 * rotations but not changes to other settings.
 */
using CefSharp.Wpf;
using DevExpress.Xpf.Grid;
using taldeLin;
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Xml.Serialization;
using static System.String;

namespace taldeLin
{
    public class TextBlockData : IDisposable, INotifyPropertyChanged
    {
        /// <summary>
        /// Backing fields start at .NET defaults until assigned: 0, null or false, and
        /// default(Color) has every channel at 0, so an unset color's string twin reads
        /// "#00000000".
        /// </summary>
        private ElementBackModes _backMode;
        private double _width;
        private double _height;
        private double _top;
        private double _left;
        private double _angle;
        private int _textBlockId;
        private string _textBlockName;
        private int _pageId;
        private string _rtfFileName;
        private double _lineHeight;
        private int _transitionId;
        private bool _enabled;
        private Color _backColor;
        private Color _gradientColor1;
        private Color _gradientColor2;
        private string _pictureFileName;
        private Color _borderColor;
        private int _borderThickness;
        private double _cornerRadius;
        private bool _borderShadowEnabled;
        private double _borderShadowDepth;
        private double _borderShadowDirection;
        private Color _borderShadowColor;
        private double _borderShadowOpacity;
        private double _borderShadowBlurRadius;
        private double _borderPadding;
        private bool _textShadowEnabled;
        private double _textShadowDepth;
        private double _textShadowDirection;
        private Color _textShadowColor;
        private double _textShadowOpacity;
        private double _textShadowBlurRadius;

        /// <summary>
        /// Empty body: calling Dispose any number of times has no effect, and the object stays
        /// usable afterwards.
        /// </summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Maps each of the three known modes to its exact name. Any other enum value, such as one
        /// cast from an unlisted integer, falls through the switch and returns the empty string.
        /// </summary>
        private string BackModeToString()
        {
            string s = "";
            switch (BackMode)
            {
                case ElementBackModes.SingleColor:
                    s = "SingleColor";
                    break;
                case ElementBackModes.GradientColor:
                    s = "GradientColor";
                    break;
                case ElementBackModes.Picture:
                    s = "Picture";
                    break;
            }
            return s;
        }

        /// <summary>
        /// Comparison is exact and case-sensitive, so "Picture" gives Picture but "picture", null,
        /// empty or unknown text fall back to SingleColor without throwing. This means an empty
        /// string from BackModeToString reads back as SingleColor.
        /// </summary>
        private ElementBackModes StringToBackMode(string s)
        {
            ElementBackModes em = ElementBackModes.SingleColor;
            if (s == "SingleColor")
            {
                em = ElementBackModes.SingleColor;
            }
            else if (s == "GradientColor")
            {
                em = ElementBackModes.GradientColor;
            }
            else if (s == "Picture")
            {
                em = ElementBackModes.Picture;
            }
            return em;
        }

        /// <summary>
        /// CallerMemberName fills in the calling setter's name, for example "TextBlockLeft", so
        /// setters pass no argument. With no subscribers the null-conditional call does nothing.
        /// </summary>
        private void NotifyPropertyChanged([CallerMemberName] string propertyName = "")
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        
        public event PropertyChangedEventHandler PropertyChanged;

        [CategoryAttribute]
        public int TextBlockID { get => _textBlockId; set => _textBlockId = value; }

        [CategoryAttribute]
        public string TextBlockName { get => _textBlockName; set => _textBlockName = value; }

        [CategoryAttribute]
        public int PageID { get => _pageId; set => _pageId = value; }

        [CategoryAttribute]
        public string RtfFileName { get => _rtfFileName; set => _rtfFileName = value; }

        [CategoryAttribute]
        public double LineHeight { get => _lineHeight; set => _lineHeight = value; }

        [CategoryAttribute]
        public int TransitionID { get => _transitionId; set => _transitionId = value; }

        [CategoryAttribute]
        public bool Enabled { get => _enabled; set => _enabled = value; }

        [CategoryAttribute("Background")]
        public ElementBackModes BackMode { get => _backMode; set => _backMode = value; }

        /// <summary>
        /// Reading recomputes the name from BackMode each time. Writing goes straight to the same
        /// field as BackMode, so the two properties always agree.
        /// </summary>
        [CategoryAttribute("Background")]
        public string BackModeString { get => BackModeToString(); set => _backMode = StringToBackMode(value); }

        /// <summary>
        /// Color.ToString yields the #AARRGGBB form, for example opaque red as "#FFFF0000", and
        /// ColorConverter parses that form as well as named colors. Text it cannot parse throws,
        /// and a null result makes the unboxing cast to Color throw, so the color changes only on
        /// success.
        /// </summary>
        [CategoryAttribute("Background")]
        public string BackColorString { get => BackColor.ToString(); set => BackColor = (Color)ColorConverter.ConvertFromString(value); }

        [CategoryAttribute("Background")]
        public Color BackColor { get => _backColor; set => _backColor = value; }

        /// <summary>
        /// Same string round trip as BackColorString, applied to the first gradient color.
        /// </summary>
        [CategoryAttribute("Background")]
        public string GradientColorString1 { get => GradientColor1.ToString(); set => GradientColor1 = (Color)ColorConverter.ConvertFromString(value); }

        [CategoryAttribute("Background")]
        public Color GradientColor1 { get => _gradientColor1; set => _gradientColor1 = value; }

        /// <summary>
        /// Same string round trip as BackColorString, applied to the second gradient color.
        /// </summary>
        [CategoryAttribute("Background")]
        public string GradientColorString2 { get => GradientColor2.ToString(); set => GradientColor2 = (Color)ColorConverter.ConvertFromString(value); }

        [CategoryAttribute("Background")]
        public Color GradientColor2 { get => _gradientColor2; set => _gradientColor2 = value; }

        [CategoryAttribute("Background")]
        public string PictureFileName { get => _pictureFileName; set => _pictureFileName = value; }

        /// <summary>
        /// Same string round trip as BackColorString; a failed parse leaves BorderColor as it was.
        /// </summary>
        [CategoryAttribute("Border")]
        public string BorderColorString { get => BorderColor.ToString(); set => BorderColor = (Color)ColorConverter.ConvertFromString(value); }
        
        [CategoryAttribute("Border")]
        public Color BorderColor { get => _borderColor; set => _borderColor = value; }

        /// <summary>
        /// Stored as an int, unlike the double-valued radius and padding. No sign or range check is
        /// made.
        /// </summary>
        [CategoryAttribute("Border")]
        public int BorderThickness { get => _borderThickness; set => _borderThickness = value; }

        [CategoryAttribute("Border")]
        public double CornerRadius { get => _cornerRadius; set => _cornerRadius = value; }

        [CategoryAttribute("Border")]
        public bool BorderShadowEnabled { get => _borderShadowEnabled; set => _borderShadowEnabled = value; }

        [CategoryAttribute("Border")]
        public string BorderShadowEnabledString
        {
            // Returns lowercase "true" or "false", not the capitalised "True"/"False" that
            // bool.ToString produces.
            get
            {
                if (BorderShadowEnabled)
                    return "true";
                else
                    return "false";
            }
            set
            {
            }
        }

        [CategoryAttribute("Border")]
        public double BorderShadowDepth { get => _borderShadowDepth; set => _borderShadowDepth = value; }

        [CategoryAttribute("Border")]
        public double BorderShadowDirection { get => _borderShadowDirection; set => _borderShadowDirection = value; }

        /// <summary>
        /// Same string round trip as BackColorString, applied to the border shadow color.
        /// </summary>
        [CategoryAttribute("Border")]
        public string BorderShadowColorString { get => BorderShadowColor.ToString(); set => BorderShadowColor = (Color)ColorConverter.ConvertFromString(value); }

        [CategoryAttribute("Border")]
        public Color BorderShadowColor { get => _borderShadowColor; set => _borderShadowColor = value; }

        /// <summary>
        /// Opacity, depth and blur values are stored exactly as given. Nothing here limits opacity
        /// to 0–1 or rejects negative depth.
        /// </summary>
        [CategoryAttribute("Border")]
        public double BorderShadowOpacity { get => _borderShadowOpacity; set => _borderShadowOpacity = value; }

        [CategoryAttribute("Border")]
        public double BorderShadowBlurRadius { get => _borderShadowBlurRadius; set => _borderShadowBlurRadius = value; }

        [CategoryAttribute("Border")]
        public double BorderPadding { get => _borderPadding; set => _borderPadding = value; }

        [CategoryAttribute("Text")]
        public bool TextShadowEnabled { get => _textShadowEnabled; set => _textShadowEnabled = value; }

        [CategoryAttribute("Text")]
        public string TextShadowEnabledString
        {
            // Returns lowercase "true" or "false", derived on each read from TextShadowEnabled.
            get
            {
                if (TextShadowEnabled)
                    return "true";
                else
                    return "false";
            }
            set
            {
            }
        }

        [CategoryAttribute("Text")]
        public double TextShadowDepth { get => _textShadowDepth; set => _textShadowDepth = value; }

        [CategoryAttribute("Text")]
        public double TextShadowDirection { get => _textShadowDirection; set => _textShadowDirection = value; }

        /// <summary>
        /// Same string round trip as BackColorString, applied to the text shadow color.
        /// </summary>
        [CategoryAttribute("Text")]
        public string TextShadowColorString { get => TextShadowColor.ToString(); set => TextShadowColor = (Color)ColorConverter.ConvertFromString(value); }

        [CategoryAttribute("Text")]
        public Color TextShadowColor { get => _textShadowColor; set => _textShadowColor = value; }

        /// <summary>
        /// Like the border shadow settings, these are stored unchecked and raise no change
        /// notification.
        /// </summary>
        [CategoryAttribute("Text")]
        public double TextShadowOpacity { get => _textShadowOpacity; set => _textShadowOpacity = value; }

        [CategoryAttribute("Text")]
        public double TextShadowBlurRadius { get => _textShadowBlurRadius; set => _textShadowBlurRadius = value; }

        /// <summary>
        /// Every assignment notifies, even with an unchanged value. For example, setting
        /// TextBlockLeft to 10 twice raises two PropertyChanged events named "TextBlockLeft".
        /// </summary>
        [CategoryAttribute("Position")]
        public double TextBlockLeft { get => _left; set { _left = value; NotifyPropertyChanged(); } }
        
        [CategoryAttribute("Position")]
        public double TextBlockTop { get => _top; set { _top = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// Width and height are not checked for zero or negative values. Each set raises its own
        /// notification.
        /// </summary>
        [CategoryAttribute("Position")]
        public double TextBlockWidth { get => _width; set { _width = value; NotifyPropertyChanged(); } }

        [CategoryAttribute("Position")]
        public double TextBlockHeight { get => _height; set { _height = value; NotifyPropertyChanged(); } }

        /// <summary>
        /// Rotation is stored as given without wrapping into any range, so 370 stays 370 rather
        /// than becoming 10.
        /// </summary>
        [CategoryAttribute("Position")]
        public double Angle { get => _angle; set { _angle = value; NotifyPropertyChanged(); } }
    }
}
