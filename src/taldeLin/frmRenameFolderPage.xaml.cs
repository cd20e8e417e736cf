/*
 * A single-name editor dialog. The owner preloads the current name with DoSetName. OK checks that
 * the name is not blank, passes it to the owning MainWindow's DoSetFolderPageName and closes.
 */
using System.Windows;

namespace taldeLin
{
    /// <summary>
    /// frmRenameFolderPage.xaml 的交互逻辑
    /// </summary>
    public partial class frmRenameFolderPage : Window
    {
        public frmRenameFolderPage()
        {
            InitializeComponent();
        }

        private void cmdCancel_Click(object e, RoutedEventArgs o)
        {
            Close();
        }

        private void cmdOK_Click(object e, RoutedEventArgs o)
        {
            // Null text, or text that trims to nothing, sets the flag. For example, "   " trims to
            // length 0 and is rejected.
            var blnFlag = false;
            if (txtName.Text == null)
                blnFlag = true;
            else if (txtName.Text.Trim().Length == 0) blnFlag = true;

            if (blnFlag)
            {
                MessageBox.Show("站点名称不能为空！", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // Focus goes back to the box so the user can retype without the dialog closing.
                txtName.Focus();
                return;
            }

            // Owner must be a MainWindow. The name is passed as typed, without the trim used in
            // the check.
            var ownerindex = (MainWindow)Owner;
            ownerindex.DoSetFolderPageName(txtName.Text);
            Close();
        }

        public void DoSetName(string strName)
        {
            txtName.Text = strName;
        }
    }
}
