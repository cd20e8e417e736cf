/*
 * Handles the page designer's element commands on the main window: deleting the element chosen in
 * the element picker, controlling the picker's dropdown, saving a new page with all its element
 * kinds, opening tool dialogs, and pausing or playing a selected video. Deletion keeps several
 * parallel stores in step. ElementList feeds the picker by index, while each element kind also has
 * its own list keyed by element ID, a named control on cvPage, and registered names. Module
 * deletions reset the module's control buttons while the module entry still exists, and only then
 * remove it. Every deletion ends by renumbering z-order and marking the page as changed.
 */
namespace taldeLin
{
    using DevExpress.Xpf.Bars;
    using DevExpress.Xpf.Editors;
    using DevExpress.Xpf.PropertyGrid;
    using taldeLin.DataClass;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.SQLite;
    using System.Management;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using WpfAnimatedGif;

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Deletion maps the picker's selected index to an ElementList entry, asks for
        /// confirmation, then removes the matching canvas control, the entry in that kind's own
        /// list and its registered names, and finally the ElementList entry itself. Only the branch
        /// whose ElementType matches does any work. If no ContentControl is found under the built
        /// name, that kind's list and names are left unchanged, but the ElementList entry is still
        /// removed and z-order is renumbered below.
        /// </summary>
        private void DeleteElementClick(object sender, ItemClickEventArgs e)
        {
            // With no selection the method returns before any index is read, so ElementList is
            // never indexed with -1.
            if (this.cmbElement.SelectedItem == null)
            {
                MessageBox.Show("請選擇元件名稱。", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // The picker index is used directly as the ElementList index, so the picker items and
            // ElementList must stay in the same order.
            var intIndex = this.cmbElement.SelectedIndex;

            // The None, Folder, Page and Project entries are structural rows in the picker and
            // cannot be deleted as elements.
            if ((this.ElementList[intIndex].ElementType == ElementTypes.None) || (this.ElementList[intIndex].ElementType == ElementTypes.Folder) || (this.ElementList[intIndex].ElementType == ElementTypes.Page) || (this.ElementList[intIndex].ElementType == ElementTypes.Project))
            {
                MessageBox.Show("請選擇元件名稱。", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            // Answering No returns here with nothing changed.
            if (MessageBox.Show("確定要刪除此元件嗎？", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
            {
                return;
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.Button)
            {
                // The control name is a per-kind prefix read from the string table followed by the
                // element ID. FindName returns null when no control is registered under that name,
                // and null fails the ContentControl test.
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(79664) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);
                    // Module links are undone while the button is still in ButtonList. The
                    // button's position is found by ElementID just before removal, because
                    // positions shift after any RemoveAt.
                    this.UnlinkButtonFromModules(this.ElementList[intIndex].ElementID);

                    this.ButtonList.RemoveAt(this.FindButtonIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterButtonNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.Picture)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(79760) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    this.PictureList.RemoveAt(this.FindPictureIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterPictureNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.TextBlock)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(80044) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    this.TextBlockList.RemoveAt(this.FindTextBlockIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterTextBlockNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.Video)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(79856) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    // A player plays on without the canvas, so it is stopped and closed before its
                    // entry goes, as when a page is cleared.
                    var intVideoIndex = this.FindVideoIndex(this.ElementList[intIndex].ElementID);
                    var videoPlayer = this.VideoList[intVideoIndex].VideoPlayer;
                    if (videoPlayer != null)
                    {
                        videoPlayer.Stop();
                        videoPlayer.Close();
                    }
                    this.VideoList.RemoveAt(intVideoIndex);
                    this.UnregisterVideoNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.Web)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(80170) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    this.WebList.RemoveAt(this.FindWebIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterWebNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.Flash)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(80294) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    this.FlashList.RemoveAt(this.FindFlashIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterFlashNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.Gif)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(80638) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    this.GifList.RemoveAt(this.FindGifIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterGifNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.MessageBoard)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(80506) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    this.MessageBoardList.RemoveAt(this.FindMessageBoardIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterMessageBoardNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.PictureGalleryModule)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(78622) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    // The module index is taken before RemoveAt because ResetPictureGalleryButtons
                    // reads the module's button IDs at that index. After removal, the same index
                    // would point to the next module or be out of range.
                    var intPictureGalleryModuleIndex = this.FindPictureGalleryModuleIndex(this.ElementList[intIndex].ElementID);

                    this.ResetPictureGalleryButtons(intPictureGalleryModuleIndex);

                    this.PictureGalleryModuleList.RemoveAt(intPictureGalleryModuleIndex);
                    this.UnregisterPictureGalleryNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.VideoGalleryModule)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(78926) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    // The index is looked up again for RemoveAt and gives the same value, because
                    // resetting buttons only changes ButtonList entries and leaves
                    // VideoGalleryModuleList as it was.
                    var intVideoGalleryModuleIndex = this.FindVideoGalleryModuleIndex(this.ElementList[intIndex].ElementID);

                    this.ResetVideoGalleryButtons(intVideoGalleryModuleIndex);

                    this.VideoGalleryModuleList.RemoveAt(this.FindVideoGalleryModuleIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterVideoGalleryNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.WebModule)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(79170) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    // The buttons are reset from the web module entry before that entry is
                    // removed, for the same reason as the gallery modules.
                    var intWebModuleIndex = this.FindWebModuleIndex(this.ElementList[intIndex].ElementID);

                    this.ResetWebModuleButtons(intWebModuleIndex);

                    this.WebModuleList.RemoveAt(this.FindWebModuleIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterWebModuleNames(this.ElementList[intIndex].ElementID);
                }
            }
            if (this.ElementList[intIndex].ElementType == ElementTypes.MessageBoardModule)
            {
                var strElementName = ResourceStrings.StringTable.DecryptStringAt(79406) + this.ElementList[intIndex].ElementID.ToString();
                var intControl = this.FindName(strElementName);
                if (intControl is ContentControl)
                {
                    var designerItem = intControl as ContentControl;
                    this.cvPage.Children.Remove(designerItem);

                    // The message board module's buttons are reset first, while the module can
                    // still be found at this index.
                    var intMessageBoardModuleIndex = this.FindMessageBoardModuleIndex(this.ElementList[intIndex].ElementID);

                    this.ResetMessageBoardModuleButtons(intMessageBoardModuleIndex);

                    this.MessageBoardModuleList.RemoveAt(this.FindMessageBoardModuleIndex(this.ElementList[intIndex].ElementID));
                    this.UnregisterMessageBoardModuleNames(this.ElementList[intIndex].ElementID);
                }
            }

            // Every element stacked above the deleted one moves down one step, so z-orders stay
            // contiguous. For z-orders 1, 2, 3, 4 with 2 deleted, 3 and 4 become 2 and 3. The
            // deleted element is not above itself, so its own value is untouched. It is still at
            // intIndex because removal happens after the loop.
            for (var i = 0; i < this.ElementList.Count; i++)
            {
                if (this.ElementList[i].ElementZOrder > this.ElementList[intIndex].ElementZOrder)
                {
                    this.ElementList[i].ElementZOrder = this.ElementList[i].ElementZOrder - 1;
                }
            }

            this.ElementList.RemoveAt(intIndex);
            // Selection goes back to the first entry, since the old index may now be past the end
            // of the list.
            this.cmbElement.SelectedIndex = 0;

            // Marks the page as edited so it counts as having unsaved data.
            this.mblnPageDataChanged = true;
        }

        /// <summary>
        /// Reverts the picture gallery's First, Previous, Next and Last buttons to plain Link
        /// buttons with an empty module name. intIndex must be a valid index into
        /// PictureGalleryModuleList, so this runs before the module is removed.
        /// </summary>
        private void ResetPictureGalleryButtons(int intIndex)
        {
            for (var i = 0; i < this.ButtonList.Count; i++)
            {
                if (this.ButtonList[i].ButtonID == this.PictureGalleryModuleList[intIndex].FirstButtonID || this.ButtonList[i].ButtonID == this.PictureGalleryModuleList[intIndex].PreviousButtonID || this.ButtonList[i].ButtonID == this.PictureGalleryModuleList[intIndex].NextButtonID || this.ButtonList[i].ButtonID == this.PictureGalleryModuleList[intIndex].LastButtonID)
                {
                    // A button is reset only when CountButtonReferences gives fewer than 2 for its
                    // ID. With a count of 1 it becomes a Link; with 2 or more it keeps its type
                    // and module name.
                    if (this.CountButtonReferences(this.ButtonList[i].ButtonID) < 2)
                    {
                        this.ButtonList[i].ButtonType = ButtonTypes.Link;
                        this.ButtonList[i].ModuleName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Reverts the video gallery's First, Previous, Next and Last buttons to Link buttons using
        /// the same reference-count rule, and must also run before the module entry is removed.
        /// </summary>
        private void ResetVideoGalleryButtons(int intIndex)
        {
            for (var i = 0; i < this.ButtonList.Count; i++)
            {
                if (this.ButtonList[i].ButtonID == this.VideoGalleryModuleList[intIndex].FirstButtonID || this.ButtonList[i].ButtonID == this.VideoGalleryModuleList[intIndex].PreviousButtonID || this.ButtonList[i].ButtonID == this.VideoGalleryModuleList[intIndex].NextButtonID || this.ButtonList[i].ButtonID == this.VideoGalleryModuleList[intIndex].LastButtonID)
                {
                    if (this.CountButtonReferences(this.ButtonList[i].ButtonID) < 2)
                    {
                        this.ButtonList[i].ButtonType = ButtonTypes.Link;
                        this.ButtonList[i].ModuleName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Reverts the web module's seven control buttons (home, back, forward, refresh, scroll
        /// down, scroll up and keyboard) to Link buttons. Any button whose reference count is 2 or
        /// more is left bound.
        /// </summary>
        private void ResetWebModuleButtons(int intIndex)
        {
            for (var i = 0; i < this.ButtonList.Count; i++)
            {
                if (this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].HomeButtonID || this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].GoBackButtonID || this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].GoForwardButtonID || this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].RefreshButtonID || this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].ScrollDownButtonID || this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].ScrollUpButtonID || this.ButtonList[i].ButtonID == this.WebModuleList[intIndex].KeyboardButtonID)
                {
                    if (this.CountButtonReferences(this.ButtonList[i].ButtonID) < 2)
                    {
                        this.ButtonList[i].ButtonType = ButtonTypes.Link;
                        this.ButtonList[i].ModuleName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Reverts the message board module's Undo, Redo, Clear, Save and Color buttons to Link
        /// buttons under the same reference-count rule. The module must still be at intIndex when
        /// this runs.
        /// </summary>
        private void ResetMessageBoardModuleButtons(int intIndex)
        {
            for (var i = 0; i < this.ButtonList.Count; i++)
            {
                if (this.ButtonList[i].ButtonID == this.MessageBoardModuleList[intIndex].UndoButtonID || this.ButtonList[i].ButtonID == this.MessageBoardModuleList[intIndex].RedoButtonID || this.ButtonList[i].ButtonID == this.MessageBoardModuleList[intIndex].ClearButtonID || this.ButtonList[i].ButtonID == this.MessageBoardModuleList[intIndex].SaveButtonID || this.ButtonList[i].ButtonID == this.MessageBoardModuleList[intIndex].ColorButtonID)
                {
                    if (this.CountButtonReferences(this.ButtonList[i].ButtonID) < 2)
                    {
                        this.ButtonList[i].ButtonType = ButtonTypes.Link;
                        this.ButtonList[i].ModuleName = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Runs as the picker's dropdown is about to open. It clears HasUnsavedChanges and sets
        /// isElementListOpen, so ElementListClosed can tell whether the flag was raised while the
        /// list was open.
        /// </summary>
        private void ElementListOpening(object sender, CancelEventArgs e)
        {
            this.HasUnsavedChanges = false;
            this.isElementListOpen = true;

            // The current selection decides how the dropdown behaves, so SelectedIndex must be a
            // valid ElementList index here.
            var elementTypes = this.ElementList[this.cmbElement.SelectedIndex].ElementType;

            // When a None or Folder row is selected, the dropdown stays closed.
            if ((elementTypes == ElementTypes.None) || (elementTypes == ElementTypes.Folder))
            {
                e.Cancel = true;
            }

            // Copy is disabled for the four module kinds and enabled for every other kind. Because
            // this runs on each opening, the command's state always matches the current selection.
            if ((elementTypes == ElementTypes.PictureGalleryModule) || (elementTypes == ElementTypes.WebModule) || (elementTypes == ElementTypes.VideoGalleryModule) || (elementTypes == ElementTypes.MessageBoardModule))
            {
                this.bEditElementCopy.IsEnabled = false;
            }
            else
            {
                this.bEditElementCopy.IsEnabled = true;
            }
        }

        /// <summary>
        /// If HasUnsavedChanges was set while the list was open, the selection moves to the last
        /// ElementList entry.
        /// </summary>
        private void ElementListClosed(object sender, EventArgs e)
        {
            this.isElementListOpen = false;

            if (this.HasUnsavedChanges)
            {
                this.cmbElement.SelectedIndex = this.ElementList.Count - 1;
            }
        }

        /// <summary>
        /// Creates a new page and writes the page and all its element kinds to storage under the
        /// new page's ID. A wait cursor is shown while this runs.
        /// </summary>
        private void LoadFolderPage(object sender, ItemClickEventArgs e)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;

            // The tree's selected item must be a FolderPageData; any other item makes the cast
            // throw.
            var intSelectedFolderPageId = ((FolderPageData)this.treePage.SelectedItem).FolderPageID;

            this.AddPage();

            // The new page's ID is read from the last FolderPageList entry, which depends on
            // AddPage appending the page it creates.
            var intFolderPageId = FolderPageList[FolderPageList.Count - 1].FolderPageID;

            // The page record is saved first, then each element kind's own list, and ElementList
            // last, all under the same ID.
            this.SavePage(intFolderPageId);

            this.SaveButtons(intFolderPageId);

            this.SavePictures(intFolderPageId);

            this.SaveTextBlocks(intFolderPageId);

            this.SaveVideos(intFolderPageId);

            this.SaveWebs(intFolderPageId);

            this.SaveFlashes(intFolderPageId);

            this.SaveGifs(intFolderPageId);

            this.SaveMessageBoards(intFolderPageId);

            this.SavePictureGalleryModules(intFolderPageId);

            this.SaveVideoGalleryModules(intFolderPageId);

            this.SaveWebModules(intFolderPageId);

            this.SaveMessageBoardModules(intFolderPageId);

            this.SaveElements(intFolderPageId);

            // Restores the default cursor once every save call has returned.
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Opens the resource cleanup dialog, owned by the main window; ShowDialog blocks until the
        /// dialog closes.
        /// </summary>
        private void ShowResourceCleanup(object sender, ItemClickEventArgs e)
        {
            var frmResourceCleanup = new frmResourceCleanup { Owner = this };
            frmResourceCleanup.ShowDialog();
        }

        /// <summary>
        /// Opens the start page without blocking, using Show, so the main window stays usable while
        /// it is open.
        /// </summary>
        private void ShowStartPage(object sender, ItemClickEventArgs e)
        {
            var frmStartPage = new frmStartPage { Owner = this };
            frmStartPage.Show();
        }

        /// <summary>
        /// Pauses the player only when the selected element is a Video and its player exists; for
        /// any other selection the command does nothing.
        /// </summary>
        private void PauseVideo(object sender, ItemClickEventArgs e)
        {
            int intIndex = this.cmbElement.SelectedIndex;

            if (this.ElementList[intIndex].ElementType == ElementTypes.Video)
            {
                int intVideoIndex = this.FindVideoIndex(this.ElementList[intIndex].ElementID);

                if (this.VideoList[intVideoIndex].VideoPlayer != null)
                {
                    this.VideoList[intVideoIndex].VideoPlayer.Pause();
                }
            }
        }

        /// <summary>
        /// Starts or resumes the selected video's player under the same checks as PauseVideo.
        /// </summary>
        private void PlayVideo(object sender, ItemClickEventArgs e)
        {
            int intIndex = this.cmbElement.SelectedIndex;

            if (this.ElementList[intIndex].ElementType == ElementTypes.Video)
            {
                int intVideoIndex = this.FindVideoIndex(this.ElementList[intIndex].ElementID);

                if (this.VideoList[intVideoIndex].VideoPlayer != null)
                {
                    this.VideoList[intVideoIndex].VideoPlayer.Play();
                }
            }
        }

        /// <summary>
        /// Opens the options dialog owned by the main window and waits until it is closed.
        /// </summary>
        private void ShowOptions(object sender, ItemClickEventArgs e)
        {
            var frmOptions = new frmOptions { Owner = this };
            frmOptions.ShowDialog();
        }
    }
}
