/*
 * Keeps the in-memory element records, the design canvas and the property panel in step.
 * SyncElementGeometry takes an element type and ID and finds the matching ElementList entry. It
 * then locates the canvas control by building its name and calling FindName, and copies the
 * control's size and Canvas position into the matching record of that type's list. SelectElement
 * takes an ElementList index and flags the page or the canvas control as selected. It then fills
 * the property panel through the type's Show*Properties method and titles the panel with the name
 * from GetElementName. All three read the shared ElementList and the per-type lists, and the first
 * two also set window-level flags (mblnPageDataChanged, elementSyncPending, oMyDataBinding).
 */
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.PropertyGrid;
using System.Windows.Threading;
using CefSharp;
using CefSharp.Wpf;
using WpfAnimatedGif;
using System.Management;

namespace taldeLin
{
    public partial class MainWindow : Window
    {
        #region 接收物件控制的訊息，設定屬性表內容
        //接收物件最後一次拖曳或縮放結束時的寬、高、左邊距、上邊距
        //e: 物件類型，例如Button
        //o: 物件ID
        private void SyncElementGeometry(ElementTypes e, int o)
        {
            // Linear scan of ElementList for the one entry whose type and ID both match. If
            // nothing matches, no record is changed, but elementSyncPending is still set after the
            // loop.
            for (int i = 0; i < ElementList.Count; i++)
            {
                if (ElementList[i].ElementType == e && ElementList[i].ElementID == o)
                {
                    if (e == ElementTypes.Button)
                    {
                        // FindButtonIndex turns the element ID into a position in ButtonList, and
                        // the new geometry is written into the record at that position.
                        int inx1 = FindButtonIndex(ElementList[i].ElementID);

                        // The control name is the string returned by DecryptStringAt for a fixed
                        // index with the element ID appended; for ID 7 the text "7" is added to
                        // the end. FindName resolves that name in this window's name scope.
                        string s = Localization.LicenseManager2.DecryptStringAt(79664) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        // The type test keeps the copy from running when the name resolves to
                        // nothing or to another kind of object. In that case the record keeps its
                        // old geometry, but the page is still flagged as changed below.
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            // Width and Height are the explicitly set layout values, not
                            // ActualWidth/ActualHeight, so a control whose Width was never
                            // assigned reads as NaN.
                            ButtonList[inx1].ButtonWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            ButtonList[inx1].ButtonHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            // Canvas.GetLeft and GetTop read the Canvas attached properties,
                            // giving the position relative to the containing Canvas; an unset
                            // value comes back as NaN.
                            ButtonList[inx1].ButtonLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            ButtonList[inx1].ButtonTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        // Flags the page as having unsaved changes whenever the type branch is
                        // taken, whether or not the control was found.
                        mblnPageDataChanged = true;
                    }
                    // The remaining branches repeat the Button steps for each type, each with its
                    // own index lookup, name index and record fields.
                    if (e == ElementTypes.Picture)
                    {
                        int inx1 = FindPictureIndex(ElementList[i].ElementID);

                        // Each type uses its own DecryptStringAt index, and it must stay the same
                        // as the index used for that type in SelectElement, or the two methods
                        // would look up different controls.
                        string s = Localization.LicenseManager2.DecryptStringAt(79760) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            PictureList[inx1].PictureWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            PictureList[inx1].PictureHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            PictureList[inx1].PictureLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            PictureList[inx1].PictureTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        mblnPageDataChanged = true;
                    }
                    if (e == ElementTypes.TextBlock)
                    {
                        // TextBlock records get the same four values under their own field names.
                        int inx1 = FindTextBlockIndex(ElementList[i].ElementID);

                        string s = Localization.LicenseManager2.DecryptStringAt(80044) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            TextBlockList[inx1].TextBlockWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            TextBlockList[inx1].TextBlockHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            TextBlockList[inx1].TextBlockLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            TextBlockList[inx1].TextBlockTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        mblnPageDataChanged = true;
                    }
                    if (e == ElementTypes.Video)
                    {
                        // Video records are updated the same way.
                        int inx1 = FindVideoIndex(ElementList[i].ElementID);

                        string s = Localization.LicenseManager2.DecryptStringAt(79856) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            VideoList[inx1].VideoWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            VideoList[inx1].VideoHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            VideoList[inx1].VideoLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            VideoList[inx1].VideoTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        mblnPageDataChanged = true;
                    }
                    if (e == ElementTypes.Web)
                    {
                        // Web elements follow the same steps through FindWebIndex and WebList.
                        int inx1 = FindWebIndex(ElementList[i].ElementID);

                        string s = Localization.LicenseManager2.DecryptStringAt(80170) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            WebList[inx1].WebWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            WebList[inx1].WebHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            WebList[inx1].WebLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            WebList[inx1].WebTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        mblnPageDataChanged = true;
                    }
                    if (e == ElementTypes.Flash)
                    {
                        // Flash elements follow the same steps through FindFlashIndex and
                        // FlashList.
                        int inx1 = FindFlashIndex(ElementList[i].ElementID);

                        string s = Localization.LicenseManager2.DecryptStringAt(80294) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            FlashList[inx1].FlashWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            FlashList[inx1].FlashHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            FlashList[inx1].FlashLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            FlashList[inx1].FlashTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        mblnPageDataChanged = true;
                    }
                    if (e == ElementTypes.Gif)
                    {
                        // Gif elements follow the same steps through FindGifIndex and GifList.
                        int inx1 = FindGifIndex(ElementList[i].ElementID);

                        string s = Localization.LicenseManager2.DecryptStringAt(80638) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            GifList[inx1].GifWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            GifList[inx1].GifHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            GifList[inx1].GifLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            GifList[inx1].GifTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                        }

                        mblnPageDataChanged = true;
                    }
                    if (e == ElementTypes.MessageBoard)
                    {
                        // Message boards have one extra step after the four values are stored.
                        int inx1 = FindMessageBoardIndex(ElementList[i].ElementID);

                        string s = Localization.LicenseManager2.DecryptStringAt(80506) + ElementList[i].ElementID.ToString();

                        object ctrl = this.FindName(s);
                        if (ctrl is System.Windows.Controls.ContentControl)
                        {
                            MessageBoardList[inx1].MessageBoardWidth = (ctrl as System.Windows.Controls.ContentControl).Width;
                            MessageBoardList[inx1].MessageBoardHeight = (ctrl as System.Windows.Controls.ContentControl).Height;
                            MessageBoardList[inx1].MessageBoardLeft = Canvas.GetLeft(ctrl as System.Windows.Controls.ContentControl);
                            MessageBoardList[inx1].MessageBoardTop = Canvas.GetTop(ctrl as System.Windows.Controls.ContentControl);
                            // CenterTextBlock is called with the element ID only for message
                            // boards, only when the control was found, and only after the record's
                            // new size and position are saved.
                            CenterTextBlock(ElementList[i].ElementID);
                        }

                        mblnPageDataChanged = true;
                    }
                    // Stops at the first matching entry, so at most one record is updated per
                    // call.
                    break;
                }
            }

            // Set on every call, including when no entry matched or the type has no branch here,
            // such as Page, Folder or the four module types.
            elementSyncPending = true;
        }

        //接收物件被選擇時的訊息，以及取得該物件屬性資料
        //i: 被選取的物件項次
        private void SelectElement(int i)
        {
            // The page popup menu is closed first, so it does not stay open while the selection
            // moves to another element.
            PopupMenuManager.ClosePopup(popupmenuPage, true, null);
            // Holds the control name built by whichever type branch matches.
            string s = "";
            // A Page has no canvas control to flag; its properties are shown and IsPageSelected is
            // set, while every other type clears it.
            if (ElementList[i].ElementType == ElementTypes.Page)
            {
                ShowPageProperties(ElementList[i].ElementID);
                oMyDataBinding.IsPageSelected = true;
            }
            else
            {
                oMyDataBinding.IsPageSelected = false;
            }
            // Play and pause are enabled for a video however it was selected, from the canvas or
            // from the element list.
            oMyDataBinding.ElementIsVideo = ElementList[i].ElementType == ElementTypes.Video;
            // Each branch builds the control name exactly as SyncElementGeometry does, marks the
            // canvas DesignerItem as selected, and then loads that type's properties.
            if (ElementList[i].ElementType == ElementTypes.Button)
            {
                s = Localization.LicenseManager2.DecryptStringAt(79664) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                // The property panel is filled even if the control lookup failed, because
                // Show*Properties receives only the element ID.
                ShowButtonProperties(ElementList[i].ElementID);
            }
            // Picture uses the same name index as in SyncElementGeometry.
            if (ElementList[i].ElementType == ElementTypes.Picture)
            {
                s = Localization.LicenseManager2.DecryptStringAt(79760) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowPictureProperties(ElementList[i].ElementID);
            }
            if (ElementList[i].ElementType == ElementTypes.TextBlock)
            {
                s = Localization.LicenseManager2.DecryptStringAt(80044) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowTextBlockProperties(ElementList[i].ElementID);
            }
            // Video selection also sets ElementIsVideo above, before this branch runs.
            if (ElementList[i].ElementType == ElementTypes.Video)
            {
                s = Localization.LicenseManager2.DecryptStringAt(79856) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowVideoProperties(ElementList[i].ElementID);
            }
            if (ElementList[i].ElementType == ElementTypes.Web)
            {
                s = Localization.LicenseManager2.DecryptStringAt(80170) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowWebProperties(ElementList[i].ElementID);
            }
            // Flash follows the same select-then-show steps.
            if (ElementList[i].ElementType == ElementTypes.Flash)
            {
                s = Localization.LicenseManager2.DecryptStringAt(80294) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowFlashProperties(ElementList[i].ElementID);
            }
            if (ElementList[i].ElementType == ElementTypes.Gif)
            {
                s = Localization.LicenseManager2.DecryptStringAt(80638) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowGifProperties(ElementList[i].ElementID);
            }
            // MessageBoard follows the same select-then-show steps.
            if (ElementList[i].ElementType == ElementTypes.MessageBoard)
            {
                s = Localization.LicenseManager2.DecryptStringAt(80506) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowMessageBoardProperties(ElementList[i].ElementID);
            }
            // The four module types are selectable here. SyncElementGeometry has no branch for
            // them (their tiles keep a fixed size); their moves are saved by SaveElementPosition.
            if (ElementList[i].ElementType == ElementTypes.PictureGalleryModule)
            {
                // Module controls are found by the same name pattern, each with its own
                // DecryptStringAt index.
                s = Localization.LicenseManager2.DecryptStringAt(78622) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowPictureGalleryModuleProperties(ElementList[i].ElementID);
            }
            if (ElementList[i].ElementType == ElementTypes.VideoGalleryModule)
            {
                // VideoGalleryModule follows the same pattern with its own index.
                s = Localization.LicenseManager2.DecryptStringAt(78926) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowVideoGalleryModuleProperties(ElementList[i].ElementID);
            }
            if (ElementList[i].ElementType == ElementTypes.WebModule)
            {
                // WebModule follows the same pattern with its own index.
                s = Localization.LicenseManager2.DecryptStringAt(79170) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowWebModuleProperties(ElementList[i].ElementID);
            }
            if (ElementList[i].ElementType == ElementTypes.MessageBoardModule)
            {
                // MessageBoardModule follows the same pattern with its own index.
                s = Localization.LicenseManager2.DecryptStringAt(79406) + ElementList[i].ElementID.ToString();
                object ctrl = this.FindName(s);
                if (ctrl is System.Windows.Controls.ContentControl)
                {
                    (ctrl as DesignerItem).IsSelected = true;
                }
                ShowMessageBoardModuleProperties(ElementList[i].ElementID);
            }
            // Marks the list entry itself, separate from the DesignerItem flag on the canvas. A
            // Folder entry matches none of the branches above, so for it only this flag and the
            // caption change.
            ElementList[i].IsSelected = true;
            // The caption is a fixed string from DecryptStringAt followed by the display name that
            // GetElementName finds for the same index.
            panProperty.Caption = Localization.LicenseManager2.DecryptStringAt(105826) + GetElementName(i);
        }
        #endregion

        //傳入集合i的索引，回傳物件名稱
        private string GetElementName(int i)
        {
            // Any negative index, such as -1, returns an empty string without reading ElementList.
            if (i < 0)
            {
                return "";
            }
            // Stays empty if the type matches no branch or no record in that type's list has the
            // ID.
            string s = "";
            // j is the element ID that is matched against each per-type list's own ID field.
            int j = ElementList[i].ElementID;
            // Page and Folder names come from currentPage and currentFolder, not from an ID
            // lookup, so they show whichever page or folder is current.
            if (ElementList[i].ElementType == ElementTypes.Page)
            {
                s = currentPage.PageName;
            }
            if (ElementList[i].ElementType == ElementTypes.Folder)
            {
                s = currentFolder.FolderName;
            }
            // Scans ButtonList for the first record whose ButtonID equals j. For a Button entry
            // with ID 3, the result is the ButtonName of the first record with ButtonID 3, and the
            // break stops the scan there.
            if (ElementList[i].ElementType == ElementTypes.Button)
            {
                for (int k = 0; k < ButtonList.Count; k++)
                {
                    if (ButtonList[k].ButtonID == j)
                    {
                        s = ButtonList[k].ButtonName;
                        break;
                    }
                }
            }
            // The other element types resolve their names the same way from their own lists and
            // fields.
            if (ElementList[i].ElementType == ElementTypes.Picture)
            {
                for (int k = 0; k < PictureList.Count; k++)
                {
                    if (PictureList[k].PictureID == j)
                    {
                        s = PictureList[k].PictureName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.TextBlock)
            {
                for (int k = 0; k < TextBlockList.Count; k++)
                {
                    if (TextBlockList[k].TextBlockID == j)
                    {
                        s = TextBlockList[k].TextBlockName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.Video)
            {
                for (int k = 0; k < VideoList.Count; k++)
                {
                    if (VideoList[k].VideoID == j)
                    {
                        s = VideoList[k].VideoName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.Web)
            {
                for (int k = 0; k < WebList.Count; k++)
                {
                    if (WebList[k].WebID == j)
                    {
                        s = WebList[k].WebName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.Flash)
            {
                for (int k = 0; k < FlashList.Count; k++)
                {
                    if (FlashList[k].FlashID == j)
                    {
                        s = FlashList[k].FlashName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.Gif)
            {
                for (int k = 0; k < GifList.Count; k++)
                {
                    if (GifList[k].GifID == j)
                    {
                        s = GifList[k].GifName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.MessageBoard)
            {
                for (int k = 0; k < MessageBoardList.Count; k++)
                {
                    if (MessageBoardList[k].MessageBoardID == j)
                    {
                        s = MessageBoardList[k].MessageBoardName;
                        break;
                    }
                }
            }
            // Module types are looked up in their module lists by their module ID fields.
            if (ElementList[i].ElementType == ElementTypes.PictureGalleryModule)
            {
                for (int k = 0; k < PictureGalleryModuleList.Count; k++)
                {
                    if (PictureGalleryModuleList[k].PictureGalleryModuleID == j)
                    {
                        s = PictureGalleryModuleList[k].PictureGalleryModuleName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.VideoGalleryModule)
            {
                for (int k = 0; k < VideoGalleryModuleList.Count; k++)
                {
                    if (VideoGalleryModuleList[k].VideoGalleryModuleID == j)
                    {
                        s = VideoGalleryModuleList[k].VideoGalleryModuleName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.WebModule)
            {
                for (int k = 0; k < WebModuleList.Count; k++)
                {
                    if (WebModuleList[k].WebModuleID == j)
                    {
                        s = WebModuleList[k].WebModuleName;
                        break;
                    }
                }
            }
            if (ElementList[i].ElementType == ElementTypes.MessageBoardModule)
            {
                for (int k = 0; k < MessageBoardModuleList.Count; k++)
                {
                    if (MessageBoardModuleList[k].MessageBoardModuleID == j)
                    {
                        s = MessageBoardModuleList[k].MessageBoardModuleName;
                        break;
                    }
                }
            }
            // Returns the found name or the empty string.
            return s;
        }
    }
}
