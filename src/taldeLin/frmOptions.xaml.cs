/*
 * Edits App.KeepAspectRatio: the check box is loaded from it on open and written back only by OK,
 * while Cancel closes without saving.
 */
using System.Windows;

namespace taldeLin
{
    public partial class frmOptions : Window
    {
        public frmOptions()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            App.KeepAspectRatio = chkKeepAspectRatio.IsChecked.Value;
            Close();
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            chkKeepAspectRatio.IsChecked = App.KeepAspectRatio;
        }
    }
}
