/*
 * A shadow settings dialog for one element. The caller fills ElementKind, intElementID and strDst
 * before showing it. OK sends them, together with the checkbox, spin-editor and colour values, to
 * the owning MainWindow's DoSetShadow. Cancel closes without calling the owner.
 */
using System.Windows;

namespace taldeLin
{
    /// <summary>
    /// frmShadowSetting.xaml 的交互逻辑
    /// </summary>
    public partial class frmShadowSetting : Window
    {
        public ElementTypes ElementKind;

        public int intElementID;

        public string strDst;

        public frmShadowSetting()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object e, RoutedEventArgs o)
        {
            var ownerindex = (MainWindow)Owner;
            // The element fields set by the caller are passed through unchanged, followed by the
            // enabled flag and the control values.
            ownerindex.DoSetShadow(ElementKind, intElementID, strDst, chkShadowEnabled.IsChecked.Value, (double)sptShadowBlurRadius.Value,
                (double)sptShadowDepth.Value, (double)sptShadowDirection.Value, (double)sptShadowOpacity.Value,
                pupShadowColor.Color);
            Close();
        }

        private void cmdCancel_Click(object e, RoutedEventArgs o)
        {
            Close();
        }
    }
}
