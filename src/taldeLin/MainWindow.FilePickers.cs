/*
 * These MainWindow handlers let the user choose a video, Flash, GIF or output folder for the
 * element selected in cmbElement, or edit the file lists of picture and video galleries, and then
 * update the page's live controls. Each file browse handler loops on a file dialog until the
 * picked file sits in the resource folder (App.ResourceFolder + App.ResourceSubName). A new name
 * is copied, a copy that App.IsSameFile reports as the same is reused, and a different file with
 * the same name is overwritten only after the user answers Yes. After the loop the handler stores
 * the bare file name on the matching data entry and calls the Apply method for that media kind.
 * That method walks its list, reloads every entry that uses that name (compared
 * case-insensitively), and finds each entry's control by a string-table prefix plus the entry ID
 * through FindName. Changes to page data set mblnPageDataChanged; ApplyRtfFile also sets
 * isCanvasReady on both of its exits.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.PropertyGrid;
using Microsoft.Win32;
using WpfAnimatedGif;
using CefSharp;
using CefSharp.Wpf;
using taldeLin.DataClass;

namespace taldeLin
{
    /// the class for MainWindow
    public partial class MainWindow : Window
    {
        // <summary>handle the VideoButton_Click event</summary>
        private void BrowseVideoClick(object sender, RoutedEventArgs e)
        {
            // dlgOpenFile is declared outside the loop because, after the loop, the handler reads
            // SafeFileName from the dialog shown on the last pass.
            OpenFileDialog dlgOpenFile;
            int index;

            // Each pass shows a new dialog. The loop exits by break once the file is in the
            // resource folder, or by return when the dialog is dismissed or Cancel is chosen in
            // the replace prompt. Answering No to the prompt shows the dialog again.
            while (true)
            {
                dlgOpenFile = new OpenFileDialog();
                dlgOpenFile.Title = "Please select a video";
                dlgOpenFile.Filter = "MP4 files|*.mp4";
                dlgOpenFile.InitialDirectory = App.LatestVideoFolder;
                dlgOpenFile.DefaultExt = ".mp4";

                bool? dlgValue = dlgOpenFile.ShowDialog();
                // A dismissed dialog gives false and ends the handler; no file is copied and no
                // data is marked changed.
                if (dlgValue == false) return;

                // The folder of the picked file becomes the starting folder of the next video
                // dialog, even if the copy is then declined.
                App.LatestVideoFolder = Path.GetDirectoryName(dlgOpenFile.FileName);

                // VideoList is searched for the element selected in cmbElement. The same index is
                // used to stop that element's player before a copy and to set up playback after
                // the loop.
                index = FindVideoIndex(ElementList[cmbElement.SelectedIndex].ElementID);

                string fileName = dlgOpenFile.FileName;
                // Only the bare file name is kept, so a\intro.mp4 and b\intro.mp4 both map to the
                // same resource file. That shared target is why the existence and sameness checks
                // below come next.
                string copyName = App.ResourceFolder + App.ResourceSubName + dlgOpenFile.SafeFileName;

                if (!File.Exists(copyName))
                {
                    // The selected element's player is stopped and closed before the new file is
                    // written; after the loop the same player object is opened on the copied file.
                    if (VideoList[index].VideoPlayer != null)
                    {
                        VideoList[index].VideoPlayer.Stop();
                        VideoList[index].VideoPlayer.Close();
                    }

                    // Without the overwrite flag File.Copy throws when the target exists. The
                    // File.Exists test above limits this branch to names not yet in the resource
                    // folder.
                    File.Copy(fileName, copyName);
                    (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                    break;
                }
                else if (App.IsSameFile(fileName, copyName))
                {
                    // The resource folder already holds a copy that App.IsSameFile accepts as this
                    // file, so nothing is copied and the existing copy is used.
                    fileName = copyName;
                    (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                    break;
                }
                else
                {
                    // A different file already uses this name. Yes overwrites it, Cancel ends the
                    // handler, and No falls through, so the loop shows the dialog again for
                    // another choice.
                    MessageBoxResult dlgResult = MessageBox.Show("The file " + dlgOpenFile.SafeFileName + " is already existed in the folder \r\nPlease confirm if you want to replace it with the new file?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (dlgResult == MessageBoxResult.Yes)
                    {
                        bool blnFound = false;
                        // Every video entry that uses this file name, not only the selected one,
                        // has its player stopped and closed, because any of them may have the
                        // resource file open.
                        for (int i = 0; i < VideoList.Count; i++)
                        {
                            if (VideoList[i].VideoFileName.ToLower() == dlgOpenFile.SafeFileName.ToLower())
                            {
                                if (VideoList[i].VideoPlayer != null)
                                {
                                    VideoList[i].VideoPlayer.Stop();
                                    VideoList[i].VideoPlayer.Close();
                                    blnFound = true;
                                }
                            }
                        }
                        // The wait runs only when at least one player was closed.
                        // App.WaitForFileUnlocked is given the target path and 5.0 before the
                        // overwriting copy.
                        if (blnFound)
                        {
                            App.WaitForFileUnlocked(copyName, 5.0);
                        }

                        // The true argument lets File.Copy replace the existing resource file with
                        // the picked source.
                        File.Copy(fileName, copyName, true);
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                        break;
                    }
                    else if (dlgResult == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // The path is rebuilt from the last dialog's SafeFileName, so it matches copyName from
            // the pass that ended the loop.
            string showFileName = App.ResourceFolder + App.ResourceSubName + dlgOpenFile.SafeFileName;

            // When the resource copy is missing, the user is told and the handler returns before
            // VideoList, the control or the dirty flag is touched.
            if (!File.Exists(showFileName))
            {
                MessageBox.Show("The file " + showFileName + " is not exist", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // video
            if (VideoList[index].VideoPlayer != null)
            {
                // An existing player is reused after Stop and Close. A new MediaPlayer is created
                // only when the entry has no player yet.
                VideoList[index].VideoPlayer.Stop();
                VideoList[index].VideoPlayer.Close();
            }
            else
            {
                VideoList[index].VideoPlayer = new MediaPlayer();
            }

            // Open takes an absolute file Uri built from the full resource path, and Play starts
            // playback at once.
            VideoList[index].VideoPlayer.Open(new Uri(showFileName));
            VideoList[index].VideoPlayer.Play();

            // draw video: the player is drawn only once it exists and has the new file open.
            DrawingVisual visual = new DrawingVisual();

            using (DrawingContext dc = visual.RenderOpen())
            {
                // DrawVideo paints the player into a rectangle at the origin, sized by the entry's
                // stored VideoWidth and VideoHeight. The drawing then becomes an image brush for
                // the element's Border.
                dc.DrawVideo(VideoList[index].VideoPlayer, new Rect(0, 0, VideoList[index].VideoWidth, VideoList[index].VideoHeight));
            }

            // The control name is a string-table prefix followed by the element ID. If FindName
            // finds nothing by that name, the is Border test fails and the background is left as
            // it was.
            string strName = ResourceStrings.StringTable.DecryptStringAt(79830) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
            Object objFound = FindName(strName);

            if (objFound is Border)
            {
                (objFound as Border).Background = new ImageBrush(new DrawingImage(visual.Drawing));
            }

            // update file name
            VideoList[index].VideoFileName = dlgOpenFile.SafeFileName;
            // The entry's file name is set before this call, so ApplyVideoFile also matches this
            // entry. It reopens, plays and redraws every video that uses the file, and records
            // each one's natural size and duration.
            ApplyVideoFile(dlgOpenFile.SafeFileName);

            // Marks the page as modified so its data is treated as changed.
            mblnPageDataChanged = true;
        }

        // <summary>handle the FlashButton_Click event</summary>
        private void BrowseFlashClick(object sender, RoutedEventArgs e)
        {
            // This uses the same dialog, copy and replace loop as the video handler, except no
            // player has to be released before a file is overwritten.
            OpenFileDialog dlgOpenFile;

            while (true)
            {
                dlgOpenFile = new OpenFileDialog();
                dlgOpenFile.Title = "Please select a flash";
                dlgOpenFile.Filter = "Flash(*.swf)|*.swf";
                dlgOpenFile.InitialDirectory = App.LatestFlashFolder;
                dlgOpenFile.DefaultExt = ".swf";

                bool? dlgValue = dlgOpenFile.ShowDialog();
                if (dlgValue == false) return;

                App.LatestFlashFolder = Path.GetDirectoryName(dlgOpenFile.FileName);

                string fileName = dlgOpenFile.FileName;
                string copyName = App.ResourceFolder + App.ResourceSubName + dlgOpenFile.SafeFileName;

                // A name not yet in the resource folder is copied without overwrite.
                if (!File.Exists(copyName))
                {
                    File.Copy(fileName, copyName);
                    (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                    break;
                }
                else if (App.IsSameFile(fileName, copyName))
                {
                    fileName = copyName;
                    (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                    break;
                }
                else
                {
                    // Yes overwrites the resource copy, Cancel ends the handler, and No shows the
                    // dialog again.
                    MessageBoxResult dlgResult = MessageBox.Show("The file " + dlgOpenFile.SafeFileName + " is already existed in the folder \r\nPlease confirm if you want to replace it with the new file?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (dlgResult == MessageBoxResult.Yes)
                    {
                        File.Copy(fileName, copyName, true);
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                        break;
                    }
                    else if (dlgResult == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // The FlashList entry is found only after the loop, from the element selected in
            // cmbElement, and receives the bare file name.
            int index = FindFlashIndex(ElementList[cmbElement.SelectedIndex].ElementID);

            // update file name
            FlashList[index].FlashFileName = dlgOpenFile.SafeFileName;

            // set flash
            ApplyFlashFile(dlgOpenFile.SafeFileName);

            // ApplyFlashFile also sets this flag when an entry matches; setting it here covers the
            // case where the file was missing and ApplyFlashFile returned early.
            mblnPageDataChanged = true;
        }

        // <summary>handle the GifButton_Click event</summary>
        private void BrowseGifClick(object sender, RoutedEventArgs e)
        {
            // This follows the Flash handler's loop, with a GIF filter and LatestGifFolder as the
            // starting folder.
            OpenFileDialog dlgOpenFile;

            while (true)
            {
                dlgOpenFile = new OpenFileDialog();
                dlgOpenFile.Title = "Please select a gif";
                dlgOpenFile.Filter = "GIF(*.gif)|*.gif";
                dlgOpenFile.InitialDirectory = App.LatestGifFolder;
                dlgOpenFile.DefaultExt = ".gif";

                bool? dlgValue = dlgOpenFile.ShowDialog();
                if (dlgValue == false) return;

                App.LatestGifFolder = Path.GetDirectoryName(dlgOpenFile.FileName);

                string fileName = dlgOpenFile.FileName;
                string copyName = App.ResourceFolder + App.ResourceSubName + dlgOpenFile.SafeFileName;

                if (!File.Exists(copyName))
                {
                    File.Copy(fileName, copyName);
                    (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                    break;
                }
                else if (App.IsSameFile(fileName, copyName))
                {
                    fileName = copyName;
                    (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                    break;
                }
                else
                {
                    MessageBoxResult dlgResult = MessageBox.Show("The file " + dlgOpenFile.SafeFileName + " is already existed in the folder \r\nPlease confirm if you want to replace it with the new file?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                    if (dlgResult == MessageBoxResult.Yes)
                    {
                        File.Copy(fileName, copyName, true);
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = dlgOpenFile.SafeFileName;
                        break;
                    }
                    else if (dlgResult == MessageBoxResult.Cancel)
                    {
                        return;
                    }
                }
            }

            // The index lookup, file name update and ApplyGifFile call come after the copy, so the
            // GIF control loads the resource copy, not the picked source path.
            int index = FindGifIndex(ElementList[cmbElement.SelectedIndex].ElementID);

            // update file name
            GifList[index].GifFileName = dlgOpenFile.SafeFileName;

            // update source
            ApplyGifFile(dlgOpenFile.SafeFileName);

            mblnPageDataChanged = true;
        }

        // <summary>handle the MessageBoardFolderButton_Click event</summary>
        private void BrowseOutputFolderClick(object sender, RoutedEventArgs e)
        {
            // select folder
            System.Windows.Forms.FolderBrowserDialog dlgFolder = new System.Windows.Forms.FolderBrowserDialog();
            // Only a folder is chosen here; nothing is copied into the resource folder.
            dlgFolder.Description = "Please select the Message Board Folder";

            // click Cancel button
            if (dlgFolder.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
            {
                return;
            }

            // Any dialog result other than Cancel reaches this point. The selected path is stored
            // unchanged as OutputFolder on the selected element's MessageBoardList entry and shown
            // in the sender editor.
            string folderPath = dlgFolder.SelectedPath;
            (sender as DevExpress.Xpf.Editors.TextEdit).Text = folderPath;

            int index = FindMessageBoardIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            MessageBoardList[index].OutputFolder = folderPath;

            mblnPageDataChanged = true;
        }

        // <summary>handle the PictureGalleryButton_Click event</summary>
        private void EditPictureGalleryClick(object sender, RoutedEventArgs e)
        {
            // The handler expects PropertyElement to show a PictureGalleryModuleData; that
            // object's PictureGalleryModuleID picks the module entry.
            int index = FindPictureGalleryModuleIndex((PropertyElement.SelectedObject as PictureGalleryModuleData).PictureGalleryModuleID);

            frmPictureGalleryFiles frmPictureGallery = new frmPictureGalleryFiles();
            frmPictureGallery.mintPictureGalleryModuleIndex = index;
            // The form receives the module index and the entry's GalleryFileList before it is
            // shown.
            frmPictureGallery.DoSetGalleryFiles(PictureGalleryModuleList[index].GalleryFileList);
            frmPictureGallery.Owner = this;
            // ShowDialog blocks until the form closes, with this window as owner. The count below
            // is read from GalleryFileList only after that.
            frmPictureGallery.ShowDialog();

            // A count below 2 uses the singular: 0 gives "0 picture", 1 gives "1 picture", and 3
            // gives "3 pictures".
            if (PictureGalleryModuleList[index].GalleryFileList.Count < 2)
            {
                PictureGalleryModuleList[index].GalleryFiles = PictureGalleryModuleList[index].GalleryFileList.Count.ToString() + " picture";
            }
            else
            {
                PictureGalleryModuleList[index].GalleryFiles = PictureGalleryModuleList[index].GalleryFileList.Count.ToString() + " pictures";
            }

            (sender as DevExpress.Xpf.Editors.TextEdit).Text = PictureGalleryModuleList[index].GalleryFiles;
        }

        // <summary>handle the btcVideoGalleryFiles_Click event</summary>
        private void EditVideoGalleryClick(object sender, RoutedEventArgs e)
        {
            // The handler expects PropertyElement to show a VideoGalleryModuleData; its
            // VideoGalleryModuleID picks the module entry.
            int index = FindVideoGalleryModuleIndex((PropertyElement.SelectedObject as VideoGalleryModuleData).VideoGalleryModuleID);

            frmVideoGalleryFiles frmVideoGallery = new frmVideoGalleryFiles();
            frmVideoGallery.mintVideoGalleryModuleIndex = index;
            frmVideoGallery.DoSetGalleryFiles(VideoGalleryModuleList[index].GalleryFileList);
            frmVideoGallery.Owner = this;
            // The modal form edits with the given list and index; the summary below is computed
            // after it closes.
            frmVideoGallery.ShowDialog();

            // Same wording rule as the picture gallery: 0 or 1 gives "video", and 2 or more gives
            // "videos".
            if (VideoGalleryModuleList[index].GalleryFileList.Count < 2)
            {
                VideoGalleryModuleList[index].GalleryFiles = VideoGalleryModuleList[index].GalleryFileList.Count.ToString() + " video";
            }
            else
            {
                VideoGalleryModuleList[index].GalleryFiles = VideoGalleryModuleList[index].GalleryFileList.Count.ToString() + " videos";
            }

            (sender as DevExpress.Xpf.Editors.TextEdit).Text = VideoGalleryModuleList[index].GalleryFiles;
        }

        // <summary>handle the PictureFileName_Updated event</summary>
        private void ApplyPictureFile(string strPictureFileName)
        {
            // The full path joins the resource folder, the sub name and the bare file name. When
            // that file is missing, the user is told and no background changes.
            string strFileName = App.ResourceFolder + App.ResourceSubName + strPictureFileName;

            if (!File.Exists(strFileName))
            {
                MessageBox.Show("The file " + strFileName + " is not exist", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // One decoded bitmap is shared by every brush this method creates for the page,
            // buttons, pictures and the other element kinds.
            BitmapImage newBitmapImage = new BitmapImage();
            newBitmapImage.BeginInit();
            // OnLoad reads the whole image during EndInit and releases the file. IgnoreImageCache
            // forces a fresh decode, so a file overwritten under the same name shows its new
            // content.
            newBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            newBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            newBitmapImage.UriSource = new Uri(strFileName, UriKind.Absolute);
            newBitmapImage.EndInit();

            // page background
            if (currentPage.PictureFileName.ToLower() == strPictureFileName.ToLower() && currentPage.BackMode == ElementBackModes.Picture)
            {
                // The page canvas takes the image only when the current page uses this file name
                // and its background mode is Picture.
                cvPage.Background = new ImageBrush(newBitmapImage);
                mblnPageDataChanged = true;
            }

            // button background
            for (int i = 0; i < ButtonList.Count; i++)
            {
                // A matching button whose background mode is Picture gets a new ImageBrush. The
                // dirty flag is set even when no Border with that name is found.
                if (ButtonList[i].PictureFileName.ToLower() == strPictureFileName.ToLower() && ButtonList[i].BackMode == ElementBackModes.Picture)
                {
                    // The Border name is a string-table prefix plus the button ID, the same naming
                    // scheme used for every element kind below.
                    string strName = ResourceStrings.StringTable.DecryptStringAt(79612) + ButtonList[i].ButtonID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    mblnPageDataChanged = true;
                }
            }

            // picture background
            for (int i = 0; i < PictureList.Count; i++)
            {
                // Picture elements match on file name alone, with no back-mode check, and also
                // record the bitmap's size.
                if (PictureList[i].PictureFileName.ToLower() == strPictureFileName.ToLower())
                {
                    string strName = ResourceStrings.StringTable.DecryptStringAt(79730) + PictureList[i].PictureID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    // PixelWidth and PixelHeight, the decoded pixel counts, are stored as the
                    // picture's original size.
                    PictureList[i].OriginalWidth = newBitmapImage.PixelWidth;
                    PictureList[i].OriginalHeight = newBitmapImage.PixelHeight;
                    mblnPageDataChanged = true;
                }
            }

            // textblock background
            for (int i = 0; i < TextBlockList.Count; i++)
            {
                // Text blocks, and the web, Flash, GIF and message board loops after this, all
                // follow the button rule: the file name must match and the back mode must be
                // Picture, each kind with its own name prefix.
                if (TextBlockList[i].PictureFileName.ToLower() == strPictureFileName.ToLower() && TextBlockList[i].BackMode == ElementBackModes.Picture)
                {
                    string strName = ResourceStrings.StringTable.DecryptStringAt(79918) + TextBlockList[i].TextBlockID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    mblnPageDataChanged = true;
                }
            }

            // web background
            for (int i = 0; i < WebList.Count; i++)
            {
                if (WebList[i].PictureFileName.ToLower() == strPictureFileName.ToLower() && WebList[i].BackMode == ElementBackModes.Picture)
                {
                    string strName = ResourceStrings.StringTable.DecryptStringAt(80124) + WebList[i].WebID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    mblnPageDataChanged = true;
                }
            }

            // flash background
            for (int i = 0; i < FlashList.Count; i++)
            {
                if (FlashList[i].PictureFileName.ToLower() == strPictureFileName.ToLower() && FlashList[i].BackMode == ElementBackModes.Picture)
                {
                    string strName = ResourceStrings.StringTable.DecryptStringAt(80240) + FlashList[i].FlashID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    mblnPageDataChanged = true;
                }
            }

            // gif background
            for (int i = 0; i < GifList.Count; i++)
            {
                if (GifList[i].PictureFileName.ToLower() == strPictureFileName.ToLower() && GifList[i].BackMode == ElementBackModes.Picture)
                {
                    string strName = ResourceStrings.StringTable.DecryptStringAt(80596) + GifList[i].GifID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    mblnPageDataChanged = true;
                }
            }

            // messageboard background
            for (int i = 0; i < MessageBoardList.Count; i++)
            {
                if (MessageBoardList[i].PictureFileName.ToLower() == strPictureFileName.ToLower() && MessageBoardList[i].BackMode == ElementBackModes.Picture)
                {
                    string strName = ResourceStrings.StringTable.DecryptStringAt(80356) + MessageBoardList[i].MessageBoardID.ToString();
                    Object objFound = FindName(strName);
                    if (objFound is Border)
                    {
                        (objFound as Border).Background = new ImageBrush(newBitmapImage);
                    }
                    mblnPageDataChanged = true;
                }
            }
        }

        // <summary>handle the RtfFileName_Updated event</summary>
        private void ApplyRtfFile(string strRtfFileName)
        {
            // The RTF path is built from the same resource folder and sub name as the other media.
            string strFileName = App.ResourceFolder + App.ResourceSubName + strRtfFileName;

            if (!File.Exists(strFileName))
            {
                MessageBox.Show("The file " + strFileName + " is not exist", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                // isCanvasReady is set true on this early return as well as at the end, so the
                // method leaves it true on both returns.
                isCanvasReady = true;
                return;
            }

            for (int i = 0; i < TextBlockList.Count; i++)
            {
                // Every text block that uses this RTF name gets a new document from
                // LoadRtfDocument, which is passed the block's RtfFileName and its own LineHeight.
                if (TextBlockList[i].RtfFileName.ToLower() == strRtfFileName.ToLower())
                {
                    // texblock

                    string strName = ResourceStrings.StringTable.DecryptStringAt(79952) + TextBlockList[i].TextBlockID.ToString();
                    Object objFound = FindName(strName);

                    // Only a control found as a RichTextBox is updated; the dirty flag below is
                    // set for a matching block either way.
                    if (objFound is RichTextBox)
                    {
                        (objFound as RichTextBox).Document = LoadRtfDocument(TextBlockList[i].RtfFileName, TextBlockList[i].LineHeight);
                    }

                    mblnPageDataChanged = true;
                }
            }

            isCanvasReady = true;
        }

        // <summary>handle the VideoFileName_Updated event</summary>
        private void ApplyVideoFile(string strVideoFileName)
        {
            string strFileName = App.ResourceFolder + App.ResourceSubName + strVideoFileName;

            if (!File.Exists(strFileName))
            {
                MessageBox.Show("The file " + strFileName + " is not exist", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // Every VideoList entry with this file name, compared case-insensitively, has its
            // player reopened, played and redrawn.
            for (int i = 0; i < VideoList.Count; i++)
            {
                if (VideoList[i].VideoFileName.ToLower() == strVideoFileName.ToLower())
                {
                    // video
                    if (VideoList[i].VideoPlayer != null)
                    {
                        VideoList[i].VideoPlayer.Stop();
                        VideoList[i].VideoPlayer.Close();
                    }
                    else
                    {
                        // A player is created on first use; otherwise the existing one is stopped
                        // and closed before it is reopened.
                        VideoList[i].VideoPlayer = new MediaPlayer();
                    }

                    VideoList[i].VideoPlayer.Open(new Uri(strFileName));
                    VideoList[i].VideoPlayer.Play();

                    // get original parameters
                    VideoList[i].OriginalWidth = VideoList[i].VideoPlayer.NaturalVideoWidth;
                    VideoList[i].OriginalHeight = VideoList[i].VideoPlayer.NaturalVideoHeight;
                    VideoList[i].OriginalDuration = VideoList[i].VideoPlayer.NaturalDuration;

                    // draw video
                    string strName = ResourceStrings.StringTable.DecryptStringAt(79830) + VideoList[i].VideoID.ToString();
                    Object objFound = FindName(strName);

                    if (objFound is Border)
                    {
                        // The video drawing and its brush are created only when a Border with the
                        // entry's name is found.
                        DrawingVisual visual = new DrawingVisual();

                        using (DrawingContext dc = visual.RenderOpen())
                        {
                            dc.DrawVideo(VideoList[i].VideoPlayer, new Rect(0, 0, VideoList[i].VideoWidth, VideoList[i].VideoHeight));
                        }

                        (objFound as Border).Background = new ImageBrush(new DrawingImage(visual.Drawing));
                    }
                    mblnPageDataChanged = true;
                }
            }
        }

        // <summary>handle the FlashFileName_Updated event</summary>
        private void ApplyFlashFile(string strFlashFileName)
        {
            string strFileName = App.ResourceFolder + App.ResourceSubName + strFlashFileName;

            if (!File.Exists(strFileName))
            {
                MessageBox.Show("The file " + strFileName + " is not exist", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            for (int i = 0; i < FlashList.Count; i++)
            {
                // Each Flash entry with this file name points its browser control at the address
                // that CreateTempHtmlFile returns for the full resource path of the file.
                if (FlashList[i].FlashFileName.ToLower() == strFlashFileName.ToLower())
                {
                    // flash
                    string strName = ResourceStrings.StringTable.DecryptStringAt(80266) + FlashList[i].FlashID.ToString();
                    Object objFound = FindName(strName);

                    if (objFound is ChromiumWebBrowser)
                    {
                        (objFound as ChromiumWebBrowser).Address = CreateTempHtmlFile(strFileName);
                    }
                    mblnPageDataChanged = true;
                }
            }
        }

        // <summary>handle the GifSourceFolder_Updated event</summary>
        private void ApplyGifFile(string strGifFileName)
        {
            string strFileName = App.ResourceFolder + App.ResourceSubName + strGifFileName;

            if (!File.Exists(strFileName))
            {
                MessageBox.Show("The file " + strFileName + " is not exist", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // Decoded with OnLoad and IgnoreImageCache, as in ApplyPictureFile, so a GIF
            // overwritten under the same name is read again.
            BitmapImage newBitmapImage = new BitmapImage();
            newBitmapImage.BeginInit();
            newBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
            newBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
            newBitmapImage.UriSource = new Uri(strFileName, UriKind.Absolute);
            newBitmapImage.EndInit();

            for (int i = 0; i < GifList.Count; i++)
            {
                // Every GIF entry with this name, compared case-insensitively, is updated from the
                // one decoded bitmap.
                if (GifList[i].GifFileName.ToLower() == strGifFileName.ToLower())
                {
                    // gif
                    string strName = ResourceStrings.StringTable.DecryptStringAt(80618) + GifList[i].GifID.ToString();
                    Object objFound = FindName(strName);

                    if (objFound is System.Windows.Controls.Image)
                    {
                        // The animated source is reset to null before the new bitmap is assigned,
                        // and the repeat behavior is then set to Forever on the same Image.
                        ImageBehavior.SetAnimatedSource(objFound as System.Windows.Controls.Image, null);
                        ImageBehavior.SetAnimatedSource(objFound as System.Windows.Controls.Image, newBitmapImage);
                        ImageBehavior.SetRepeatBehavior(objFound as System.Windows.Controls.Image, RepeatBehavior.Forever);
                    }

                    // get original parameters
                    GifList[i].OriginalWidth = newBitmapImage.PixelWidth;
                    GifList[i].OriginalHeight = newBitmapImage.PixelHeight;
                    mblnPageDataChanged = true;
                }
            }
        }

        // <summary>refresh the border shadow text of the selected button</summary>
        private void RefreshBorderShadowText(object sender, RoutedEventArgs e)
        {
            // Shows the shadow settings of the selected element under the "BorderShadow" key. The
            // index then comes from FindButtonIndex, so the selected element is expected to be a
            // button, and that button's BorderShadowEnabledString is written back into the sender
            // editor.
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int index = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as DevExpress.Xpf.Editors.TextEdit).Text = ButtonList[index].BorderShadowEnabledString;
        }
    }
}
