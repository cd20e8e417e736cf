/*
 * Keeps the editable settings of one GIF element in plain fields: IDs and file names, background
 * mode and colors, border and shadow values, placement and size, and the image's original
 * dimensions. Each WPF Color has a string twin that formats with Color.ToString and parses with
 * ColorConverter. BackMode has a string twin that maps through the two private helpers, and both
 * helpers draw on the same three LicenseManager2 strings, so each mode round-trips. Only the
 * setters for placement, size, angle and original dimensions raise PropertyChanged. A view bound
 * to any other property will not see later changes. No setter checks ranges or nulls.
 */
using Localization;
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace taldeLin.DataClass
{
    /// <summary>
    /// The Category attributes group the properties when the object is shown in a component-model
    /// property grid. INotifyPropertyChanged lets WPF bindings refresh the properties that raise
    /// the event.
    /// </summary>
    public class GifData : IDisposable, INotifyPropertyChanged
    {
        #region "Declaration"
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
        }

        /// <summary>
        /// Shared state: BackMode and BackModeString both read and write this one field, so a write
        /// through either one is seen by both.
        /// </summary>
        private ElementBackModes _backMode;
        private double _gifWidth;
        private double _gifHeight;
        private double _gifLeft;
        private double _gifTop;
        private double _angle;
        /// <summary>
        /// Kept apart from _gifWidth and _gifHeight: setting the displayed size never changes
        /// these, and setting these never rescales the display.
        /// </summary>
        private double _originalWidth;
        private double _originalHeight;
        private int _gifID;
        private string _gifName;
        private int _pageID;
        private string _gifFileName;
        /// <summary>
        /// These colors begin as default(Color), with all four channels zero, until a setter or a
        /// string twin assigns them.
        /// </summary>
        private System.Windows.Media.Color _backColor;
        private System.Windows.Media.Color _gradientColor1;
        private System.Windows.Media.Color _gradientColor2;
        private string _pictureFileName;
        private int _transitionID;
        private System.Windows.Media.Color _borderColor;
        /// <summary>
        /// This is an int, while the corner radius, padding and shadow sizes are doubles.
        /// Fractional thickness values cannot be stored here.
        /// </summary>
        private int _borderThickness;
        private double _cornerRadius;
        private double _borderPadding;
        private bool _borderShadowEnabled;
        private double _borderShadowDepth;
        private double _borderShadowDirection;
        private System.Windows.Media.Color _borderShadowColor;
        private double _borderShadowOpacity;
        private double _borderShadowBlurRadius;

        #region "Private Method"
        /// <summary>
        /// Turns the current mode into the name that ParseBackMode accepts. Each of the three modes
        /// uses a fixed LicenseManager2 index, and those indices must stay equal to the ones in
        /// ParseBackMode or the round trip breaks.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string GetBackModeString()
        {
            string e = "";

            // An enum value that matches none of the three cases leaves e as the empty string.
            switch (_backMode)
            {
                case (ElementBackModes.SingleColor):
                    e = LicenseManager2.DecryptStringAt( 75538 );
                    break;
                case (ElementBackModes.GradientColor):
                    e = LicenseManager2.DecryptStringAt( 75564 );
                    break;
                case (ElementBackModes.Picture):
                    e = LicenseManager2.DecryptStringAt( 68724 );
                    break;
            }

            return e;
        }

        /// <summary>
        /// The reverse of GetBackModeString. It compares the input against the same three strings,
        /// in the order SingleColor, GradientColor, Picture.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ElementBackModes ParseBackMode(string e)
        {
            // The fallback for input that matches none of the three names. A mistyped name
            // therefore yields SingleColor rather than an exception.
            ElementBackModes o = ElementBackModes.SingleColor;

            // The string == operator compares ordinally and is case-sensitive, so text that
            // differs only in letter case falls through to the SingleColor default.
            if (e == LicenseManager2.DecryptStringAt( 75538 ))
            {
                o = (ElementBackModes.SingleColor);
            }
            else
            {
                if (e == LicenseManager2.DecryptStringAt( 75564 ))
                {
                    o = (ElementBackModes.GradientColor);
                }
                else
                {
                    if (e == LicenseManager2.DecryptStringAt( 68724 ))
                    {
                        o = (ElementBackModes.Picture);
                    }
                }
            }

            return o;
        }
        #endregion
        #endregion

        #region "Gif General"
        /// <summary>
        /// The IDs are stored as given. Uniqueness and positivity are left to whoever assigns them.
        /// </summary>
        [Category("GifName")]
        public  int GifID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gifID = value;
            }
        }

        [Category("GifName")]
        public  string GifName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gifName = value;
            }
        }

        [Category("GifName")]
        public  int PageID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _pageID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _pageID = value;
            }
        }

        [Category("GifFileName")]
        public  string GifFileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifFileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gifFileName = value;
            }
        }

        [Category("Background")]
        public  ElementBackModes BackMode {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _backMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _backMode = value;
            }
        }

        /// <summary>
        /// Example: with BackMode set to GradientColor, the getter returns the string at index
        /// 75564. Assigning that string back sets _backMode to GradientColor again. Assigning any
        /// unknown text sets _backMode to SingleColor.
        /// </summary>
        [Category("Background")]
        public  string BackModeString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return GetBackModeString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _backMode = ParseBackMode(value);
            }
        }

        /// <summary>
        /// The getter relies on Color.ToString, which gives "#AARRGGBB" hex text, and the setter
        /// reads it back with ColorConverter. For example, red formats as "#FFFF0000" and parses to
        /// the same color. Named colors such as "Red" are also accepted.
        /// </summary>
        [Category("Background")]
        public  string BackColorString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return BackColor.ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // If the converter rejects the text, it throws before the assignment runs, so
                // BackColor keeps its previous value.
                BackColor = (Color)ColorConverter.ConvertFromString(value);
            }
        }

        [Category("Background")]
        public  System.Windows.Media.Color BackColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _backColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _backColor = value;
            }
        }

        /// <summary>
        /// This follows the same format-and-parse path as BackColorString, but writes
        /// GradientColor1.
        /// </summary>
        [Category("Background")]
        public  string GradientColorString1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return GradientColor1.ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Unreadable text throws here, and GradientColor1 stays as it was.
                GradientColor1 = (Color)ColorConverter.ConvertFromString(value);
            }
        }

        [Category("Background")]
        public  System.Windows.Media.Color GradientColor1 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gradientColor1;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gradientColor1 = value;
            }
        }

        /// <summary>
        /// This works like GradientColorString1, but backs GradientColor2.
        /// </summary>
        [Category("Background")]
        public  string GradientColorString2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return GradientColor2.ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                GradientColor2 = (Color)ColorConverter.ConvertFromString(value);
            }
        }

        [Category("Background")]
        public  System.Windows.Media.Color GradientColor2 {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gradientColor2;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _gradientColor2 = value;
            }
        }

        /// <summary>
        /// The file name is stored as plain text. Nothing here checks that it exists or relates it
        /// to BackMode.
        /// </summary>
        [Category("Background")]
        public  string PictureFileName {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _pictureFileName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _pictureFileName = value;
            }
        }

        [Category("GifName")]
        public  int TransitionID {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _transitionID;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _transitionID = value;
            }
        }

        /// <summary>
        /// This uses the same ToString and ColorConverter round trip as the background colors, and
        /// writes BorderColor.
        /// </summary>
        [Category("Border")]
        public  string BorderColorString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return BorderColor.ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                BorderColor = (Color)ColorConverter.ConvertFromString(value);
            }
        }

        [Category("Border")]
        public  System.Windows.Media.Color BorderColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderColor = value;
            }
        }

        [Category("Border")]
        public  int BorderThickness {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderThickness;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderThickness = value;
            }
        }

        /// <summary>
        /// Stored as given, with no clamping. A negative or very large radius reaches whatever
        /// renders it unchanged.
        /// </summary>
        [Category("Border")]
        public  double CornerRadius {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _cornerRadius;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _cornerRadius = value;
            }
        }

        [Category("Border")]
        public  double BorderPadding {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderPadding;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderPadding = value;
            }
        }

        /// <summary>
        /// Notifies listeners on every assignment, even when the new value equals the old one.
        /// </summary>
        [Category("Position")]
        public  double GifLeft {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifLeft;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gifLeft = value;

                // The null check means no event is raised when no handler is attached. Invoking a
                // null delegate would throw NullReferenceException.
                if (PropertyChanged != null)
                {
                    // Listeners such as WPF bindings match on the name in the event args. That
                    // name comes from a LicenseManager2 index, so the index must stay paired with
                    // this property.
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 17208 )));
                }
            }
        }

        [Category("Position")]
        public  double GifTop {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifTop;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gifTop = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 17226 )));
                }
            }
        }

        /// <summary>
        /// Changing the displayed width raises its own notification and leaves OriginalWidth
        /// untouched.
        /// </summary>
        [Category("Position")]
        public  double GifWidth {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gifWidth = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 17242 )));
                }
            }
        }

        [Category("Position")]
        public  double GifHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _gifHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _gifHeight = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 17262 )));
                }
            }
        }

        /// <summary>
        /// Raised through the same null-checked pattern as the position setters, with its own
        /// LicenseManager2 index for the property name.
        /// </summary>
        [Category("Position")]
        public  double Angle {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _angle;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _angle = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 1928 )));
                }
            }
        }

        /// <summary>
        /// This flag is stored apart from the shadow's depth, direction, color, opacity and blur.
        /// Turning it off keeps those values, so they return when the flag is turned on again.
        /// </summary>
        [Category("Border")]
        public  bool BorderShadowEnabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderShadowEnabled;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderShadowEnabled = value;
            }
        }

        [Category("Border")]
        public  string BorderShadowEnabledString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The getter picks one of two fixed LicenseManager2 strings from the bool, index
                // 75596 for true and 75612 for false.
                if (BorderShadowEnabled)
                {
                    return LicenseManager2.DecryptStringAt(75596);
                }
                else
                {
                    return LicenseManager2.DecryptStringAt(75612);
                }
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
            }
        }

        /// <summary>
        /// The shadow's depth, direction, opacity and blur radius are stored raw. For example, an
        /// opacity of 2.0 or -1.0 is kept without clamping.
        /// </summary>
        [Category("Border")]
        public  double BorderShadowDepth {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderShadowDepth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderShadowDepth = value;
            }
        }

        [Category("Border")]
        public  double BorderShadowDirection {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderShadowDirection;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderShadowDirection = value;
            }
        }

        /// <summary>
        /// This is the shadow color's string twin, and it parses and throws in the same way as the
        /// other color strings.
        /// </summary>
        [Category("Border")]
        public  string BorderShadowColorString {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return BorderShadowColor.ToString();
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                BorderShadowColor = (Color)ColorConverter.ConvertFromString(value);
            }
        }

        [Category("Border")]
        public  System.Windows.Media.Color BorderShadowColor {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderShadowColor;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderShadowColor = value;
            }
        }

        [Category("Border")]
        public  double BorderShadowOpacity {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderShadowOpacity;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderShadowOpacity = value;
            }
        }

        [Category("Border")]
        public  double BorderShadowBlurRadius {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _borderShadowBlurRadius;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                _borderShadowBlurRadius = value;
            }
        }

        /// <summary>
        /// Notifies on each set, like the position properties, using index 75624 for the property
        /// name.
        /// </summary>
        [Category("Gif Information")]
        public  double OriginalWidth {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _originalWidth;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _originalWidth = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 75624 )));
                }
            }
        }

        /// <summary>
        /// Notifies in the same way as OriginalWidth, with index 75654.
        /// </summary>
        [Category("Gif Information")]
        public  double OriginalHeight {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return _originalHeight;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _originalHeight = value;

                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs(LicenseManager2.DecryptStringAt( 75654 )));
                }
            }
        }
        #endregion

        #region "Ini Class"
        /// <summary>
        /// Assigns nothing, so every field starts at its type's default: numbers at 0, strings at
        /// null, colors with all channels 0, and _backMode at the enum value 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public GifData()
        {
        }
        #endregion

        #region "PropertyChanged"
        /// <summary>
        /// Only the seven setters for GifLeft, GifTop, GifWidth, GifHeight, Angle, OriginalWidth
        /// and OriginalHeight raise this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
