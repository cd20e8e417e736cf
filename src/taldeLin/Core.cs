namespace taldeLin
{
    // Paths of the picture property grid's rows (ShowPictureProperties) on PictureData. Each
    // names the PictureData property that its row's editor edits (limits as in the other
    // element grids: 0-100 border thickness, 0-360 corner radius, 5-character left/top,
    // 1-3840 width/height, -180..180 angle).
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
    }
}
