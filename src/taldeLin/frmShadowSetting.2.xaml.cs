/*
 * Modal shadow editor whose caller sets ElementKind, intElementID and strDst and fills its
 * controls before showing it.
 */
using DevExpress.Xpf.Core;
using System.Windows;
using System.Windows.Controls;

namespace taldeLin
{
    /// <summary>
    /// frmShadowSetting.xaml 的互動邏輯
    /// </summary>
    public partial class frmShadowSetting : DXWindow
    {
        

        public frmShadowSetting()
        {
            InitializeComponent();
        }


        public ElementTypes ElementKind;
        public int intElementID;
        public string strDst;

      
    }
}
