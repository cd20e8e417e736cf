/*
 * A password dialog. OK passes the password to the owning MainWindow's DoSetPassword and closes,
 * but only when both boxes match.
 */
using System.Windows;

namespace taldeLin
{
    public partial class frmSetPassword : Window
    {
        public frmSetPassword()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object e, RoutedEventArgs o)
        {
            Close();
        }

        private void btnOK_Click(object e, RoutedEventArgs o)
        {
            // The comparison is exact and case-sensitive. Two empty boxes count as a match, so an
            // empty password is passed on.
            if (txtPassword.Text != txtConfirmPassword.Text)
            {
                MessageBox.Show("密码与确认密码不一致，请重新输入！", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            var ownerindex = (MainWindow)Owner;
            ownerindex.DoSetPassword(txtPassword.Text);
            Close();
        }
    }
}
