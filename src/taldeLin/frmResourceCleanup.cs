/*
 * A WPF window that finds files in the resource folder that no stored record refers to, and lets
 * the user view one, delete one, delete them all, or move them all to a chosen folder. On load,
 * buildListOfFiles checks each file name against a series of database queries and reader lookups,
 * and the unmatched files are bound to the grid. The delete and move handlers change or rebuild
 * that same list in place and then call RefreshData, because the grid keeps a reference to this
 * one list instance. Both routed commands are enabled only while the list has entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.IO;
using App.Gifs;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using FlashPages.Data;
using PageEditor;
using Pages;
using ResourceViewer;
using PageEditor.Data;
namespace taldeLin
{
    public partial class frmResourceCleanup : Window
    {
        /// <summary>
        /// Created once in the static constructor; the CanExecute handlers below enable these
        /// commands only while at least one file is listed.
        /// </summary>
        public static RoutedCommand DeleteAllCmd;
        public static RoutedCommand MoveToFolderCmd;
        /// <summary>
        /// The grid's ItemsSource refers to this instance, so it is cleared and refilled rather
        /// than replaced, and every change is followed by RefreshData.
        /// </summary>
        private List<ResourceEntry> myResourceFilesConcerns;
        public frmResourceCleanup()
        {
            // Created here so the CanExecute handlers, which read Count, never see null before
            // Loaded builds the list.
            myResourceFilesConcerns = new List<ResourceEntry>();
            InitializeComponent();
        }
        private void DeleteAllCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            // Returns false once the list is empty, for example after Delete All removes every
            // listed file, so the button greys out.
            e.CanExecute = myResourceFilesConcerns.Count > 0;
        }
        private void MoveToFolderCommand_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = myResourceFilesConcerns.Count > 0;
        }
        private void cmdOK_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void hylDelete_RequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            // With no selected row, clicking the link does nothing.
            if (gridResourceFiles.SelectedItem == null)
            {
                return;
            }
            var entry = gridResourceFiles.SelectedItem as ResourceEntry;
            // The dialog has only Yes and No, so any answer other than No goes on to delete the
            // file.
            if (MessageBox.Show("Delete "+entry.FileName+"?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            // The path is built by plain string concatenation, which adds no separator of its own.
            var filePath = App.ResourceFolder + App.ResourceSubName + entry.FileName;
            if (File.Exists(filePath))
            {
                // If the file is already gone it is not deleted again, but its entry is still
                // removed from the list below.
                File.Delete(filePath);
            }
            // Only this entry is removed, so the rest of the list stays without re-running the
            // reference checks for every file.
            myResourceFilesConcerns.Remove(entry);
            gridResourceFiles.RefreshData();
        }
        private void hylViewFile_RequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            if (gridResourceFiles.SelectedItem == null)
            {
                return;
            }
            var entry = gridResourceFiles.SelectedItem as ResourceEntry;
            var filePath = App.ResourceFolder + App.ResourceSubName + entry.FileName;
            // Only an existing file is opened; for a missing file the click does nothing.
            if (File.Exists(filePath))
            {
                System.Diagnostics.Process.Start(filePath);
            }
        }
        private void tvResourceFiles_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Setting Handled stops the grid's built-in context menu from opening.
            e.Handled = true;
        }
        private void cmdDeleteAll_Click(object sender, RoutedEventArgs e)
        {
            if (MessageBox.Show("Delete all files?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            // Each listed file is deleted if it still exists on disk; files already missing are
            // skipped without error.
            for (int i = 0; i < myResourceFilesConcerns.Count; i++)
            {
                var filePath = App.ResourceFolder + App.ResourceSubName + myResourceFilesConcerns[i].FileName;
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            // The list is rebuilt from disk rather than cleared, so anything that could not be
            // deleted is still listed.
            buildListOfFiles();
            gridResourceFiles.RefreshData();
        }
        private void cmdMoveToFolder_Click(object sender, RoutedEventArgs e)
        {
            var folderDialog = new System.Windows.Forms.FolderBrowserDialog();
            folderDialog.Description = "Select ClassicMods Folder";
            if (folderDialog.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }
            var targetFolder = folderDialog.SelectedPath;
            // This removes one trailing backslash so the join below gives a single separator. For
            // example, "D:\" becomes "D:", and "a.png" then goes to "D:\a.png".
            if (targetFolder.Substring(targetFolder.Length - 1) == "\\")
            {
                targetFolder = targetFolder.Substring(0, targetFolder.Length - 1);
            }
            for (int i = 0; i < myResourceFilesConcerns.Count; i++)
            {
                var sourcePath = App.ResourceFolder + App.ResourceSubName + myResourceFilesConcerns[i].FileName;
                var targetPath = targetFolder + "\\" + myResourceFilesConcerns[i].FileName;
                if (File.Exists(sourcePath))
                {
                    // File.Move fails when the target already exists, so an existing file of the
                    // same name in the chosen folder is deleted first and replaced.
                    if (File.Exists(targetPath))
                    {
                        File.Delete(targetPath);
                    }
                    // Only IOException is caught. It is reported for that file, and the loop goes
                    // on with the next one.
                    try
                    {
                        File.Move(sourcePath, targetPath);
                    }
                    catch (IOException ex)
                    {
                        MessageBox.Show("Error moving file: " + sourcePath + " with error: " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    }
                }
            }
            // The list is rebuilt so that moved files drop out and files that failed to move stay
            // listed.
            buildListOfFiles();
            gridResourceFiles.RefreshData();
        }
        /// <summary>
        /// Rebuilds the list from the project's resource folder, where all media files are kept.
        /// A file is listed only when no element uses its file name. A missing folder lists
        /// nothing.
        /// </summary>
        private void buildListOfFiles()
        {
            // The list is cleared first, so a missing folder leaves it empty rather than stale.
            myResourceFilesConcerns.Clear();
            if (!Directory.Exists(App.ResourceFolder))
            {
                return;
            }
            var listFolder = new DirectoryInfo(App.ResourceFolder);
            // The "*" pattern lists every file in the folder itself; subfolders are not searched.
            var files = listFolder.GetFiles("*");
            var count = files.Count();
            var found = false;
            if (count > 0)
            {
                for (int i = 0; i < count; i++)
                {
                    // found is reset for each file. Each later check runs only while the earlier
                    // ones have found nothing, so the first match ends the checks for that file.
                    found = false;
                    // Each check runs its own query for each file.
                    if (FileNameUsed("SELECT COUNT(*) FROM tblPages WHERE lower(PictureFileName) = @FileName", files[i].Name))
                    {
                        found = true;
                    }
                    if (!found)
                    {
                        if (FileNameUsed("SELECT COUNT(*) FROM Buttons WHERE lower(PictureFileName) = @FileName", files[i].Name))
                        {
                            found = true;
                        }
                        if (!found)
                        {
                            if (FileNameUsed("SELECT COUNT(*) FROM Pictures WHERE lower(PictureFileName) = @FileName", files[i].Name))
                            {
                                found = true;
                            }
                            if (!found)
                            {
                                // A new reader object is created for each file that reaches this
                                // check.
                                TextBlockReader textBlockReader = new TextBlockReader();
                                if (textBlockReader.TextNameExists(files[i].Name))
                                {
                                    found = true;
                                }
                                if (!found)
                                {
                                    WebReader webReader = new WebReader();
                                    if (webReader.ExistsByName(files[i].Name))
                                    {
                                        found = true;
                                    }
                                    if (!found)
                                    {
                                        if (FileNameUsed("SELECT COUNT(*) FROM TSOP_PlayerFlash WHERE lower(BackImage) = @FileName", files[i].Name))
                                        {
                                            found = true;
                                        }
                                        if (!found)
                                        {
                                            GifSettingsStore gifSettings = new GifSettingsStore();
                                            if (gifSettings.HasGifName(files[i].Name))
                                            {
                                                found = true;
                                            }
                                            if (!found)
                                            {
                                                PictureGallery.PictureRecord pictureGallery = new PictureGallery.PictureRecord();
                                                if (pictureGallery.ExistsByFileName(files[i].Name))
                                                {
                                                    found = true;
                                                }
                                                // The || chain short-circuits, so these checks run
                                                // left to right and stop at the first one that
                                                // returns true.
                                                if (!found)
                                                {
                                                    // Video, Flash, GIF, RTF and message-board files are
                                                    // kept in the same folder, so their checks follow.
                                                    found = new VideoReader().NameExists(files[i].Name)
                                                        || new NameFilterTen().NameExists(files[i].Name)
                                                        || FileNameUsed("SELECT COUNT(*) FROM TSOP_PlayerFlash WHERE lower(FlashFileName) = @FileName", files[i].Name)
                                                        || new GifSettingsStore().HasPageName(files[i].Name)
                                                        || new TextBlockReader().FileNameExists(files[i].Name)
                                                        || FileNameUsed("SELECT COUNT(*) FROM tbMessageBoards WHERE lower(PictureFileName) = @FileName", files[i].Name);
                                                }
                                                if (!found)
                                                {
                                                    // Only files that no check matched get here. The
                                                    // extension keeps its dot and its case, so
                                                    // "Logo.PNG" is listed with type ".PNG".
                                                    myResourceFilesConcerns.Add(new ResourceEntry { FileName=files[i].Name, ResourceType=files[i].Extension, ViewFile="View", DeleteFile="Delete" });
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Is the file name stored in the column the query compares? Case is ignored, as in the
        /// records' own file-name checks.
        /// </summary>
        private static bool FileNameUsed(string sql, string fileName)
        {
            // The command uses the shared App.Connection. Only the command is disposed at the end
            // of this block; the connection stays open for the next query.
            using (var cmd = new System.Data.SQLite.SQLiteCommand(App.Connection))
            {
                cmd.CommandText = sql;
                // The lowered value pairs with lower(column) in each query. For example,
                // "Logo.PNG" becomes "logo.png" and matches a stored "LOGO.png".
                cmd.Parameters.AddWithValue("@FileName", fileName.ToLower());
                // COUNT(*) always returns one row, and Convert.ToInt64 turns that value into a
                // number. Any count above zero means at least one record uses the name.
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }
        private void frmResourceCleanup_Loaded(object sender, RoutedEventArgs e)
        {
            // The list is filled before it is bound, so the grid's first display already shows the
            // full result.
            buildListOfFiles();
            gridResourceFiles.ItemsSource = myResourceFilesConcerns;
        }
        static frmResourceCleanup()
        {
            // The static constructor runs once, before the window is first used, so every instance
            // shares the same two command objects.
            DeleteAllCmd = new RoutedCommand();
            MoveToFolderCmd = new RoutedCommand();
        }
    }
}
