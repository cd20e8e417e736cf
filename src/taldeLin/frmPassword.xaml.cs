/*
 * Prompts for a password and, on OK, passes the text to the owner's DoEnterPassword before closing
 * with a true result, so Owner must be a MainWindow.
 */
using System.Windows;

namespace taldeLin
{
    public partial class frmPassword : Window
    {
        public frmPassword()
        {
            InitializeComponent();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            ((MainWindow)Owner).DoEnterPassword(txtPassword.Text);
            DialogResult = true;
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            txtPassword.Focus();
        }
    }
}
