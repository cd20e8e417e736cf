/*
 * A start-page dialog that stores whether it should be shown at startup and can open one of two
 * sample projects in its owner window. Loaded copies the StartPage setting into the checkbox, and
 * Closing writes it back and saves it. Because Closing runs on every close path, including after a
 * sample is opened, the choice is always kept. Each sample button builds a path under the common
 * documents folder, lets the owner offer to save changes, closes the current project, opens the
 * sample and closes the dialog. If the file is missing, a warning shows the full path. Hyperlinks
 * are started as processes from their URI.
 */
using DevExpress.Xpf.Editors;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

namespace taldeLin
{
    public partial class frmStartPage : Window
    {
        
        public frmStartPage()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // IsChecked is a nullable bool, so an indeterminate checkbox is saved as false.
            if (chkStartUp.IsChecked == true)
            {
                taldeLin.Properties.Settings.Default.StartPage = true;
            }
            else
            {
                taldeLin.Properties.Settings.Default.StartPage = false;
            }

            taldeLin.Properties.Settings.Default.Save();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            if (taldeLin.Properties.Settings.Default.StartPage)
            {
                chkStartUp.IsChecked = true;
            }
            else
            {
                chkStartUp.IsChecked = false;
            }
        }

        private void cmdSample1_Click(object sender, RoutedEventArgs e)
        {
            string strProjectFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

            // Appends a separator only when the folder path does not already end with a backslash,
            // so the relative sample path joins correctly.
            if (strProjectFileName.Substring(strProjectFileName.Length - 1) != "\\")
            {
                strProjectFileName += "\\";
            }
            strProjectFileName += @"Brinotec\Sample1\Sample1.xml";

            if (System.IO.File.Exists(strProjectFileName))
            {
                // The cast expects the dialog's Owner to have been set to the MainWindow.
                MainWindow wndOwner = (MainWindow)this.Owner;

                // Unsaved changes are offered for saving while the current project is still open;
                // Cancel keeps it open.
                if (wndOwner.ConfirmSaveChanges() == MessageBoxResult.Cancel)
                {
                    return;
                }

                // The current project is closed before the sample is opened, so the sample
                // replaces it.
                wndOwner.DoCloseProject();
                wndOwner.DoOpenProject(strProjectFileName);
                this.Close();
                return;
            }

            // Reached only when the sample file does not exist. Nothing in the owner window has
            // changed at this point.
            MessageBox.Show("The sample project file was not found!" + Environment.NewLine + strProjectFileName, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);

        }

        private void cmdSample2_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as the first sample button, using the Sample2 folder and file.
            string strProjectFileName = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);

            if (strProjectFileName.Substring(strProjectFileName.Length - 1) != "\\")
            {
                strProjectFileName += "\\";
            }
            strProjectFileName += @"Brinotec\Sample2\Sample2.xml";
            if (System.IO.File.Exists(strProjectFileName))
            {
                MainWindow wndOwner = (MainWindow)this.Owner;

                if (wndOwner.ConfirmSaveChanges() == MessageBoxResult.Cancel)
                {
                    return;
                }

                wndOwner.DoCloseProject();
                wndOwner.DoOpenProject(strProjectFileName);
                this.Close();
                return;
            }

            MessageBox.Show("The sample project file was not found!" + Environment.NewLine + strProjectFileName, App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        private void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Starts the link's absolute URI as a process. Marking the event handled stops any
            // further navigation handling.
            System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }
    }
}
