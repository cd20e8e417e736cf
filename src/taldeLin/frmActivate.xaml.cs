/*
 * A licensing dialog that activates in one of two ways. Online, it sends the typed activation
 * code, hardware ID, version and a tick count to a web address and saves the returned key as an
 * XML file under the roaming application-data folder. Offline, it copies a user-chosen license
 * file into that folder. The OK handler dispatches on the two options; ActivateOnline calls
 * WriteLicenseFile, which in turn calls ConfirmActivation, so one successful online activation
 * makes two web requests. The other handlers show and copy the hardware ID, pick a license file,
 * compose a message carrying that ID, and record the offline choice in App.OfflineActivation
 * whenever the window closes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows;
using System.Xml;
using Localization;
using Microsoft.Win32;

namespace taldeLin
{
    public partial class frmActivate : Window
    {
        public frmActivate()
        {
            InitializeComponent();
        }

        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            if (optOnlineActivation.IsChecked.Value)
            {
                string activationCode = txtActivationCode.Text.Trim();
                // Codes shorter than 20 characters, or lacking the decoded marker string, are
                // rejected with a warning and the dialog stays open.
                if (activationCode.Length < 20 || !activationCode.Contains(LicenseManager2.DecryptStringAt(56790)))
                {
                    MessageBox.Show(LicenseManager2.DecryptStringAt(56796), App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
                // Exceptions from the web requests are not caught here, so a failed request leaves
                // the handler before DialogResult is set; a server reply shown as a message still
                // returns normally and the dialog closes with a true result.
                ActivateOnline();
                App.OfflineActivation = optOfflineActivation.IsChecked.Value;
                DialogResult = true;
                Close();
            }
            // No return follows the online branch, so this check still runs; it only acts when the
            // offline option is checked too.
            if (optOfflineActivation.IsChecked.Value)
            {
                string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                // Compares the folder path's last character with a decoded value and appends that
                // value only when they differ, so it is never added twice.
                if (path.Substring(path.Length - 1) != LicenseManager2.DecryptStringAt(56848))
                {
                    path += LicenseManager2.DecryptStringAt(56848);
                }
                path += LicenseManager2.DecryptStringAt(56854);
                // The folder is created here so the copy below has a destination.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                path += LicenseManager2.DecryptStringAt(56928);
                // Requires more than one character and an existing file; otherwise the decoded
                // notice below is shown and the dialog stays open.
                if (txtLicenseFile.Text.Length > 1 && File.Exists(txtLicenseFile.Text))
                {
                    try
                    {
                        // Overwrites any earlier copy at the destination; an IOException is
                        // reported, but the dialog still closes with a true result.
                        File.Copy(txtLicenseFile.Text, path, true);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show(ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Hand);
                    }
                    App.OfflineActivation = optOfflineActivation.IsChecked.Value;
                    DialogResult = true;
                    Close();
                    return;
                }
                MessageBox.Show(LicenseManager2.DecryptStringAt(56998), App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
        }

        private void cmdCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void cmdCopy_Click(object sender, RoutedEventArgs e)
        {
            Clipboard.SetText(txtHardwareID.Text);
        }

        private void cmdLicense_Click(object sender, RoutedEventArgs e)
        {
            string filter = LicenseManager2.DecryptStringAt(57140);
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = LicenseManager2.DecryptStringAt(57254);
            dialog.Filter = filter;
            dialog.InitialDirectory = "";
            // ShowDialog returns a nullable bool, and only an explicit true, meaning a file was
            // chosen, updates the text box.
            if (dialog.ShowDialog() == true)
            {
                txtLicenseFile.Text = dialog.FileName;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The same four flags are used in ActivateOnline and ConfirmActivation, so the shown
            // ID matches the one sent to the server.
            txtHardwareID.Text = License.Status.GetHardwareID(true, true, false, false);
        }

        private void cmdSend_Click(object sender, RoutedEventArgs e)
        {
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            version = version.Substring(0, version.Length - 2);
            string subject = LicenseManager2.DecryptStringAt(57296) + version + LicenseManager2.DecryptStringAt(57412) + txtHardwareID.Text;
            string body = LicenseManager2.DecryptStringAt(57448) + version + LicenseManager2.DecryptStringAt(57570) + txtHardwareID.Text + LicenseManager2.DecryptStringAt(57634);
            // The formatted template receives a decoded value, the subject, the body and a null
            // fourth argument, and Process.Start hands the result to the shell.
            Process.Start(string.Format(LicenseManager2.DecryptStringAt(57840), new object[] { LicenseManager2.DecryptStringAt(57928), subject, body, null }));
        }

        private void ActivateOnline()
        {
            // Uppercased here and in ConfirmActivation, unlike the length check in cmdOK_Click, so
            // the server and the license file both get the uppercase form.
            string activationCode = txtActivationCode.Text.Trim().ToUpper();
            // The tick count makes each request's URL differ from the previous one.
            string ticks = DateTime.Now.Ticks.ToString();
            string hardwareId = License.Status.GetHardwareID(true, true, false, false);
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            version = version.Substring(0, version.Length - 2);
            string query = LicenseManager2.DecryptStringAt(57964) + activationCode + LicenseManager2.DecryptStringAt(58074) + hardwareId + LicenseManager2.DecryptStringAt(58088) + version + LicenseManager2.DecryptStringAt(58102) + ticks;
            WebRequest request = WebRequest.Create(LicenseManager2.DecryptStringAt(58116) + query);
            // A null proxy sends the request directly, with the current user's default credentials
            // attached.
            request.Proxy = null;
            request.Credentials = CredentialCache.DefaultCredentials;
            // GetResponse throws WebException on network failure or an HTTP error status, and that
            // exception propagates to the caller.
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            string responseText = reader.ReadToEnd();
            reader.Close();
            stream.Close();
            response.Close();
            string licenseKey = "";
            // Both markers are found by their last occurrence; if either is missing or the end
            // does not follow the start, licenseKey stays empty.
            int start = responseText.LastIndexOf(LicenseManager2.DecryptStringAt(58218));
            int end = responseText.LastIndexOf(LicenseManager2.DecryptStringAt(58240));
            if (end > start)
            {
                // Skips nine characters from the start marker's position, e.g. start 10 and end 40
                // give Substring(19, 21).
                licenseKey = responseText.Substring(start + 9, end - start - 9);
            }
            // A key that holds the decoded separator and begins with a decoded three-character
            // prefix is treated as a server message: the text from index 5 on is shown and no
            // license file is written.
            if (licenseKey.Contains(LicenseManager2.DecryptStringAt(58264)) && licenseKey.Substring(0, 3) == LicenseManager2.DecryptStringAt(58270))
            {
                MessageBox.Show(licenseKey.Substring(5), App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // Also reached with an empty key when the markers were missing.
            WriteLicenseFile(activationCode, licenseKey);
        }

        private void ConfirmActivation(string licenseKey)
        {
            // Joins the code to the received key with the same decoded separator used in the reply
            // check, then reuses ActivateOnline's address and query layout.
            string activationCode = txtActivationCode.Text.Trim().ToUpper() + LicenseManager2.DecryptStringAt(58264) + licenseKey;
            string ticks = DateTime.Now.Ticks.ToString();
            string hardwareId = License.Status.GetHardwareID(true, true, false, false);
            string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            version = version.Substring(0, version.Length - 2);
            string query = LicenseManager2.DecryptStringAt(57964) + activationCode + LicenseManager2.DecryptStringAt(58074) + hardwareId + LicenseManager2.DecryptStringAt(58088) + version + LicenseManager2.DecryptStringAt(58102) + ticks;
            WebRequest request = WebRequest.Create(LicenseManager2.DecryptStringAt(58116) + query);
            request.Proxy = null;
            request.Credentials = CredentialCache.DefaultCredentials;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream stream = response.GetResponseStream();
            StreamReader reader = new StreamReader(stream);
            // The response body is read and discarded, and any failure throws to the caller.
            reader.ReadToEnd();
            reader.Close();
            stream.Close();
            response.Close();
        }

        private void WriteLicenseFile(string activationCode, string licenseKey)
        {
            string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            if (path.Substring(path.Length - 1) != LicenseManager2.DecryptStringAt(56848))
            {
                path += LicenseManager2.DecryptStringAt(56848);
            }
            path += LicenseManager2.DecryptStringAt(56854);
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            path += LicenseManager2.DecryptStringAt(58280);
            FileInfo file = new FileInfo(path);
            // An existing file is deleted first; if that fails, the path and error are shown and
            // nothing is written or confirmed.
            if (file.Exists)
            {
                try
                {
                    file.Delete();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(LicenseManager2.DecryptStringAt(58364) + path + LicenseManager2.DecryptStringAt(58406) + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }
            }
            file = null;
            // The date is formatted by a decoded pattern and encrypted like the activation code,
            // while the license key itself is stored as received.
            string activationDate = string.Format(LicenseManager2.DecryptStringAt(58484), DateTime.Now);
            activationDate = App.EncryptString(activationDate);
            // A null encoding makes XmlTextWriter write UTF-8 and omit the encoding attribute.
            XmlTextWriter writer = new XmlTextWriter(path, null) { Formatting = Formatting.Indented };
            writer.WriteStartDocument(false);
            writer.WriteComment(LicenseManager2.DecryptStringAt(58526));
            writer.WriteStartElement(LicenseManager2.DecryptStringAt(58542));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58554), null, LicenseManager2.DecryptStringAt(58580));
            // Opens a container holding three entries, each a name element plus a value element:
            // activation code, license key and activation date.
            writer.WriteStartElement(LicenseManager2.DecryptStringAt(58618));
            writer.WriteStartElement(LicenseManager2.DecryptStringAt(58638));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58656), LicenseManager2.DecryptStringAt(58666));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58678), App.EncryptString(activationCode));
            writer.WriteEndElement();
            writer.WriteStartElement(LicenseManager2.DecryptStringAt(58638));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58656), LicenseManager2.DecryptStringAt(58692));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58678), licenseKey);
            writer.WriteEndElement();
            writer.WriteStartElement(LicenseManager2.DecryptStringAt(58638));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58656), LicenseManager2.DecryptStringAt(58704));
            writer.WriteElementString(LicenseManager2.DecryptStringAt(58678), activationDate);
            writer.WriteEndElement();
            // Closes the container, and the second WriteEndElement below closes the root element.
            writer.WriteEndElement();
            writer.Flush();
            writer.WriteEndElement();
            writer.Flush();
            writer.Close();
            // Confirmation runs only after the file is closed, so a failing confirmation request
            // still leaves the file on disk.
            ConfirmActivation(licenseKey);
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Runs on every close, including Cancel and the title-bar button, so
            // App.OfflineActivation reflects the option's last state.
            App.OfflineActivation = optOfflineActivation.IsChecked.Value;
        }
    }
}
