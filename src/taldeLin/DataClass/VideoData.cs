/*
 * Holds the settings of one video element: its ids, file name, looping flag and player, its layout
 * on the page, its border and shadow styling, and facts about the source video. Only the layout
 * setters (left, top, width, height, angle) and the original width, height and duration setters
 * raise PropertyChanged, so a bound view follows those values; the other setters just store. Each
 * colour lives in one Color field that is exposed both as a Color and as a string, so writing
 * either form changes the other. The Category attributes from System.ComponentModel group the
 * properties by name for tools that read CategoryAttribute.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;
using System.Windows.Media.Animation;
namespace taldeLin.DataClass
{ 
    /// <summary>
    /// Implements INotifyPropertyChanged so bindings can watch the layout and video-information
    /// properties; the string passed with each notification must match the property name exactly or
    /// bound targets won't refresh.
    /// </summary>
    public class VideoData:IDisposable, INotifyPropertyChanged
    {
        private int _videoID;
        /// <summary>
        /// A bare Category attribute places the property in the default group, unlike the named
        /// "Position", "Border" and "Video Information" groups below.
        /// </summary>
        [Category]
        public int VideoID
        {
            get { return _videoID; }
            set { _videoID = value; }
        }

        private string _videoName;
        [Category]
        public string VideoName
        {
            get { return _videoName; }
            set { _videoName = value; }
        }

        private int _PageID;
        [Category]
        public int PageID
        {
            get { return _PageID; }
            set { _PageID = value; }
        }

        private string _videoFileName;
        [Category]
        public string VideoFileName
        {
            get { return _videoFileName; }
            set {_videoFileName = value;}
        }

        private bool _loopPlay;
        [Category]
        public bool LoopPlay
        {
            get { return _loopPlay; }
            set { _loopPlay = value; }
        }

        /// <summary>
        /// Stores whatever MediaPlayer the caller assigns; nothing shown here creates, opens or
        /// plays it.
        /// </summary>
        private MediaPlayer _videoPlayer;
        [Category]
        public MediaPlayer VideoPlayer
        {
            get { return _videoPlayer; }
            set { _videoPlayer = value; }
        }

        private double _videoLeft;
        /// <summary>
        /// 视频组件左边距，单位 dp
        /// </summary>
        [Category("Position")]
        public double VideoLeft
        {
            get { return _videoLeft; }
            // The event fires on every assignment, even when the new value equals the old one, so
            // handlers may run repeatedly during a drag or resize.
            set {
                _videoLeft = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("VideoLeft"));
                }
            }
        }

        private double _videoTop;
        /// <summary>
        /// 视频顶部边距，单位 dp
        /// </summary>
        [Category("Position")]
        public double VideoTop
        {
            get { return _videoTop; }
            set
            {
                _videoTop = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("VideoTop"));
                }
            }
        }

        private double _videoWidth;
        /// <summary>
        /// 视频宽度，单位 dp
        /// </summary>
        [Category("Position")]
        public double VideoWidth
        {
            get { return _videoWidth; }
            set
            {
                _videoWidth = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("VideoWidth"));
                }
            }
        }

        private double _videoHeight;
        /// <summary>
        /// 视频高度，单位 dp
        /// </summary>
        [Category("Position")]
        public double VideoHeight
        {
            get { return _videoHeight; }
            set
            {
                _videoHeight = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("VideoHeight"));
                }
            }
        }

        private double _angle;
        /// <summary>
        /// 视频组件的旋转角度
        /// </summary>
        [Category("Position")]
        public double Angle
        {
            get { return _angle; }
            set
            {
                _angle = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Angle"));
                }
            }
        }

        private int _TransitionID;
        [Category]
        public int TransitionID
        {
            get { return _TransitionID; }
            set { _TransitionID = value; }
        }

        /// <summary>
        /// Border and shadow setters raise no PropertyChanged, so a view bound to them only sees
        /// the new value when it reads the property again.
        /// </summary>
        private int _borderThickness;
        /// <summary>
        /// 边框宽度，单位dp
        /// </summary>
        [Category("Border")]
        public int BorderThickness
        {
            get { return _borderThickness; }
            set { _borderThickness = value; }
        }

        private Color _borderColor;
        /// <summary>
        /// 边框颜色
        /// </summary>
        [Category("Border")]
        public string BorderColorString
        {
            // Color.ToString gives the "#AARRGGBB" form, e.g. opaque red as "#FFFF0000", which
            // ConvertFromString reads back into the same colour; a string the converter cannot
            // parse makes the setter throw and leaves the field unchanged.
            get { return _borderColor.ToString(); }
            set { _borderColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        [Category("Border")]
        public Color BorderColor
        {
            // Shares _borderColor with BorderColorString, so there is one stored colour behind
            // both properties.
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// 边框圆角，单位dp
        /// </summary>
        private double _cornerRadius;
        [Category("Border")]
        public double CornerRadius
        {
            get { return _cornerRadius; }
            set { _cornerRadius = value; }
        }

        private bool _borderShadowEnabled;
        /// <summary>
        /// 组件边框阴影的开关
        /// </summary>
        [Category("Border")]
        public bool BorderShadowEnabled
        {
            get { return _borderShadowEnabled; }
            set { _borderShadowEnabled = value; }
        }

        [Category("Border")]
        public string BorderShadowEnabledString
        {
            get
            {
                // Yields lowercase "true" or "false", not the "True" or "False" that bool.ToString
                // returns.
                if (BorderShadowEnabled) return "true";
                else return "false";
            }
            set
            {
                
            }
        }

        private double _borderShadowDepth;
        /// <summary>
        /// 阴影深度
        /// </summary>
        [Category("Border")]
        public double BorderShadowDepth
        {
            get { return _borderShadowDepth; }
            set { _borderShadowDepth = value; }
        }

        private double _borderShadowDirection;
        /// <summary>
        /// 阴影的旋转角度
        /// </summary>
        [Category("Border")]
        public double BorderShadowDirection
        {
            get { return _borderShadowDirection; }
            set { _borderShadowDirection = value; }
        }

        [Category("Border")]
        public string BorderShadowColorString
        {
            get { return _borderShadowColor.ToString(); }
            // Reads and writes the same _borderShadowColor field as BorderShadowColor below, using
            // the same "#AARRGGBB" round trip and throwing on an unparsable string.
            set { _borderShadowColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        private Color _borderShadowColor;
        /// <summary>
        /// 阴影的颜色
        /// </summary>
        [Category("Border")]
        public Color BorderShadowColor
        {
            get { return _borderShadowColor; }
            set { _borderShadowColor = value; }
        }

        private double _borderShadowOpacity;
        /// <summary>
        /// 阴影的透明度
        /// </summary>
        [Category("Border")]
        public double BorderShadowOpacity
        {
            get { return _borderShadowOpacity; }
            set { _borderShadowOpacity = value; }
        }

        private double _borderShadowBlurRadius;
        /// <summary>
        /// 阴影的模糊范围
        /// </summary>
        [Category("Border")]
        public double BorderShadowBlurRadius
        {
            get { return _borderShadowBlurRadius; }
            set { _borderShadowBlurRadius = value; }
        }

        private double _originalWidth;
        /// <summary>
        /// 原始视频宽度
        /// </summary>
        [Category("Video Information")]
        public double OriginalWidth
        {
            get { return _originalWidth; }
            set {
                _originalWidth = value;
                // Original width and height notify so views showing the source video's size update
                // once the media reports it.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OriginalWidth"));
                }
            }
        }
        private double _originalHeight;
        /// <summary>
        /// 原始视频高度
        /// </summary>
        [Category("Video Information")]
        public double OriginalHeight
        {
            get { return _originalHeight; }
            set {
                _originalHeight = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("OriginalHeight"));
                }
            }
        }

        private Duration _originalDuration;
        /// <summary>
        /// 原始视频时长
        /// </summary>
        [Category("Video Information")]
        public Duration OriginalDuration
        {
            get { return _originalDuration; }
            set {
                _originalDuration = value;
                if (PropertyChanged != null)
                {
                    // Notifies under "OriginalDurationString" rather than "OriginalDuration", so
                    // bindings to the formatted text refresh while bindings to the Duration itself
                    // get no notice.
                    PropertyChanged(this, new PropertyChangedEventArgs("OriginalDurationString"));
                }
            }
        }

        [Category("Video Information")]
        public string OriginalDurationString
        {
            get {
                // The custom format prints hours, minutes, seconds and milliseconds, e.g. 1 minute
                // 5.25 seconds gives "00:01:05.250"; hh is the hours part only, so a span of 25
                // hours shows as "01:00:00.000" because the day is dropped. Durations with no
                // TimeSpan, such as Automatic or Forever, fall through to the zero text.
                if (_originalDuration.HasTimeSpan) return _originalDuration.TimeSpan.ToString(@"hh\:mm\:ss\.fff");
                else return "00:00:00.000";
            }
        }

        public VideoData()
        {
            // Starts with an explicit zero-length TimeSpan, so HasTimeSpan is true and
            // OriginalDurationString formats it as "00:00:00.000" before any real duration is set.
            this._originalDuration = new Duration(new TimeSpan(0,0,0));
        }

        /// <summary>
        /// Raised by the notifying setters with the changed property's name; the setters check it
        /// for null first, so raising it with no subscribers does nothing.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public void Dispose()
        {
            
        }
    }
}
