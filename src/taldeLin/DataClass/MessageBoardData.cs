/*
 * Holds every setting of one message board: position, size and angle, ink, background, transition,
 * border and drop shadow, FTP upload and e-mail delivery. Each value lives in a private field with
 * a plain get/set property, and setters store what they are given without any range or format
 * check. The Color properties and BackMode also have string twins that share the same field,
 * converting through Color.ToString, ColorConverter.ConvertFromString, getBackMode and
 * interpretBackMode, so a writer can persist text and a reader can restore the typed value. Only
 * the five position setters plus UploadToFtpServer and SendMail raise PropertyChanged, so
 * listeners see changes to those seven properties alone.
 */
#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Windows.Media;

namespace taldeLin.DataClass
{
    /// <summary>
    /// The data used for MessageBoards in the taldeLin program
    /// </summary>
    public class MessageBoardData : IDisposable, INotifyPropertyChanged
    {
        #region Constructors and Dispose() method
        /// <summary>
        /// The constructor sets nothing, so a new board gets its state only from the field
        /// initializers: blue ink of width 10, a white single-color background, a white-to-black
        /// gradient, a white border of thickness 0, a black shadow with depth 2, direction 315,
        /// opacity 1 and blur 5, and SMTP port 25 with encryption off.
        /// </summary>
        public MessageBoardData()
        {
        }

        /// <summary>
        /// Dispose has an empty body and clears no field, so the object stays fully usable after it
        /// is called, and skipping the call changes nothing.
        /// </summary>
        public void Dispose()
        {
        }
        #endregion Constructors and Dispose() method

        #region Private fields
        /// <summary>
        /// The background mode of the MessageBoard
        /// NONE OF THE FOLLOWING PRIVATE FIELDS SHOULD BE USED, USE THE PUBLISCH PROPERTIES INSTEAD
        /// </summary>
        private ElementBackModes _backMode = ElementBackModes.SingleColor;
        /// <summary>
        /// The size, position and angle fields back the properties that raise PropertyChanged; they
        /// start at 0, so a new board has zero width and height at the origin until its owner sets
        /// them.
        /// </summary>
        private double _messageBoardWidth;
        private double _messageBoardHeight;
        private double _messageBoardTop;
        private double _messageBoardLeft;
        private double _messageBoardAngle;
        /// <summary>
        /// These two flags back UploadToFtpServer and SendMail and both start false, so neither
        /// upload nor mail is requested by default.
        /// </summary>
        private bool _uploadMessageBoardToFtpServer = false;
        private bool _sendMail = false;

        // Used in the DataTable
        private int _messageBoardID;
        /// <summary>
        /// String fields start as empty strings rather than null, so their getters return null only
        /// if a caller assigns null.
        /// </summary>
        private string _messageBoardName = "";
        private int _pageID;
        /// <summary>
        /// These defaults are what InkColorString and InkWidth report for a board whose values were
        /// never set.
        /// </summary>
        private Color _inkColor = Colors.Blue;
        private int _inkWidth = 10;
        /// <summary>
        /// OutputFolder starts empty; nothing here supplies a default folder.
        /// </summary>
        private string _outputFolder = "";
        private Color _backColor = Colors.White;
        private Color _gradientColor1 = Colors.White;
        private Color _gradientColor2 = Colors.Black;
        private string _pictureFileName = "";
        /// <summary>
        /// TransitionID starts at 0 and is stored as a plain number; nothing here checks it against
        /// any list.
        /// </summary>
        private int _transitionID;
        private Color _borderColor = Colors.White;
        /// <summary>
        /// Border thickness is an int while corner radius and padding are doubles; all three start
        /// at 0.
        /// </summary>
        private int _borderThickness;
        private double _cornerRadius;
        private double _borderPadding;
        private bool _borderShadowEnabled;
        /// <summary>
        /// Shadow defaults: depth 2, direction 315, black, fully opaque (1) and blur radius 5;
        /// BorderShadowEnabled starts false, so these are stored but off.
        /// </summary>
        private double _borderShadowDepth = 2;
        private double _borderShadowDirection = 315;
        private Color _borderShadowColor = Colors.Black;
        private double _borderShadowOpacity = 1;
        private double _borderShadowBlurRadius = 5;
        /// <summary>
        /// FTP connection values start empty and are kept as plain strings.
        /// </summary>
        private string _ftpServer = "";
        private string _ftpServerPath = "";
        private string _ftpUser = "";
        private string _ftpPassword = "";
        /// <summary>
        /// Port 25 is the default SMTP port.
        /// </summary>
        private int _smtpPort = 25;
        private bool _smtpUseEncryptedConnection = false;
        /// <summary>
        /// The connection type defaults to Auto and is stored separately from
        /// _smtpUseEncryptedConnection; this class does not tie the two together.
        /// </summary>
        private SmtpEncryptedConnectionTypes _smtpEncryptedConnectionType = SmtpEncryptedConnectionTypes.Auto;
        private string _smtpServer = "";
        private string _smtpUser = "";
        private string _smtpPassword = "";
        private string _fromAddress = "";
        private string _fromName = "";
        private string _toAddress = "";
        private string _toName = "";
        /// <summary>
        /// Default mail subject used until Subject is assigned.
        /// </summary>
        private string _subject = "taldeLin Message Board picture";
        #endregion Private fields

        #region Private methods
        /// <summary>
        /// Turns _backMode into its display text. Only the three listed enum values have a case;
        /// any other value, for example one cast from an integer, falls through and returns the
        /// empty string. Example: GradientColor gives "Gradient color".
        /// </summary>
        private string getBackMode()
        {
            string tmpS = "";
            switch (_backMode)
            {
                case ElementBackModes.SingleColor:
                    tmpS = "Single color";
                    break;
                case ElementBackModes.GradientColor:
                    tmpS = "Gradient color";
                    break;
                case ElementBackModes.Picture:
                    tmpS = "Picture";
                    break;
            }
            return (tmpS);
        }
        /// <summary>
        /// Inverse of getBackMode. The match is exact and case-sensitive, and any text that matches
        /// no case, including "picture", the empty string or null, leaves the SingleColor default
        /// and throws nothing. Example: "Picture" gives Picture, while "Pictures" gives
        /// SingleColor.
        /// </summary>
        private ElementBackModes interpretBackMode(string s)
        {
            ElementBackModes tmp = ElementBackModes.SingleColor;
            switch (s)
            {
                case "Single color":
                    tmp = ElementBackModes.SingleColor;
                    break;
                case "Gradient color":
                    tmp = ElementBackModes.GradientColor;
                    break;
                case "Picture":
                    tmp = ElementBackModes.Picture;
                    break;
            }
            return (tmp);
        }
        #endregion Private methods

        #region Publish Property declarations

        // INFO

        /// <summary>
        /// MessageBoardID (info)
        /// </summary> 
        [Category("Info")]
        public int MessageBoardID
        {
            // ID values are stored as given, with no uniqueness check and no change notification.
            get { return _messageBoardID; }
            set
            {
                _messageBoardID = value;
            }
        }

        /// <summary>
        /// MessageBoardName (info)
        /// </summary> 
        [Category("Info")]
        public string MessageBoardName
        {
            get { return _messageBoardName; }
            set
            {
                // The name is stored as given; assigning null replaces the empty default with
                // null.
                _messageBoardName = value;
            }
        }

        /// <summary>
        /// PageID (info)
        /// </summary> 
        [Category("Info")]
        public int PageID
        {
            get { return _pageID; }
            set
            {
                // PageID is stored as a plain number; nothing here checks that the page exists.
                _pageID = value;
            }
        }

        /// <summary>
        /// InkColorString
        /// </summary>
        [Category("Ink (lines)")]
        public string InkColorString
        {
            get
            {
                // Color.ToString gives the "#AARRGGBB" form, so the default blue returns
                // "#FF0000FF", which the setter below can parse back to the same color.
                return (InkColor.ToString());
            }
            set
            {
                // The setter goes through InkColor instead of the field, so any logic later added
                // to InkColor applies here too. Text that ColorConverter cannot parse makes it
                // throw before InkColor is assigned, leaving the old color in place.
                InkColor = (Color)(System.Windows.Media.ColorConverter.ConvertFromString(value));
            }
        }

        /// <summary>
        /// InkColor
        /// </summary>
        [Category("Ink (lines)")]
        public Color InkColor
        {
            get { return _inkColor; }
            set
            {
                _inkColor = value;
            }
        }

        /// <summary>
        /// InkWidth
        /// </summary>
        [Category("Ink (lines)")]
        public int InkWidth
        {
            get { return _inkWidth; }
            set
            {
                // No range check: 0 or a negative width is stored unchanged.
                _inkWidth = value;
            }
        }

        /// <summary>
        /// OutputFolder
        /// </summary>
        [Category("Ink (lines)")]
        public string OutputFolder
        {
            get
            {
                return (_outputFolder);
            }
            set
            {
                // The folder path is stored as given; its existence is not checked here.
                _outputFolder = value;
            }
        }

        /// <summary>
        /// BackMode
        /// </summary>
        [Category("Background")]
        public ElementBackModes BackMode
        {
            get
            {
                return (_backMode);
            }
            set
            {
                // BackMode and BackModeString write the same field, so whichever is set last wins.
                _backMode = value;
            }
        }
        /// <summary>
        /// BackModeString
        /// Needed for SaveData and LoadData functions. It is needed, because the ElementBackModes is not supported in the InsertData function.
        /// </summary>
        [Category("Background")]
        public string BackModeString
        {
            get
            {
                // Returns the display text from getBackMode, so SingleColor reads back as "Single
                // color".
                return getBackMode();
            }
            set
            {
                // Unrecognized text falls back to SingleColor through interpretBackMode instead of
                // throwing, so a bad stored value quietly resets the mode.
                _backMode = interpretBackMode(value);
            }
        }
        /// <summary>
        /// BackColorString
        /// Needed for SaveData and LoadData functions. It is needed, because the Color is not supported in the InsertData function.
        /// </summary>
        [Category("Background")]
        public string BackColorString
        {
            get
            {
                // White reads back as "#FFFFFFFF"; that text parses to the same color, so a save
                // and load through this pair keeps the value.
                return (BackColor.ToString());
            }
            set
            {
                // Named colors such as "Red" parse as well as hex text, but reading back always
                // yields hex, e.g. "Red" is returned as "#FFFF0000".
                BackColor = (Color)(ColorConverter.ConvertFromString(value));
            }
        }
        /// <summary>
        /// BackColor
        /// </summary>
        [Category("Background")]
        public Color BackColor
        {
            get { return _backColor; }
            set
            {
                _backColor = value;
            }
        }

        /// <summary>
        /// GradientColorString1
        /// Needed for SaveData and LoadData functions. It is needed, because the Color is not supported in the InsertData function.
        /// </summary>
        [Category("Background")]
        public string GradientColorString1
        {
            get
            {
                return (GradientColor1.ToString());
            }
            set
            {
                // Same conversion as BackColorString, applied to the first gradient color; the
                // default white reads back as "#FFFFFFFF".
                GradientColor1 = (Color)(ColorConverter.ConvertFromString(value));
            }
        }
        /// <summary>
        /// GradientColor1
        /// </summary>
        [Category("Background")]
        public Color GradientColor1
        {
            get { return _gradientColor1; }
            set
            {
                _gradientColor1 = value;
            }
        }

        /// <summary>
        /// GradientColorString2
        /// Needed for SaveData and LoadData functions. It is needed, because the Color is not supported in the InsertData function.
        /// </summary>
        [Category("Background")]
        public string GradientColorString2
        {
            get
            {
                return (GradientColor2.ToString());
            }
            set
            {
                // Same conversion for the second gradient color; the default black reads back as
                // "#FF000000".
                GradientColor2 = (Color)(ColorConverter.ConvertFromString(value));
            }
        }
        /// <summary>
        /// GradientColor2
        /// </summary>
        [Category("Background")]
        public Color GradientColor2
        {
            get { return _gradientColor2; }
            set
            {
                _gradientColor2 = value;
            }
        }

        /// <summary>
        /// PictureFileName
        /// </summary>
        [Category("Background")]
        public string PictureFileName
        {
            get
            {
                return (_pictureFileName);
            }
            set
            {
                // The picture path is stored as given; whether the file exists is not checked
                // here.
                _pictureFileName = value;
            }
        }


        /// <summary>
        /// TransitionID
        /// </summary>
        [Category("Transition")]
        public int TransitionID
        {
            get { return _transitionID; }
            set
            {
                // The transition ID is stored unchanged and raises no notification.
                _transitionID = value;
            }
        }

        // BORDER
        /// <summary>
        /// BorderColorString
        /// Needed for SaveData and LoadData functions. It is needed, because the Color is not supported in the InsertData function.
        /// </summary>
        [Category("Border")]
        public string BorderColorString
        {
            get
            {
                return (BorderColor.ToString());
            }
            set
            {
                // Assigns through BorderColor, so the string and typed properties always agree;
                // unparsable text throws and keeps the old color.
                BorderColor = (Color)(ColorConverter.ConvertFromString(value));
            }
        }
        /// <summary>
        /// BorderColor
        /// </summary>
        [Category("Border")]
        public Color BorderColor
        {
            get { return _borderColor; }
            set
            {
                _borderColor = value;
            }
        }

        /// <summary>
        /// BorderThickness
        /// </summary>
        [Category("Border")]
        public int BorderThickness
        {
            get { return _borderThickness; }
            set
            {
                // Thickness is an int, so fractional widths cannot be stored; negative values are
                // accepted unchanged.
                _borderThickness = value;
            }
        }

        /// <summary>
        /// CornerRadius
        /// </summary>
        [Category("Border")]
        public double CornerRadius
        {
            get { return _cornerRadius; }
            set
            {
                // The corner radius is stored without clamping, so negative values are kept.
                _cornerRadius = value;
            }
        }

        /// <summary>
        /// BorderPadding
        /// </summary>
        [Category("Border")]
        public double BorderPadding
        {
            get { return _borderPadding; }
            set
            {
                // The padding is stored as given, with no lower bound.
                _borderPadding = value;
            }
        }

        // Position and size information

        /// <summary>
        /// MessageBoardLeft
        /// </summary>
        [Category("Position")]
        public double MessageBoardLeft
        {
            get { return _messageBoardLeft; }
            set
            {
                _messageBoardLeft = value;
                // The field is written before the event fires, so a handler reading
                // MessageBoardLeft sees the new value. The event fires on every assignment, even
                // when the value is unchanged, and the null check skips it when nobody has
                // subscribed. The name passed is a string literal, so renaming the property means
                // updating it by hand.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("MessageBoardLeft"));
                }
            }
        }

        /// <summary>
        /// MessageBoardTop
        /// </summary>
        [Category("Position")]
        public double MessageBoardTop
        {
            get { return _messageBoardTop; }
            set
            {
                _messageBoardTop = value;
                if (PropertyChanged != null)
                {
                    // Same store-then-notify order as MessageBoardLeft, under the name
                    // "MessageBoardTop".
                    PropertyChanged(this, new PropertyChangedEventArgs("MessageBoardTop"));
                }
            }
        }

        /// <summary>
        /// MessageBoardWidth
        /// </summary>
        [Category("Position")]
        public double MessageBoardWidth
        {
            get { return _messageBoardWidth; }
            set
            {
                _messageBoardWidth = value;
                if (PropertyChanged != null)
                {
                    // The width is not checked for being positive; 0 or a negative value is stored
                    // and still announced.
                    PropertyChanged(this, new PropertyChangedEventArgs("MessageBoardWidth"));
                }
            }
        }

        /// <summary>
        /// MessageBoardHeight
        /// </summary>
        [Category("Position")]
        public double MessageBoardHeight
        {
            get { return _messageBoardHeight; }
            set
            {
                _messageBoardHeight = value;
                if (PropertyChanged != null)
                {
                    // The height follows the same rules as the width: stored unchecked and then
                    // announced.
                    PropertyChanged(this, new PropertyChangedEventArgs("MessageBoardHeight"));
                }
            }
        }

        /// <summary>
        /// Angle
        /// </summary>
        [Category("Position")]
        public double Angle
        {
            get { return _messageBoardAngle; }
            set
            {
                _messageBoardAngle = value;
                if (PropertyChanged != null)
                {
                    // The angle is stored as given with no wrapping, so 370 stays 370 rather than
                    // becoming 10; the event name is "Angle", not the field's name.
                    PropertyChanged(this, new PropertyChangedEventArgs("Angle"));
                }
            }
        }

        // Drop Shadow properties
        /// <summary>
        /// BorderShadowEnabled
        /// </summary>
        [Category("Border")]
        public bool BorderShadowEnabled
        {
            get { return _borderShadowEnabled; }
            set
            {
                // Unlike the position properties, toggling the shadow raises no PropertyChanged.
                _borderShadowEnabled = value;
            }
        }

        [Category("Border")]
        public string BorderShadowEnabledString
        {
            get
            {
                // The getter gives the same text as bool.ToString, "True" or "False", derived from
                // BorderShadowEnabled.
                if (BorderShadowEnabled)
                {
                    return "True";
                }
                return "False";
            }

            set
            {
            }
        }

        /// <summary>
        /// BorderShadowDepth
        /// </summary>
        [Category("Border")]
        public double BorderShadowDepth
        {
            get { return _borderShadowDepth; }
            set
            {
                // The depth is stored unchecked; 0 and negative depths are kept.
                _borderShadowDepth = value;
            }
        }

        /// <summary>
        /// BorderShadowDirection
        /// </summary>
        [Category("Border")]
        public double BorderShadowDirection
        {
            get
            {
                return _borderShadowDirection;
            }
            set
            {
                // The direction is not normalized, so 405 is stored as 405, not 45.
                _borderShadowDirection = value;
            }
        }

        /// <summary>
        /// BorderShadowColorString
        /// Needed for SaveData and LoadData functions. It is needed, because the Color is not supported in the InsertData function.
        /// </summary>
        [Category("Border")]
        public string BorderShadowColorString
        {
            get
            {
                return (BorderShadowColor.ToString());
            }
            set
            {
                // Goes through BorderShadowColor like the other color strings; the default black
                // reads back as "#FF000000".
                BorderShadowColor = (Color)(ColorConverter.ConvertFromString(value));
            }
        }
        /// <summary>
        /// BorderShadowColor
        /// </summary>
        [Category("Border")]
        public Color BorderShadowColor
        {
            get { return _borderShadowColor; }
            set
            {
                _borderShadowColor = value;
            }
        }

        /// <summary>
        /// BorderShadowOpacity
        /// </summary>
        [Category("Border")]
        public double BorderShadowOpacity
        {
            get { return _borderShadowOpacity; }
            set
            {
                // The opacity is not clamped, so values outside 0 to 1 are stored as given.
                _borderShadowOpacity = value;
            }
        }

        /// <summary>
        /// BorderShadowBlurRadius
        /// </summary>
        [Category("Border")]
        public double BorderShadowBlurRadius
        {
            get { return _borderShadowBlurRadius; }
            set
            {
                // The blur radius is stored unchecked, with a default of 5.
                _borderShadowBlurRadius = value;
            }
        }

        /// <summary>
        /// UploadToFtpServer
        /// </summary>
        [Category("Upload")]
        public bool UploadToFtpServer
        {
            get { return _uploadMessageBoardToFtpServer; }
            set
            {
                _uploadMessageBoardToFtpServer = value;
                // One of the two delivery flags that notify listeners; the event fires on every
                // set, even with the same value.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("UploadToFtpServer"));
                }
            }
        }

        [Category("Upload")]
        public string FtpServer
        {
            get { return _ftpServer; }
            set
            {
                // The server text is stored as given, with no format check.
                _ftpServer = value;
            }
        }

        [Category("Upload")]
        public string FtpServerPath
        {
            get { return _ftpServerPath; }
            set
            {
                // The remote path is stored as given, with no check on separators.
                _ftpServerPath = value;
            }
        }

        [Category("Upload")]
        public string FtpUser
        {
            get { return _ftpUser; }
            set
            {
                // The user name is stored as given.
                _ftpUser = value;
            }
        }

        [Category("Upload")]
        public string FtpPassword
        {
            get { return _ftpPassword; }
            set
            {
                // The FTP password is stored as given, like the other connection strings.
                _ftpPassword = value;
            }
        }



        /// <summary>
        /// SendMail
        /// </summary>
        [Category("E-mail")]
        public bool SendMail
        {
            get { return _sendMail; }
            set { _sendMail = value;
                // Notifies under the name "SendMail" after storing, mirroring UploadToFtpServer.
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("SendMail"));
                }
            }
        }
        /// <summary>
        /// SmtpServer
        /// </summary>
        [Category("E-mail")]
        public string SmtpServer
        {
            get { return _smtpServer; }
            set
            {
                // The server name is stored as given.
                _smtpServer = value;
            }
        }

        /// <summary>
        /// SmtpPort
        /// </summary>
        [Category("E-mail")]
        public int SmtpPort
        {
            get { return _smtpPort; }
            set
            {
                // The port is not range-checked, so 0 or values above 65535 are kept.
                _smtpPort = value;
            }
        }

        /// <summary>
        /// SmtpUseEncryptedConnection
        /// </summary>
        [Category("E-mail")]
        public bool SmtpUseEncryptedConnection
        {
            get { return _smtpUseEncryptedConnection; }
            set
            {
                // This flag and SmtpEncryptedConnectionType are set independently; changing one
                // does not change the other.
                _smtpUseEncryptedConnection = value;
            }
        }

        /// <summary>
        /// SmtpEncryptedConnectionType
        /// </summary>
        [Category("E-mail")]
        public SmtpEncryptedConnectionTypes SmtpEncryptedConnectionType
        {
            get { return _smtpEncryptedConnectionType; }
            set
            {
                // The type is kept even while SmtpUseEncryptedConnection is false.
                _smtpEncryptedConnectionType = value;
            }
        }
        /// <summary>
        /// SmtpUser
        /// </summary>
        [Category("E-mail")]
        public string SmtpUser
        {
            get { return _smtpUser; }
            set
            {
                // The SMTP user is stored as given.
                _smtpUser = value;
            }
        }

        /// <summary>
        /// SmtpPassword
        /// </summary>
        [Category("E-mail")]
        public string SmtpPassword
        {
            get { return _smtpPassword; }
            set
            {
                // The SMTP password is stored as given, like the FTP password.
                _smtpPassword = value;
            }
        }

        /// <summary>
        /// FromAddress
        /// </summary>
        [Category("E-mail")]
        public string FromAddress
        {
            get
            {
                return (_fromAddress);
            }
            set
            {
                // The address is stored without any format validation.
                _fromAddress = value;
            }
        }

        /// <summary>
        /// FromName
        /// </summary>
        [Category("E-mail")]
        public string FromName
        {
            get
            {
                return (_fromName);
            }
            set
            {
                // The display name may stay empty; nothing here requires it.
                _fromName = value;
            }
        }

        /// <summary>
        /// ToAddress
        /// </summary>
        [Category("E-mail")]
        public string ToAddress
        {
            get
            {
                return (_toAddress);
            }
            set
            {
                // A single string; nothing here splits or checks several addresses.
                _toAddress = value;
            }
        }

        /// <summary>
        /// ToName
        /// </summary>
        [Category("E-mail")]
        public string ToName
        {
            get
            {
                return (_toName);
            }
            set
            {
                // The recipient name is stored as given.
                _toName = value;
            }
        }

        /// <summary>
        /// Subject
        /// </summary>
        [Category("E-mail")]
        public string Subject
        {
            get
            {
                // Returns the current subject, including null or empty if one was assigned.
                return (_subject);
            }
            set
            {
                // The default subject is "taldeLin Message Board picture". An empty or null value
                // is stored as given.
                _subject = value;
            }
        }
        #endregion Publish Property declarations

        #region EventHandlers
        /// <summary>
        /// A field-like event, null until someone subscribes. It is raised only by the setters of
        /// MessageBoardLeft, MessageBoardTop, MessageBoardWidth, MessageBoardHeight, Angle,
        /// UploadToFtpServer and SendMail, so bindings to any other property will not refresh when
        /// it changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion EventHandlers
    }
}
