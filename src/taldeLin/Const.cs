namespace taldeLin
{
    // Texts that the property grids show for a back mode or a yes/no value.
    public static class Const
    {
        public const string SingleColor = "Single color";
        public const string GradientColor = "Gradient color";
        public const string Picture = "Picture";
        public const string True = "True";
        public const string False = "False";
    }
}
