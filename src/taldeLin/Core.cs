namespace taldeLin
{
    // Paths of the picture property grid's rows (ShowPictureProperties) on PictureData. A path
    // that no PictureData property fits names none, and its row stays empty.
    public static class Core
    {
        public const string SelectedImagePath = "PictureFileName";
        public const string SelectedColorPath = "BorderColor";
        public const string OffsetXPath = "OffsetX";
        public const string OffsetYPath = "OffsetY";
        public const string ScaleXPath = "ScaleX";
        public const string ScaleYPath = "ScaleY";
        public const string PositionXPath = "PictureLeft";
        public const string PositionYPath = "PictureTop";
        public const string DisplayTimePath = "DisplayTime";
        public const string UpperEffectIDPath = "UpperEffectID";
        public const string ResizeTimePath = "EnlargeAnimationDuration";
        public const string CreationTimePath = "CreationTime";
    }
}
