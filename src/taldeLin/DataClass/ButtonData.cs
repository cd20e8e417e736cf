/*
 * Holds the editable settings of one button on a page: its identity, whether it is a link or a
 * module, the page it leads to, text and shadow styling, background, border, and position and
 * rotation. Enum and Color values are paired with string properties that convert in both
 * directions. Enum text is both produced and matched through LicenseManager2.DecryptStringAt, so
 * each pair of helpers must use the same indices. Setting LinkToPageID looks up the target page
 * through PageRecord and caches its name, and setting ButtonType decides whether that name is
 * read-only. Seven setters raise PropertyChanged, while the rest just store their value.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Media;
using Pages;

namespace taldeLin.DataClass
{
    /// <summary>
    /// Most properties are a getter and setter over a private field with no validation or
    /// notification. A binding to anything other than the seven notifying properties sees a new
    /// value only when it reads the property again.
    /// </summary>
    public class ButtonData : IDisposable, INotifyPropertyChanged
    {
        #region IDisposable Support
        /// <summary>
        /// Освободить память!
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            
        }
        #endregion

        #region Приватные/Служебные методы и функции!
        /// <summary>
        /// Получить тип компонента в виде строки
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetButtonTypeString()
        {
            // Starts empty, so any enum value other than Link or Module, such as one cast from an
            // unlisted integer, comes back as an empty string.
            string Res = "";
            switch (ButtonType)
            {
                case ButtonTypes.Link:
                    // These indices must match the ones in GetButtonTypeValue, because that is
                    // what lets ButtonTypeString round-trip. Link produces the text at 136706, and
                    // that same text maps back to Link.
                    Res = Localization.LicenseManager2.DecryptStringAt(136706); break;
                case ButtonTypes.Module:
                    Res = Localization.LicenseManager2.DecryptStringAt(136732); break;
            }
            return Res;
        }

        /// <summary>
        /// Получить тип компонента как значение
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ButtonTypes GetButtonTypeValue(string SType)
        {
            // Link is the fallback, so any text that matches neither string becomes Link. That
            // includes null and an empty string.
            ButtonTypes Res = ButtonTypes.Link;
            // Both comparisons always run rather than stopping at the first match. If the two
            // decrypted strings were ever equal, the later Module check would win.
            if (SType == Localization.LicenseManager2.DecryptStringAt(136706)) { Res = ButtonTypes.Link; }
            if (SType == Localization.LicenseManager2.DecryptStringAt(136732)) { Res = ButtonTypes.Module; }
            return Res;
        }

        /// <summary>
        /// Получить тип фона в виде строки
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetElementBackModeString()
        {
            // Same pattern as GetButtonTypeString: an enum value outside the three listed cases
            // leaves the result empty.
            string Res = "";
            switch (BackMode)
            {
                case ElementBackModes.SingleColor:
                    // Each index here is reused in GetElementBackModeValue. Changing one side
                    // without the other would break the BackModeString round-trip.
                    Res = Localization.LicenseManager2.DecryptStringAt(75538); break;
                case ElementBackModes.GradientColor:
                    Res = Localization.LicenseManager2.DecryptStringAt(75564); break;
                case ElementBackModes.Picture:
                    Res = Localization.LicenseManager2.DecryptStringAt(68724); break;
            }
            return Res;
        }

        /// <summary>
        /// Получить тип фона как значение
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private ElementBackModes GetElementBackModeValue(string SType)
        {
            // SingleColor is the fallback for text that matches none of the three strings. For
            // example, an unknown mode name read from storage silently becomes a single-colour
            // fill.
            ElementBackModes Res = ElementBackModes.SingleColor;
            if (SType == Localization.LicenseManager2.DecryptStringAt(75538)) { Res = ElementBackModes.SingleColor; }
            if (SType == Localization.LicenseManager2.DecryptStringAt(75564)) { Res = ElementBackModes.GradientColor; }
            // The checks run in order without else, so when more than one string matches, the last
            // matching check decides the result.
            if (SType == Localization.LicenseManager2.DecryptStringAt(68724)) { Res = ElementBackModes.Picture; }
            return Res;
        }
        #endregion

        #region Открытые свойства!
        /// <summary>
        /// Идентификатор компонента
        /// </summary>
        [CategoryAttribute()]
        public int ButtonID { get { return _ButtonID; } set { _ButtonID = value; } } int _ButtonID;

        /// <summary>
        /// Имя компонента
        /// </summary>
        [CategoryAttribute()]
        public string ButtonName { get { return _ButtonName; } set { _ButtonName = value; } } string _ButtonName;

        /// <summary>
        /// Идентификатор страницы
        /// </summary>
        [CategoryAttribute()]
        public int PageID { get { return _PageID; } set { _PageID = value; } } int _PageID;

        /// <summary>
        /// Тип компонента
        /// </summary>
        [CategoryAttribute()]
        public ButtonTypes ButtonType
        {
            get { return _ButtonType; }
            // Every assignment, even one that repeats the current type, goes through
            // IsLinkToPageNameReadOnly's setter and so raises PropertyChanged for it. Link makes
            // the page name editable, and any other value, Module included, locks it.
            // ButtonTypeString's setter reaches this code too.
            set { _ButtonType = value; if (_ButtonType == ButtonTypes.Link) { IsLinkToPageNameReadOnly = false; } else { IsLinkToPageNameReadOnly = true; } }
        }
        /// <summary>
        /// The constructor does not go through the setter. Until ButtonType is assigned, the field
        /// holds default(ButtonTypes) and IsLinkToPageNameReadOnly stays false whatever that
        /// default is.
        /// </summary>
        ButtonTypes _ButtonType;
        

        /// <summary>
        /// Тип компонента как строка!
        /// </summary>
        [CategoryAttribute()]
        public string ButtonTypeString { get { return GetButtonTypeString(); } set { ButtonType = GetButtonTypeValue(value); } } 

        /// <summary>
        /// Идентифкатор страницы к которой осуществляется переход!
        /// </summary>
        [CategoryAttribute()]
        public int LinkToPageID {
            get { return _LinkToPageID; }
            set
            {
                // Stored before the lookup, so the ID is kept even when no page with it exists.
                _LinkToPageID = value;
                // Cleared first so a missing page leaves an empty name instead of the previous
                // target's name. For example, setting 5 and then an ID with no page gives "".
                // Writing the field rather than LinkToPageName means no PropertyChanged is raised
                // for the name change.
                _LinkToPageName = "";

                // A fresh PageRecord is created on every assignment. Setting the same ID twice
                // runs the query twice.
                PageRecord Conn = new PageRecord();
                Conn.QueryByPageId(_LinkToPageID);
                // Only when LoadPage reports a row is PageName copied; otherwise the name stays
                // empty.
                if(Conn.LoadPage())
                {
                    _LinkToPageName = Conn.PageName;
                }
                // The reader is closed whether or not a page was found, so a failed lookup still
                // releases it. An exception thrown by QueryByPageId or LoadPage would skip this call.
                Conn.CloseReader();
            }
        }
        int _LinkToPageID;

        /// <summary>
        /// Имя страницы к которой осуществляется переход!
        /// </summary>
        [CategoryAttribute()]
        public string LinkToPageName
        {
            get { return _LinkToPageName; }
            set
            {
                // Stored as given. A name set directly is not tied back to LinkToPageID, so the
                // two can disagree until the ID is assigned again.
                _LinkToPageName = value;
                // Fires on every assignment, even when the value is unchanged. The property name
                // it reports comes from DecryptStringAt rather than a literal.
                if ((PropertyChanged != null))
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(112570)));
                }
            }
        }
        string _LinkToPageName;

        /// <summary>
        /// Имя модуля!
        /// </summary>
        [CategoryAttribute()]
        public string ModuleName { get { return _ModuleName; } set { _ModuleName = value; } } string _ModuleName;

        /// <summary>
        /// Только чтение для LinkToPage что бы небыло конфликтов
        /// </summary>
        [CategoryAttribute()]
        public bool IsLinkToPageNameReadOnly {
            get { return _IsLinkToPageNameReadOnly; }
            set
            {
                // Written both by callers and by the ButtonType setter, so a value assigned
                // directly here is replaced on the next ButtonType assignment.
                _IsLinkToPageNameReadOnly = value;
                if ((PropertyChanged != null))
                {
                    PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(136804)));
                }
            }
        }
        bool _IsLinkToPageNameReadOnly;

        /// <summary>
        /// Переход при нажатии
        /// </summary>
        [CategoryAttribute()]
        public int TransitionID { get { return _TransitionID; } set { _TransitionID = value; } } int _TransitionID;

        /// <summary>
        /// Компонент доступен!
        /// </summary>
        [CategoryAttribute()]
        public bool Enabled { get { return _Enabled; } set { _Enabled = value; } } bool _Enabled;

        /// <summary>
        /// Текст на кнопке
        /// </summary>
        [CategoryAttribute("Text")]
        public string Text { get { return _Text; } set { _Text = value; } } string _Text;

        /// <summary>
        /// Цвет текста в виде строки!
        /// </summary>
        [CategoryAttribute("Text")]
        public string TextColorString
        {
            // Color.ToString yields text that ColorConverter accepts, so reading this property and
            // writing it back gives the same colour.
            get { return TextColor.ToString(); }
            // Text that ColorConverter cannot parse makes it throw before the assignment, so
            // TextColor keeps its previous value.
            set { TextColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет текста
        /// </summary>
        [CategoryAttribute("Text")]
        public Color TextColor { get { return _TextColor; } set { _TextColor = value; } } Color _TextColor;

        /// <summary>
        /// Имя шрифта
        /// </summary>
        [CategoryAttribute("Text")]
        public string FontName { get { return _FontFamilyName == null ? null : _FontFamilyName.Source; } set { _FontFamilyName = new System.Windows.Media.FontFamily(value); } }

        /// <summary>
        /// Имя шрифта
        /// </summary>
        [CategoryAttribute("Text")]
        public FontFamily FontFamilyName { get { return _FontFamilyName; } set { _FontFamilyName = value; } } FontFamily _FontFamilyName;

        /// <summary>
        /// Размер шрифта
        /// </summary>
        [CategoryAttribute("Text")]
        public double FontSize { get { return _FontSize; } set { if (value <= 0) { value = 1; } if (value >= 10000) { value = 10000; } _FontSize = value; } } double _FontSize;

        /// <summary>
        /// Текст - курсивом?
        /// </summary>
        [CategoryAttribute("Text")]
        public bool FontItalic { get { return _FontItalic; } set { _FontItalic = value; } } bool _FontItalic;

        /// <summary>
        /// Текст - полужирный
        /// </summary>
        [CategoryAttribute("Text")]
        public bool FontBold { get { return _FontBold; } set { _FontBold = value; } } bool _FontBold;

        /// <summary>
        /// Текст имеет тень
        /// </summary>
        [CategoryAttribute("Text")]
        public bool TextShadowEnabled { get { return _TextShadowEnabled; } set { _TextShadowEnabled = value; } } bool _TextShadowEnabled;

        /// <summary>
        /// Текст имеет тень (Доступно для чтения, не используйте для записи, используйте TextShadowEnabled)
        /// </summary>
        [CategoryAttribute("Text")]
        public string TextShadowEnabledString
        {
            // Picks one of two decrypted strings depending on TextShadowEnabled.
            // BorderShadowEnabledString uses the same two indices, so both flags read alike.
            get { if (TextShadowEnabled) { return Localization.LicenseManager2.DecryptStringAt(75596); } else { return Localization.LicenseManager2.DecryptStringAt(75612); } }
            set { }
        }

        /// <summary>
        /// Глубина тени
        /// </summary>
        [CategoryAttribute("Text")]
        public double TextShadowDepth { get { return _TextShadowDepth; } set { _TextShadowDepth = value; } } double _TextShadowDepth;

        /// <summary>
        /// Направление тени
        /// </summary>
        [CategoryAttribute("Text")]
        public double TextShadowDirection { get { return _TextShadowDirection; } set { _TextShadowDirection = value; } } double _TextShadowDirection;

        /// <summary>
        /// Цвет тени в виде строки!
        /// </summary>
        [CategoryAttribute("Text")]
        public string TextShadowColorString
        {
            // Mirrors TextShadowColor as text. Because the getter reads the Color property, the
            // string always reflects the last colour set by either route.
            get { return TextShadowColor.ToString(); }
            // Parsing happens before the assignment, so bad text leaves the shadow colour as it
            // was.
            set { TextShadowColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет тени
        /// </summary>
        [CategoryAttribute("Text")]
        public Color TextShadowColor { get { return _TextShadowColor; } set { _TextShadowColor = value; } } Color _TextShadowColor;

        /// <summary>
        /// Непрозрачность тени
        /// </summary>
        [CategoryAttribute("Text")]
        public double TextShadowOpacity { get { return _TextShadowOpacity; } set { _TextShadowOpacity = value; } } double _TextShadowOpacity;

        /// <summary>
        /// Размытие тени
        /// </summary>
        [CategoryAttribute("Text")]
        public double TextShadowBlurRadius { get { return _TextShadowBlurRadius; } set { _TextShadowBlurRadius = value; } } double _TextShadowBlurRadius;

        /// <summary>
        /// Тип заливки фона
        /// </summary>
        [CategoryAttribute("Background")]
        public ElementBackModes BackMode { get { return _BackMode; } set { _BackMode = value; } } ElementBackModes _BackMode;

        /// <summary>
        /// Тип заливки фона (Как строка)
        /// </summary>
        [CategoryAttribute("Background")]
        public string BackModeString { get { return GetElementBackModeString(); } set { BackMode = GetElementBackModeValue(value); } } 

        /// <summary>
        /// Цвет фона в виде строки!
        /// </summary>
        [CategoryAttribute("Background")]
        public string BackColorString
        {
            // Unset colours, here and in the other colour pairs, are default(Color), and the
            // string getter reports that value as text.
            get { return BackColor.ToString(); }
            // Sets BackColor through its property, which does no validation of its own. Any text
            // ColorConverter parses is accepted, whatever BackMode is.
            set { BackColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет фона
        /// </summary>
        [CategoryAttribute("Background")]
        public Color BackColor { get { return _BackColor; } set { _BackColor = value; } } Color _BackColor;

        /// <summary>
        /// Цвет градента первый в виде строки!
        /// </summary>
        [CategoryAttribute("Background")]
        public string GradientColorString1
        {
            // First gradient stop as text; the same conversion pair as BackColorString.
            get { return GradientColor1.ToString(); }
            // A failed parse throws without touching GradientColor1.
            set { GradientColor1 = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет градиента
        /// </summary>
        [CategoryAttribute("Background")]
        public Color GradientColor1 { get { return _GradientColor1; } set { _GradientColor1 = value; } } Color _GradientColor1;
        

        /// <summary>
        /// Цвет градента второй в виде строки!
        /// </summary>
        [CategoryAttribute("Background")]
        public string GradientColorString2
        {
            // Second gradient stop as text, independent of GradientColorString1.
            get { return GradientColor2.ToString(); }
            // A failed parse throws and leaves GradientColor2 unchanged.
            set { GradientColor2 = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет градиента
        /// </summary>
        [CategoryAttribute("Background")]
        public Color GradientColor2 { get { return _GradientColor2; } set { _GradientColor2 = value; } } Color _GradientColor2;

        /// <summary>
        /// Имя файла изображения
        /// </summary>
        [CategoryAttribute("Background")]
        public string PictureFileName { get { return _PictureFileName; } set { _PictureFileName = value; } } string _PictureFileName;

        /// <summary>
        /// Цвет границы в виде строки!
        /// </summary>
        [CategoryAttribute("Border")]
        public string BorderColorString
        {
            // Border colour as text. Like the other colour strings, it is computed on each read
            // rather than stored.
            get { return BorderColor.ToString(); }
            // Invalid text throws from ColorConverter and BorderColor keeps its old value.
            set { BorderColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет границы
        /// </summary>
        [CategoryAttribute("Border")]
        public Color BorderColor { get { return _BorderColor; } set { _BorderColor = value; } }
        /// <summary>
        /// No notification is raised when the border colour changes.
        /// </summary>
        Color _BorderColor;

        /// <summary>
        /// Толщина границы
        /// </summary>
        [CategoryAttribute("Border")]
        public int BorderThickness { get { return _BorderThickness; } set { _BorderThickness = value; } } int _BorderThickness;

        /// <summary>
        /// Радиус закругления границы
        /// </summary>
        [CategoryAttribute("Border")]
        public double CornerRadius { get { return _CornerRadius; } set { _CornerRadius = value; } } double _CornerRadius;

        /// <summary>
        /// Граница с тенью!
        /// </summary>
        [CategoryAttribute("Border")]
        public bool BorderShadowEnabled { get { return _BorderShadowEnabled; } set { _BorderShadowEnabled = value; } } bool _BorderShadowEnabled;

        /// <summary>
        /// Граница с тенью! (Доступно для чтения, не используйте для записи, используйте BorderShadowEnabled)
        /// </summary>
        [CategoryAttribute("Border")]
        public string BorderShadowEnabledString
        {
            // Same two strings and the same choice as TextShadowEnabledString, keyed on
            // BorderShadowEnabled instead.
            get { if (BorderShadowEnabled) { return Localization.LicenseManager2.DecryptStringAt(75596); } else { return Localization.LicenseManager2.DecryptStringAt(75612); } }
            set { }
        }

        /// <summary>
        /// Глубина тени
        /// </summary>
        [CategoryAttribute("Border")]
        public double BorderShadowDepth { get { return _BorderShadowDepth; } set { _BorderShadowDepth = value; } } double _BorderShadowDepth;

        /// <summary>
        /// Направление тени
        /// </summary>
        [CategoryAttribute("Border")]
        public double BorderShadowDirection { get { return _BorderShadowDirection; } set { _BorderShadowDirection = value; } } double _BorderShadowDirection;

        /// <summary>
        /// Цвет тени в виде строки!
        /// </summary>
        [CategoryAttribute("Border")]
        public string BorderShadowColorString
        {
            // Border shadow colour as text, computed from BorderShadowColor on each read.
            get { return BorderShadowColor.ToString(); }
            // Parse failure throws before BorderShadowColor is written.
            set { BorderShadowColor = (Color)ColorConverter.ConvertFromString(value); }
        }

        /// <summary>
        /// Цвет тени
        /// </summary>
        [CategoryAttribute("Border")]
        public Color BorderShadowColor { get { return _BorderShadowColor; } set { _BorderShadowColor = value; } } Color _BorderShadowColor;

        /// <summary>
        /// Непрозрачность тени
        /// </summary>
        [CategoryAttribute("Border")]
        public double BorderShadowOpacity { get { return _BorderShadowOpacity; } set { _BorderShadowOpacity = value; } } double _BorderShadowOpacity;

        /// <summary>
        /// Размытие тени
        /// </summary>
        [CategoryAttribute("Border")]
        public double BorderShadowBlurRadius { get { return _BorderShadowBlurRadius; } set { _BorderShadowBlurRadius = value; } } double _BorderShadowBlurRadius;

        /// <summary>
        /// Расположение против горизонтали в пикселях!
        /// </summary>
        [CategoryAttribute("Position")]
        public double ButtonLeft { get { return _ButtonLeft; } set { _ButtonLeft = value; if ((PropertyChanged != null)) { PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(1828))); } } } double _ButtonLeft;

        /// <summary>
        /// Расположение против вертикали в пикселях!
        /// </summary>
        [CategoryAttribute("Position")]
        public double ButtonTop { get { return _ButtonTop; } set { _ButtonTop = value; if ((PropertyChanged != null)) { PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(1852))); } } } double _ButtonTop;

        /// <summary>
        /// Ширина в пикселях!
        /// </summary>
        [CategoryAttribute("Position")]
        public double ButtonWidth { get { return _ButtonWidth; } set { _ButtonWidth = value; if ((PropertyChanged != null)) { PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(1874))); } } } double _ButtonWidth;

        /// <summary>
        /// Высота в пикселях!
        /// </summary>
        [CategoryAttribute("Position")]
        public double ButtonHeight { get { return _ButtonHeight; } set { _ButtonHeight = value; if ((PropertyChanged != null)) { PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(1900))); } } } double _ButtonHeight;

        /// <summary>
        /// Угол в градусах!
        /// </summary>
        [CategoryAttribute("Position")]
        public double Angle { get { return _Angle; } set { _Angle = value; if ((PropertyChanged != null)) { PropertyChanged.Invoke(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(1928))); } } } double _Angle;
        #endregion

        #region Открытые события!
        /// <summary>
        /// Raised only by the setters of LinkToPageName, IsLinkToPageNameReadOnly, ButtonLeft,
        /// ButtonTop, ButtonWidth, ButtonHeight and Angle. Each raise passes a name from
        /// DecryptStringAt and fires even if the value did not change. The null check before Invoke
        /// means assignments are harmless when nobody has subscribed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Конструкторы, деструкторы
        /// <summary>
        /// Конструктор!
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ButtonData()
        {
            // Written to the field directly. The FontSize setter clamps to the range 1 to 10000,
            // so 0 or -5 becomes 1 and 20000 becomes 10000, and 12 already lies inside that range.
            // NaN passes both comparisons unclamped.
            _FontSize = 12;
            // Starts empty so LinkToPageName reads "" instead of null before any lookup or
            // assignment. Other strings, such as ButtonName, Text, ModuleName and PictureFileName,
            // stay null, and Enabled starts false.
            _LinkToPageName = "";
        }
        #endregion
    }
}
