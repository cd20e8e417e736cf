namespace taldeLin
{
    // Paths of the picture property grid's rows (ShowPictureProperties) on PictureData. Each
    // names the PictureData property that its row's editor edits (limits as in the other
    // element grids: 0-100 border thickness, 0-360 corner radius, 5-character left/top,
    // 1-3840 width/height, -180..180 angle), and the keys and lists of the grids' combo rows.
    public static class Core
    {
        public const string SelectedImagePath = "PictureFileName";
        public const string SelectedColorPath = "BorderColor";
        public const string OffsetXPath = "CornerRadius";
        public const string OffsetYPath = "BorderThickness";
        public const string ScaleXPath = "PictureLeft";
        public const string ScaleYPath = "PictureTop";
        public const string PositionXPath = "PictureWidth";
        public const string PositionYPath = "PictureHeight";
        public const string DisplayTimePath = "Angle";
        public const string UpperEffectIDPath = "EnlargeScale";
        public const string ResizeTimePath = "EnlargeAnimationDuration";
        public const string CreationTimePath = "OriginalHeight";

        // The list of the back-mode combo rows that look it up with
        // FindResource(DecryptStringAt(111182)): the three texts that ButtonData, FlashData and
        // GifData's BackModeString read and write (single colour, gradient, picture). The text
        // block and web rows use lists of their own (MainWindow.xaml).
        // PageData's BackModeString compares the Const texts instead, which stand for the same
        // three but cannot be checked against these. MainWindow.xaml holds it under this key.
        public static readonly string BackModeListKey = Localization.LicenseManager2.DecryptStringAt(111182);
        public static readonly string[] BackModeList =
        {
            Localization.LicenseManager2.DecryptStringAt(75538),
            Localization.LicenseManager2.DecryptStringAt(75564),
            Localization.LicenseManager2.DecryptStringAt(68724)
        };

        // The key of the message board's mail-encryption list (MainWindow_Property.xaml.cs),
        // which MainWindow.xaml holds.
        public static readonly string SmtpEncryptionListKey = Localization.LicenseManager2.DecryptStringAt(129220);
    }
}
