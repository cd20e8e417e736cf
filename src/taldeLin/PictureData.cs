/*
 * Holds one picture placed on a page: its ID, name, page ID, file name and transition ID, the
 * frame's position, size and angle, a border with an optional drop shadow, enlarge settings and
 * the source image's size. Each value sits in a private field behind a property. CategoryAttribute
 * groups these into Border, Position, Enlarge and Picture Information, while the identifying
 * values use the default category. Colors have paired string properties that round-trip through
 * WPF ColorConverter, and the shadow flag has a text form built from Const. Only the position,
 * size, angle, enlarge-flag and original-size setters raise PropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Media;
using DevExpress.Xpf.Grid;
using System.ComponentModel;

namespace taldeLin
{
    /// <summary>
    /// Setters store values as given, with no range checks, so a negative width or an opacity above
    /// 1 is kept unchanged.
    /// </summary>
    public class PictureData : IDisposable , INotifyPropertyChanged 
    {
        /// <summary>
        /// Every field keeps its type default: zero numbers, false flags, null strings and
        /// transparent-black colors. For example, BorderColorString reads "#00000000" until a color
        /// is set.
        /// </summary>
        public PictureData()
        {
        }

		#region IDisposable Support
		/// <summary>
		/// Nothing to release; calling this has no effect.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion

		// フレーム幅(LocalProperty)
		private double _PictureWidth;

        // フレーム高さ(LocalProperty)
        private double _PictureHeight;

        // フレーム位置左座標(LocalProperty)
        private double _PictureLeft;

        // フレーム位置上座標(LocalProperty)
        private double _PictureTop;

        // フレーム角度(LocalProperty)
        private double _Angle;

        // 枠線ドロシャドウ表示フラグ(LocalProperty)
        private bool _BorderShadowEnabled;

        // ドロップシャドウ奥行き(LocalProperty)
        private double _BorderShadowDepth;

        // ドロップシャドウ角度(光源)(LocalProperty)
        private double _BorderShadowDirection;

        // ドロップシャドウ色(LocalProperty)
        private Color _BorderShadowColor;

        // ドロップシャドウ不透明度(LocalProperty)
        private double _BorderShadowOpacity;

        // ドロップシャドウぼかし半径(LocalProperty)
        private double _BorderShadowBlurRadius;

        //　表示距離が長い場合は拡大する表示フラグ
        private bool _EnlargeEnabled;

        //　元写真の横幅
        private double _OriginalWidth;

        //　元写真の高さ
        private double _OriginalHeight;
        
        //　拡大率
        private double _EnlargeScale;

        //　拡大アニメーション時間ミリ秒
        private int _EnlargeAnimationDuration;

        //　画像ＩＤ
        private int _PictureID;

        //　画像名称
        private string _PictureName;

        //　ページＩＤ
        private int _PageID;

        //　写真ファイル名
        private string _PictureFileName;

        //　トランジションＩＤ
        private int _TransitionID;

        //　枠線色
        private Color _BorderColor;

        //　枠線幅
        private int _BorderThickness;

        //　枠線角丸
        private double _CornerRadius;

        //----------------------------------------------
        //　画像ＩＤ
        //----------------------------------------------
        [Category]
        public int PictureID
        {
            // The identifying values (ID, name, page ID, file name, transition ID) raise no
            // PropertyChanged, so bound views see changes only when they read again.
            get { return this._PictureID; }
            set { _PictureID = value; }
        }
        //----------------------------------------------
        //　画像名称
        //----------------------------------------------
        [Category]
        public string PictureName
        {
            get { return this._PictureName; }
            set { _PictureName = value;}
        }
        //----------------------------------------------
        //　ページＩＤ
        //----------------------------------------------
        [Category]
        public int PageID
        {
            get { return this._PageID; }
            set { _PageID = value; }
        }

        //----------------------------------------------
        //　写真ファイル名
        //----------------------------------------------
        [Category]
        public string PictureFileName
        {
            get { return this._PictureFileName; }
            set { _PictureFileName = value; }
        }
        //----------------------------------------------
        //　トランジションＩＤ
        //----------------------------------------------
        [Category]
        public int TransitionID
        {
            get { return this._TransitionID; }
            set { _TransitionID = value; }
        }
        //----------------------------------------------
        //　枠線色
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public string BorderColorString
        {
            get
            {
                // Gives #AARRGGBB text; e.g. a half-transparent blue is "#800000FF".
                return BorderColor.ToString();
            }
            set
            {
                // Accepts hex or named colors; text ColorConverter cannot parse throws before the
                // assignment and leaves BorderColor as it was.
                BorderColor = (Color)(ColorConverter.ConvertFromString(value));
            }
        }

        [CategoryAttribute("Border")]
        public Color BorderColor
        {
            get { return this._BorderColor; }
            set { _BorderColor = value; }
        }
        //----------------------------------------------
        //　枠線幅
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public int BorderThickness
        {
            get { return this._BorderThickness; }
            // Stored as an int, unlike CornerRadius and the shadow sizes, which are doubles, so a
            // fractional thickness cannot be held here.
            set { _BorderThickness = value; }
        }

        //----------------------------------------------
        //　枠線角丸
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public double CornerRadius
        {
            get { return this._CornerRadius; }
            set { _CornerRadius = value; }
        }

        //----------------------------------------------
        //　画像左座標
        //----------------------------------------------
        [CategoryAttribute("Position")]
        public double PictureLeft
        {
            get { return this._PictureLeft; }
            // Position and size setters notify with their own property name on every assignment,
            // even when the value is unchanged. A handler that writes the same property back is
            // therefore notified again.
            set { _PictureLeft = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PictureLeft")); }
        }
        //----------------------------------------------
        //　画像上座標
        //----------------------------------------------
        [CategoryAttribute("Position")]
        public double PictureTop
        {
            get { return this._PictureTop; }
            set { _PictureTop = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PictureTop")); }
        }
        //----------------------------------------------
        //　画像幅
        //----------------------------------------------
        [CategoryAttribute("Position")]
        public double PictureWidth
        {
            get { return this._PictureWidth; }
            set { _PictureWidth = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PictureWidth")); }
        }
        //----------------------------------------------
        //　画像高さ
        //----------------------------------------------
        [CategoryAttribute("Position")]
        public double PictureHeight
        {
            get { return this._PictureHeight; }
            set { _PictureHeight = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("PictureHeight")); }
        }
        //----------------------------------------------
        //　フレーム角度
        //----------------------------------------------
        [CategoryAttribute("Position")]
        public double Angle
        {
            get { return this._Angle; }
            // Angle notifies like the position and size setters; the border and shadow setters
            // below do not.
            set { _Angle = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("Angle")); }
        }
        //----------------------------------------------
        //　ドロップシャドウ表示フラグ
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public bool BorderShadowEnabled
        {
            get { return this._BorderShadowEnabled; }
            // Setting the flag raises no change for BorderShadowEnabledString either, so a grid
            // column showing that text keeps its old label until it reads again.
            set { _BorderShadowEnabled = value; }
        }
        //----------------------------------------------
        //　ドロシャド表示(DataGrid表示用)
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public string BorderShadowEnabledString
        {
            get
            {
                // Maps the flag to a Const label for display; e.g. after BorderShadowEnabled =
                // true this returns Const.True.
                if (BorderShadowEnabled)
                {
                    return Const.True;
                }
                else
                {
                    return Const.False;
                }
            }
            // Assignments are discarded: text written here never reaches BorderShadowEnabled,
            // which changes only through its own setter.
            set
            {
            }
        }
        //----------------------------------------------
        //　ドロップシャドウ奥行き
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public double BorderShadowDepth
        {
            get { return this._BorderShadowDepth; }
            set { _BorderShadowDepth = value; }
        }
        //----------------------------------------------
        //　ドロップシャドウ角度(光源)
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public double BorderShadowDirection
        {
            get { return this._BorderShadowDirection; }
            set { _BorderShadowDirection = value; }
        }
        //----------------------------------------------
        //　ドロップシャドウ色
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public string BorderShadowColorString
        {
            get
            {
                return BorderShadowColor.ToString();
            }
            set
            {
                // Same hex round trip as BorderColorString. The color's own alpha channel and
                // BorderShadowOpacity are stored independently of each other.
                BorderShadowColor = (Color)(ColorConverter.ConvertFromString(value));
            }
        }

        [CategoryAttribute("Border")]
        public Color BorderShadowColor
        {
            get { return this._BorderShadowColor; }
            set { _BorderShadowColor = value; }
        }
        //----------------------------------------------
        //　ドロシャド不透明度
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public double BorderShadowOpacity
        {
            get { return this._BorderShadowOpacity; }
            set { _BorderShadowOpacity = value; }
        }
        //----------------------------------------------
        //　ドロシャドぼかし半径
        //----------------------------------------------
        [CategoryAttribute("Border")]
        public double BorderShadowBlurRadius
        {
            get { return this._BorderShadowBlurRadius; }
            set { _BorderShadowBlurRadius = value; }
        }
        //----------------------------------------------
        //　表示距離が長い場合は拡大する表示フラグ
        //----------------------------------------------
        [CategoryAttribute("Enlarge")]
        public bool EnlargeEnabled
        {
            get { return this._EnlargeEnabled; }
            // Notifies, unlike EnlargeScale and EnlargeAnimationDuration, so a view can follow the
            // flag but not scale or duration changes made in code.
            set { _EnlargeEnabled = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("EnlargeEnabled")); }
        }
        //----------------------------------------------
        //　元写真の横幅
        //----------------------------------------------
        [CategoryAttribute("Picture Information")]
        public double OriginalWidth
        {
            get { return this._OriginalWidth; }
            // Each of the original-size setters raises only its own name, so a handler that needs
            // both width and height sees them arrive as two separate events.
            set { _OriginalWidth = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("OriginalWidth")); }
        }
        //----------------------------------------------
        //　元写真の高さ
        //----------------------------------------------
        [CategoryAttribute("Picture Information")]
        public double OriginalHeight
        {
            get { return this._OriginalHeight; }
            set { _OriginalHeight = value; if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("OriginalHeight")); }
        }
        //----------------------------------------------
        //　拡大率
        //----------------------------------------------
        [CategoryAttribute("Enlarge")]
        public double EnlargeScale
        {
            get { return this._EnlargeScale; }
            // No notification, and no check that the scale is positive or nonzero.
            set { _EnlargeScale = value; }
        }
        //----------------------------------------------
        //　拡大アニメーション時間ミリ秒
        //----------------------------------------------
        [CategoryAttribute("Enlarge")]
        public int EnlargeAnimationDuration
        {
            get { return this._EnlargeAnimationDuration; }
            set { _EnlargeAnimationDuration = value; }
        }

        /// <summary>
        /// Raised by the setters of PictureLeft, PictureTop, PictureWidth, PictureHeight, Angle,
        /// EnlargeEnabled, OriginalWidth and OriginalHeight, each event naming the property that
        /// changed. The null check before each raise means no handler is required.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }   

}
