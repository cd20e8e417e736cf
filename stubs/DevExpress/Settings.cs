// Stand-in for the DevExpress editor settings (see Core.cs): they describe the editor that a
// property-grid row or a grid column shows; PropertyGridControl builds it from them.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;

namespace DevExpress.Xpf.Editors.Settings
{
    /// <summary>
    /// These settings only hold values. PropertyGridControl reads just their maximum lengths, spin
    /// limits, combo sources and buttons, so display formats, masks, null text, null input and
    /// increments change nothing here, unlike the DevExpress editors.
    /// </summary>
    public abstract class BaseEditSettings : FrameworkContentElement
    {
        public string DisplayFormat { get; set; }
        public bool AllowNullInput { get; set; } = true;
    }

    public class TextEditSettings : BaseEditSettings
    {
        public string NullText { get; set; }
        public int MaxLength { get; set; }
        public string Mask { get; set; }
        public MaskType MaskType { get; set; }
        public bool MaskUseAsDisplayFormat { get; set; }
    }

    public class SpinEditSettings : TextEditSettings
    {
        public decimal? MinValue { get; set; }
        public decimal? MaxValue { get; set; }
        public decimal Increment { get; set; } = 1m;
    }

    public class PasswordBoxEditSettings : TextEditSettings
    {
    }

    public class ButtonEditSettings : TextEditSettings
    {
        public static readonly DependencyProperty AllowDefaultButtonProperty = DependencyProperty.Register(
            "AllowDefaultButton", typeof(bool), typeof(ButtonEditSettings), new PropertyMetadata(true));

        public bool? IsTextEditable { get; set; } = true;

        public bool AllowDefaultButton
        {
            get { return (bool)GetValue(AllowDefaultButtonProperty); }
            set { SetValue(AllowDefaultButtonProperty, value); }
        }

        public Collection<ButtonInfo> Buttons { get; } = new Collection<ButtonInfo>();
        public event RoutedEventHandler DefaultButtonClick;

        internal void RaiseDefaultButtonClick(object sender, RoutedEventArgs e)
        {
            DefaultButtonClick?.Invoke(sender, e);
        }
    }

    public class LookUpEditSettingsBase : ButtonEditSettings
    {
        public object ItemsSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
    }

    public class ComboBoxEditSettings : LookUpEditSettingsBase
    {
    }

    // A combo of the fonts installed on this machine.
    public class FontEditSettings : ComboBoxEditSettings
    {
        public FontEditSettings()
        {
            ItemsSource = System.Windows.Media.Fonts.SystemFontFamilies;
        }
    }

    public class PopupColorEditSettings : BaseEditSettings
    {
    }

    public class CheckEditSettings : BaseEditSettings
    {
    }

    public class HyperlinkEditSettings : BaseEditSettings
    {
        public event HyperlinkEditRequestNavigationEventHandler RequestNavigation;

        internal void RaiseRequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            RequestNavigation?.Invoke(sender, e);
        }
    }
}
