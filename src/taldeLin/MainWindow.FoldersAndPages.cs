/*
 * Manages the main window's folder and page tree and the page canvas that shows the selected page.
 * Selecting a tree item drives most of the flow: treePage_SelectedItemChanged offers to save a
 * changed page, then ClearPageElements stops videos, closes browsers, unregisters canvas names and
 * empties every element list. After that, either OpenPage loads the page's background and
 * elements, or a single Folder or Project entry is put into ElementList. Renaming and deleting act
 * on the selected tree item and keep FolderPageList, the database records, ElementList and button
 * link names in step. CheckDatabaseSchema prepares the shared App.Connection, running three
 * commands only when a lookup finds no matching entry.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using WpfAnimatedGif;
using CefSharp;
using CefSharp.Wpf;
using taldeLin.DataClass;
using Pages;
using Folders;

namespace taldeLin
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The three commands run in order on the shared App.Connection, and only when
        /// DatabaseEntryExists returns no row for the three string-table parts. RecordTables.Create
        /// runs on every call, whatever that check found.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CheckDatabaseSchema()
        {
           if ((!DatabaseEntryExists(ResourceStrings.StringTable.DecryptStringAt(104720), ResourceStrings.StringTable.DecryptStringAt(34758), ResourceStrings.StringTable.DecryptStringAt(104744))))
           {
              SQLiteCommand oCommand1 = new SQLiteCommand(App.Connection);
              oCommand1.CommandText = ResourceStrings.StringTable.DecryptStringAt(104762);
              oCommand1.ExecuteNonQuery();
              SQLiteCommand oCommand2 = new SQLiteCommand(App.Connection);
              oCommand2.CommandText = ResourceStrings.StringTable.DecryptStringAt(104898);
              oCommand2.ExecuteNonQuery();
              SQLiteCommand oCommand3 = new SQLiteCommand(App.Connection);
              oCommand3.CommandText = ResourceStrings.StringTable.DecryptStringAt(105028);
              oCommand3.ExecuteNonQuery();
           }
           RecordTables.Create(App.Connection);
        }

        /// <summary>
        /// Builds a query by placing strValue between two string-table fragments, runs it and
        /// returns whether it produced any row. The reader is closed on both branches before
        /// returning, so no open reader is left on the shared connection.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool RecordExists(string strValue)
        {
           SQLiteDataReader oReader = new SQLiteCommand(App.Connection) { CommandText = ResourceStrings.StringTable.DecryptStringAt(105188) + strValue + ResourceStrings.StringTable.DecryptStringAt(596) }.ExecuteReader();
           if (oReader.HasRows)
           {
              oReader.Close();
              oReader = null;
              return true;
           }
           else
           {
              oReader.Close();
              oReader = null;
              return false;
           }
        }

        /// <summary>
        /// Works like RecordExists, but the command text interleaves the three parts between four
        /// string-table fragments: fragment, part 1, fragment, part 2, fragment, part 3, fragment.
        /// The result is true when the reader has at least one row. The reader is closed before
        /// either return.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool DatabaseEntryExists(string strPart1, string strPart2, string strPart3)
        {
           SQLiteCommand oCommand = new SQLiteCommand(App.Connection);
           oCommand.CommandText = ResourceStrings.StringTable.DecryptStringAt(105278) + strPart1 + ResourceStrings.StringTable.DecryptStringAt(105366) + strPart2 + ResourceStrings.StringTable.DecryptStringAt(105404) + strPart3 + ResourceStrings.StringTable.DecryptStringAt(105410);
           SQLiteDataReader oReader = oCommand.ExecuteReader();

           if (oReader.HasRows)
           {
              oReader.Close();
              oReader = null;
              return true;
           }
           else
           {
              oReader.Close();
              oReader = null;
              return false;
           }
        }

        /// <summary>
        /// This click handler only calls AddPage and does nothing else.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnSaveProjectClick(object sender, ItemClickEventArgs e)
        {
            AddPage();
        }

        /// <summary>
        /// Returns the largest FolderPageOrder over all tree entries of any type. It starts from 0,
        /// so an empty list, or one where every order is 0 or below, gives 0. Example: orders 3, 7
        /// and 5 give 7.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetMaxFolderPageOrder()
        {
            int intMaxOrder = 0;

            for (int i = 0; i < FolderPageList.Count; i++)
            {
                if (FolderPageList[i].FolderPageOrder > intMaxOrder)
                {
                    intMaxOrder = FolderPageList[i].FolderPageOrder;
                }
            }

            return intMaxOrder;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetMaxFolderPageId(FolderPageTypes folderPageType)
        {
            // The largest ID among the tree entries of one type (folder or page), or 0 when there
            // are none.
            int intMaxID = 0;

            for (int i = 0; i < FolderPageList.Count; i++)
            {
                // Example: with folders of ID 1 and 4 and a page of ID 9, Folder gives 4 and Page
                // gives 9.
                if (FolderPageList[i].FolderPageType == folderPageType && FolderPageList[i].FolderPageID > intMaxID)
                {
                    intMaxID = FolderPageList[i].FolderPageID;
                }
            }

            return intMaxID;
        }

        /// <summary>
        /// This click handler only calls AddFolder.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnPreviewProjectClick(object sender, ItemClickEventArgs e)
        {
           AddFolder();
        }

        /// <summary>
        /// Deletes the selected tree item after a Yes/No question, whose text differs for folders
        /// and pages. With nothing selected, an information box is shown and nothing changes. A No
        /// answer also leaves everything as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DeleteSelectedFolderPage(object sender, ItemClickEventArgs e)
        {
            int intFolderPageID = 0;
            string strConfirm = "";

            if (treePage.SelectedItem == null)
            {
                System.Windows.MessageBox.Show(ResourceStrings.StringTable.DecryptStringAt(105418), App.Title, System.Windows.MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            FolderPageData oItemData = treePage.SelectedItem as FolderPageData;
            FolderPageTypes IFolderPageType;
            IFolderPageType = oItemData.FolderPageType;
            intFolderPageID = oItemData.FolderPageID;

            if (oItemData.FolderPageType == FolderPageTypes.Folder)
            {
                strConfirm = ResourceStrings.StringTable.DecryptStringAt(105484);
            }
            else
            {
                strConfirm = ResourceStrings.StringTable.DecryptStringAt(105722);
            }

            if (System.Windows.MessageBox.Show(strConfirm, App.Title, System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
            {
                if (IFolderPageType == FolderPageTypes.Folder)
                {
                    // Children store their parent's KeyID as their ParentID, so the folder's own
                    // KeyID finds its pages.
                    string strParentID = oItemData.KeyID;

                    // Walk the list backwards so that RemoveAt does not shift an unvisited item
                    // into the index just checked. A forward loop would skip the item after each
                    // removal. Only items whose ParentID exactly equals this folder's KeyID
                    // are deleted, both from the database and from the tree list.
                    for (int i = FolderPageList.Count - 1; i >= 0; i--)
                    {
                        // Each matching child is deleted through PageRecord.DeletePage with its
                        // own FolderPageID, then removed from the tree list.
                        if (FolderPageList[i].ParentID == strParentID)
                        {
                            PageRecord oDbPage = new PageRecord();
                            oDbPage.DeletePage(FolderPageList[i].FolderPageID);
                            FolderPageList.RemoveAt(i);
                        }
                    }

                    // The folder's own record is deleted only after its children. It is then
                    // removed from the list by reference rather than by index, because the
                    // backward loop may already have shifted indexes.
                    FolderRecord oDbFolder = new FolderRecord();
                    oDbFolder.DeleteById(intFolderPageID);
                    FolderPageList.Remove(oItemData);
                }
                else
                {
                    PageRecord oDbPage = new PageRecord();
                    oDbPage.DeletePage(intFolderPageID);
                    FolderPageList.Remove(oItemData);
                }

                // The tree control is refreshed once, after all removals, so it shows the updated
                // FolderPageList.
                treePage.RefreshData();
            }
        }

        /// <summary>
        /// Renames the selected tree item. An unchanged name returns at once, so
        /// mblnProjectDataChanged is left as it was. Pages and folders are matched by ID and type
        /// together, because GetMaxFolderPageId counts IDs per type. Only a rename of the currently
        /// open page or folder updates ElementList, the property caption and the button link names.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoSetFolderPageName(string strName)
        {
            FolderPageData oItemData;
            oItemData = treePage.SelectedItem as FolderPageData;

            if (oItemData.FolderPageName == strName)
            {
                return;
            }

            oItemData.FolderPageName = strName;

            if (oItemData.FolderPageID == currentPage.PageID && oItemData.FolderPageType == FolderPageTypes.Page)
            {
                currentPage.PageName = strName;
                // The link text is rebuilt from FindPageName after the tree item already carries
                // the new name.
                string strLinkToPage = FindPageName(currentPage.PageID) + ResourceStrings.StringTable.DecryptStringAt(105808);

                // Only the first Page element with this ID is updated, because the loop breaks
                // there.
                for (int i = 0; i < ElementList.Count; i++)
                {
                    if (ElementList[i].ElementType == ElementTypes.Page && ElementList[i].ElementID == currentPage.PageID)
                    {
                        ElementList[i].ElementItemString = strLinkToPage;
                        break;
                    }
                }

                // Uses cmbElement.SelectedIndex directly as an index into ElementList, so it has
                // to be a valid index here. If the selected element is a page, its text and the
                // panel caption are refreshed as well.
                if (ElementList[cmbElement.SelectedIndex].ElementType == ElementTypes.Page)
                {
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strLinkToPage;
                    cmbElement.RefreshData();
                    panProperty.Caption = ResourceStrings.StringTable.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }

                // Buttons store both a target page ID and a copy of its name, so each copy must be
                // rewritten when the page is renamed.
                UpdateButtonLinkNames(currentPage.PageID, currentPage.PageName);
            }

            if (oItemData.FolderPageID == currentFolder.FolderID && oItemData.FolderPageType == FolderPageTypes.Folder)
            {
                currentFolder.FolderName = strName;
                // Unlike the page branch, the folder link text uses currentFolder.FolderName,
                // which was just set to the new name, instead of a lookup.
                string strLinkToPage = currentFolder.FolderName + ResourceStrings.StringTable.DecryptStringAt(105856);

                for (int i = 0; i < ElementList.Count; i++)
                {
                    if (ElementList[i].ElementType == ElementTypes.Folder && ElementList[i].ElementID == currentFolder.FolderID)
                    {
                        ElementList[i].ElementItemString = strLinkToPage;
                        break;
                    }
                }

                if (ElementList[cmbElement.SelectedIndex].ElementType == ElementTypes.Folder)
                {
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strLinkToPage;
                    cmbElement.RefreshData();
                    panProperty.Caption = ResourceStrings.StringTable.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }

            }

            mblnProjectDataChanged = true;
        }

        /// <summary>
        /// Every button whose LinkToPageID equals intPageID gets the new name. There is no break,
        /// so all matching buttons are updated, not just the first.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateButtonLinkNames(int intPageID, string strPageName)
        {
            for (int i = 0; i < ButtonList.Count; i++)
            {
                if (ButtonList[i].LinkToPageID == intPageID)
                {
                    ButtonList[i].LinkToPageName = strPageName;
                }
            }
        }

        /// <summary>
        /// Stores the project password and marks the project as changed, so it counts as unsaved
        /// data.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoSetPassword(string strPassword)
        {
            projectData.Password = strPassword;
            mblnProjectDataChanged = true;
        }

        /// <summary>
        /// Stores only the password typed in. Unlike DoSetPassword, it does not mark the project as
        /// changed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoEnterPassword(string strPassword)
        {
            projectData.PasswordEntered = strPassword;
        }

        /// <summary>
        /// Order matters here. The previously selected page's unsaved changes are handled first:
        /// Yes saves them, No drops the flag. Only then does ClearPageElements empty the canvas and
        /// all lists, so that the loaders can register the same names again. The new selection then
        /// opens a page, or adds a single Folder or Project element.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treePage_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            FolderPageData oOldItem;
            oOldItem = e.OldItem as FolderPageData;

            if (oOldItem != null && oOldItem.FolderPageType == FolderPageTypes.Page)
            {
                if (mblnPageDataChanged == true)
                {
                    if (System.Windows.MessageBox.Show(ResourceStrings.StringTable.DecryptStringAt(105878) + oOldItem.FolderPageName + ResourceStrings.StringTable.DecryptStringAt(68714), App.Title, System.Windows.MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                    {
                        SaveChanges();
                    }
                    else
                    {
                        mblnPageDataChanged = false;
                    }
                }
            }

            // This runs for every selection change, including a change to no selection, so the
            // canvas is always emptied before anything new is shown.
            ClearPageElements();

            if (treePage.SelectedItem == null)
            {
                oMyDataBinding.IsPageOpened = false;
                return;
            }

            // The same variable is reused to hold the newly selected item.
            oOldItem = treePage.SelectedItem as FolderPageData;

            if (oOldItem.FolderPageType == FolderPageTypes.Page)
            {
                // currentPageId must be set before OpenPage, because OpenPage's element loaders
                // read currentPageId rather than their parameter.
                currentPageId = oOldItem.FolderPageID;
                panPage.Caption = oOldItem.FolderPageName;
                OpenPage(currentPageId);
                oMyDataBinding.IsPageOpened = true;
            }
            else
            {
                oMyDataBinding.IsPageOpened = false;
            }

            if (oOldItem.FolderPageType == FolderPageTypes.Folder)
            {
                currentFolder.FolderID = oOldItem.FolderPageID;
                currentFolder.FolderName = oOldItem.FolderPageName;

                string strLinkToPage;
                strLinkToPage = currentFolder.FolderName + ResourceStrings.StringTable.DecryptStringAt(105856);
                // ElementList was emptied by ClearPageElements, so this folder element sits at
                // index 0, which matches SelectedIndex = 0 below.
                ElementList.Add(new ElementData { ElementType = ElementTypes.Folder, ElementZOrder = 0, ElementID = currentFolder.FolderID, ElementItemString = strLinkToPage, IsSelected = true });
                cmbElement.SelectedIndex = 0;
                panProperty.Caption = ResourceStrings.StringTable.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);

                InitializePropertyGrid();
                return;
            }

            if (oOldItem.FolderPageType == FolderPageTypes.Project)
            {
                string strLinkToPage = ResourceStrings.StringTable.DecryptStringAt(69432);
                // Project entries get one Project element with ID 0. Its caption and properties
                // come from ShowProjectProperties instead of InitializePropertyGrid.
                ElementList.Add(new ElementData { ElementType = ElementTypes.Project, ElementZOrder = 0, ElementID = 0, ElementItemString = strLinkToPage, IsSelected = true });
                cmbElement.SelectedIndex = 0;
                panProperty.Caption = ResourceStrings.StringTable.DecryptStringAt(105946);
                ShowProjectProperties();
                return;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterCanvasName(string strName)
        {
            // UnregisterName throws on a name that is not registered, so only a registered name is
            // removed.
            if (cvPage.FindName(strName) != null)
            {
                cvPage.UnregisterName(strName);
            }
        }

        /// <summary>
        /// Each Unregister*Names helper builds names from fixed string-table prefixes plus the
        /// element ID and passes them to UnregisterCanvasName. The prefixes must match the ones
        /// used when the element was placed, or the old names stay registered. Buttons, text
        /// blocks, webs, flashes and GIFs use three names each, message boards four, and the other
        /// element types two.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterButtonNames(int intButtonID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79640) + intButtonID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79612) + intButtonID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79664) + intButtonID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterPictureNames(int intPictureID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79730) + intPictureID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79760) + intPictureID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterTextBlockNames(int intTextBlockID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79952) + intTextBlockID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79918) + intTextBlockID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80044) + intTextBlockID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterVideoNames(int intVideoID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79830) + intVideoID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79856) + intVideoID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterWebNames(int intWebID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80146) + intWebID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80124) + intWebID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80170) + intWebID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterFlashNames(int intFlashID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80266) + intFlashID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80240) + intFlashID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80294) + intFlashID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterGifNames(int intGifID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80618) + intGifID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80596) + intGifID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80638) + intGifID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterMessageBoardNames(int intMessageBoardID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80442) + intMessageBoardID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80396) + intMessageBoardID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80356) + intMessageBoardID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(80506) + intMessageBoardID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterPictureGalleryNames(int intPictureGalleryModuleID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(78566) + intPictureGalleryModuleID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(78622) + intPictureGalleryModuleID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterVideoGalleryNames(int intVideoGalleryModuleID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(78874) + intVideoGalleryModuleID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(78926) + intVideoGalleryModuleID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterWebModuleNames(int intWebModuleID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79136) + intWebModuleID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79170) + intWebModuleID.ToString());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UnregisterMessageBoardModuleNames(int intMessageBoardModuleID)
        {
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79354) + intMessageBoardModuleID.ToString());
            UnregisterCanvasName(ResourceStrings.StringTable.DecryptStringAt(79406) + intMessageBoardModuleID.ToString());
        }

        /// <summary>
        /// Stops and closes each video player that has been created. Entries with a null player are
        /// skipped. The list itself is left for ClearPageElements to clear.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void StopAllVideos()
        {
            for (int i = 0; i < VideoList.Count; i++)
            {
                if (VideoList[i].VideoPlayer != null)
                {
                    VideoList[i].VideoPlayer.Stop();
                    VideoList[i].VideoPlayer.Close();
                }
            }

        }

        /// <summary>
        /// Empties the page in a fixed order. Videos are stopped first. Next, names are
        /// unregistered for every element type while the lists still hold the IDs needed to build
        /// those names. Browsers are closed and GIF animation is detached along the way. After that
        /// the canvas is cleared, its background is set back to white, all lists and the element
        /// combo are emptied, and temporary files are deleted last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearPageElements()
        {
            StopAllVideos();

            // Each listed element's names are unregistered under the prefixes its builder
            // registered them with; a name that is not registered is skipped.
            for (int i = 0; i < ButtonList.Count; i++)
            {
                UnregisterButtonNames(ButtonList[i].ButtonID);
            }

            for (int i = 0; i < PictureList.Count; i++)
            {
                UnregisterPictureNames(PictureList[i].PictureID);
            }

            for (int i = 0; i < TextBlockList.Count; i++)
            {
                UnregisterTextBlockNames(TextBlockList[i].TextBlockID);
            }

            for (int i = 0; i < VideoList.Count; i++)
            {
                UnregisterVideoNames(VideoList[i].VideoID);
            }

            for (int i = 0; i < WebList.Count; i++)
            {
                string strName = ResourceStrings.StringTable.DecryptStringAt(80146) + WebList[i].WebID.ToString();
                // The browser is looked up through the window's FindName, while the names
                // themselves are unregistered through cvPage.
                object oElement = this.FindName(strName);

                if (oElement is CefSharp.Wpf.ChromiumWebBrowser)
                {
                    CefSharp.Wpf.ChromiumWebBrowser oBrowser = oElement as CefSharp.Wpf.ChromiumWebBrowser;
                    // The browser is closed with the force flag set before its names are
                    // unregistered and the canvas is cleared.
                    oBrowser.WebBrowser.GetBrowser().CloseBrowser(true);
                }

                UnregisterWebNames(WebList[i].WebID);
            }

            for (int i = 0; i < FlashList.Count; i++)
            {
                string strName = ResourceStrings.StringTable.DecryptStringAt(80266) + FlashList[i].FlashID.ToString();
                object oElement = this.FindName(strName);

                if (oElement is CefSharp.Wpf.ChromiumWebBrowser)
                {
                    CefSharp.Wpf.ChromiumWebBrowser oBrowser = oElement as CefSharp.Wpf.ChromiumWebBrowser;
                    oBrowser.WebBrowser.GetBrowser().CloseBrowser(true);
                }

                UnregisterFlashNames(FlashList[i].FlashID);
            }

            for (int i = 0; i < GifList.Count; i++)
            {
                string strName = ResourceStrings.StringTable.DecryptStringAt(80618) + GifList[i].GifID.ToString();
                object oElement = this.FindName(strName);

                if (oElement is System.Windows.Controls.Image)
                {
                    System.Windows.Controls.Image oGifImage = oElement as System.Windows.Controls.Image;
                    // Setting the WpfAnimatedGif source to null detaches the animation from the
                    // image before the image is removed from the canvas.
                    ImageBehavior.SetAnimatedSource(oGifImage, null);
                }

                UnregisterGifNames(GifList[i].GifID);
            }

            for (int i = 0; i < MessageBoardList.Count; i++)
            {
                UnregisterMessageBoardNames(MessageBoardList[i].MessageBoardID);
            }

            for (int i = 0; i < PictureGalleryModuleList.Count; i++)
            {
                UnregisterPictureGalleryNames(PictureGalleryModuleList[i].PictureGalleryModuleID);
            }

            for (int i = 0; i < VideoGalleryModuleList.Count; i++)
            {
                UnregisterVideoGalleryNames(VideoGalleryModuleList[i].VideoGalleryModuleID);
            }

            for (int i = 0; i < WebModuleList.Count; i++)
            {
                UnregisterWebModuleNames(WebModuleList[i].WebModuleID);
            }

            for (int i = 0; i < MessageBoardModuleList.Count; i++)
            {
                UnregisterMessageBoardModuleNames(MessageBoardModuleList[i].MessageBoardModuleID);
            }

            // These steps only run after every name has been unregistered, because the name loops
            // above depend on the lists they clear.
            cvPage.Children.Clear();
            cvPage.Background = System.Windows.Media.Brushes.White;
            panPage.Caption = "";

            ButtonList.Clear();
            PictureList.Clear();
            TextBlockList.Clear();
            VideoList.Clear();
            WebList.Clear();
            FlashList.Clear();
            GifList.Clear();
            MessageBoardList.Clear();
            PictureGalleryModuleList.Clear();
            VideoGalleryModuleList.Clear();
            WebModuleList.Clear();
            MessageBoardModuleList.Clear();
            ElementList.Clear();

            cmbElement.Clear();

            DeleteTempFiles();
        }

        /// <summary>
        /// Loads one page into the canvas under a wait cursor. When LoadPage succeeds, currentPage
        /// takes its ID, name, background mode, colours and picture name, and the canvas background
        /// is set from the mode. A Page element is then added, and the per-type loaders run with
        /// currentPageId, followed by the z-order step. The cursor override is cleared at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OpenPage(int intPageID)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            PageRecord oDbPage = new PageRecord();
            oDbPage.QueryByPageId(intPageID);
            string strLinkToPage;

            if (oDbPage.LoadPage() == true)
            {
                currentPage.PageID = oDbPage.PageID;
                currentPage.PageName = FindPageName(oDbPage.PageID);
                // The stored integer is cast to the mode enum. A value other than the three modes
                // handled below leaves the canvas background unchanged.
                currentPage.BackMode = (ElementBackModes)oDbPage.BackMode;
                // ColorConverter.ConvertFromString throws on a string it cannot parse, so each
                // stored colour must be a valid WPF colour string.
                currentPage.BackColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oDbPage.BackColor);
                currentPage.GradientColor1 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oDbPage.GradientColor1);
                currentPage.GradientColor2 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(oDbPage.GradientColor2);
                currentPage.PictureFileName = oDbPage.PictureFileName;

                if (currentPage.BackMode == ElementBackModes.SingleColor)
                {
                    cvPage.Background = new System.Windows.Media.SolidColorBrush(currentPage.BackColor);
                }

                if (currentPage.BackMode == ElementBackModes.GradientColor)
                {
                    // The gradient runs between the two stored colours at a fixed angle of 30
                    // degrees.
                    cvPage.Background = new System.Windows.Media.LinearGradientBrush(currentPage.GradientColor1, currentPage.GradientColor2, 30);
                }

                if (currentPage.BackMode == ElementBackModes.Picture)
                {
                    string strBackgroundPicture = App.ResourceFolder + ResourceStrings.StringTable.DecryptStringAt(59440) + oDbPage.PictureFileName;

                    // A missing background file is not an error; the page simply gets a white
                    // background.
                    if (File.Exists(strBackgroundPicture) == true)
                    {
                        BitmapImage oBitmapImage = new BitmapImage();
                        oBitmapImage.BeginInit();
                        // OnLoad reads the whole file at EndInit, so the file is not held open
                        // afterwards. IgnoreImageCache makes a replaced file with the same path
                        // load again instead of coming from WPF's image cache.
                        oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                        oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                        oBitmapImage.UriSource = new Uri(strBackgroundPicture, UriKind.Absolute);
                        oBitmapImage.EndInit();
                        cvPage.Background = new System.Windows.Media.ImageBrush(oBitmapImage);
                    }
                    else
                    {
                        cvPage.Background = System.Windows.Media.Brushes.White;
                    }
                }
            }

            strLinkToPage = FindPageName(intPageID) + ResourceStrings.StringTable.DecryptStringAt(105808);
            // The Page element is added even when LoadPage returned false. It gets ZOrder 1, while
            // the Folder and Project entries get 0.
            ElementList.Add(new ElementData { ElementType = ElementTypes.Page, ElementZOrder = 1, ElementID = intPageID, ElementItemString = strLinkToPage, IsSelected = true });
            oDbPage.CloseReader();
            oDbPage = null;

            // When called from the tree handler, ElementList was just cleared, so Count - 1 is 0
            // and the page element is selected.
            cmbElement.SelectedIndex = ElementList.Count - 1;
            SelectElement(0);

            // The loaders use currentPageId, not intPageID, so the caller must set currentPageId
            // to the page being opened before calling.
            LoadButtons(currentPageId);
            LoadPictures(currentPageId);
            LoadTextBlocks(currentPageId);
            LoadVideos(currentPageId);
            LoadWebs(currentPageId);
            LoadFlashElements(currentPageId);
            LoadGifElements(currentPageId);
            LoadMessageBoards(currentPageId);
            LoadPictureGalleryModules(currentPageId);
            LoadVideoGalleryModules(currentPageId);
            LoadWebModules(currentPageId);
            LoadMessageBoardModules(currentPageId);

            // Z-order is applied only after all twelve loaders have added their elements.
            LoadElementZOrder();

            System.Windows.Input.Mouse.OverrideCursor = null;
        }
    }
}
