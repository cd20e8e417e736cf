/*
 * Adds folders, pages and page elements to the open project, and reorders folders and pages in its
 * tree. Folder and page work goes through FolderPageList, the flat list behind the tree control,
 * and each change ends with treePage.RefreshData so the tree redraws from that list. Each element
 * adder takes an ID one above the current maximum and the first free default name such as Button3.
 * It appends a record to the matching list, then calls the matching Add...Element method.
 * File-based adders first copy the chosen file into App.ResourceFolder, asking before they
 * overwrite a different file of the same name, and apply the file named by the last list entry.
 * Tree moves set mblnProjectDataChanged, while element adds set mblnPageDataChanged.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Docking;
using taldeLin.DataClass;
using Microsoft.Win32;
using Folders;
using Pages;

namespace taldeLin
{
    public partial class MainWindow : Window
    {
        #region "///// Add Element Methods /////"

        // 선택한 폴더 또는 페이지를 위로 이동합니다.
        private void MoveFolderPageUp(object e, ItemClickEventArgs o)
        {
            // Moves the selected tree entry above the nearest earlier entry in FolderPageList that
            // has the same ParentID. With no selection, or with no such earlier sibling, it shows
            // an information message whose text depends on whether a folder or a page is selected,
            // and nothing changes.
            FolderPageData data;
            FolderPageTypes folderPageType;
            int intFolderPageID;
            string strParentID;
            int intIndex;
            bool blnIsMoved;
            int i;

            // Without a selection there is nothing to move, so the method shows a message and
            // stops before reading any entry data.
            if (treePage.SelectedItem == null)
            {
                MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(105418), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            data = treePage.SelectedItem as FolderPageData;
            folderPageType = data.FolderPageType;
            intFolderPageID = data.FolderPageID;
            strParentID = data.ParentID;
            intIndex = 0;
            blnIsMoved = false;

            // Type and ID are matched together because folders and pages number their IDs
            // separately, so a folder and a page can both have FolderPageID 1. If no entry
            // matches, intIndex stays 0 and the entry is treated as already at the top.
            for (i = 0; i < FolderPageList.Count; i++)
            {
                if (FolderPageList[i].FolderPageType == folderPageType && FolderPageList[i].FolderPageID == intFolderPageID)
                {
                    intIndex = i;
                    break;
                }
            }

            // 이미 맨 위에 있습니다.
            if (intIndex == 0)
            {
                if (folderPageType == FolderPageTypes.Folder)
                {
                    MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(105990), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }

                if (folderPageType == FolderPageTypes.Page)
                {
                    MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(106034), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }

                return;
            }

            // 같은 상위 폴더에 있는 바로 위 항목과 자리를 바꿉니다.
            for (i = intIndex - 1; i >= 0; i--)
            {
                if (FolderPageList[i].ParentID == strParentID)
                {
                    FolderPageData item = FolderPageList[i];
                    FolderPageList.RemoveAt(i);
                    FolderPageList.Insert(intIndex, item);
                    blnIsMoved = true;
                    break;
                }
            }

            // Only a completed move refreshes the tree and marks the project as changed. Reaching
            // the lines below means no earlier sibling exists, so the top-of-list message is
            // shown.
            if (blnIsMoved)
            {
                treePage.RefreshData();
                mblnProjectDataChanged = true;
                return;
            }

            if (folderPageType == FolderPageTypes.Folder)
            {
                MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(105990), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            if (folderPageType == FolderPageTypes.Page)
            {
                MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(106034), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        // 선택한 폴더 또는 페이지를 아래로 이동합니다.
        private void MoveFolderPageDown(object e, ItemClickEventArgs o)
        {
            // Mirror of MoveFolderPageUp. It moves the selected entry below the nearest later
            // entry in FolderPageList that has the same ParentID, and it shows a bottom-of-list
            // message when the entry cannot move.
            FolderPageData data;
            FolderPageTypes folderPageType;
            int intFolderPageID;
            string strParentID;
            int intIndex;
            bool blnIsMoved;
            int i;

            if (treePage.SelectedItem == null)
            {
                MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(105418), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }

            data = treePage.SelectedItem as FolderPageData;
            folderPageType = data.FolderPageType;
            intFolderPageID = data.FolderPageID;
            strParentID = data.ParentID;
            intIndex = 0;
            blnIsMoved = false;

            for (i = 0; i < FolderPageList.Count; i++)
            {
                if (FolderPageList[i].FolderPageType == folderPageType && FolderPageList[i].FolderPageID == intFolderPageID)
                {
                    intIndex = i;
                    break;
                }
            }

            // 이미 맨 아래에 있습니다.
            if (intIndex == FolderPageList.Count - 1)
            {
                if (folderPageType == FolderPageTypes.Folder)
                {
                    MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(106108), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }

                if (folderPageType == FolderPageTypes.Page)
                {
                    MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(106150), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
                }

                return;
            }

            // 같은 상위 폴더에 있는 바로 아래 항목과 자리를 바꿉니다.
            for (i = intIndex + 1; i < FolderPageList.Count; i++)
            {
                if (FolderPageList[i].ParentID == strParentID)
                {
                    FolderPageData item = FolderPageList[i];
                    FolderPageList.RemoveAt(i);
                    FolderPageList.Insert(intIndex, item);
                    blnIsMoved = true;
                    break;
                }
            }

            if (blnIsMoved)
            {
                treePage.RefreshData();
                mblnProjectDataChanged = true;
                return;
            }

            if (folderPageType == FolderPageTypes.Folder)
            {
                MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(106108), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }

            if (folderPageType == FolderPageTypes.Page)
            {
                MessageBox.Show(Localization.LicenseManager2.DecryptStringAt(106150), App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        // 페이지 폴더를 추가합니다.
        private void AddFolder()
        {
            // Creates a folder at the project root and saves its record. It then appends a tree
            // entry keyed "F" plus the new ID, under parent key "T000", which AddPage also treats
            // as the root.
            int intFolderPageOrder;
            string strFolderName;
            bool blnIsSameFolderName;
            int intFolderID;

            // 폴더 이름, Folderx, x is int
            strFolderName = "Folder";
            blnIsSameFolderName = false;
            int i0 = 1;

            // Folder1 이름이 있는지 찾습니다.
            for (int i = 0; i < FolderPageList.Count; i++)
            {
                i0 = i + 1;
                strFolderName = "Folder" + i0.ToString();
                blnIsSameFolderName = false;

                for (int j = 0; j < FolderPageList.Count; j++)
                {
                    // 이름이 같으면 다른 이름으로 바뀔 때까지 반복합니다.
                    if (FolderPageList[j].FolderPageType == FolderPageTypes.Folder && FolderPageList[j].FolderPageName == strFolderName)
                    {
                        blnIsSameFolderName = true;
                        break;
                    }
                }

                if (!blnIsSameFolderName)
                {
                    break;
                }
            }

            // 폴더 이름 찾기가 완료되었습니다.
            // 이름이 같은 게 존재하면, 다른 이름 한가지를 더해 줍니다.
            if (blnIsSameFolderName)
            {
                // When every candidate was taken, i0 ends equal to the list count, so one more
                // gives a new number. Example: a list holding only Folder1 and Folder2 ends with
                // i0 = 2, and the new folder becomes Folder3.
                i0++;
                strFolderName = "Folder" + i0.ToString();
            }

            FolderRecord folder = new FolderRecord();

            // The new ID is one past the largest folder ID in use (the tree list holds every
            // stored folder), so it never repeats an existing ID.
            intFolderID = GetMaxFolderPageId(FolderPageTypes.Folder) + 1;
            folder.SetIsNew(true);
            folder.FolderID = intFolderID;
            folder.FolderName = strFolderName;
            // The order is one above the value from GetMaxFolderPageOrder, which places the new
            // folder after the entries already counted there.
            intFolderPageOrder = GetMaxFolderPageOrder() + 1;
            folder.FolderOrder = intFolderPageOrder;
            // The record is saved with the same ID, name and order that the tree entry below
            // receives, so the stored folder and the tree entry stay in step.
            folder.Save();

            // TreeView에 추가합니다.
            FolderPageList.Add(new FolderPageData()
            {
                KeyID = "F" + intFolderID.ToString(),
                ParentID = "T000",
                FolderPageType = FolderPageTypes.Folder,
                FolderPageName = strFolderName,
                FolderPageID = intFolderID,
                FolderPageOrder = intFolderPageOrder
            });
            treePage.RefreshData();
        }

        // 상위 폴더를 선택하고서 페이지를 추가합니다.
        private void AddPage()
        {
            // Adds a page under the selected folder. If a page is selected, the page goes into
            // that page's folder. With no selection or the project root selected, the page goes
            // at root, with folder ID 0.
            int intFolderID;
            string strParentKeyID;
            bool blnIsSameFolderName;
            string strPageName;
            int intPageOrder;
            int intPageID;
            string strParentID;
            int i;
            int j;
            int k;
            FolderPageData data;

            intFolderID = 0;
            strParentKeyID = "";

            if (treePage.SelectedItem == null)
            {
                intFolderID = 0;
            }
            else
            {
                data = treePage.SelectedItem as FolderPageData;

                // A selected project or folder entry supplies its own FolderPageID as the target
                // folder. Only a selected page needs its parent key decoded.
                if (data.FolderPageType == FolderPageTypes.Project || data.FolderPageType == FolderPageTypes.Folder)
                {
                    intFolderID = data.FolderPageID;
                }
                else      // Page를 선택했을 때
                {
                    strParentKeyID = data.ParentID;

                    if (strParentKeyID == "T000")
                    {
                        intFolderID = 0;
                    }
                    else
                    {
                        // The ParentID has the form "F" plus a number, so the text after its
                        // 1-character prefix is the folder ID. For example, "F12" gives 12.
                        intFolderID = Convert.ToInt32(strParentKeyID.Substring(1));
                    }
                }
            }

            blnIsSameFolderName = false;
            strPageName = "Page";
            int i0 = 1;

            // Page1 이름이 있는지 찾습니다.
            for (i = 0; i < FolderPageList.Count; i++)
            {
                i0 = i + 1;
                strPageName = "Page" + i0.ToString();
                blnIsSameFolderName = false;
                
                for (j = 0; j < FolderPageList.Count; j++)
                {
                    // 이름이 같으면 다른 이름으로 바뀔 때까지 반복합니다.
                    if (FolderPageList[j].FolderPageType == FolderPageTypes.Page && FolderPageList[j].FolderPageName == strPageName)
                    {
                        blnIsSameFolderName = true;
                        break;
                    }
                }

                if (!blnIsSameFolderName)
                {
                    break;
                }
            }

            // 페이지 이름 찾기가 완료되었습니다.
            // 이름이 같은 게 존재하면, 다른 이름 한가지를 더해 줍니다.
            if (blnIsSameFolderName)
            {
                // If every candidate was taken, i0 equals the list count, and adding one gives a
                // number that none of the checks used.
                i0++;
                strPageName = "Page" + i0.ToString();
            }

            PageRecord index = new PageRecord();
            
            // The new page ID is one past the largest page ID in use (the tree list holds every
            // stored page), so it never repeats an existing ID.
            intPageID = GetMaxFolderPageId(FolderPageTypes.Page) + 1;
            index.SetIsNew(true);
            index.PageID = intPageID;
            index.PageName = strPageName;
            // The page order is one above the value from GetMaxFolderPageOrder, the same order
            // source that folders use.
            intPageOrder = GetMaxFolderPageOrder() + 1;
            index.PageOrder = intPageOrder;
            index.BackMode = 0;
            // Colours are stored as text from Color.ToString, which yields the #AARRGGBB form;
            // white, for example, is stored as #FFFFFFFF.
            index.BackColor = Colors.White.ToString();
            index.GradientColor1 = Colors.AliceBlue.ToString();
            index.GradientColor2 = Colors.CornflowerBlue.ToString();
            index.PictureFileName = "";
            // The folder ID chosen above goes into the record, and 0 stands for the root in this
            // method.
            index.FolderID = intFolderID;
            index.TransitionID = -1;
            index.Save();

            // TreeView에 추가합니다.
            strParentID = "T000";
            if (intFolderID > 0)
            {
                strParentID = "F" + intFolderID.ToString();
            }

            // TreeView에 추가합니다.
            FolderPageList.Add(new FolderPageData()
            {
                KeyID = "P" + intPageID.ToString(),
                ParentID = strParentID,
                FolderPageType = FolderPageTypes.Page,
                FolderPageName = strPageName,
                FolderPageID = intPageID,
                FolderPageOrder = intPageOrder,
            });
            treePage.RefreshData();

            // After the refresh, the tree rows are scanned by row handle to find the parent
            // folder, so that it can be expanded and the new page becomes visible. If no row
            // matches, k stays 0 and row 0 is expanded.
            if (intFolderID > 0)
            {
                k = 0;

                for (i = 0, j = FolderPageList.Count; i < j; i++)
                {
                    data = treePage.GetRow(i) as FolderPageData;

                    if (data.FolderPageID == intFolderID && data.FolderPageType == FolderPageTypes.Folder)
                    {
                        k = i;
                        break;
                    }
                }

                treeviewPage.ExpandNode(k);
            }
        }

        /// <summary>
        /// Adds a link button at the given position on the current page, 180 wide and 60 high, with
        /// no link target set (LinkToPageID -1). It then builds the element and marks the page as
        /// changed. It needs no file, so nothing can cancel it.
        /// </summary>
        public void DoAddButton(double dblLeft, double dblTop)
        {
            int intButtonID;
            bool blnIsSameButtonName;
            string strButtonName;
            string strButtonText;
            int i;
            int j;

            // The button ID is one above the largest ID from GetMaxButtonId.
            intButtonID = GetMaxButtonId();
            intButtonID = intButtonID + 1;

            blnIsSameButtonName = false;
            strButtonName = "Button";
            strButtonText = "버튼";
            int i0 = 1;

            // Button1 이름이 있는지 찾습니다.
            for (i = 0; i < ButtonList.Count; i++)
            {
                i0 = i + 1;
                strButtonName = "Button" + i0.ToString();
                strButtonText = "버튼" + i0.ToString();
                blnIsSameButtonName = false;
                
                for (j = 0; j < ButtonList.Count; j++)
                {
                    // 이름이 같으면 다른 이름으로 바뀔 때까지 반복합니다.
                    if (ButtonList[j].ButtonName == strButtonName)
                    {
                        blnIsSameButtonName = true;
                        break;
                    }
                }

                if (!blnIsSameButtonName)
                {
                    break;
                }
            }

            // If all candidates are taken, i0 equals ButtonList.Count before the increment, so two
            // buttons named Button1 and Button2 lead to Button3.
            if (blnIsSameButtonName)
            {
                i0++;
                strButtonName = "Button" + i0.ToString();
                strButtonText = "버튼" + i0.ToString();
            }

            // The background #80E9E9E9 is in ARGB form with alpha 0x80, so it is about half
            // transparent. Shadows start switched off, but their depth, direction, blur and
            // opacity are filled in so they have values once enabled. Colours are set both as
            // Color values and as strings.
            ButtonList.Add(new ButtonData
            {
                ButtonID = intButtonID,
                ButtonName = strButtonName,
                ButtonType = ButtonTypes.Link,
                PageID = currentPageId,
                LinkToPageID = -1,
                LinkToPageName = "",
                ModuleName = "",
                BackMode = ElementBackModes.SingleColor,
                BackColor = (Color)ColorConverter.ConvertFromString("#80E9E9E9"),
                GradientColor1 = Colors.Azure,
                GradientColor2 = Colors.CadetBlue,
                BorderColor = (Color)ColorConverter.ConvertFromString("#1BC7F3"),
                BorderThickness = 2,
                CornerRadius = 0.0,

                BorderShadowEnabled = false,
                BorderShadowDepth = 5.0,
                BorderShadowDirection = 315.0,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5.0,
                BorderShadowOpacity = 0.8,

                Text = strButtonText,
                TextColorString = Brushes.DarkBlue.ToString(),
                TextColor = Colors.DarkBlue,
                FontName = "돋움",
                FontFamilyName = new FontFamily("돋움"),
                FontSize = 24.0,
                FontBold = false,
                FontItalic = false,

                TextShadowEnabled = false,
                TextShadowDepth = 5.0,
                TextShadowDirection = 315.0,
                TextShadowColorString = Colors.Black.ToString(),
                TextShadowColor = Colors.Black,
                TextShadowBlurRadius = 5.0,
                TextShadowOpacity = 0.8,

                PictureFileName = "",

                ButtonLeft = dblLeft,
                ButtonTop = dblTop,
                ButtonWidth = 180.0,
                ButtonHeight = 60.0,
                Enabled = true,
                Angle = 0.0,
                TransitionID = -1
            });

            // The record is appended before AddButtonElement is called, so the new ButtonData is
            // the last ButtonList entry at that point.
            AddButtonElement();

            // The combo box moves to the last ElementList entry only while isElementListOpen is
            // false.
            if (!isElementListOpen)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }

            mblnPageDataChanged = true;
        }

        /// <summary>
        /// Asks for an image file, copies it into App.ResourceFolder, and adds a picture at the
        /// given position, sized to the image's pixel width and height. Cancelling the dialog,
        /// picking an image over 3840 pixels on either side, or answering Cancel to the overwrite
        /// question returns without adding anything.
        /// </summary>
        public void DoAddPicture(double dblLeft, double dblTop)
        {
            string strPictureFileName = "";
            OpenFileDialog dlgOpen;
            bool? result;
            BitmapImage image;
            string strNewFilePath;
            string strOldFilePath;
            int intPictureID;
            bool blnIsSamePictureName;
            string strPictureName;
            int j;
            MessageBoxResult buttonResult;

            // The loop repeats only when the user answers No to the overwrite question, which lets
            // them pick another file. buttonResult is reset on each pass so that a pass with no
            // question ends the loop.
            do
            {
                buttonResult = MessageBoxResult.None;

                dlgOpen = new OpenFileDialog();
                dlgOpen.Title = "이미지 파일 열기";
                dlgOpen.InitialDirectory = App.LatestPictureFolder;
                dlgOpen.DefaultExt = ".png";
                dlgOpen.Filter = "이미지 파일 (.png, .jpg, .bmp, .gif)|*.png;*.jpg;*.bmp;*.gif";

                result = dlgOpen.ShowDialog();

                // ShowDialog returns a nullable bool, and only an explicit false is treated as
                // cancel.
                if (result == false)
                {
                    // 취소 버튼을 눌렀음
                    return;
                }

                // The remembered folder is updated before the size check, so a rejected image
                // still sets where the next dialog opens.
                App.LatestPictureFolder = Path.GetDirectoryName(dlgOpen.FileName);

                // 비트맵 프로퍼티중에 사이즈를 구함
                image = new BitmapImage();
                image.BeginInit();
                // OnLoad reads the whole file during EndInit, so the file is not left open.
                // IgnoreImageCache keeps an earlier cached image of the same path from being
                // reused.
                image.CacheOption = BitmapCacheOption.OnLoad;
                image.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                image.UriSource = new System.Uri(dlgOpen.FileName, UriKind.Absolute);
                image.EndInit();

                // 비트맵 가로 또는 세로가 3840을 넘으면 안됨
                if (image.PixelWidth > 3840 || image.PixelHeight > 3840)
                {
                    MessageBox.Show("선택한 이미지의 가로는 " + image.PixelWidth + ", 세로는 " + image.PixelHeight + "입니다. 가로 또는 세로가 3840이 넘지 않어야 합니다." , App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                    return;
                }

                // strOldFilePath is the copy's place in App.ResourceFolder, built from
                // SafeFileName, the chosen file's name without its folder.
                strNewFilePath = dlgOpen.FileName;
                strOldFilePath = App.ResourceFolder + @"\" + dlgOpen.SafeFileName;

                // There are three cases. With no resource file of that name, the file is copied.
                // With a file that App.IsSameFile matches, it is reused without a copy. Otherwise
                // the user is asked: Yes overwrites, No loops back to the dialog, and Cancel
                // leaves the loop and returns below.
                if (!File.Exists(strOldFilePath))
                {
                    File.Copy(strNewFilePath, strOldFilePath);
                    strPictureFileName = dlgOpen.SafeFileName;
                }
                else
                {
                    if (App.IsSameFile(strNewFilePath, strOldFilePath))
                    {
                        strNewFilePath = strOldFilePath;
                        strPictureFileName = dlgOpen.SafeFileName;
                    }
                    else
                    {
                        buttonResult = MessageBox.Show("리소스에 " + dlgOpen.SafeFileName + "이(가) 이미 존재하는데 다른 파일입니다. 덮어쓰시겠습니까?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                        if (buttonResult == MessageBoxResult.Yes)
                        {
                            File.Copy(strNewFilePath, strOldFilePath, true);
                            strPictureFileName = dlgOpen.SafeFileName;
                        }
                    }
                }
            }
            while (buttonResult == MessageBoxResult.No);

            // Only Cancel stops here. After None or Yes, strPictureFileName holds the name of the
            // file in the resource folder.
            if (buttonResult == MessageBoxResult.Cancel)
            {
                return;
            }

            // The picture ID is one above the largest ID from GetMaxPictureId.
            intPictureID = GetMaxPictureId();
            intPictureID = intPictureID + 1;

            blnIsSamePictureName = false;
            strPictureName = "Picture";
            int i0 = 1;

            // Picture1 이름이 있는지 찾습니다.
            for (int i = 0; i < PictureList.Count; i++)
            {
                i0 = i + 1;
                strPictureName = "Picture" + i0.ToString();
                blnIsSamePictureName = false;

                for (j = 0; j < PictureList.Count; j++)
                {
                    // 이름이 같으면 다른 이름으로 바뀔 때까지 반복합니다.
                    if (PictureList[j].PictureName == strPictureName)
                    {
                        blnIsSamePictureName = true;
                        break;
                    }
                }

                if (!blnIsSamePictureName)
                {
                    break;
                }
            }

            // Picture 이름 찾기가 완료되었습니다.
            // 이름이 같은 게 존재하면, 다른 이름 한가지를 더해 줍니다.
            if (blnIsSamePictureName)
            {
                i0++;
                strPictureName = "Picture" + i0.ToString();
            }

            // PictureWidth and PictureHeight start at the pixel size, and OriginalWidth and
            // OriginalHeight keep that size. There is no border (thickness 0), enlarging starts
            // off, and enlarge scale starts at 100.
            PictureList.Add(new PictureData()
            {
                PictureID = intPictureID,
                PictureName = strPictureName,
                PageID = currentPageId,

                PictureFileName = strPictureFileName,
                PictureLeft = dblLeft,
                PictureTop = dblTop,
                PictureWidth = image.PixelWidth,
                PictureHeight = image.PixelHeight,

                BorderColor = (Color)ColorConverter.ConvertFromString("#1BC7F3"),
                BorderThickness = 0,
                CornerRadius = 0.0,

                BorderShadowEnabled = false,
                BorderShadowDepth = 5.0,
                BorderShadowDirection = 315.0,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5.0,
                BorderShadowOpacity = 0.8,

                Angle = 0.0,
                EnlargeEnabled = false,
                EnlargeScale = 100.0,
                EnlargeAnimationDuration = 500,
                TransitionID = -1,

                OriginalWidth = image.PixelWidth,
                OriginalHeight = image.PixelHeight
            });

            // AddPictureElement runs before the file is applied. ApplyPictureFile receives the
            // file name from the last PictureList entry, which is the record just appended.
            AddPictureElement();

            i0 = PictureList.Count - 1;
            ApplyPictureFile(PictureList[i0].PictureFileName);

            if (!isElementListOpen)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }

            mblnPageDataChanged = true;
        }

        /// <summary>
        /// Asks for an RTF file and copies it into App.ResourceFolder with the same overwrite
        /// questions as DoAddPicture. It then adds a text block to the current page at the fixed
        /// position 100,100 with a size of 450 by 300, since it takes no position arguments.
        /// </summary>
        public void DoAddTextBlock()
        {
            string strRtfFileName = "";
            OpenFileDialog dlgOpen;
            bool? result;
            string strNewFilePath;
            string strOldFilePath;
            int intTextBlockID;
            bool blnIsSameTextBlockName;
            string strTextBlockName;
            int i;
            int j0;
            MessageBoxResult buttonResult;

            // The loop repeats only after a No to the overwrite question. The first cancel of the
            // file dialog returns at once.
            do
            {
                buttonResult = MessageBoxResult.None;

                dlgOpen = new OpenFileDialog();
                dlgOpen.Title = "RTF 파일 열기";
                dlgOpen.InitialDirectory = App.LatestRtfFolder;
                dlgOpen.DefaultExt = ".rtf";
                dlgOpen.Filter = "RTF 파일 (.rtf)|*.rtf";
                result = dlgOpen.ShowDialog();

                if (result == false)
                {
                    // 취소 버튼을 눌렀음
                    return;
                }

                App.LatestRtfFolder = Path.GetDirectoryName(dlgOpen.FileName);

                strNewFilePath = dlgOpen.FileName;
                // The copy keeps the chosen file's name without its folder, so two RTF files with
                // the same name in different folders compete for one resource file.
                strOldFilePath = App.ResourceFolder + @"\" + dlgOpen.SafeFileName;

                if (!File.Exists(strOldFilePath))
                {
                    File.Copy(strNewFilePath, strOldFilePath);
                    strRtfFileName = dlgOpen.SafeFileName;
                }
                else
                {
                    if (App.IsSameFile(strNewFilePath, strOldFilePath))
                    {
                        strNewFilePath = strOldFilePath;
                        strRtfFileName = dlgOpen.SafeFileName;
                    }
                    else
                    {
                        buttonResult = MessageBox.Show("리소스에 " + dlgOpen.SafeFileName + "이(가) 이미 존재하는데 다른 파일입니다. 덮어쓰시겠습니까?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                        if (buttonResult == MessageBoxResult.Yes)
                        {
                            File.Copy(strNewFilePath, strOldFilePath, true);
                            strRtfFileName = dlgOpen.SafeFileName;
                        }
                    }
                }
            }
            while (buttonResult == MessageBoxResult.No);

            // Only Cancel stops here. After None or Yes, strRtfFileName holds the name used below.
            if (buttonResult == MessageBoxResult.Cancel)
            {
                return;
            }

            // The text block ID is one above the largest ID from GetMaxTextBlockId.
            intTextBlockID = GetMaxTextBlockId();
            intTextBlockID = intTextBlockID + 1;

            blnIsSameTextBlockName = false;
            strTextBlockName = "TextBlock";
            int m = 1;

            // TextBlock1 이름이 있는지 찾습니다.
            for (i = 0; i < TextBlockList.Count; i++)
            {
                m = i + 1;
                strTextBlockName = "TextBlock" + m.ToString();
                blnIsSameTextBlockName = false;

                for (j0 = 0; j0 < TextBlockList.Count; j0++)
                {
                    // 이름이 같으면 다른 이름으로 바뀔 때까지 반복합니다.
                    if (TextBlockList[j0].TextBlockName == strTextBlockName)
                    {
                        blnIsSameTextBlockName = true;
                        break;
                    }
                }

                if (!blnIsSameTextBlockName)
                {
                    break;
                }
            }

            // TextBlock 이름 찾기가 완료되었습니다.
            // 이름이 같은 게 존재하면, 다른 이름 한가지를 더해 줍니다.
            if (blnIsSameTextBlockName)
            {
                // If every candidate was taken, m equals the list count, so two entries named
                // TextBlock1 and TextBlock2 give TextBlock3.
                m++;
                strTextBlockName = "TextBlock" + m.ToString();
            }

            // A white single-colour background with a border 2 wide and padding of 5 inside it.
            // Text lines start 30 high, and the border and text shadows are off but filled in.
            TextBlockList.Add(new TextBlockData()
            {
                TextBlockID = intTextBlockID,
                TextBlockName = strTextBlockName,
                PageID = currentPageId,

                RtfFileName = strRtfFileName,

                LineHeight = 30.0,
                BackMode = ElementBackModes.SingleColor,
                BackColor = Colors.White,
                GradientColor1 = Colors.Azure,
                GradientColor2 = Colors.CadetBlue,
                PictureFileName = "",

                BorderColor = (Color)ColorConverter.ConvertFromString("#1BC7F3"),
                BorderThickness = 2,
                CornerRadius = 0.0,

                BorderShadowEnabled = false,
                BorderShadowDepth = 5.0,
                BorderShadowDirection = 315.0,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5.0,
                BorderShadowOpacity = 0.8,

                BorderPadding = 5.0,

                TextShadowEnabled = false,
                TextShadowDepth = 5.0,
                TextShadowDirection = 315.0,
                TextShadowColorString = Colors.Black.ToString(),
                TextShadowColor = Colors.Black,
                TextShadowBlurRadius = 5.0,
                TextShadowOpacity = 0.8,

                TextBlockLeft = 100.0,
                TextBlockTop = 100.0,
                TextBlockWidth = 450.0,
                TextBlockHeight = 300.0,
                Enabled = true,
                Angle = 0.0,
                TransitionID = -1
            });

            // The element is built first. Then m is reused as the index of the last TextBlockList
            // entry, so ApplyRtfFile gets the file of the record just added.
            AddTextBlockElement();

            m = TextBlockList.Count - 1;
            ApplyRtfFile(TextBlockList[m].RtfFileName);

            // As with the other adders, the last ElementList entry is selected only when
            // isElementListOpen is false, and the page is then marked as changed.
            if (!isElementListOpen)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }

            mblnPageDataChanged = true;
        }

        /// <summary>
        /// Asks for a .wmv or .mp4 file, copies it into App.ResourceFolder with the same overwrite
        /// questions as DoAddPicture, and adds a looping video, 560 by 360, at the given position
        /// on the current page. Cancelling the dialog or the overwrite question adds nothing.
        /// </summary>
        public void DoAddVideo(double dblLeft, double dblTop)
        {
            string strVideoFileName = "";
            OpenFileDialog dlgOpen;
            bool? result;
            string strNewFilePath;
            string strOldFilePath;
            int intVideoID;
            bool blnIsSameVideoName;
            string strVideoName;
            int i;
            int j;
            MessageBoxResult buttonResult;

            // The loop repeats only after a No to the overwrite question. The other answers, or no
            // question at all, end it.
            do
            {
                buttonResult = MessageBoxResult.None;

                dlgOpen = new OpenFileDialog();
                dlgOpen.Title = "비디오 파일 열기";
                dlgOpen.InitialDirectory = App.LatestVideoFolder;
                dlgOpen.DefaultExt = ".wmv";
                dlgOpen.Filter = "비디오 파일 (.wmv, mp4)|*.wmv;*.mp4";

                result = dlgOpen.ShowDialog();

                if (result == false)
                {
                    // 취소 버튼을 눌렀음
                    return;
                }

                App.LatestVideoFolder = Path.GetDirectoryName(dlgOpen.FileName);

                strNewFilePath = dlgOpen.FileName;
                strOldFilePath = App.ResourceFolder + @"\" + dlgOpen.SafeFileName;

                if (!File.Exists(strOldFilePath))
                {
                    File.Copy(strNewFilePath, strOldFilePath);
                    strVideoFileName = dlgOpen.SafeFileName;
                }
                else
                {
                    if (App.IsSameFile(strNewFilePath, strOldFilePath))
                    {
                        strNewFilePath = strOldFilePath;
                        strVideoFileName = dlgOpen.SafeFileName;
                    }
                    else
                    {
                        buttonResult = MessageBox.Show("리소스에 " + dlgOpen.SafeFileName + "이(가) 이미 존재하는데 다른 파일입니다. 덮어쓰시겠습니까?", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);

                        if (buttonResult == MessageBoxResult.Yes)
                        {
                            File.Copy(strNewFilePath, strOldFilePath, true);
                            strVideoFileName = dlgOpen.SafeFileName;
                        }
                    }
                }
            }
            while (buttonResult == MessageBoxResult.No);

            // Only Cancel stops here. After None or Yes, strVideoFileName names the file in the
            // resource folder.
            if (buttonResult == MessageBoxResult.Cancel)
            {
                return;
            }

            // The video ID is one above the largest ID from GetMaxVideoId.
            intVideoID = GetMaxVideoId();
            intVideoID = intVideoID + 1;

            blnIsSameVideoName = false;
            strVideoName = "Video";
            int i0 = 1;

            // Video1 이름이 있는지 찾습니다.
            for (i = 0; i < VideoList.Count; i++)
            {
                i0 = i + 1;

                strVideoName = "Video" + i0.ToString();
                blnIsSameVideoName = false;
                
                for (j = 0; j < VideoList.Count; j++)
                {
                    // 이름이 같으면 다른 이름으로 바뀔 때까지 반복합니다.
                    if (VideoList[j].VideoName == strVideoName)
                    {
                        blnIsSameVideoName = true;
                        break;
                    }
                }

                if (!blnIsSameVideoName)
                {
                    break;
                }
            }

            // Video 이름 찾기가 완료되었습니다.
            // 이름이 같은 게 존재하면, 다른 이름 한가지를 더해 줍니다.
            if (blnIsSameVideoName)
            {
                i0++;
                strVideoName = "Video" + i0.ToString();
            }

            // The record starts with no border (thickness 0), no rotation, looping playback and
            // the shadow values filled in but disabled.
            VideoList.Add(new VideoData()
            {
                VideoID = intVideoID,
                VideoName = strVideoName,
                PageID = currentPageId,

                VideoFileName = strVideoFileName,
                VideoLeft = dblLeft,
                VideoTop = dblTop,
                VideoWidth = 560.0,
                VideoHeight = 360.0,
                LoopPlay = true,

                BorderColor = (Color)ColorConverter.ConvertFromString("#1BC7F3"),
                BorderThickness = 0,
                CornerRadius = 0.0,

                BorderShadowEnabled = false,
                BorderShadowDepth = 5.0,
                BorderShadowDirection = 315.0,
                BorderShadowColorString = Colors.Black.ToString(),
                BorderShadowColor = Colors.Black,
                BorderShadowBlurRadius = 5.0,
                BorderShadowOpacity = 0.8,

                Angle = 0.0,

                // 이미지와 Background는 OriginalWidth, OriginalHeight가 있지만 비디오는 없으므로
                // 일단 0으로 설정해 놓음.
                OriginalWidth = 0.0,
                OriginalHeight = 0.0,
                TransitionID = -1
            });

            // The element is built from the appended record. ApplyVideoFile then receives the file
            // name of the last VideoList entry, which is the new video.
            AddVideoElement();

            i0 = VideoList.Count - 1;
            ApplyVideoFile(VideoList[i0].VideoFileName);

            // The last ElementList entry is selected only while isElementListOpen is false. The
            // page, not the project, is then marked as changed.
            if (!isElementListOpen)
            {
                cmbElement.SelectedIndex = ElementList.Count - 1;
            }

            mblnPageDataChanged = true;
        }
        #endregion
    }
}
