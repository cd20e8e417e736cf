/*
 * Gives the main window its project handling: the menu commands for publishing, activation, help
 * and About, and the window's load and close steps. Projects live in a SQLite file held in
 * App.Connection. DoOpenProject checks the schema, reads the settings into projectData, asks for
 * the password and builds the folder/page tree. CreateNewProject writes a new file with default
 * settings and eleven pages, then closes it and reopens it through DoOpenProject. The dirty flags
 * mblnProjectDataChanged and mblnPageDataChanged are shared by every step: any step that replaces
 * or closes the project first passes through ConfirmSaveChanges, and a Cancel result stops it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Diagnostics;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Management;
using CefSharp;
using Microsoft.Win32;

using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.PropertyGrid;

using taldeLin.DataClass;
using Pages;

namespace taldeLin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        // Events ---------------------------------
        private void OnFilePublish(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Publishing needs the saved file, so it is refused while either dirty flag is set.
            // The user has to save first; the dialog is not shown.
            if (mblnProjectDataChanged || mblnPageDataChanged)
            {
                MessageBox.Show("The current project opened, contains unsaved changes. Please save changes before publishing.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The publish dialog is modal and owned by the main window, so it stays above it and
            // blocks input to it until it closes.
            frmPublish oPublishWindow = new frmPublish();
            oPublishWindow.Owner = this;
            oPublishWindow.ShowDialog();
        }

        private void OnSetPasswordClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            frmSetPassword oSetPasswordWindow = new frmSetPassword();
            oSetPasswordWindow.Owner = this;
            oSetPasswordWindow.ShowDialog();
        }

        private void OnSupportClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            try
            {
                // The manual is looked for beside the executable. If the file is missing or no PDF
                // viewer is registered, Process.Start throws, and the empty catch drops the error,
                // so the menu item does nothing.
                string strFile = AppDomain.CurrentDomain.BaseDirectory + "\\User Manual.pdf";
                Process.Start(strFile);
            }
            catch
            {
            }
        }

        private void OnHelpWebsite(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Process.Start with a web address opens it in the default browser. This call has no
            // try/catch, unlike the manual command above.
            Process.Start("http://www.vendor.example");
        }

        private void OnActivateClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            frmActivate oActivateWindow = new frmActivate();
            
            oActivateWindow.Owner = this;
            // ShowDialog returns a nullable bool. Only an explicit true, meaning the dialog
            // accepted, leads to the licence checks below.
            bool? oResult = oActivateWindow.ShowDialog();
            if (oResult == true)
            {
                // An offline activation skips the online licence checks. It shows its own message,
                // then reloads the licence through OnActivationCompleted, which also sets whether
                // the activate item is visible.
                if (App.OfflineActivation == true)
                {
                    MessageBox.Show("Offline Activation successful! (If you have not done so, please send receipt to receipts@vendor.example.)", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                    OnActivationCompleted(null, null);
                    return;
                }
                // The licence is read again from storage, so the checks below see what the
                // activation dialog just wrote.
                App.DoLoadLicense();
                if (App.LicenseProductID == "S8R2lp")
                {
                    App.Registered = true;

                }
                else
                {
                    App.Registered = false;
                }
                // The hardware ID is computed for this machine with the same four flags on each
                // call. It is compared as a plain string with the ID stored in the licence.
                if (App.LicenseHardwareID == License.Status.GetHardwareID(true, true, false, false))
                {
                    App.Registered = true;
                }
                else
                {
                    App.Registered = false;
                }
                // A code shorter than 16 characters counts as not activated, whatever the checks
                // above set. For example, a 15-character code shows the not-activated message and
                // returns before Registered is looked at.
                if (App.ActivationCode.Length <16)
                {
                    MessageBox.Show("Your license is not activated yet. Please activate your license first.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // Hiding bHelpActivate takes the activate command off the menu once the licence is
                // accepted.
                if (App.Registered)
                {
                    bHelpActivate.IsVisible = false;
                    MessageBox.Show("Your license is activated successfully!", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    MessageBox.Show("Your license is not activated yet. Please activate your license first.", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }
            }
        }

        // After an offline activation the licence file is loaded and checked again as at start,
        // and the activate item stays shown while the licence is refused.
        private void OnActivationCompleted(object sender, EventArgs e)
        {
            App.DoLoadLicense();
            bHelpActivate.IsVisible = !App.Registered;
        }

        private void OnOpenHelpClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            Process.Start("http://www.vendor.example/player_buynow.htm");
        }

        private void OnAboutClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            AboutWindow oAboutWindow = new AboutWindow();
            oAboutWindow.Owner = this;
            oAboutWindow.ShowDialog();
        }

        private void OnWindowLoaded(object sender, RoutedEventArgs e)
        {
            // The stored user settings are copied into the App statics first, so the folder
            // pickers used during the session start from the last folders used. OnWindowClosed
            // writes them back.
            App.KeepAspectRatio = taldeLin.Properties.Settings.Default.KeepAspectRatio;
            App.LatestOutputFolder = taldeLin.Properties.Settings.Default.LatestOutputFolder;
            App.LatestPictureFolder = taldeLin.Properties.Settings.Default.LatestPictureFolder;
            App.LatestVideoFolder = taldeLin.Properties.Settings.Default.LatestVideoFolder;
            App.LatestFlashFolder = taldeLin.Properties.Settings.Default.LatestFlashFolder;
            App.LatestRtfFolder = taldeLin.Properties.Settings.Default.LatestRtfFolder;
            App.LatestGifFolder = taldeLin.Properties.Settings.Default.LatestGifFolder;
            App.LatestProjectFolder = taldeLin.Properties.Settings.Default.LatestProjectFolder;

            // A project path passed at start opens at once, and then the start page is not shown.
            // The path must be longer than four characters (for example "a.ids" has 5), and the
            // Open command must be visible.
            if (App.ProjectFile.Length>4 && bFileOpen.IsVisible)
            {
                DoOpenProject(App.ProjectFile);
                return;
            }

            // The start page is shown without a modal wait (Show, not ShowDialog), so the main
            // window stays usable behind it.
            if (taldeLin.Properties.Settings.Default.StartPage==true && bFileStartPage.IsVisible)
            {
                frmStartPage oStartPageWindow = new frmStartPage();
                oStartPageWindow.Owner = this;
                oStartPageWindow.Show();
            }

        }

        private void OnWindowClosing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // If the user cancels the save prompt, setting e.Cancel keeps the window open. Videos
            // are stopped only when the close really goes ahead.
            if (ConfirmSaveChanges() == MessageBoxResult.Cancel)
            {
                e.Cancel = true;
                return;
            }

            StopAllVideos();
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            try
            {
                // VACUUM is run only on an open connection. It rebuilds the SQLite file to reclaim
                // free pages before the connection is closed. Any failure here is swallowed, so
                // the settings below are still saved.
                if (App.Connection != null)
                {
                    if (App.Connection.State == System.Data.ConnectionState.Open)
                    {
                        using (SQLiteCommand oSQLiteCommand = App.Connection.CreateCommand())
                        {
                            oSQLiteCommand.CommandText = "VACUUM";
                            oSQLiteCommand.ExecuteNonQuery();
                        }
                    }
                }
                App.Connection.Close();
            }
            catch
            {
            }

            // These are the same eight values read in OnWindowLoaded, now written back. Save()
            // persists them to the user settings store.
            taldeLin.Properties.Settings.Default.KeepAspectRatio = App.KeepAspectRatio;
            taldeLin.Properties.Settings.Default.LatestOutputFolder = App.LatestOutputFolder;
            taldeLin.Properties.Settings.Default.LatestPictureFolder = App.LatestPictureFolder;
            taldeLin.Properties.Settings.Default.LatestVideoFolder = App.LatestVideoFolder;
            taldeLin.Properties.Settings.Default.LatestFlashFolder = App.LatestFlashFolder;
            taldeLin.Properties.Settings.Default.LatestRtfFolder = App.LatestRtfFolder;
            taldeLin.Properties.Settings.Default.LatestGifFolder = App.LatestGifFolder;
            taldeLin.Properties.Settings.Default.LatestProjectFolder = App.LatestProjectFolder;
            taldeLin.Properties.Settings.Default.Save();

            DeleteTempFiles();


            // Cef.Shutdown comes last, after the temp files are removed. CefSharp must be shut
            // down on the UI thread before the process exits.
            Cef.Shutdown();
        }


        //-------------------------------------------------------------------------------------------
        public void DoOpenProject(string strFile)
        {
            //Check ReadOnly Flag
            if ((File.GetAttributes(strFile) & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
            {
                MessageBox.Show("Unable to open the following read-only file:\n\n"+strFile+"\n\nPlease clear the read-only flag and open again.", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            //Save Latest Project Folder
            App.LatestProjectFolder = Path.GetDirectoryName(strFile);


            //Save Existing Project
            if (ConfirmSaveChanges() == MessageBoxResult.Cancel)
            {
                // Cancel at the save prompt leaves the current project open and untouched.
                // LatestProjectFolder has already been updated by then.
                return;
            }

            // The old project's changes are either saved or thrown away at this point. The flags
            // are cleared so later steps do not prompt again for data that no longer belongs to
            // the open file.
            mblnProjectDataChanged = false;
            mblnPageDataChanged = false;

            try
            {
                // The wait cursor overrides every element's cursor until it is set back to null.
                // Each exit path, including the finally block, resets it.
                Mouse.OverrideCursor = Cursors.Wait;

                //Open a New Project
                App.Connection = new SQLiteConnection("Data Source=" + strFile);
                App.Connection.Open();

                //Load And Check Project Data
                CheckDatabaseSchema();
                // LoadProjectData relies on CheckDatabaseSchema having run first, because it reads
                // the settings table through the new App.Connection.
                LoadProjectData();

                // An empty stored password opens at once. Otherwise the dialog must close with
                // true, and projectData.PasswordEntered must equal the stored password exactly.
                if (projectData.Password.Length>0)
                {
                    frmPassword oPasswordWindow = new frmPassword();
                    oPasswordWindow.Owner = this;
                    bool? oResult = oPasswordWindow.ShowDialog();
                    if (oResult==true)
                    {
                        // On a wrong password the connection is closed and the tree cleared
                        // through DoCloseProject. App.ProjectFile and the visible layout are not
                        // touched, because those assignments come later.
                        if (projectData.Password!=projectData.PasswordEntered)
                        {
                            Mouse.OverrideCursor = null;
                            MessageBox.Show("The password entered does not match with the one saved in this project. Unable to open project file.", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                            DoCloseProject();
                            return;
                        }
                    }
                    else
                    {
                        DoCloseProject();
                        Mouse.OverrideCursor = null;
                        return;
                    }
                }

                // The tree is built only after the password is accepted, so a refused project
                // never shows its pages.
                LoadFolderPages();

                // The editor layout and scale slider become usable only when a project has loaded.
                // IsProjectOpened on the binding object signals the same state.
                dockLayoutManager.Visibility = System.Windows.Visibility.Visible;
                bScaleSlider.IsEnabled = true;
                App.ProjectFile = strFile;
                this.Title = App.Title + " - " + strFile + " (UI Form Style)";

                treeviewPage.ExpandAllNodes();
                oMyDataBinding.IsProjectOpened = true;

                //Fix Resource Folder (the project file's path without its extension)
                App.ResourceFolder = App.ProjectFile.Substring(0, App.ProjectFile.Length - Path.GetExtension(App.ProjectFile).Length);

                // The resource folder is the project path with its extension removed; for example
                // C:\Shows\Lobby.ids gives C:\Shows\Lobby. The subfolders for each media type are
                // created inside it if they are missing.
                CreateResourceFolders();

                // A product key read from the file is cleared in memory. Because the finally block
                // resets both dirty flags, this change stays unsaved unless something else marks
                // the project changed.
                if (projectData.ProductKey.Length>0)
                {
                    projectData.ProductKey = "";
                    this.mblnProjectDataChanged = true;
                }
            }
            catch (Exception oE)
            {
                // Any error while opening, such as a failed connection or schema step, is reported
                // and the method returns. The connection created above is not closed here.
                MessageBox.Show("Unable to open previous project:\n\n" + oE.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            finally
            {
                Mouse.OverrideCursor = null;

                // Both flags are cleared on every exit path, so a project that has just opened (or
                // failed to open) never counts as changed.
                this.mblnProjectDataChanged = false;
                this.mblnPageDataChanged = false;
            }
        }

        public void DoCloseProject()
        {
            // The page canvas, tree list, tree nodes and property grid are cleared before the
            // connection closes. The next LoadFolderPages appends to FolderPageList, so that list
            // must start empty.
            ClearPageElements();
            FolderPageList.Clear();
            treeviewPage.Nodes.Clear();
            PropertyElement.PropertyDefinitions.Clear();
            PropertyElement.SelectedObject = null;

            try
            {
                // Close errors are ignored, so this also works when the connection is already
                // closed or was never opened.
                App.Connection.Close();
            }
            catch
            {
            }
        }

        public MessageBoxResult ConfirmSaveChanges()
        {
            // No is returned when nothing has changed, so callers go on without asking.
            MessageBoxResult oResult = MessageBoxResult.No;

            if (mblnProjectDataChanged==true || mblnPageDataChanged==true)
            {
                oResult = MessageBox.Show(
                    "Do you want to save changes to this project?", 
                    App.Title, 
                    MessageBoxButton.YesNoCancel,
                    MessageBoxImage.Question);

                if (oResult==MessageBoxResult.Yes)
                {
                    // Yes runs OnStartPageClicked. If either dirty flag is still set afterwards,
                    // the save is treated as failed and Cancel is returned, so the caller stops.
                    OnStartPageClicked(null, null);
                    if (this.mblnProjectDataChanged==true || this.mblnPageDataChanged==true)
                    {
                        oResult = MessageBoxResult.Cancel;
                    }
                }
                // No means the changes are discarded, so both flags are cleared. The next check
                // then passes without asking again.
                if (oResult == MessageBoxResult.No)
                {
                    this.mblnProjectDataChanged = false;
                    this.mblnPageDataChanged = false;
                }
            }

            // Callers only test for Cancel. Yes after a successful save, and No, both let them go
            // on.
            return oResult;
        }

        //Misc
        private bool CreateNewProject()
        {
            //Save Existing Project, before the new file replaces the connection
            if (ConfirmSaveChanges() == MessageBoxResult.Cancel)
            {
                return false;
            }

            // OverwritePrompt makes the dialog itself ask about an existing file. Once the user
            // confirms, that file is deleted further down without another prompt.
            SaveFileDialog oSaveFileDialog1 = new SaveFileDialog();
            oSaveFileDialog1.DefaultExt = "ids";
            oSaveFileDialog1.Filter = "Digital Signage Publisher File (*.ids)|*.ids";
            oSaveFileDialog1.AddExtension = true;
            oSaveFileDialog1.ValidateNames = true;
            oSaveFileDialog1.FileName ="NewProject";
            oSaveFileDialog1.OverwritePrompt = true;
            oSaveFileDialog1.Title = "Please Enter a new Project File";
            bool? oResult = oSaveFileDialog1.ShowDialog();
            if (oResult==false)
            {
                return false;
            }

            // The current connection is closed first, so the previous project file is released
            // before a possibly identical path is deleted and recreated.
            string s_FileName = oSaveFileDialog1.FileName;
            try
            {
                if (App.Connection.State == System.Data.ConnectionState.Open)
                {
                    App.Connection.Close();
                }
            }
            catch
            {
            }

            FileInfo oFileInfoProjFile = new FileInfo(s_FileName);
            // A file that cannot be deleted, for example one locked by another process, stops
            // creation with a message. The new project is not created.
            if (oFileInfoProjFile.Exists)
            {
                try
                {
                    oFileInfoProjFile.Delete();
                }
                catch (Exception oE1)
                {
                    MessageBox.Show("Unable to overwrite old project file, it may be in use:\n\n" + s_FileName + "\n\n" + oE1.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return false;
                }
            }

            try
            {
                // SQLite creates a new database file when the data source does not exist.
                // InitializeDatabase then adds the tables the records below write into.
                App.Connection = new SQLiteConnection("Data Source=" + s_FileName);
                App.Connection.Open();

                //Set Default Values
                InitializeDatabase();

                // The settings row starts with home page 1 and idle page 1, full screen on the
                // primary monitor's size, and a 600-second idle time. The shutdown time is
                // midnight, parsed from a time-only string onto today's date.
                ProjectSettings oProject = new ProjectSettings();
                oProject.NewRecord(true);
                oProject.Version = "3.0.0";
                oProject.Password = "";
                oProject.HomePageID = 1;
                oProject.FullScreen = true;
                oProject.WindowLeft = 0;
                oProject.WindowTop = 0;
                oProject.WindowWidth = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                oProject.WindowHeight = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
                oProject.ShutdownTime = DateTime.Parse("00:00:00");
                oProject.IdleSeconds = 600;
                oProject.IdlePageID = 1;
                oProject.HideCursor = false;
                oProject.HideRightClickMenu = false;
                oProject.SPK = "";
                oProject.Save(App.Connection);

                // Page 1 is written on its own. The loop below adds pages 2 to 11, so a new
                // project has eleven pages, all at root level (FolderID 0) with no transition
                // (-1).
                PageRecord oPage = new PageRecord();
                oPage.SetIsNew(true);
                oPage.PageID = 1;
                oPage.PageName = "Page 1";
                oPage.PageOrder = 1;
                oPage.BackMode = 0;
                oPage.BackColor = Colors.White.ToString();
                oPage.GradientColor1 = Colors.AliceBlue.ToString();
                oPage.GradientColor2 = Colors.CornflowerBlue.ToString();
                oPage.PictureFileName = "";
                oPage.FolderID = 0;
                oPage.TransitionID = -1;
                oPage.Save();

                // For i = 1 to 10 the ID and order are i + 1; for example i = 10 gives page ID 11
                // named "Page 11" with PageOrder 11.
                for (int i=1; i<=10; i++)
                {
                    PageRecord oPage1 = new PageRecord();
                    oPage1.SetIsNew(true);
                    oPage1.PageID = i + 1;
                    oPage1.PageName = "Page " + (i + 1).ToString();
                    oPage1.PageOrder = i + 1;
                    oPage1.BackMode = 0;
                    oPage1.BackColor = Colors.White.ToString();
                    oPage1.GradientColor1 = Colors.AliceBlue.ToString();
                    oPage1.GradientColor2 = Colors.CornflowerBlue.ToString();
                    oPage1.PictureFileName = "";
                    oPage1.FolderID = 0;
                    oPage1.TransitionID = -1;
                    oPage1.Save();
                }


                App.ProjectFile = s_FileName;
                App.ResourceFolder = App.ProjectFile.Substring(0, App.ProjectFile.Length - Path.GetExtension(App.ProjectFile).Length);

                // An existing folder with the new project's resource name is deleted with all its
                // contents before the empty subfolders are created. Media left from an earlier
                // project of the same name is removed.
                RecreateResourceFolder();

                //Close And Reload Project
                DoCloseProject();
                // The new file is closed and then opened through the usual path. The schema check,
                // password step, tree and window title therefore follow the same rules as opening
                // any other project.
                DoOpenProject(s_FileName);
            }
            catch (Exception oE)
            {
                MessageBox.Show("Unable to create a new project:\n\n" + oE.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }
            // True is returned even if DoOpenProject showed its own error. DoOpenProject reports
            // failures itself and does not throw them.
            return true;
        }

        private void RecreateResourceFolder()
        {
            // The delete is recursive and is not inside a try, so a locked file inside makes it
            // throw to the caller. CreateNewProject catches that as a creation failure.
            if (Directory.Exists(App.ResourceFolder))
            {
                Directory.Delete(App.ResourceFolder, true);
            }
            CreateIfNotExistResourceFolder(App.ResourceFolder);
            CreateResourceFolders();
        }

        private void CreateResourceFolders()
        {
            // The root is created before its subfolders. Each CreateIfNotExistResourceFolder call
            // reports its own error and continues, so one failure does not stop the others.
            CreateIfNotExistResourceFolder(App.ResourceFolder);

            string s_Folder = App.ResourceFolder + "\\PictureElement";
            CreateIfNotExistResourceFolder(s_Folder);

            s_Folder = App.ResourceFolder + "\\VideoElement";
            CreateIfNotExistResourceFolder(s_Folder);

            s_Folder = App.ResourceFolder + "\\FlashElement";
            CreateIfNotExistResourceFolder(s_Folder);

            s_Folder = App.ResourceFolder + "\\RtfElement";
            CreateIfNotExistResourceFolder(s_Folder);

            s_Folder = App.ResourceFolder + "\\GifElement";
            CreateIfNotExistResourceFolder(s_Folder);
        }

        private void CreateIfNotExistResourceFolder(string strFolder)
        {
            // Existing folders are left alone. A creation error shows a message but is not
            // rethrown, so callers go on as if the folder existed.
            if (!Directory.Exists(strFolder))
            {
                try
                {
                    Directory.CreateDirectory(strFolder);
                }
                catch (Exception oE)
                {
                    MessageBox.Show("Unable to create the following folder:\n\n" + strFolder + "\n\n" + oE.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                }
            }
        }

        private void LoadProjectData()
        {
            //Reset Project Options
            ProjectSettings oProject = new ProjectSettings();
            // The settings record is read through the current App.Connection, so a project
            // connection must be open before this runs.
            oProject.ReadProjectData(App.Connection);
            oProject.ReadRecord();

            //Set Window Size based on "FullScreen" property
            if (oProject.FullScreen == true)
            {
                // In full-screen mode the canvas takes the primary monitor's pixel size and
                // ignores the stored window size. Otherwise it uses the saved WindowWidth and
                // WindowHeight.
                cvPage.Width = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                cvPage.Height = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
            }
            else
            {
                cvPage.Width = oProject.WindowWidth;
                cvPage.Height = oProject.WindowHeight;
            }

            // Each stored setting is copied into projectData, which the password check and the
            // rest of the editor read. The SPK column becomes ProductKey.
            projectData.Version = oProject.Version;
            projectData.Password = oProject.Password;
            projectData.HomePageID = oProject.HomePageID;
            projectData.FullScreen = oProject.FullScreen;
            projectData.WindowWidth = oProject.WindowWidth;
            projectData.WindowHeight = oProject.WindowHeight;
            projectData.WindowLeft = oProject.WindowLeft;
            projectData.WindowTop = oProject.WindowTop;
            projectData.EnableIdlePage = oProject.EnableIdlePage;
            projectData.IdlePageID = oProject.IdlePageID;
            projectData.IdleSeconds = oProject.IdleSeconds;
            projectData.AutoShutdown = oProject.AutoShutdown;
            projectData.ShutdownTime = oProject.ShutdownTime;
            projectData.HideCursor = oProject.HideCursor;
            projectData.HideRightClickMenu = oProject.HideRightClickMenu;
            projectData.ProductKey = oProject.SPK;

            // The record is closed once its values are copied, so no reader on the connection
            // stays open while the tree is loaded.
            oProject.Close();
            oProject = null;
        }

        private void LoadFolderPages()
        {
            //Reset Folder/Page List
            FolderPageList.Add(
                new FolderPageData()
                {
                    FolderPageID = 0,
                    KeyID = "T000",
                    FolderPageName = "Project",
                    ParentID = "",
                    FolderPageOrder = -1,
                    FolderPageType = FolderPageTypes.Project
                }
            );

            // One root entry "T000" is added first, then each folder as "F" plus its ID under the
            // root. Pages become "P" plus their ID, so a page with ID 7 in folder 3 gets KeyID
            // "P7" and ParentID "F3".
            Folders.FolderRecord oFolder = new Folders.FolderRecord();
            oFolder.ReadAll();
            while (oFolder.ReadNext())
            {
                FolderPageList.Add(
                    new FolderPageData()
                    {
                        KeyID = "F" + oFolder.FolderID.ToString(),
                        ParentID = "T000",
                        FolderPageType = FolderPageTypes.Folder,
                        FolderPageName = oFolder.FolderName,
                        FolderPageID = oFolder.FolderID,
                        FolderPageOrder = oFolder.FolderOrder,
                    }
                );
            }


            //Add Pages
            PageRecord oPage = new PageRecord();
            oPage.QueryAll();
            while (oPage.LoadPage())
            {
                // A FolderID of 0 or less puts the page directly under the project root. Only
                // positive IDs point to a folder entry.
                string strParentID = "T000";
                if (oPage.FolderID > 0)
                {
                    strParentID = "F" + oPage.FolderID.ToString();
                }
                FolderPageList.Add(
                    new FolderPageData()
                    {
                        KeyID = "P" + oPage.PageID.ToString(),
                        ParentID = strParentID,
                        FolderPageType = FolderPageTypes.Page,
                        FolderPageName = oPage.PageName,
                        FolderPageID = oPage.PageID,
                        FolderPageOrder = oPage.PageOrder
                    }
                );
            }

            // Entries are sorted by FolderPageOrder ascending. Whenever a later entry has a lower
            // order, it is taken out and inserted at position i. For example, orders [3,1,2]
            // become [1,3,2] and then [1,2,3]. The root's order of -1 keeps it first unless an
            // entry has an even lower order.
            for (int i = 0; i < FolderPageList.Count - 1; i++)
            {
                for (int j = i + 1; j < FolderPageList.Count; j++)
                {
                    if (FolderPageList[j].FolderPageOrder < FolderPageList[i].FolderPageOrder)
                    {
                        FolderPageData oFolderPageTemp = new FolderPageData();
                        oFolderPageTemp = FolderPageList[j];
                        FolderPageList.RemoveAt(j);
                        FolderPageList.Insert(i, oFolderPageTemp);
                    }
                }
            }

            // The tree list is refreshed from FolderPageList after sorting, and the first row is
            // selected.
            treePage.RefreshData();
            treePage.SelectItem(0);
        }
        private string FindPageName(int intPageID)
        {
            // Returns the name of the first page entry with this ID. Folders are skipped even if
            // they share the number. An ID with no page, such as 0, gives an empty string.
            string strReturn = "";
            for (int i=0; i<FolderPageList.Count; i++)
            {
                if (FolderPageList[i].FolderPageType == FolderPageTypes.Page && FolderPageList[i].FolderPageID==intPageID)
                {
                    strReturn = FolderPageList[i].FolderPageName;
                    break;
                }
            }
            return strReturn;
        }

        private void LoadButtons(int intPageID)
        {
            // The list is cleared first, so it only ever holds the buttons of the page being
            // loaded.
            ButtonList.Clear();
            PageEditor.ButtonRecord oAllButton = new PageEditor.ButtonRecord();
            oAllButton.QueryByPage(intPageID);
            while (oAllButton.LoadFromReader())
            {
                // Each stored colour string is turned into a Color by ColorConverter, which throws
                // on a string it cannot parse. The link target's name comes from FindPageName, so
                // the tree must already be loaded. Every button starts Enabled.
                ButtonList.Add(new ButtonData()
                {
                    ButtonID = oAllButton.ButtonID,
                    ButtonName = oAllButton.ButtonName,
                    ButtonType = (ButtonTypes)oAllButton.ButtonType,
                    PageID = oAllButton.PageID,
                    LinkToPageID = oAllButton.LinkToPageID,
                    LinkToPageName = FindPageName(oAllButton.LinkToPageID),
                    BackMode = (ElementBackModes)oAllButton.BackMode,
                    BackColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.BackColor),
                    GradientColor1 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.GradientColor1),
                    GradientColor2 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.GradientColor2),
                    BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.BorderColor),
                    BorderThickness = oAllButton.BorderThickness,
                    CornerRadius = oAllButton.CornerRadius,
                    BorderShadowEnabled = oAllButton.BorderShadowEnabled,
                    BorderShadowBlurRadius = oAllButton.BorderShadowBlurRadius,
                    BorderShadowDepth = oAllButton.BorderShadowDepth,
                    BorderShadowDirection = oAllButton.BorderShadowDirection,
                    BorderShadowOpacity = oAllButton.BorderShadowOpacity,
                    BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.BorderShadowColor),
                    Text = oAllButton.Text,
                    TextColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.TextColor),
                    FontName = oAllButton.FontName,
                    FontFamilyName = new System.Windows.Media.FontFamily(oAllButton.FontName),
                    FontSize = oAllButton.FontSize,
                    FontBold = oAllButton.FontBold,
                    FontItalic = oAllButton.FontItalic,
                    TextShadowEnabled = oAllButton.TextShadowEnabled,
                    TextShadowBlurRadius = oAllButton.TextShadowBlurRadius,
                    TextShadowDepth = oAllButton.TextShadowDepth,
                    TextShadowDirection = oAllButton.TextShadowDirection,
                    TextShadowOpacity = oAllButton.TextShadowOpacity,
                    TextShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oAllButton.TextShadowColor),
                    PictureFileName = oAllButton.PictureFileName,
                    ButtonLeft = oAllButton.ButtonLeft,
                    ButtonTop = oAllButton.ButtonTop,
                    ButtonWidth = oAllButton.ButtonWidth,
                    ButtonHeight = oAllButton.ButtonHeight,
                    Angle = oAllButton.Angle,
                    TransitionID = oAllButton.TransitionID,
                    Enabled = true
                });

                // AddButtonElement runs once for each row, just after that row's ButtonData is
                // added to ButtonList.
                AddButtonElement();
            }

            // When all buttons are added, the canvas is marked for a new measure pass so its
            // layout takes in the new elements.
            cvPage.InvalidateMeasure();

        }
    }


}
