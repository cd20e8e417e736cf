/*
 * A dialog that edits an ordered list of video files for one gallery module. Before showing it,
 * the caller fills the list through DoSetGalleryFiles and sets the module index, and Loaded binds
 * the list to the grid. Browsing copies the chosen videos into the resource folder and appends
 * entries. Delete and move up/down change the list and then renumber FileOrder from 1 by position.
 * When the window closes after any change, the list and module index go to the owner MainWindow's
 * DoSetVideoGalleryFiles.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Input;

namespace taldeLin
{
    public partial class frmVideoGalleryFiles : Window
    {
        /// <summary>
        /// Static commands whose enabled state is computed by the CanExecute handlers below.
        /// </summary>
        public static RoutedCommand DeleteCmd = new RoutedCommand();
        public static RoutedCommand MoveUpCmd = new RoutedCommand();
        public static RoutedCommand MoveDownCmd = new RoutedCommand();

        /// <summary>
        /// Set by add, delete and move. Only when it is true does closing hand the list back to the
        /// owner.
        /// </summary>
        private bool mblnChanged;
        /// <summary>
        /// After add, delete and move, each entry's FileOrder equals its index plus one. The move
        /// handlers rely on this to locate rows.
        /// </summary>
        private List<DataClass.GalleryFileData> mlstGalleryFiles;
        /// <summary>
        /// Set by the caller. It is passed back with the list so the owner knows which module the
        /// files belong to.
        /// </summary>
        public int mintVideoGalleryModuleIndex;

        public frmVideoGalleryFiles()
        {
            mlstGalleryFiles = new List<DataClass.GalleryFileData>();
            InitializeComponent();
        }

        #region Event
        private void View_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = (gridGalleryFiles.SelectedItem != null);
        }

        private void MoveUp_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (gridGalleryFiles.SelectedItem == null)
            {
                e.CanExecute = false;
            }
            else
            {
                // FileOrder 1 is the first row, which cannot move up.
                e.CanExecute = ((DataClass.GalleryFileData)gridGalleryFiles.SelectedItem).FileOrder > 1;
            }
                
        }

        private void MoveDown_CanExecute(object sender, CanExecuteRoutedEventArgs e)
        {
            if (gridGalleryFiles.SelectedItem == null)
            {
                e.CanExecute = false;
            }
            else
            {
                // FileOrder equal to Count is the last row, which cannot move down.
                e.CanExecute = ((DataClass.GalleryFileData)gridGalleryFiles.SelectedItem).FileOrder < mlstGalleryFiles.Count;
            }
        }

        private void cmdClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void btnBrowseImage_ButtonClick(object sender, RoutedEventArgs e)
        {
            string fileName = "";
            string filePath = "";
            Microsoft.Win32.OpenFileDialog dlgFile = new Microsoft.Win32.OpenFileDialog();

            dlgFile.Title = "Browse hotspot images...";
            dlgFile.InitialDirectory = App.LatestVideoFolder;
            dlgFile.DefaultExt = ".mp4";
            dlgFile.Filter = "Video Files (*.avi;*.mp4)|*.avi;*.mp4";
            dlgFile.Multiselect = true;

            bool? result = dlgFile.ShowDialog();

            // Cancelling the dialog returns false and leaves the list and the remembered folder
            // unchanged.
            if (result == false)
            {
                return;
            }

            // FileName is the first selected file, and its folder becomes the starting folder next
            // time.
            App.LatestVideoFolder = System.IO.Path.GetDirectoryName(dlgFile.FileName);

            Mouse.OverrideCursor = Cursors.Wait;
            foreach (string dlgFileName in dlgFile.FileNames)
            {
                try
                {
                filePath = dlgFileName;

                fileName = System.IO.Path.GetFileName(filePath);
                // The destination keeps only the file name, so files with the same name from
                // different folders map to one resource file.
                string newFile = App.ResourceFolder + @"\" + fileName;

                // There are three cases. If the file is absent, it is copied in. If App.IsSameFile
                // reports a match, it is reused without copying. Otherwise the user is asked.
                if (!File.Exists(newFile))
                {
                    System.IO.File.Copy(filePath, newFile);
                }
                else if (App.IsSameFile(filePath, newFile))
                {
                    filePath = newFile;
                }
                else
                {
                    MessageBoxResult result2 = MessageBox.Show(@"The file """ + fileName + @""" already exists." + Environment.NewLine + "Do you want to replace it?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                    // Yes overwrites the file and No skips it. Cancel matches neither, so the
                    // existing file is kept and an entry is still added.
                    if (result2 == MessageBoxResult.Yes)
                    {
                        System.IO.File.Copy(filePath, newFile, true);
                    }
                    if (result2 == MessageBoxResult.No)
                    {
                        continue;
                    }
                }

                // Appends at the end. With 3 entries, the new one gets FileOrder 4.
                mlstGalleryFiles.Add(new DataClass.GalleryFileData
                {
                    FileName = fileName,
                    FileOrder = mlstGalleryFiles.Count + 1,
                    ViewFile = "View"
                });
                }
                catch (Exception ex)
                {
                    // A failing file is reported and the loop continues with the next selected
                    // file.
                    MessageBox.Show(@"The file """ + dlgFileName + @""" could not be added:" + Environment.NewLine + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                }
            }


            gridGalleryFiles.RefreshData();
            Mouse.OverrideCursor = null;

            // Set even when every file was skipped or failed.
            mblnChanged = true;
        }

        public void DoSetGalleryFiles(List<DataClass.GalleryFileData> FileList)
        {
           
            // Copies the caller's references into this form's list. GalleryFileData is a class, so
            // setting ViewFile also changes the caller's objects. FileOrder values are taken as
            // given.
            mlstGalleryFiles.Clear();
            for (int i = 0; i < FileList.Count; i++)
            {
                mlstGalleryFiles.Add(FileList[i]);
                mlstGalleryFiles[i].ViewFile = "View";
            }
        }

        private void DoMenuMove()
        {
            // Renumbers FileOrder 1..Count by list position, then refreshes the grid, because
            // List<T> raises no change notifications.
            for (int i = 0; i < mlstGalleryFiles.Count; i++)
            {
                mlstGalleryFiles[i].FileOrder = i + 1;
            }

            gridGalleryFiles.RefreshData();
        }

        private void cmdDelete_Click(object sender, RoutedEventArgs e)
        {
            if (gridGalleryFiles.SelectedItem == null)
            {
                MessageBox.Show("Select a file to delete!", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            if (MessageBox.Show("Do you really want to delete this file?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                // Uses the view's focused row handle as the list index.
                mlstGalleryFiles.RemoveAt(tvGalleryFiles.FocusedRowHandle);

                DoMenuMove();

                mblnChanged = true;
            }

        }

        private void Hyperlink_RequestNavigation(object sender, HyperlinkEditRequestNavigationEventArgs e)
        {
            string strFileName;
            if (gridGalleryFiles.SelectedItem == null)
            {
                return;
            }

            DataClass.GalleryFileData selectedFile = gridGalleryFiles.SelectedItem as DataClass.GalleryFileData;

            // Opens the resource-folder copy with its associated program, and does nothing if that
            // file is missing.
            strFileName = App.ResourceFolder + @"\" + selectedFile.FileName;
            if (File.Exists(strFileName))
            {
                System.Diagnostics.Process.Start(strFileName);
                return;
            }
        }

        private void cmdMoveUp_Click(object sender, RoutedEventArgs e)
        {
            if (gridGalleryFiles.SelectedItem == null)
            {
                return;
            }

            DataClass.GalleryFileData selectedFile = gridGalleryFiles.SelectedItem as DataClass.GalleryFileData;

            // Example: the item with FileOrder 3 sits at index 2. It is removed and reinserted at
            // index 1, focus moves to row 1, and DoMenuMove renumbers it to 2.
            mlstGalleryFiles.RemoveAt(selectedFile.FileOrder - 1);
            mlstGalleryFiles.Insert(selectedFile.FileOrder - 2, selectedFile);
            tvGalleryFiles.FocusedRowHandle = selectedFile.FileOrder - 2;

            DoMenuMove();
            mblnChanged = true;
        }

        private void cmdMoveDown_Click(object sender, RoutedEventArgs e)
        {
            if (gridGalleryFiles.SelectedItem == null)
            {
                return;
            }

            DataClass.GalleryFileData selectedFile = gridGalleryFiles.SelectedItem as DataClass.GalleryFileData;

            // Example: the item with FileOrder 2 sits at index 1. After removal the list is
            // shorter, so inserting at index 2 puts it after its former next neighbour. Focus
            // moves to row 2 and it is renumbered to 3.
            mlstGalleryFiles.RemoveAt(selectedFile.FileOrder - 1);
            mlstGalleryFiles.Insert(selectedFile.FileOrder, selectedFile);
            tvGalleryFiles.FocusedRowHandle = selectedFile.FileOrder;

            DoMenuMove();
            mblnChanged = true;
        }

        private void tvGalleryFiles_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Handling the event stops the grid's built-in context menu from opening.
            e.Handled = true;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            // Passes this form's list instance itself, not a copy.
            if (mblnChanged)
            {
                ((MainWindow)this.Owner).DoSetVideoGalleryFiles(mintVideoGalleryModuleIndex, mlstGalleryFiles);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Bound on load, after the caller has filled the list through DoSetGalleryFiles.
            gridGalleryFiles.ItemsSource = mlstGalleryFiles;
        }

        #endregion Event
    }
}
