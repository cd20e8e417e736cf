/*
 * Adds new page elements to the editor's current page: web boxes, Flash and GIF boxes, message
 * boards, and four kinds of module containers. Every method works the same way. It takes the next
 * ID from the matching GetMax…Id helper and picks a display name that is not yet used in that
 * element's list. It then appends a data record with default settings, tagged with currentPageId,
 * and sets mblnPageDataChanged so the page counts as modified. Flash and GIF boxes first copy the
 * chosen file into App.ResourceFolder, and the user can cancel at any prompt. The module methods
 * also build their own DesignerItem on cvPage, register its names, add an ElementList entry and
 * select it, and only then call their Add…Module helper.
 */
using System;
using System.Linq;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls;
using System.Windows.Shapes;

using DevExpress.Xpf.Editors;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region "網頁方塊"
        /// <summary>
        /// Adds a web box at the given canvas position. The record's left and top come from dblLeft
        /// and dblTop, and its size starts at 560 by 360.
        /// </summary>
        public void DoAddWeb(double dblLeft, double dblTop)
        {
            // The new ID is one more than the value GetMaxWebId returns, so it is never reused
            // while that value is current.
            int intID = GetMaxWebId();
            intID = intID + 1;

            // Finds the lowest free numbered name, comparing against every entry in WebList
            // whatever its PageID. If the list is empty the loop never runs, so the first box gets
            // the bare prefix with no number.
            bool blnFound = false;
            string strName = idlang.cgGetLang("webbovy");
            int intCnt = 1;
            // Tries the suffixes 1 to WebList.Count in order. For example, with names "p1" and
            // "p3" (Count 2), suffix 1 is taken and suffix 2 is free, so the name is "p2".
            for (int i = 0; i < WebList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("webbovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < WebList.Count; j++)
                {
                    if (WebList[j].WebName == strName)
                    {
                        blnFound = true;
                        break;
                    }                    
                }

                // The first suffix that no entry uses wins, and the search stops there.
                if (blnFound == false)
                {
                    break;
                }
            }
            // If every suffix from 1 to Count was taken, intCnt is still Count, so Count + 1 is
            // used. With "p1" and "p2" this gives "p3", which cannot clash because only Count
            // names exist.
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("webbovy") + intCnt.ToString();
            }
            // New web boxes start with a single white background, no border and no shadow. The
            // shadow values are filled in anyway so they have sensible defaults if the shadow is
            // turned on later. TransitionID starts at -1.
            WebList.Add(new DataClass.WebData
            {
                WebID = intID,
                WebName = strName,
                PageID = currentPageId,

                URL = @"http://www.selremex.com.tw",
                BackMode = ElementBackModes.SingleColor,
                BackColor = Colors.White,

                GradientColor1 = Colors.Azure,
                GradientColor2 = Colors.CadetBlue,
                PictureFileName = "",
                WebLeft = dblLeft,
                WebTop = dblTop,

                WebWidth = 560,
                WebHeight = 360,

                //Border.
                BorderColor = (Color)ColorConverter.ConvertFromString("#FF008BA0"),
                BorderThickness = 0,
                CornerRadius = 0,
                BorderPadding = 0,

                //Border shadow.
                BorderShadowEnabled = false,
                BorderShadowDepth = 5d,
                BorderShadowDirection = 315d,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5d,
                BorderShadowOpacity = 0.8,
                Angle = 0,

                TransitionID = -1
            });

            // Runs after the record has been appended, so the new box is the last entry in
            // WebList.
            AddWebElement();

            // The element combo box is pointed at the newest ElementList entry only when
            // isElementListOpen is false. If the list is open, its current selection is kept.
            if (isElementListOpen==false)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }
            // Marks the page as modified so the change is treated as unsaved.
            mblnPageDataChanged = true;
        }
        #endregion

        #region "Flash方塊"
        /// <summary>
        /// Asks for a Flash file, copies it into the resource folder, and adds a Flash box for it
        /// at 100,100. Closing the file dialog, or choosing Cancel at the replace prompt, returns
        /// before any record is added.
        /// </summary>
        public void DoAddFlash()
        {
            int intID;
            Microsoft.Win32.OpenFileDialog dlg;

            string strFlashFileName;
            string strToFlashFileName;
            // Repeats until a file is in place in the resource folder. Answering No at the replace
            // prompt reaches the end of the loop body without a break, so the file dialog opens
            // again.
            do
            {
                //Open file dialog.
                dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.Title = idlang.cgGetLang("openflashbovy");
                dlg.InitialDirectory = App.LatestFlashFolder;
                dlg.DefaultExt = ".swf";
                dlg.Filter = "Flash(*.swf)|*.swf";

                // Each pass creates a new dialog. After the loop, dlg is the one whose
                // SafeFileName is stored in the record.
                Nullable<bool> result = dlg.ShowDialog();
                // A false result means the user closed the dialog. The method leaves before
                // anything is copied or added.
                if (result == false)
                {
                    return;
                }
                else
                {
                    //Keep the latest flash folder.
                    App.LatestFlashFolder = System.IO.Path.GetDirectoryName(dlg.FileName);

                    //Flash from folder.
                    strFlashFileName = dlg.FileName;

                    //Copy flash to resource folder.
                    strToFlashFileName = App.ResourceFolder + @"\" + dlg.SafeFileName;
                    // The target path joins the resource folder and the bare file name. A file
                    // with the same name in another folder therefore lands on the same target.
                    if (System.IO.File.Exists(strToFlashFileName) == false)
                    {
                        // Copies without the overwrite flag, which is fine here because the target
                        // is known not to exist.
                        System.IO.File.Copy(strFlashFileName, strToFlashFileName);
                        break;
                    }
                    else
                    {
                        //Check if same file.
                        if (App.IsSameFile(strFlashFileName, strToFlashFileName) == true)
                        {
                            // App.IsSameFile reported the existing file and the chosen file as the
                            // same, so the copy in the resource folder is used as it is and
                            // nothing is copied.
                            strFlashFileName = strToFlashFileName;
                            break;
                        }
                        else
                        {
                            //Replace the file?
                            MessageBoxResult result2 = MessageBox.Show("Resource folder does contains the same file name [" + dlg.SafeFileName + "], do you want to replace it?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                            // Yes overwrites the file in the resource folder. Any other Flash box
                            // that uses this file name will now get the new content too.
                            if (result2 == MessageBoxResult.Yes)
                            {
                                //Replace with new file.
                                System.IO.File.Copy(strFlashFileName, strToFlashFileName, true);
                                // Leaves the loop with the replaced file in place.
                                break;
                            }
                            else if (result2 == MessageBoxResult.Cancel)
                            {
                                // Cancel stops the whole add, and no record is created.
                                return;
                            }
                        }
                    }
                }
            } while (true);

            // ID and name are chosen the same way as in DoAddWeb, using FlashList and
            // GetMaxFlashId. For example, with "f1" and "f2" present, the new name is "f3".
            intID = GetMaxFlashId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("flashbovy");
            int intCnt = 1;
            // Tries suffixes 1 to FlashList.Count across all pages. The first unused one is taken,
            // or Count + 1 if all are taken.
            for (int i = 0; i < FlashList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("flashbovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < FlashList.Count; j++)
                {
                    if (FlashList[j].FlashName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("flashbovy") + intCnt.ToString();
            }
            // Stores only SafeFileName, the name without its folder, so the file is found again
            // through the resource folder it was copied into. The position is fixed at 100,100 and
            // the background is transparent.
            FlashList.Add(new DataClass.FlashData
            {
                FlashID = intID,
                FlashName = strName,
                PageID = currentPageId,
                FlashFileName = dlg.SafeFileName,
                BackMode = ElementBackModes.SingleColor,
                BackColor = Colors.Transparent,

                GradientColor1 = Colors.Azure,
                GradientColor2 = Colors.CadetBlue,
                PictureFileName = "",
                FlashLeft = 100,
                FlashTop = 100,

                FlashWidth = 560,
                FlashHeight = 360,

                //Border.
                BorderColor = (Color)ColorConverter.ConvertFromString("#FF008BA0"),
                BorderThickness = 0,
                CornerRadius = 0,
                BorderPadding = 0,

                //Border shadow.
                BorderShadowEnabled = false,
                BorderShadowDepth = 5d,
                BorderShadowDirection = 315d,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5d,
                BorderShadowOpacity = 0.8,
                Angle = 0,

                TransitionID = -1
            });

            // Builds the Flash element from the record that was just appended.
            AddFlashElement();

            // Add appends to the end of the list, so the last index is the new Flash record.
            int intIndex = FlashList.Count - 1;
            // Loads the file only after AddFlashElement has run, so the element exists before the
            // file is applied to it.
            ApplyFlashFile(FlashList[intIndex].FlashFileName);

            // The combo box selection moves only when the element list is not open, as in
            // DoAddWeb.
            if (isElementListOpen == false)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }
            // Marks the page as modified.
            mblnPageDataChanged = true;
        }
        #endregion

        #region "Gif方塊"
        /// <summary>
        /// Works like DoAddFlash, but for .gif files, GifList, App.LatestGifFolder and GetMaxGifId.
        /// The box is placed at 100,100 with a transparent background.
        /// </summary>
        public void DoAddGif()
        {
            int intID;
            Microsoft.Win32.OpenFileDialog dlg;

            string strGifFileName;
            string strToGifFileName;
            // Loops until the GIF is in the resource folder: a new copy, a file IsSameFile reports
            // as the same, or a confirmed overwrite. Answering No reopens the dialog.
            do
            {
                //Open file dialog.
                dlg = new Microsoft.Win32.OpenFileDialog();
                dlg.Title = idlang.cgGetLang("opengifbovy");
                dlg.InitialDirectory = App.LatestGifFolder;
                dlg.DefaultExt = ".gif";
                dlg.Filter = "GIF(*.gif)|*.gif";

                // A false dialog result returns before the remembered folder changes or anything
                // is copied.
                Nullable<bool> result = dlg.ShowDialog();
                if (result == false)
                {
                    return;
                }
                else
                {
                    //Keep the latest gif folder.
                    App.LatestGifFolder = System.IO.Path.GetDirectoryName(dlg.FileName);

                    //Gif from folder.
                    strGifFileName = dlg.FileName;

                    //Copy gif to resource folder.
                    strToGifFileName = App.ResourceFolder + @"\" + dlg.SafeFileName;
                    // The target is the resource folder plus the bare file name. The copy without
                    // overwrite only runs when no file of that name exists there.
                    if (System.IO.File.Exists(strToGifFileName) == false)
                    {
                        System.IO.File.Copy(strGifFileName, strToGifFileName);
                        break;
                    }
                    else
                    {
                        //Check if same file.
                        if (App.IsSameFile(strGifFileName, strToGifFileName) == true)
                        {
                            strGifFileName = strToGifFileName;
                            break;
                        }
                        else
                        {
                            //Replace the file?
                            MessageBoxResult result2 = MessageBox.Show("Resource folder does contains the same file name [" + dlg.SafeFileName + "], do you want to replace it?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                            // Yes overwrites the resource copy, No reopens the dialog, and Cancel
                            // ends the method without adding a record.
                            if (result2 == MessageBoxResult.Yes)
                            {
                                //Replace with new file.
                                System.IO.File.Copy(strGifFileName, strToGifFileName, true);
                                break;
                            }
                            else if (result2 == MessageBoxResult.Cancel)
                            {
                                return;
                            }
                        }
                    }
                }
            } while (true);

            // The ID is one more than GetMaxGifId returns.
            intID = GetMaxGifId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("gifbovy");
            int intCnt = 1;
            // Uses the same lowest-free-suffix search over GifList. An empty list gives the bare
            // prefix, and a full run of 1 to Count gives Count + 1.
            for (int i = 0; i < GifList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("gifbovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < GifList.Count; j++)
                {
                    if (GifList[j].GifName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("gifbovy") + intCnt.ToString();
            }
            // Only the bare file name is stored, so the record depends on the copy in the resource
            // folder.
            GifList.Add(new DataClass.GifData
            {
                GifID = intID,
                GifName = strName,
                PageID = currentPageId,
                GifFileName = dlg.SafeFileName,
                BackMode = ElementBackModes.SingleColor,
                BackColor = Colors.Transparent,

                GradientColor1 = Colors.Azure,
                GradientColor2 = Colors.CadetBlue,
                PictureFileName = "",
                GifLeft = 100,
                GifTop = 100,

                GifWidth = 560,
                GifHeight = 360,

                //Border.
                BorderColor = (Color)ColorConverter.ConvertFromString("#FF008BA0"),
                BorderThickness = 0,
                CornerRadius = 0,
                BorderPadding = 0,

                //Border shadow.
                BorderShadowEnabled = false,
                BorderShadowDepth = 5d,
                BorderShadowDirection = 315d,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5d,
                BorderShadowOpacity = 0.8,
                Angle = 0,

                TransitionID = -1
            });

            // AddGifElement runs first, then ApplyGifFile receives the file name of the last
            // record, which is the one just added.
            AddGifElement();

            // The last index is the new record because Add appends.
            int intIndex = GifList.Count - 1;
            ApplyGifFile(GifList[intIndex].GifFileName);

            if (isElementListOpen == false)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }
            mblnPageDataChanged = true;
        }
        #endregion

        #region "留言簿"
        /// <summary>
        /// Adds a message board at the given canvas position. Unlike the other boxes, its border
        /// starts 1 thick.
        /// </summary>
        public void DoAddMessageBoard(double dblLeft, double dblTop)
        {
            // The ID is one more than GetMaxMessageBoardId returns.
            int intID = GetMaxMessageBoardId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("messageboardbovy1");
            int intCnt = 1;
            // Picks the lowest free numbered name in MessageBoardList, compared across all pages.
            // For example, with "m2" only (Count 1), suffix 1 is free, so the name is "m1".
            for (int i = 0; i < MessageBoardList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("messageboardbovy1") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < MessageBoardList.Count; j++)
                {
                    if (MessageBoardList[j].MessageBoardName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("messageboardbovy1") + intCnt.ToString();
            }
            // FTP upload and mail sending start turned off, with empty server, user and address
            // fields. The SMTP port defaults to 25, the standard SMTP port, and the encryption
            // type is preset to TLS for when encryption is turned on. The mail subject is a
            // localized string, and the ink starts black, 3 wide.
            MessageBoardList.Add(new DataClass.MessageBoardData
            {
                MessageBoardID = intID,
                MessageBoardName = strName,
                PageID = currentPageId,

                OutputFolder = @"",
                BackMode = ElementBackModes.SingleColor,
                BackColor = Colors.White,

                GradientColor1 = Colors.Azure,
                GradientColor2 = Colors.LightBlue,
                PictureFileName = "",
                MessageBoardLeft = dblLeft,
                MessageBoardTop = dblTop,

                MessageBoardWidth = 560,
                MessageBoardHeight = 360,

                //Border.
                BorderColor = (Color)ColorConverter.ConvertFromString("#FF008BA0"),
                BorderThickness = 1,
                CornerRadius = 0,
                BorderPadding = 0,

                //Border shadow.
                BorderShadowEnabled = false,
                BorderShadowDepth = 5d,
                BorderShadowDirection = 315d,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5d,
                BorderShadowOpacity = 0.8,
                Angle = 0,

                //FTP.
                UploadToFtpServer = false,
                FtpServer = "",
                FtpServerPath = "",
                FtpUser = "",
                FtpPassword = "",

                //Send mail.
                SendMail = false,
                SmtpServer = "",
                SmtpPort = 25,
                SmtpUseEncryptedConnection = false,
                SmtpEncryptedConnectionType = SmtpEncryptedConnectionTypes.TLS,
                SmtpUser = "",
                SmtpPassword = "",
                FromAddress = "",
                FromName = "",
                ToAddress = "",
                ToName = "",
                Subject = idlang.cgGetLang("formnotifybovy"),

                InkColor = Colors.Black,
                InkWidth = 3,

                TransitionID = -1
            });

            // Runs after the record is appended, so the new board is the last entry in
            // MessageBoardList.
            AddMessageBoardElement();

            // Selects the newest ElementList entry only when the element list is not open.
            if (isElementListOpen == false)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }
            mblnPageDataChanged = true;
        }
        #endregion

        #region "相片模組"
        /// <summary>
        /// Adds a picture gallery module at 100,100. This method builds the canvas item and the
        /// ElementList entry itself, instead of leaving that to a helper.
        /// </summary>
        public void DoAddPictureGalleryModule()
        {
            // The ID is one more than GetMaxPictureGalleryModuleId returns. It is also used in
            // both registered names, so it must be unique.
            int intID = GetMaxPictureGalleryModuleId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("moduleepixbovy");
            int intCnt = 1;
            // Uses the same lowest-free-suffix naming over PictureGalleryModuleList. Names are
            // checked across all pages, not only the current one.
            for (int i = 0; i < PictureGalleryModuleList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("moduleepixbovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < PictureGalleryModuleList.Count; j++)
                {
                    if (PictureGalleryModuleList[j].PictureGalleryModuleName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("moduleepixbovy") + intCnt.ToString();
            }
            // The picture and navigation button IDs stay -1, and GalleryFiles stays empty; this
            // method links none of them. TransitionID starts at 0 here, not -1 as for the boxes
            // above.
            PictureGalleryModuleList.Add(new DataClass.PictureGalleryModuleData
            {
                PictureGalleryModuleID = intID,
                PictureGalleryModuleName = strName,
                PageID = currentPageId,

                GalleryFiles = "",
                PictureGalleryModuleLeft = 100,
                PictureGalleryModuleTop = 100,

                PictureID = -1,
                FirstButtonID = -1,
                NextButtonID = -1,
                PreviousButtonID = -1,
                LastButtonID = -1,

                TransitionID = 0
            });

            // The last index is the record just appended, and its stored position is used to place
            // the canvas item.
            int intIndex = PictureGalleryModuleList.Count - 1;
            // The border is the visible frame of the module. Its name is built from a string-table
            // entry plus the module ID, so DrawTileBackground can find it later by name.
            Border brdPicGalModule = new Border();
            brdPicGalModule.Name = ResourceStrings.StringTable.DecryptStringAt(78566) + intID.ToString();
            brdPicGalModule.BorderBrush = Brushes.Black;
            brdPicGalModule.BorderThickness = new Thickness(1);
            // The border is not hit-testable, so clicks and drags are not captured by the border
            // itself.
            brdPicGalModule.IsHitTestVisible = false;

            // The DesignerItem is the selectable wrapper on the design canvas. It starts at 300 by
            // 150 and carries the element type and ID that link it back to the record.
            DesignerItem dsgItem = new DesignerItem();
            dsgItem.Content = brdPicGalModule;
            dsgItem.Width = 300;
            dsgItem.Height = 150;
            dsgItem.ElementType = ElementTypes.PictureGalleryModule;
            dsgItem.ElementID = intID;
            dsgItem.Name = ResourceStrings.StringTable.DecryptStringAt(78622) + intID.ToString();

            // The item goes onto the canvas before it is positioned and registered.
            cvPage.Children.Add(dsgItem);

            Canvas.SetLeft(dsgItem, PictureGalleryModuleList[intIndex].PictureGalleryModuleLeft);
            Canvas.SetTop(dsgItem, PictureGalleryModuleList[intIndex].PictureGalleryModuleTop);
            // The Z index is ElementList.Count read before the new entry is added. This is the
            // same value stored as ElementZOrder below. For example, with 4 elements both are 4,
            // and the new entry ends up at index 4.
            Canvas.SetZIndex(dsgItem, ElementList.Count);

            //Select module and bring to front.
            cvPage.DeselectAll();
            // DeselectAll runs first, so the new module is the only selected item.
            dsgItem.IsSelected = true;

            // Registers both names in the canvas name scope. WPF's RegisterName throws if a name
            // is already registered, so the name prefixes plus the ID must not repeat.
            cvPage.RegisterName(dsgItem.Name, dsgItem);
            cvPage.RegisterName(brdPicGalModule.Name, brdPicGalModule);

            // The list text is the module name followed by a localized suffix.
            string strItemString = strName + idlang.cgGetLang("modulebmodulebovy");
            // ElementList.Count in the initializer is read before Add runs, so ElementZOrder
            // matches the Z index set above.
            ElementList.Add(new DataClass.ElementData
            {
                ElementType = ElementTypes.PictureGalleryModule,
                ElementZOrder = ElementList.Count,
                ElementID = intID,
                ElementItemString = strItemString,
                IsSelected = true
            });
            // Unlike the box methods, this always selects the new entry in the combo box, whether
            // or not the element list is open.
            cmbElement.SelectedIndex = ElementList.Count - 1;

            // Needs the border name registered above to find the border.
            DrawTileBackground(brdPicGalModule.Name, ResourceStrings.StringTable.DecryptStringAt(78772), strName);

            // Marks the page as modified.
            mblnPageDataChanged = true;

            // Called last, after the canvas item, registered names, ElementList entry and tile
            // background all exist.
            AddPictureGalleryModule();
        }
        #endregion

        #region "影片模組"
        /// <summary>
        /// Works the same way as DoAddPictureGalleryModule, but with the video list, the video
        /// gallery name prefixes, and VideoID.
        /// </summary>
        public void DoAddVideoGalleryModule()
        {
            // The ID is one more than GetMaxVideoGalleryModuleId returns. It is used both in the
            // record and in the two registered names.
            int intID = GetMaxVideoGalleryModuleId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("modulevideobovy");
            int intCnt = 1;
            for (int i = 0; i < VideoGalleryModuleList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("modulevideobovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < VideoGalleryModuleList.Count; j++)
                {
                    if (VideoGalleryModuleList[j].VideoGalleryModuleName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("modulevideobovy") + intCnt.ToString();
            }
            // The video and button links stay -1, and TransitionID starts at 0.
            VideoGalleryModuleList.Add(new DataClass.VideoGalleryModuleData
            {
                VideoGalleryModuleID = intID,
                VideoGalleryModuleName = strName,
                PageID = currentPageId,

                GalleryFiles = "",
                VideoGalleryModuleLeft = 100,
                VideoGalleryModuleTop = 100,

                VideoID = -1,
                FirstButtonID = -1,
                NextButtonID = -1,
                PreviousButtonID = -1,
                LastButtonID = -1,

                TransitionID = 0
            });

            // The last index is the new record, and its stored position places the canvas item.
            int intIndex = VideoGalleryModuleList.Count - 1;
            Border brdVideoGalModule = new Border();
            brdVideoGalModule.Name = ResourceStrings.StringTable.DecryptStringAt(78874) + intID.ToString();
            brdVideoGalModule.BorderBrush = Brushes.Black;
            brdVideoGalModule.BorderThickness = new Thickness(1);
            brdVideoGalModule.IsHitTestVisible = false;

            DesignerItem dsgItem = new DesignerItem();
            dsgItem.Content = brdVideoGalModule;
            dsgItem.Width = 300;
            dsgItem.Height = 150;
            dsgItem.ElementType = ElementTypes.VideoGalleryModule;
            dsgItem.ElementID = intID;
            dsgItem.Name = ResourceStrings.StringTable.DecryptStringAt(78926) + intID.ToString();

            cvPage.Children.Add(dsgItem);

            Canvas.SetLeft(dsgItem, VideoGalleryModuleList[intIndex].VideoGalleryModuleLeft);
            Canvas.SetTop(dsgItem, VideoGalleryModuleList[intIndex].VideoGalleryModuleTop);
            // ElementList.Count is read before the new entry is added, so the Z index matches the
            // ElementZOrder stored below.
            Canvas.SetZIndex(dsgItem, ElementList.Count);

            //Select module and bring to front.
            cvPage.DeselectAll();
            dsgItem.IsSelected = true;

            cvPage.RegisterName(dsgItem.Name, dsgItem);
            cvPage.RegisterName(brdVideoGalModule.Name, brdVideoGalModule);

            string strItemString = strName + idlang.cgGetLang("modulebmodulebovy");
            ElementList.Add(new DataClass.ElementData
            {
                ElementType = ElementTypes.VideoGalleryModule,
                ElementZOrder = ElementList.Count,
                ElementID = intID,
                ElementItemString = strItemString,
                IsSelected = true
            });
            cmbElement.SelectedIndex = ElementList.Count - 1;

            // Runs after RegisterName, so the border can be found by its name.
            DrawTileBackground(brdVideoGalModule.Name, ResourceStrings.StringTable.DecryptStringAt(79068), strName);

            mblnPageDataChanged = true;

            // Called only after the canvas item, names and list entry exist.
            AddVideoGalleryModule();
        }
        #endregion

        #region "網頁模組"
        /// <summary>
        /// Adds a web module at 100,100. It uses the same steps as the picture gallery module:
        /// record, bordered DesignerItem, registered names, ElementList entry, tile background,
        /// then AddWebModule.
        /// </summary>
        public void DoAddWebModule()
        {
            int intID = GetMaxWebModuleId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("modulewebbovy");
            int intCnt = 1;
            // Finds the lowest free numbered name in WebModuleList, or Count + 1 if suffixes 1 to
            // Count are all taken.
            for (int i = 0; i < WebModuleList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("modulewebbovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < WebModuleList.Count; j++)
                {
                    if (WebModuleList[j].WebModuleName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("modulewebbovy") + intCnt.ToString();
            }
            // The linked web element and all seven navigation and keyboard button IDs stay -1.
            // TransitionID starts at 0.
            WebModuleList.Add(new DataClass.WebModuleData
            {
                WebModuleID = intID,
                WebModuleName = strName,
                PageID = currentPageId,

                WebModuleLeft = 100,
                WebModuleTop = 100,

                WebID = -1,
                HomeButtonID = -1,
                GoBackButtonID = -1,
                GoForwardButtonID = -1,
                RefreshButtonID = -1,
                ScrollUpButtonID = -1,
                ScrollDownButtonID = -1,
                KeyboardButtonID = -1,
                TransitionID = 0
            });

            // The last index is the record just appended.
            int intIndex = WebModuleList.Count - 1;
            Border brdWebModule = new Border();
            // The web module prefixes are combined with the WebModule ID. Both must stay distinct
            // from the names of any other registered element.
            brdWebModule.Name = ResourceStrings.StringTable.DecryptStringAt(79136) + intID.ToString();
            brdWebModule.BorderBrush = Brushes.Black;
            brdWebModule.BorderThickness = new Thickness(1);
            brdWebModule.IsHitTestVisible = false;

            DesignerItem dsgItem = new DesignerItem();
            dsgItem.Content = brdWebModule;
            dsgItem.Width = 300;
            dsgItem.Height = 150;
            dsgItem.ElementType = ElementTypes.WebModule;
            dsgItem.ElementID = intID;
            dsgItem.Name = ResourceStrings.StringTable.DecryptStringAt(79170) + intID.ToString();

            cvPage.Children.Add(dsgItem);

            Canvas.SetLeft(dsgItem, WebModuleList[intIndex].WebModuleLeft);
            Canvas.SetTop(dsgItem, WebModuleList[intIndex].WebModuleTop);
            // Uses the element count from before the new entry is added, matching ElementZOrder
            // below.
            Canvas.SetZIndex(dsgItem, ElementList.Count);

            //Select module and bring to front.
            cvPage.DeselectAll();
            dsgItem.IsSelected = true;

            // Registering a name a second time would throw, so both names depend on the unique
            // module ID.
            cvPage.RegisterName(dsgItem.Name, dsgItem);
            cvPage.RegisterName(brdWebModule.Name, brdWebModule);

            string strItemString = strName + idlang.cgGetLang("modulebmodulebovy");
            ElementList.Add(new DataClass.ElementData
            {
                ElementType = ElementTypes.WebModule,
                ElementZOrder = ElementList.Count,
                ElementID = intID,
                ElementItemString = strItemString,
                IsSelected = true
            });
            // Always selects the new entry, whether or not the element list is open.
            cmbElement.SelectedIndex = ElementList.Count - 1;

            DrawTileBackground(brdWebModule.Name, ResourceStrings.StringTable.DecryptStringAt(79290), strName);

            mblnPageDataChanged = true;

            // Called after all the setup above is in place.
            AddWebModule();
        }
        #endregion

        #region "留言簿模組"
        /// <summary>
        /// Adds a message board module at 100,100, using the same steps as the other modules, and
        /// ends with AddMessageBoardModule.
        /// </summary>
        public void DoAddMessageBoardModule()
        {
            int intID = GetMaxMessageBoardModuleId();
            intID = intID + 1;

            bool blnFound = false;
            string strName = idlang.cgGetLang("moduleboardbovy");
            int intCnt = 1;
            for (int i = 0; i < MessageBoardModuleList.Count; i++)
            {
                intCnt = i + 1;
                strName = idlang.cgGetLang("moduleboardbovy") + intCnt.ToString();
                blnFound = false;
                for (int j = 0; j < MessageBoardModuleList.Count; j++)
                {
                    if (MessageBoardModuleList[j].MessageBoardModuleName == strName)
                    {
                        blnFound = true;
                        break;
                    }
                }

                if (blnFound == false)
                {
                    break;
                }
            }
            if (blnFound == true)
            {
                intCnt = intCnt + 1;
                strName = idlang.cgGetLang("moduleboardbovy") + intCnt.ToString();
            }
            // The linked message board and the undo, redo, clear, save and color button IDs stay
            // -1. TransitionID starts at 0.
            MessageBoardModuleList.Add(new DataClass.MessageBoardModuleData
            {
                MessageBoardModuleID = intID,
                MessageBoardModuleName = strName,
                PageID = currentPageId,

                MessageBoardModuleLeft = 100,
                MessageBoardModuleTop = 100,

                MessageBoardID = -1,
                UndoButtonID = -1,
                RedoButtonID = -1,
                ClearButtonID = -1,
                SaveButtonID = -1,
                ColorButtonID = -1,
                TransitionID = 0
            });

            // The last index is the new record, and its left and top place the canvas item.
            int intIndex = MessageBoardModuleList.Count - 1;
            Border brdMessageBoardModule = new Border();
            // The message board module prefixes plus the unique ID keep the registered names
            // distinct.
            brdMessageBoardModule.Name = ResourceStrings.StringTable.DecryptStringAt(79354) + intID.ToString();
            brdMessageBoardModule.BorderBrush = Brushes.Black;
            brdMessageBoardModule.BorderThickness = new Thickness(1);
            brdMessageBoardModule.IsHitTestVisible = false;

            DesignerItem dsgItem = new DesignerItem();
            dsgItem.Content = brdMessageBoardModule;
            dsgItem.Width = 300;
            dsgItem.Height = 150;
            dsgItem.ElementType = ElementTypes.MessageBoardModule;
            dsgItem.ElementID = intID;
            dsgItem.Name = ResourceStrings.StringTable.DecryptStringAt(79406) + intID.ToString();

            cvPage.Children.Add(dsgItem);

            Canvas.SetLeft(dsgItem, MessageBoardModuleList[intIndex].MessageBoardModuleLeft);
            Canvas.SetTop(dsgItem, MessageBoardModuleList[intIndex].MessageBoardModuleTop);
            // The Z index equals ElementList.Count before the Add below, so it matches
            // ElementZOrder.
            Canvas.SetZIndex(dsgItem, ElementList.Count);

            //Select module and bring to front.
            cvPage.DeselectAll();
            dsgItem.IsSelected = true;

            // Both names go into the canvas name scope. A duplicate name would make RegisterName
            // throw.
            cvPage.RegisterName(dsgItem.Name, dsgItem);
            cvPage.RegisterName(brdMessageBoardModule.Name, brdMessageBoardModule);

            string strItemString = strName + idlang.cgGetLang("modulebmodulebovy");
            ElementList.Add(new DataClass.ElementData
            {
                ElementType = ElementTypes.MessageBoardModule,
                ElementZOrder = ElementList.Count,
                ElementID = intID,
                ElementItemString = strItemString,
                IsSelected = true
            });
            cmbElement.SelectedIndex = ElementList.Count - 1;

            // Runs after the border name is registered, so the lookup by name can find it.
            DrawTileBackground(brdMessageBoardModule.Name, ResourceStrings.StringTable.DecryptStringAt(79546), strName);

            mblnPageDataChanged = true;

            // Called last, when the record, canvas item and list entry all exist.
            AddMessageBoardModule();
        }
        #endregion
    }
}
