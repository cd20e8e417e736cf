/*
 * Keeps the on-canvas controls of page elements in step with their data records. It pushes an
 * element's stored Z-order onto its control, copies a moved control's Canvas position back into
 * the matching type-specific list, and moves the element combo box selection to a given element.
 * Controls are found by name: a per-type string from Localization.LicenseManager2.DecryptStringAt,
 * followed by the element ID, so each type's name must be built the same way wherever it is looked
 * up. The three public Do* methods each check and clear a flag, then run a worker synchronously
 * through the window Dispatcher. SelectElementInComboBox and SaveElementPosition set their flag
 * back when they finish, so a request that arrives while one is running is dropped, not queued. A
 * group of GetMax*Id methods scans each type list for its highest ID.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.Grid;
using taldeLin.DataClass;
using WpfAnimatedGif;
using System.Windows.Interop;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Takes e as an index into ElementList, not an element ID, so it must lie in 0..Count-1 or
        /// the indexer throws. The blocks are separate ifs, but an element has only one
        /// ElementType, so at most one of them runs. A type with no block here, or a name that
        /// FindName can't resolve to a ContentControl, leaves the Z-order unchanged and raises no
        /// error.
        /// </summary>
        private void UpdateElementZOrder(int e)//设置元素Z-Order
        {
            if (ElementList[e].ElementType == ElementTypes.Button)
            {
                // The prefix must match the name the button's DesignerItem was registered under
                // (AddButtonElement). A different prefix makes FindName return null and the
                // Z-order is silently skipped.
                string strName = Localization.LicenseManager2.DecryptStringAt(79664) + ElementList[e].ElementID.ToString();
                // FindName searches the window's name scope and returns null for an unregistered
                // name; the is-check below filters out that null along with any non-ContentControl
                // object.
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    // Panel.SetZIndex only orders siblings within the same Panel. Example: an
                    // element whose ElementZOrder is 3 draws above siblings with ZIndex 2 and
                    // below those with 4; equal values fall back to the children's order in the
                    // panel.
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }
            // Each type has its own prefix, so the same number can exist under several types
            // without clashing.
            if (ElementList[e].ElementType == ElementTypes.Picture)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(79760) + ElementList[e].ElementID.ToString();
                // The lookup works as in the button block; only the string in front of the ID
                // differs, and it is the one SaveElementPosition uses for pictures.
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }
            if (ElementList[e].ElementType == ElementTypes.TextBlock)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(80044) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }
            if (ElementList[e].ElementType == ElementTypes.Video)
            {
                // Video controls are reordered the same way as the others; the ElementIsVideo flag
                // plays no part here.
                string strName = Localization.LicenseManager2.DecryptStringAt(79856) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }
            if (ElementList[e].ElementType == ElementTypes.Web)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(80170) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            if (ElementList[e].ElementType == ElementTypes.Flash)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(80294) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            if (ElementList[e].ElementType == ElementTypes.Gif)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(80638) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            if (ElementList[e].ElementType == ElementTypes.MessageBoard)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(80506) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            if (ElementList[e].ElementType == ElementTypes.PictureGalleryModule)
            {
                // Gallery and module types use strings of their own, so a picture gallery module
                // and a picture with the same ID resolve to different controls.
                string strName = Localization.LicenseManager2.DecryptStringAt(78622) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            if (ElementList[e].ElementType == ElementTypes.VideoGalleryModule)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(78926) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            if (ElementList[e].ElementType == ElementTypes.WebModule)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(79170) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)
                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

            // The message board module has its own prefix, distinct from the message board's,
            // so the two types never resolve to each other's control.
            if (ElementList[e].ElementType == ElementTypes.MessageBoardModule)
            {
                string strName = Localization.LicenseManager2.DecryptStringAt(79406) + ElementList[e].ElementID.ToString();
                object oobj = this.FindName(strName);
                if (oobj is ContentControl)

                {
                    Panel.SetZIndex(oobj as ContentControl, ElementList[e].ElementZOrder);
                }
            }

        }

        /// <summary>
        /// Linear scan starting from 0, so an empty ButtonList, or one whose IDs are all zero or
        /// negative, returns 0. Example: IDs 2, 9 and 4 give 9. The value is not reserved: two
        /// calls with no button added in between return the same number.
        /// </summary>
        private int GetMaxButtonId()//获取已存在的按钮的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < ButtonList.Count; i++)
            {
                if (ButtonList[i].ButtonID > intMaxID)
                {
                    intMaxID = ButtonList[i].ButtonID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over PictureList's PictureID; returns 0 for an empty list.
        /// </summary>
        private int GetMaxPictureId()//获取已存在的图片的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < PictureList.Count; i++)
            {
                if (PictureList[i].PictureID > intMaxID)
                {
                    intMaxID = PictureList[i].PictureID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over TextBlockList's TextBlockID; returns 0 for an empty list.
        /// </summary>
        private int GetMaxTextBlockId()//获取已存在的文本的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < TextBlockList.Count; i++)
            {
                if (TextBlockList[i].TextBlockID > intMaxID)
                {
                    intMaxID = TextBlockList[i].TextBlockID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over VideoList's VideoID; returns 0 for an empty list.
        /// </summary>
        private int GetMaxVideoId()//获取已存在的视频的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < VideoList.Count; i++)
            {
                if (VideoList[i].VideoID > intMaxID)
                {
                    intMaxID = VideoList[i].VideoID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over WebList's WebID; returns 0 for an empty list.
        /// </summary>
        private int GetMaxWebId()//获取已存在的网页的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < WebList.Count; i++)
            {
                if (WebList[i].WebID > intMaxID)
                {
                    intMaxID = WebList[i].WebID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over FlashList's FlashID; returns 0 for an empty list.
        /// </summary>
        private int GetMaxFlashId()//获取已存在的Flash的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < FlashList.Count; i++)
            {
                if (FlashList[i].FlashID > intMaxID)
                {
                    intMaxID = FlashList[i].FlashID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over GifList's GifID; returns 0 for an empty list.
        /// </summary>
        private int GetMaxGifId()//获取已存在的Gif的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < GifList.Count; i++)
            {
                if (GifList[i].GifID > intMaxID)
                {
                    intMaxID = GifList[i].GifID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over MessageBoardList's MessageBoardID. It is independent of the message board
        /// module list, so both may hold the same ID.
        /// </summary>
        private int GetMaxMessageBoardId()//获取已存在的MessageBoard的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < MessageBoardList.Count; i++)
            {
                if (MessageBoardList[i].MessageBoardID > intMaxID)
                {
                    intMaxID = MessageBoardList[i].MessageBoardID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over PictureGalleryModuleList; returns 0 for an empty list.
        /// </summary>
        private int GetMaxPictureGalleryModuleId()//获取已存在的PictureGalleryModule的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < PictureGalleryModuleList.Count; i++)
            {
                if (PictureGalleryModuleList[i].PictureGalleryModuleID > intMaxID)
                {
                    intMaxID = PictureGalleryModuleList[i].PictureGalleryModuleID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over VideoGalleryModuleList; returns 0 for an empty list.
        /// </summary>
        private int GetMaxVideoGalleryModuleId()//获取已存在的VideoGalleryModule的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < VideoGalleryModuleList.Count; i++)
            {
                if (VideoGalleryModuleList[i].VideoGalleryModuleID > intMaxID)
                {
                    intMaxID = VideoGalleryModuleList[i].VideoGalleryModuleID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over WebModuleList; its IDs are separate from those of WebList.
        /// </summary>
        private int GetMaxWebModuleId()//获取已存在的WebModule的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < WebModuleList.Count; i++)
            {
                if (WebModuleList[i].WebModuleID > intMaxID)
                {
                    intMaxID = WebModuleList[i].WebModuleID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Same scan over MessageBoardModuleList; returns 0 for an empty list.
        /// </summary>
        private int GetMaxMessageBoardModuleId()//获取已存在的MessageBoardModule的最大ID
        {
            int intMaxID = 0;
            for (int i = 0; i < MessageBoardModuleList.Count; i++)
            {
                if (MessageBoardModuleList[i].MessageBoardModuleID > intMaxID)
                {
                    intMaxID = MessageBoardModuleList[i].MessageBoardModuleID;
                }
            }
            return intMaxID;
        }

        /// <summary>
        /// Shared signature of SelectElementInComboBox, SaveElementPosition and
        /// SyncElementGeometry. Each can then be passed to Dispatcher.Invoke with the type and ID
        /// as its two arguments, in that order.
        /// </summary>
        delegate void ProcessUpdateElement(ElementTypes et, int intElementID);
        
        /// <summary>
        /// Moves the combo box selection to the element given by type and ID. ElementIsVideo is
        /// updated only after the guard passes, so a dropped request leaves it as it was.
        /// </summary>
        public void DoSelectElement(ElementTypes et, int intElementID)
        {
            if (!isMenuReady)
            {
                return;
            }
            if (et == ElementTypes.Video)
            {
                oMyDataBinding.ElementIsVideo = true;
            }
            else
            {
                oMyDataBinding.ElementIsVideo = false;
            }
            // Cleared before the Invoke. If changing SelectedIndex raises selection handlers that
            // call back into this method, the nested call returns at the guard instead of
            // recursing.
            isMenuReady = false;
            ProcessUpdateElement pc = new ProcessUpdateElement(SelectElementInComboBox);
            // Invoke runs SelectElementInComboBox on the window's UI thread at Input priority and
            // blocks until it has finished.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Input, pc, et, intElementID);
        }

        /// <summary>
        /// The loop index is used directly as SelectedIndex, so cmbElement must list its items in
        /// the same order as ElementList. Both type and ID must match because IDs are numbered per
        /// type. Example: Picture 2 and Video 2 can both exist, and only the entry with the
        /// requested type is selected. If nothing matches, the selection stays as it was.
        /// </summary>
        private void SelectElementInComboBox(ElementTypes e, int intElementID)
        {
            for (int i = 0; i < ElementList.Count; i++)
            {
                if (ElementList[i].ElementType == e)
                {
                    if (ElementList[i].ElementID == intElementID)
                    {
                        this.cmbElement.SelectedIndex = i;
                        break;
                    }
                }
            }

            // Reset after the loop, so it comes back whether or not a match was found.
            // DoSelectElement ignores every request until this line runs.
            isMenuReady = true;
        }

        /// <summary>
        /// Entry point after an element is moved. isStartupReady acts as a busy flag here: it must
        /// be true for the save to run, it is cleared during the save, and SaveElementPosition
        /// restores it. Position changes reported while it is false are ignored.
        /// </summary>
        public void DoElementPositionChanged(ElementTypes et, int intElementID)//元素位置改变时
        {
            if (!isStartupReady)
            {
                return;
            }
            isStartupReady = false;
            ProcessUpdateElement pc = new ProcessUpdateElement(SaveElementPosition);
            // Runs the save synchronously at Background priority. The call returns only after the
            // position has been copied into the type list.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, pc, et, intElementID);
        }

        /// <summary>
        /// Finds the ElementList entry by type and ID, then finds the matching record in that
        /// type's own list through its Find*Index helper. It copies the control's current
        /// Canvas.Left and Canvas.Top into that record.
        /// </summary>
        private void SaveElementPosition(ElementTypes e, int intElementID)
        {
            for (int i = 0; i < ElementList.Count; i++)
            {
                if (ElementList[i].ElementType == e)
                {
                    if (ElementList[i].ElementID == intElementID)
                    {
                        // Uses the same prefix as UpdateElementZOrder. Renaming a control's
                        // prefix in one place without the other breaks either the Z-order or the
                        // position save for that type.
                        if (e == ElementTypes.Button)
                        {
                            // FindButtonIndex maps the element ID to a position in ButtonList. The
                            // result is used as an index without a check, so a button record must
                            // exist whenever its ElementList entry does.
                            int intButtonIndex=FindButtonIndex(ElementList[i].ElementID);
                            String strName = Localization.LicenseManager2.DecryptStringAt(79664)+ ElementList[i].ElementID.ToString();
                            object oobj=this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                // Canvas.GetLeft and GetTop return NaN when the attached property
                                // was never set on the control, and that NaN would be stored as it
                                // is.
                                ButtonList[intButtonIndex].ButtonLeft = Canvas.GetLeft(oobj as ContentControl);
                                ButtonList[intButtonIndex].ButtonTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            // Set even when the control was not found and no coordinate changed,
                            // so any reported move of a matching element marks the page as
                            // modified.
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.Picture)
                        {
                            int intPictureIndex = FindPictureIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(79760) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                PictureList[intPictureIndex].PictureLeft = Canvas.GetLeft(oobj as ContentControl);
                                PictureList[intPictureIndex].PictureTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.TextBlock)
                        {
                            int intTextBlockIndex = FindTextBlockIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(80044) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                TextBlockList[intTextBlockIndex].TextBlockLeft = Canvas.GetLeft(oobj as ContentControl);
                                TextBlockList[intTextBlockIndex].TextBlockTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.Video)
                        {
                            // Coordinates go into the VideoList record found through
                            // FindVideoIndex; nothing else in that record is written.
                            int intVideoIndex = FindVideoIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(79856) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                VideoList[intVideoIndex].VideoLeft = Canvas.GetLeft(oobj as ContentControl);
                                VideoList[intVideoIndex].VideoTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.Web)
                        {
                            int intWebIndex = FindWebIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(80170) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                WebList[intWebIndex].WebLeft = Canvas.GetLeft(oobj as ContentControl);
                                WebList[intWebIndex].WebTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.Flash)
                        {
                            int intFlashIndex = FindFlashIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(80294) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                FlashList[intFlashIndex].FlashLeft = Canvas.GetLeft(oobj as ContentControl);
                                FlashList[intFlashIndex].FlashTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.Gif)
                        {
                            int intGifIndex = FindGifIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(80638) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                GifList[intGifIndex].GifLeft = Canvas.GetLeft(oobj as ContentControl);
                                GifList[intGifIndex].GifTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.MessageBoard)
                        {
                            int intMessageBoardIndex = FindMessageBoardIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(80506) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                MessageBoardList[intMessageBoardIndex].MessageBoardLeft = Canvas.GetLeft(oobj as ContentControl);
                                MessageBoardList[intMessageBoardIndex].MessageBoardTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.PictureGalleryModule)
                        {
                            // Gallery module records keep their own Left/Top pair, found through
                            // FindPictureGalleryModuleIndex rather than the picture lookup.
                            int intPictureGalleryModuleIndex = FindPictureGalleryModuleIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(78622) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleLeft = Canvas.GetLeft(oobj as ContentControl);
                                PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.VideoGalleryModule)
                        {
                            int intVideoGalleryModuleIndex = FindVideoGalleryModuleIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(78926) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleLeft = Canvas.GetLeft(oobj as ContentControl);
                                VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.WebModule)
                        {
                            int intWebModuleIndex = FindWebModuleIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(79170) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                WebModuleList[intWebModuleIndex].WebModuleLeft = Canvas.GetLeft(oobj as ContentControl);
                                WebModuleList[intWebModuleIndex].WebModuleTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }

                        if (e == ElementTypes.MessageBoardModule)
                        {
                            // Message board modules are saved to MessageBoardModuleList, never to
                            // MessageBoardList, even when both hold the same ID.
                            int intMessageBoardModuleIndex = FindMessageBoardModuleIndex(ElementList[i].ElementID);
                            string strName = Localization.LicenseManager2.DecryptStringAt(79406) + ElementList[i].ElementID.ToString();
                            object oobj = this.FindName(strName);
                            if (oobj is ContentControl)
                            {
                                MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleLeft = Canvas.GetLeft(oobj as ContentControl);
                                MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleTop = Canvas.GetTop(oobj as ContentControl);
                            }
                            mblnPageDataChanged = true;
                        }
                        // Stops at the first entry that matches both type and ID, so a later
                        // duplicate in ElementList is never saved.
                        break;
                    }
                }
            }
            // Restored after the loop, so the flag comes back even when no element matched.
            // DoElementPositionChanged drops calls until then.
            isStartupReady = true;
        }

        /// <summary>
        /// Same guard pattern with elementSyncPending: the call goes ahead only when the flag is
        /// true and clears it first. This method only clears the flag, so a later size change runs
        /// only after something sets it to true again.
        /// </summary>
        public void DoElementSizeChanged(ElementTypes et, int intElementID)
        {
            if (!elementSyncPending)
            {
                return;
            }
            elementSyncPending = false;
            ProcessUpdateElement pc = new ProcessUpdateElement(SyncElementGeometry);
            // Blocks until SyncElementGeometry has run on the UI thread at Background priority
            // with the given type and ID.
            this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, pc, et, intElementID);
        }
    }
}
