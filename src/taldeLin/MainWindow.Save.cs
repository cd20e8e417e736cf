/*
 * Writes the editor's in-memory project and page state back to the database. It also holds two
 * small helpers: one clears temporary files and one centres a message board's text. SaveChanges is
 * the entry point and reads two change flags. A project change saves the settings row and the
 * folder/page tree; a page change saves the current page row and then every element and module
 * list for that page. Each list saver makes a call keyed by the page ID first, then writes one
 * record per list entry, marked new, in list order. Both flags are cleared only once every step
 * that ran has returned.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;

using System.Windows.Media;

using System.Windows.Threading;

using System.Management;

using DevExpress.Xpf.Grid;        // TreeListNode
using DevExpress.Xpf.PropertyGrid;   // PropertyGridControl

using taldeLin.DataClass;
using Folders;
using PageEditor;
using FlashPages.Data;
using App.Gifs;
using MessageBoardData2;
using PageEditor.Data;
using Pages;
using PictureRecord = PictureData2.PictureRecord;
using GalleryPictureRecord = PictureGallery.PictureRecord;

namespace taldeLin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Walks TempFileList from the end so that RemoveAt(i) only shifts entries already visited.
        /// A path is dropped from the list only when its file existed before the delete. A path
        /// whose file is already missing stays in the list untouched.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DeleteTempFiles()
        {
            int i;
            for (i = TempFileList.Count - 1; i >= 0; --i)
            {
                if (System.IO.File.Exists(TempFileList[i]) == true)
                {
                    System.IO.File.Delete(TempFileList[i]);
                    // Checked again after Delete, so an entry is removed only when the file is
                    // really gone; one still present stays listed and is tried again on the next
                    // call.
                    if (System.IO.File.Exists(TempFileList[i]) == false)
                    {
                        TempFileList.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// Measures the block's text as a single left-to-right run in the current culture, using
        /// the block's own font family, style, weight, stretch and size. Because FormattedText does
        /// its own layout, the result does not depend on the control having been measured or
        /// arranged. The black brush only satisfies the constructor and has no effect on the size.
        /// FormattedText.Width leaves out trailing spaces, so "ab  " measures like "ab".
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size MeasureTextBlock(System.Windows.Controls.TextBlock paramTextBlock)
        {
            System.Windows.Media.FormattedText formattedText = new System.Windows.Media.FormattedText(paramTextBlock.Text, System.Globalization.CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, new System.Windows.Media.Typeface(paramTextBlock.FontFamily, paramTextBlock.FontStyle, paramTextBlock.FontWeight, paramTextBlock.FontStretch), paramTextBlock.FontSize, System.Windows.Media.Brushes.Black);
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Finds the item and its text block by names built from two resource-string prefixes
        /// followed by paramButtonNo, so number 3 gives each prefix with "3" appended. If either
        /// name is not registered or is not of the expected control type, the method returns
        /// without moving anything.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CenterTextBlock(int paramButtonNo)
        {
            string tmpString = ResourceStrings.StringTable.DecryptStringAt(80506) + paramButtonNo.ToString();
            object theButton = this.FindName(tmpString);
            // The message board's item and its text block are found under the names its builder
            // registers (AddMessageBoardElement).
            if (theButton is System.Windows.Controls.ContentControl)
            {
                tmpString = ResourceStrings.StringTable.DecryptStringAt(80442) + paramButtonNo.ToString();
                object theTextBlock = this.FindName(tmpString);
                if (theTextBlock is System.Windows.Controls.TextBlock)
                {
                    Size tmpSize = MeasureTextBlock(theTextBlock as System.Windows.Controls.TextBlock);
                    // Centres the message board's text in its item. For example, a 200-wide item
                    // with a 120-wide text gives left = (200 - 120) / 2 = 40. A text wider than the
                    // item gets a negative offset and overhangs both sides equally.
                    InkCanvas.SetLeft((theTextBlock as System.Windows.Controls.TextBlock), ((theButton as System.Windows.Controls.ContentControl).Width - tmpSize.Width) / 2);
                    // Vertical centring uses the same formula: a 60-high item with 20-high text
                    // gets top = (60 - 20) / 2 = 20. Width and Height are the item's set sizes; an
                    // item without an explicit size has NaN there, which makes the offset NaN too.
                    InkCanvas.SetTop((theTextBlock as System.Windows.Controls.TextBlock), ((theButton as System.Windows.Controls.ContentControl).Height - tmpSize.Height) / 2);
                }
            }
        }

        /// <summary>
        /// The two flags choose which half runs. Project data covers the settings row and the
        /// folder/page tree. Page data covers the current page and all of its elements. When both
        /// flags are false, nothing is checked, written or changed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveChanges()
        {
            if (mblnProjectDataChanged == false && mblnPageDataChanged == false)
            {
                return;
            }

            // The conflict checks run in this order, and the first one that returns true stops the
            // save before anything is written. The flags stay set in that case, so the edits
            // remain pending for the next call.
            if (HasPictureGalleryButtonConflict() == true)
            {
                return;
            }
            if (HasVideoGalleryButtonConflict() == true)
            {
                return;
            }
            if (HasWebButtonConflict() == true)
            {
                return;
            }
            if (HasMessageBoardButtonConflict() == true)
            {
                return;
            }

            // The wait cursor covers every write below and is reset by the null assignment at the
            // end.
            Mouse.OverrideCursor = Cursors.Wait;
            treePage.Focus();

            // Settings are written before the tree, and the whole project half runs before the
            // page half.
            if (mblnProjectDataChanged == true)
            {
                SaveProjectSettings();
                SaveFolders();
            }

            // The page row is written first, then the buttons, pictures, text blocks, videos,
            // webs, flashes, gifs and message boards, then the four module kinds, and SaveElements
            // last. Every call is given currentPageId.
            if (mblnPageDataChanged == true)
            {
                SavePage(currentPageId);
                SaveButtons(currentPageId);
                SavePictures(currentPageId);
                SaveTextBlocks(currentPageId);
                SaveVideos(currentPageId);
                SaveWebs(currentPageId);
                SaveFlashes(currentPageId);
                SaveGifs(currentPageId);
                SaveMessageBoards(currentPageId);
                SavePictureGalleryModules(currentPageId);
                SaveVideoGalleryModules(currentPageId);
                SaveWebModules(currentPageId);
                SaveMessageBoardModules(currentPageId);
                SaveElements(currentPageId);
            }

            // Reached only after every enabled save step has returned; both flags are cleared
            // whichever half actually ran.
            mblnProjectDataChanged = false;
            mblnPageDataChanged = false;

            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Only the first row the reader returns is written back; when the table has no row,
        /// nothing is saved. The row is marked not new before Save, as with every record read back
        /// in this file, while the element rows further down are marked new.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveProjectSettings()
        {
            ProjectSettings tmpTablet = new ProjectSettings();
            tmpTablet.Open(App.Connection);
            if (tmpTablet.ReadNext() == true)
            {
                tmpTablet.SetIsNew(false);

                tmpTablet.Version = projectData.Version;
                tmpTablet.Password = projectData.Password;
                tmpTablet.HomePageID = projectData.HomePageID;
                tmpTablet.FullScreen = projectData.FullScreen;
                tmpTablet.WindowWidth = projectData.WindowWidth;
                tmpTablet.WindowHeight = projectData.WindowHeight;
                tmpTablet.WindowLeft = projectData.WindowLeft;
                tmpTablet.WindowTop = projectData.WindowTop;
                tmpTablet.EnableIdlePage = projectData.EnableIdlePage;
                tmpTablet.IdlePageID = projectData.IdlePageID;
                tmpTablet.IdleSeconds = projectData.IdleSeconds;
                tmpTablet.AutoShutdown = projectData.AutoShutdown;
                tmpTablet.ShutdownTime = projectData.ShutdownTime;
                tmpTablet.HideCursor = projectData.HideCursor;
                tmpTablet.HideRightClickMenu = projectData.HideRightClickMenu;
                tmpTablet.SPK = projectData.ProductKey;

                tmpTablet.Save(App.Connection);
            }
            // The reader is closed so that no statement stays pending on the connection (the VACUUM
            // run on exit fails while one is).
            tmpTablet.Close();
            tmpTablet = null;
        }

        /// <summary>
        /// Writes the tree in two passes over FolderPageList, folders first and then pages. Both
        /// take their order from list position plus one, so folders and pages share one sequence:
        /// for [folder A, page X, page Y], A gets 1, X gets 2 and Y gets 3. An entry whose record
        /// is not found by its ID is skipped. Each record's reader is closed whether or not the
        /// record was found.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveFolders()
        {
            int i;
            for (i = 0; i < FolderPageList.Count; ++i)
            {
                if (FolderPageList[i].FolderPageType == FolderPageTypes.Folder)
                {
                    FolderRecord tmpFolder = new FolderRecord();
                    tmpFolder.OpenById(FolderPageList[i].FolderPageID);
                    if (tmpFolder.ReadNext() == true)
                    {
                        tmpFolder.SetIsNew(false);
                        tmpFolder.FolderName = FolderPageList[i].FolderPageName;
                        tmpFolder.FolderOrder = i + 1;
                        tmpFolder.Save();
                    }
                    tmpFolder.CloseReader();
                    tmpFolder = null;
                }
            }

            for (i = 0; i < FolderPageList.Count; ++i)
            {
                if (FolderPageList[i].FolderPageType == FolderPageTypes.Page)
                {
                    // ParentID tells whether a page sits under the project root ("T000") or under a
                    // folder ("F" + FolderID), the keys LoadFolderPages gives the tree.
                    string tmpFolderID = FolderPageList[i].ParentID;
                    // Holds the FolderID written to the page: 0 for the root, otherwise the parsed
                    // suffix, so "F12" gives 12. A suffix that is not an int makes Convert.ToInt32
                    // throw, which ends the save at this entry.
                    int tmpFolderCompareID = 0;
                    if (tmpFolderID == "T000")
                    {
                        tmpFolderCompareID = 0; //未分類為0
                    }
                    else
                    {
                        // The folder ID is everything after the "F", parsed as an int.
                        tmpFolderCompareID = Convert.ToInt32(tmpFolderID.Substring(1));
                    }

                    PageRecord tmpPageFM = new PageRecord();
                    tmpPageFM.QueryByPageId(FolderPageList[i].FolderPageID);
                    if (tmpPageFM.LoadPage() == true)
                    {
                        tmpPageFM.SetIsNew(false);
                        tmpPageFM.PageName = FolderPageList[i].FolderPageName;
                        tmpPageFM.PageOrder = i + 1;
                        tmpPageFM.FolderID = tmpFolderCompareID;
                        tmpPageFM.Save();
                    }
                    tmpPageFM.CloseReader();
                    tmpPageFM = null;
                }
            }
        }

        /// <summary>
        /// Writes the current page's background (mode, colour, both gradient colours, picture) into
        /// the page record with ID paramPageID, and always sets its TransitionID to -1. When
        /// paramPageID differs from currentPageId, the target is treated as a copy of the current
        /// page. The record is renamed, and so is the last entry of FolderPageList, so that entry
        /// has to be the copy's tree node.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SavePage(int paramPageID)
        {
            PageRecord tmpPageFM = new PageRecord();
            tmpPageFM.QueryByPageId(paramPageID);
            if (tmpPageFM.LoadPage() == true)
            {
                tmpPageFM.SetIsNew(false);

                if (paramPageID != currentPageId)
                {
                    // " - Copy" adds 7 characters, and the result is cut to 128. A 125-character
                    // name gives 132 characters, which is trimmed to its first 128.
                    string tmpPageName = currentPage.PageName + " - Copy";
                    if (tmpPageName.Length > 128) tmpPageName = tmpPageName.Substring(0, 128);
                    tmpPageFM.PageName = tmpPageName;
                    FolderPageList[FolderPageList.Count - 1].FolderPageName = tmpPageName;
                }

                // These values always come from currentPage, whichever record is being written.
                tmpPageFM.BackMode = (int)currentPage.BackMode;
                tmpPageFM.BackColor = currentPage.BackColor.ToString();
                tmpPageFM.GradientColor1 = currentPage.GradientColorString1;
                tmpPageFM.GradientColor2 = currentPage.GradientColorString2;
                tmpPageFM.PictureFileName = currentPage.PictureFileName;
                tmpPageFM.TransitionID = -1;

                tmpPageFM.Save();
            }
            // Runs after the if, so the reader is closed even when no record matched the ID.
            tmpPageFM.CloseReader();
            tmpPageFM = null;
        }

        /// <summary>
        /// DelPageRecords is called once with the page ID before any insert. Then every ButtonList
        /// entry is written as a new row carrying paramPageID and its own ButtonID, in list order.
        /// An empty list writes no button rows.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveButtons(int paramPageID)
        {
            ButtonRecord tmpButton = new ButtonRecord();
            tmpButton.DelPageRecords(paramPageID);
            tmpButton = null;

            int i;
            for (i = 0; i < ButtonList.Count; ++i)
            {
                tmpButton = new ButtonRecord();
                tmpButton.SetIsNew(true);

                tmpButton.ButtonID = ButtonList[i].ButtonID;
                tmpButton.PageID = paramPageID;
                tmpButton.ButtonName = ButtonList[i].ButtonName;
                tmpButton.ButtonType = (int)ButtonList[i].ButtonType;
                tmpButton.LinkToPageID = ButtonList[i].LinkToPageID;

                tmpButton.BackMode = (int)ButtonList[i].BackMode;
                tmpButton.BackColor = ButtonList[i].BackColorString;
                tmpButton.GradientColor1 = ButtonList[i].GradientColorString1;
                tmpButton.GradientColor2 = ButtonList[i].GradientColorString2;
                tmpButton.PictureFileName = ButtonList[i].PictureFileName;
                tmpButton.BorderColor = ButtonList[i].BorderColorString;
                tmpButton.BorderThickness = ButtonList[i].BorderThickness;
                tmpButton.CornerRadius = ButtonList[i].CornerRadius;
                tmpButton.BorderShadowEnabled = ButtonList[i].BorderShadowEnabled;
                tmpButton.BorderShadowBlurRadius = ButtonList[i].BorderShadowBlurRadius;
                tmpButton.BorderShadowDepth = ButtonList[i].BorderShadowDepth;
                tmpButton.BorderShadowDirection = ButtonList[i].BorderShadowDirection;
                tmpButton.BorderShadowOpacity = ButtonList[i].BorderShadowOpacity;
                tmpButton.BorderShadowColor = ButtonList[i].BorderShadowColor.ToString();

                // A null text is stored as an empty string and is never passed on to the record as
                // null.
                if (ButtonList[i].Text == null) tmpButton.Text = "";
                else tmpButton.Text = ButtonList[i].Text;
                tmpButton.TextColor = ButtonList[i].TextColorString;
                tmpButton.FontName = ButtonList[i].FontName;
                tmpButton.FontSize = ButtonList[i].FontSize;
                tmpButton.FontBold = ButtonList[i].FontBold;
                tmpButton.FontItalic = ButtonList[i].FontItalic;
                tmpButton.TextShadowEnabled = ButtonList[i].TextShadowEnabled;
                tmpButton.TextShadowBlurRadius = ButtonList[i].TextShadowBlurRadius;
                tmpButton.TextShadowDepth = ButtonList[i].TextShadowDepth;
                tmpButton.TextShadowDirection = ButtonList[i].TextShadowDirection;
                tmpButton.TextShadowOpacity = ButtonList[i].TextShadowOpacity;
                tmpButton.TextShadowColor = ButtonList[i].TextShadowColor.ToString();

                // Position and size are cast to int, which truncates toward zero: 12.7 becomes 12
                // and -3.5 becomes -3. The same truncation applies to every element saver below.
                tmpButton.ButtonLeft = (int)ButtonList[i].ButtonLeft;
                tmpButton.ButtonTop = (int)ButtonList[i].ButtonTop;
                tmpButton.ButtonWidth = (int)ButtonList[i].ButtonWidth;
                tmpButton.ButtonHeight = (int)ButtonList[i].ButtonHeight;
                tmpButton.Angle = ButtonList[i].Angle;
                tmpButton.TransitionID = ButtonList[i].TransitionID;

                tmpButton.Save();
                tmpButton = null;
            }
        }

        /// <summary>
        /// Follows the same pattern as SaveButtons. DeleteByPictureId is called once and given the
        /// page ID. Then each PictureList entry is saved as a new row tagged with paramPageID.
        /// Picture rows carry a border and shadow but no background fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SavePictures(int paramPageID)
        {
            PictureRecord tmpPicture = new PictureRecord();
            tmpPicture.DeleteByPictureId(paramPageID);

            int i;
            for (i = 0; i < PictureList.Count; ++i)
            {
                tmpPicture = new PictureRecord();
                tmpPicture.SetIsNew(true);

                tmpPicture.PictureID = PictureList[i].PictureID;
                tmpPicture.PageID = paramPageID;
                tmpPicture.PictureName = PictureList[i].PictureName;
                tmpPicture.PictureFileName = PictureList[i].PictureFileName;
                tmpPicture.BorderColor = PictureList[i].BorderColorString;
                tmpPicture.BorderThickness = PictureList[i].BorderThickness;
                tmpPicture.CornerRadius = PictureList[i].CornerRadius;
                tmpPicture.BorderShadowEnabled = PictureList[i].BorderShadowEnabled;
                tmpPicture.BorderShadowBlurRadius = PictureList[i].BorderShadowBlurRadius;
                tmpPicture.BorderShadowDepth = PictureList[i].BorderShadowDepth;
                tmpPicture.BorderShadowDirection = PictureList[i].BorderShadowDirection;
                tmpPicture.BorderShadowOpacity = PictureList[i].BorderShadowOpacity;
                tmpPicture.BorderShadowColor = PictureList[i].BorderShadowColor.ToString();

                tmpPicture.PictureLeft = (int)PictureList[i].PictureLeft;
                tmpPicture.PictureTop = (int)PictureList[i].PictureTop;
                tmpPicture.PictureWidth = (int)PictureList[i].PictureWidth;
                tmpPicture.PictureHeight = (int)PictureList[i].PictureHeight;
                tmpPicture.Angle = PictureList[i].Angle;

                // The enlarge settings (on/off, scale and animation duration) are copied
                // unchanged; no range is checked here.
                tmpPicture.EnlargeEnabled = PictureList[i].EnlargeEnabled;
                tmpPicture.EnlargeScale = PictureList[i].EnlargeScale;
                tmpPicture.EnlargeAnimationDuration = PictureList[i].EnlargeAnimationDuration;
                tmpPicture.TransitionID = PictureList[i].TransitionID;

                tmpPicture.Save();
            }
        }

        /// <summary>
        /// DeleteByPage is called with the page ID, and then each TextBlockList entry is inserted.
        /// The content is stored only as RtfFileName, so this method writes the block's frame,
        /// padding, line height, text shadow and placement but no text.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveTextBlocks(int paramPageID)
        {
            TextBlockReader tmpTextBlock = new TextBlockReader();
            tmpTextBlock.DeleteByPage(paramPageID);

            int i;
            for (i = 0; i < TextBlockList.Count; ++i)
            {
                tmpTextBlock = new TextBlockReader();
                tmpTextBlock.SetIsNew(true);

                tmpTextBlock.TextBlockID = TextBlockList[i].TextBlockID;
                tmpTextBlock.PageID = paramPageID;
                tmpTextBlock.TextBlockName = TextBlockList[i].TextBlockName;

                tmpTextBlock.BackMode = (int)TextBlockList[i].BackMode;
                tmpTextBlock.BackColor = TextBlockList[i].BackColorString;
                tmpTextBlock.GradientColor1 = TextBlockList[i].GradientColorString1;
                tmpTextBlock.GradientColor2 = TextBlockList[i].GradientColorString2;
                tmpTextBlock.PictureFileName = TextBlockList[i].PictureFileName;
                tmpTextBlock.BorderColor = TextBlockList[i].BorderColorString;
                tmpTextBlock.BorderThickness = TextBlockList[i].BorderThickness;
                tmpTextBlock.CornerRadius = TextBlockList[i].CornerRadius;
                tmpTextBlock.BorderShadowEnabled = TextBlockList[i].BorderShadowEnabled;
                tmpTextBlock.BorderShadowBlurRadius = TextBlockList[i].BorderShadowBlurRadius;
                tmpTextBlock.BorderShadowDepth = TextBlockList[i].BorderShadowDepth;
                tmpTextBlock.BorderShadowDirection = TextBlockList[i].BorderShadowDirection;
                tmpTextBlock.BorderShadowOpacity = TextBlockList[i].BorderShadowOpacity;
                tmpTextBlock.BorderShadowColor = TextBlockList[i].BorderShadowColor.ToString();

                tmpTextBlock.BorderPadding = TextBlockList[i].BorderPadding;
                tmpTextBlock.RtfFileName = TextBlockList[i].RtfFileName;
                tmpTextBlock.LineHeight = TextBlockList[i].LineHeight;

                tmpTextBlock.TextShadowEnabled = TextBlockList[i].TextShadowEnabled;
                tmpTextBlock.TextShadowBlurRadius = TextBlockList[i].TextShadowBlurRadius;
                tmpTextBlock.TextShadowDepth = TextBlockList[i].TextShadowDepth;
                tmpTextBlock.TextShadowDirection = TextBlockList[i].TextShadowDirection;
                tmpTextBlock.TextShadowOpacity = TextBlockList[i].TextShadowOpacity;
                tmpTextBlock.TextShadowColor = TextBlockList[i].TextShadowColor.ToString();

                tmpTextBlock.TextBlockLeft = (int)TextBlockList[i].TextBlockLeft;
                tmpTextBlock.TextBlockTop = (int)TextBlockList[i].TextBlockTop;
                tmpTextBlock.TextBlockWidth = (int)TextBlockList[i].TextBlockWidth;
                tmpTextBlock.TextBlockHeight = (int)TextBlockList[i].TextBlockHeight;
                tmpTextBlock.Angle = TextBlockList[i].Angle;
                tmpTextBlock.TransitionID = TextBlockList[i].TransitionID;

                tmpTextBlock.Save();
            }
        }

        /// <summary>
        /// DeleteByPage is called with the page ID, then each VideoList entry becomes a new row,
        /// including its LoopPlay setting. The video is stored only by VideoFileName; no file is
        /// copied or checked here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveVideos(int paramPageID)
        {
            VideoReader tmpVideo = new VideoReader();
            tmpVideo.DeleteByPage(paramPageID);

            int i;
            for (i = 0; i < VideoList.Count; ++i)
            {
                tmpVideo = new VideoReader();
                tmpVideo.SetIsNew(true);

                tmpVideo.VideoID = VideoList[i].VideoID;
                tmpVideo.PageID = paramPageID;
                tmpVideo.VideoName = VideoList[i].VideoName;
                tmpVideo.VideoFileName = VideoList[i].VideoFileName;
                tmpVideo.BorderColor = VideoList[i].BorderColorString;
                tmpVideo.BorderThickness = VideoList[i].BorderThickness;
                tmpVideo.CornerRadius = VideoList[i].CornerRadius;
                tmpVideo.BorderShadowEnabled = VideoList[i].BorderShadowEnabled;
                tmpVideo.BorderShadowBlurRadius = VideoList[i].BorderShadowBlurRadius;
                tmpVideo.BorderShadowDepth = VideoList[i].BorderShadowDepth;
                tmpVideo.BorderShadowDirection = VideoList[i].BorderShadowDirection;
                tmpVideo.BorderShadowOpacity = VideoList[i].BorderShadowOpacity;
                tmpVideo.BorderShadowColor = VideoList[i].BorderShadowColor.ToString();

                tmpVideo.VideoLeft = (int)VideoList[i].VideoLeft;
                tmpVideo.VideoTop = (int)VideoList[i].VideoTop;
                tmpVideo.VideoWidth = (int)VideoList[i].VideoWidth;
                tmpVideo.VideoHeight = (int)VideoList[i].VideoHeight;
                tmpVideo.Angle = VideoList[i].Angle;
                tmpVideo.LoopPlay = VideoList[i].LoopPlay;
                tmpVideo.TransitionID = VideoList[i].TransitionID;

                tmpVideo.Save();
            }
        }

        /// <summary>
        /// ExecuteForId is called with the page ID on a fresh WebReader before any row is written.
        /// Then each WebList entry is saved as a new row with its URL, background, frame, padding
        /// and placement.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveWebs(int paramPageID)
        {
            WebReader tmpWeb = new WebReader();
            tmpWeb.ExecuteForId(paramPageID);

            int i;
            for (i = 0; i < WebList.Count; ++i)
            {
                tmpWeb = new WebReader();
                tmpWeb.SetIsNew(true);

                tmpWeb.WebID = WebList[i].WebID;
                tmpWeb.PageID = paramPageID;
                tmpWeb.WebName = WebList[i].WebName;
                // The URL is stored exactly as held in the list; it is neither checked nor
                // normalised here.
                tmpWeb.URL = WebList[i].URL;

                tmpWeb.BackMode = (int)WebList[i].BackMode;
                tmpWeb.BackColor = WebList[i].BackColorString;
                tmpWeb.GradientColor1 = WebList[i].GradientColorString1;
                tmpWeb.GradientColor2 = WebList[i].GradientColorString2;
                tmpWeb.PictureFileName = WebList[i].PictureFileName;
                tmpWeb.BorderColor = WebList[i].BorderColorString;
                tmpWeb.BorderThickness = WebList[i].BorderThickness;
                tmpWeb.CornerRadius = WebList[i].CornerRadius;
                tmpWeb.BorderPadding = WebList[i].BorderPadding;
                tmpWeb.BorderShadowEnabled = WebList[i].BorderShadowEnabled;
                tmpWeb.BorderShadowBlurRadius = WebList[i].BorderShadowBlurRadius;
                tmpWeb.BorderShadowDepth = WebList[i].BorderShadowDepth;
                tmpWeb.BorderShadowDirection = WebList[i].BorderShadowDirection;
                tmpWeb.BorderShadowOpacity = WebList[i].BorderShadowOpacity;
                tmpWeb.BorderShadowColor = WebList[i].BorderShadowColor.ToString();

                tmpWeb.WebLeft = (int)WebList[i].WebLeft;
                tmpWeb.WebTop = (int)WebList[i].WebTop;
                tmpWeb.WebWidth = (int)WebList[i].WebWidth;
                tmpWeb.WebHeight = (int)WebList[i].WebHeight;
                tmpWeb.Angle = WebList[i].Angle;
                tmpWeb.TransitionID = WebList[i].TransitionID;

                tmpWeb.Save();
            }
        }

        /// <summary>
        /// DeleteByPage is called with the page ID, then each FlashList entry is inserted. Unlike
        /// picture and video rows, flash rows also carry a background (mode, colours, picture) and
        /// a BorderPadding, as gif, web, text block and message board rows do.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveFlashes(int paramPageID)
        {
            FlashPageRepository tmpFlash = new FlashPageRepository();
            tmpFlash.DeleteByPage(paramPageID);

            int i;
            for (i = 0; i < FlashList.Count; ++i)
            {
                tmpFlash = new FlashPageRepository();
                tmpFlash.SetIsNew(true);

                tmpFlash.FlashID = FlashList[i].FlashID;
                tmpFlash.PageID = paramPageID;
                tmpFlash.FlashName = FlashList[i].FlashName;
                tmpFlash.FlashFileName = FlashList[i].FlashFileName;

                tmpFlash.BackMode = (int)FlashList[i].BackMode;
                tmpFlash.BackColor = FlashList[i].BackColorString;
                tmpFlash.GradientColor1 = FlashList[i].GradientColorString1;
                tmpFlash.GradientColor2 = FlashList[i].GradientColorString2;
                tmpFlash.PictureFileName = FlashList[i].PictureFileName;
                tmpFlash.BorderColor = FlashList[i].BorderColorString;
                tmpFlash.BorderThickness = FlashList[i].BorderThickness;
                tmpFlash.CornerRadius = FlashList[i].CornerRadius;
                tmpFlash.BorderShadowEnabled = FlashList[i].BorderShadowEnabled;
                tmpFlash.BorderShadowBlurRadius = FlashList[i].BorderShadowBlurRadius;
                tmpFlash.BorderShadowDepth = FlashList[i].BorderShadowDepth;
                tmpFlash.BorderShadowDirection = FlashList[i].BorderShadowDirection;
                tmpFlash.BorderShadowOpacity = FlashList[i].BorderShadowOpacity;
                tmpFlash.BorderShadowColor = FlashList[i].BorderShadowColor.ToString();
                tmpFlash.BorderPadding = FlashList[i].BorderPadding;

                tmpFlash.FlashLeft = (int)FlashList[i].FlashLeft;
                tmpFlash.FlashTop = (int)FlashList[i].FlashTop;
                tmpFlash.FlashWidth = (int)FlashList[i].FlashWidth;
                tmpFlash.FlashHeight = (int)FlashList[i].FlashHeight;
                tmpFlash.Angle = FlashList[i].Angle;
                tmpFlash.TransitionID = FlashList[i].TransitionID;

                tmpFlash.Save();
            }
        }

        /// <summary>
        /// DeleteById is called with the page ID, then each GifList entry is inserted. The record's
        /// field is spelled GifId while the list's is GifID.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveGifs(int paramPageID)
        {
            GifSettingsStore tmpGif = new GifSettingsStore();
            tmpGif.DeleteById(paramPageID);

            int i;
            for (i = 0; i < GifList.Count; ++i)
            {
                tmpGif = new GifSettingsStore();
                tmpGif.SetIsNew(true);

                tmpGif.GifId = GifList[i].GifID;
                tmpGif.PageID = paramPageID;
                tmpGif.GifName = GifList[i].GifName;
                tmpGif.GifFileName = GifList[i].GifFileName;

                tmpGif.BackMode = (int)GifList[i].BackMode;
                tmpGif.BackColor = GifList[i].BackColorString;
                tmpGif.GradientColor1 = GifList[i].GradientColorString1;
                tmpGif.GradientColor2 = GifList[i].GradientColorString2;
                tmpGif.PictureFileName = GifList[i].PictureFileName;
                tmpGif.BorderColor = GifList[i].BorderColorString;
                tmpGif.BorderThickness = GifList[i].BorderThickness;
                tmpGif.CornerRadius = GifList[i].CornerRadius;
                tmpGif.BorderShadowEnabled = GifList[i].BorderShadowEnabled;
                tmpGif.BorderShadowBlurRadius = GifList[i].BorderShadowBlurRadius;
                tmpGif.BorderShadowDepth = GifList[i].BorderShadowDepth;
                tmpGif.BorderShadowDirection = GifList[i].BorderShadowDirection;
                tmpGif.BorderShadowOpacity = GifList[i].BorderShadowOpacity;
                tmpGif.BorderShadowColor = GifList[i].BorderShadowColor.ToString();
                tmpGif.BorderPadding = GifList[i].BorderPadding;

                tmpGif.GifLeft = (int)GifList[i].GifLeft;
                tmpGif.GifTop = (int)GifList[i].GifTop;
                tmpGif.GifWidth = (int)GifList[i].GifWidth;
                tmpGif.GifHeight = (int)GifList[i].GifHeight;
                tmpGif.Angle = GifList[i].Angle;
                tmpGif.TransitionID = GifList[i].TransitionID;

                tmpGif.Save();
            }
        }

        /// <summary>
        /// Besides its layout, each row carries the board's delivery settings: output folder, FTP
        /// upload, SMTP mail, and ink colour and width. All of them are copied from
        /// MessageBoardList as they are, including the FTP and SMTP passwords in whatever form the
        /// list holds them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SaveMessageBoards(int paramPageID)
        {
            MessageBoardSettingsStore tmpMessageBoard = new MessageBoardSettingsStore();
            tmpMessageBoard.DeleteById(paramPageID);

            int i;
            for (i = 0; i < MessageBoardList.Count; ++i)
            {
                tmpMessageBoard = new MessageBoardSettingsStore();
                tmpMessageBoard.SetIsNew(true);

                tmpMessageBoard.MessageBoardID = MessageBoardList[i].MessageBoardID;
                tmpMessageBoard.PageID = paramPageID;
                tmpMessageBoard.MessageBoardName = MessageBoardList[i].MessageBoardName;
                tmpMessageBoard.OutputFolder = MessageBoardList[i].OutputFolder;

                tmpMessageBoard.BackMode = (int)MessageBoardList[i].BackMode;
                tmpMessageBoard.BackColor = MessageBoardList[i].BackColorString;
                tmpMessageBoard.GradientColor1 = MessageBoardList[i].GradientColorString1;
                tmpMessageBoard.GradientColor2 = MessageBoardList[i].GradientColorString2;
                tmpMessageBoard.PictureFileName = MessageBoardList[i].PictureFileName;
                tmpMessageBoard.BorderColor = MessageBoardList[i].BorderColorString;
                tmpMessageBoard.BorderThickness = MessageBoardList[i].BorderThickness;
                tmpMessageBoard.CornerRadius = MessageBoardList[i].CornerRadius;
                tmpMessageBoard.BorderPadding = MessageBoardList[i].BorderPadding;
                tmpMessageBoard.BorderShadowEnabled = MessageBoardList[i].BorderShadowEnabled;
                tmpMessageBoard.BorderShadowBlurRadius = MessageBoardList[i].BorderShadowBlurRadius;
                tmpMessageBoard.BorderShadowDepth = MessageBoardList[i].BorderShadowDepth;
                tmpMessageBoard.BorderShadowDirection = MessageBoardList[i].BorderShadowDirection;
                tmpMessageBoard.BorderShadowOpacity = MessageBoardList[i].BorderShadowOpacity;
                tmpMessageBoard.BorderShadowColor = MessageBoardList[i].BorderShadowColor.ToString();

                tmpMessageBoard.MessageBoardLeft = (int)MessageBoardList[i].MessageBoardLeft;
                tmpMessageBoard.MessageBoardTop = (int)MessageBoardList[i].MessageBoardTop;
                tmpMessageBoard.MessageBoardWidth = (int)MessageBoardList[i].MessageBoardWidth;
                tmpMessageBoard.MessageBoardHeight = (int)MessageBoardList[i].MessageBoardHeight;
                tmpMessageBoard.Angle = MessageBoardList[i].Angle;

                // The FTP fields are written even when UploadToFtpServer is false, so they are
                // kept if upload is switched back on.
                tmpMessageBoard.UploadToFtpServer = MessageBoardList[i].UploadToFtpServer;
                tmpMessageBoard.FtpServer = MessageBoardList[i].FtpServer;
                tmpMessageBoard.FtpServerPath = MessageBoardList[i].FtpServerPath;
                tmpMessageBoard.FtpUser = MessageBoardList[i].FtpUser;
                tmpMessageBoard.FtpPassword = MessageBoardList[i].FtpPassword;

                // Likewise, the SMTP server, port, encryption choice, credentials, addresses and
                // subject are written whether or not SendMail is set.
                tmpMessageBoard.SendMail = MessageBoardList[i].SendMail;
                tmpMessageBoard.SmtpServer = MessageBoardList[i].SmtpServer;
                tmpMessageBoard.SmtpPort = MessageBoardList[i].SmtpPort;
                tmpMessageBoard.SmtpUseEncryptedConnection = MessageBoardList[i].SmtpUseEncryptedConnection;
                tmpMessageBoard.SmtpEncryptedConnectionType = MessageBoardList[i].SmtpEncryptedConnectionType;

                tmpMessageBoard.SmtpUser = MessageBoardList[i].SmtpUser;
                tmpMessageBoard.SmtpPassword = MessageBoardList[i].SmtpPassword;
                tmpMessageBoard.FromAddress = MessageBoardList[i].FromAddress;
                tmpMessageBoard.FromName = MessageBoardList[i].FromName;
                tmpMessageBoard.ToAddress = MessageBoardList[i].ToAddress;
                tmpMessageBoard.ToName = MessageBoardList[i].ToName;
                tmpMessageBoard.Subject = MessageBoardList[i].Subject;

                tmpMessageBoard.InkColor = MessageBoardList[i].InkColorString;
                tmpMessageBoard.InkWidth = MessageBoardList[i].InkWidth;
                tmpMessageBoard.TransitionID = MessageBoardList[i].TransitionID;

                tmpMessageBoard.Save();
            }
        }
    
        /// <summary>
        /// Works in two phases. First, the modules already stored for the page are read and
        /// processed, and the page-wide module call follows. Second, each PictureGalleryModuleList
        /// entry is inserted with its position, picture ID, four navigation button IDs and
        /// transition, and then its files are written.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SavePictureGalleryModules(int paramPageID)
        {
            PictureGalleryModuleReader tmpPictureGalleryModule = new PictureGalleryModuleReader();

            // The gallery files of each module stored for this page are cleared with the module
            // rows, before any module is reinserted (module IDs are numbered per page).
            GalleryPictureRecord tmpPictureGalleryModule_COMPONENT = new GalleryPictureRecord();
            // The reader is read to the end and closed before the page-wide DeleteByPage call.
            // That call therefore comes only after every stored module has been visited.
            tmpPictureGalleryModule.LoadByPageId(paramPageID);
            while (tmpPictureGalleryModule.ReadRecord() == true)
            {
                tmpPictureGalleryModule_COMPONENT.DeleteByPage(tmpPictureGalleryModule.PictureGalleryModuleID, paramPageID);
            }
            tmpPictureGalleryModule.CloseReader();
            tmpPictureGalleryModule.DeleteByPage(paramPageID);

            int i;
            for (i = 0; i < PictureGalleryModuleList.Count; ++i)
            {
                tmpPictureGalleryModule = new PictureGalleryModuleReader();
                tmpPictureGalleryModule.SetIsNew(true);

                tmpPictureGalleryModule.PictureGalleryModuleID = PictureGalleryModuleList[i].PictureGalleryModuleID;
                tmpPictureGalleryModule.PageID = paramPageID;
                tmpPictureGalleryModule.PictureGalleryModuleName = PictureGalleryModuleList[i].PictureGalleryModuleName;
                // Only left and top are stored for a module; no width or height is written here.
                tmpPictureGalleryModule.PictureGalleryModuleLeft = (int)PictureGalleryModuleList[i].PictureGalleryModuleLeft;
                tmpPictureGalleryModule.PictureGalleryModuleTop = (int)PictureGalleryModuleList[i].PictureGalleryModuleTop;

                tmpPictureGalleryModule.PictureID = PictureGalleryModuleList[i].PictureID;

                // SaveChanges calls SaveButtons before this method, so the buttons with these IDs
                // have already been written when the module row is saved.
                tmpPictureGalleryModule.FirstButtonID = PictureGalleryModuleList[i].FirstButtonID;
                tmpPictureGalleryModule.PreviousButtonID = PictureGalleryModuleList[i].PreviousButtonID;
                tmpPictureGalleryModule.NextButtonID = PictureGalleryModuleList[i].NextButtonID;
                tmpPictureGalleryModule.LastButtonID = PictureGalleryModuleList[i].LastButtonID;

                tmpPictureGalleryModule.TransitionID = PictureGalleryModuleList[i].TransitionID;

                tmpPictureGalleryModule.Save();

                // Called once for each inserted module, right after its row is saved. It receives
                // the list index i, not the module's ID.
                SavePictureGalleryFiles(i, paramPageID);
            }
        }
    }
}
