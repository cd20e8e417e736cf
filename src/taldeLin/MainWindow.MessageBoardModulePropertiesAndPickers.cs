/*
 * Builds the property-grid definitions for a message-board module and handles the editor buttons
 * that choose pictures, RTF files and linked or project pages. The two browse handlers loop on a
 * file dialog and copy the chosen file into App.ResourceFolder under its bare file name. They then
 * write that name into the sending TextEdit and into the data record that matches the grid's
 * SelectedObject, and apply it. The page pickers open frmSelectPage with one mode flag set, and
 * the picker is expected to write its choice back through the DoSet methods before the handler
 * reads the stored name into the editor. Element records are located through cmbElement's current
 * selection, so that selection and the grid's object have to describe the same element.
 */
namespace taldeLin
{
    using System;
    using System.IO;
    using System.Windows;
    using System.Windows.Media.Imaging;
    using System.Windows.Controls;
    using System.ComponentModel;
    using System.Collections.ObjectModel;
    using Microsoft.Win32;

    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Rebuilds the property grid for a page's message-board module: name, message board,
        /// its five buttons (undo, redo, clear, save, colour) and size. SelectedObject is
        /// cleared first so the grid does not bind the old object to definitions while they are
        /// being replaced. If the element has no matching module, the grid is left empty.
        /// </summary>
        private void ShowMessageBoardModuleProperties(int intElementID)
        {
            PropertyElement.SelectedObject = null;
            // PropertyDefinitions is the grid's own live collection, so Clear and Add below change
            // the grid directly rather than a copy that is assigned later.
            Collection<DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase> PropertyDefinitions = PropertyElement.PropertyDefinitions;
            DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition;
            PropertyDefinitions.Clear();
            // Add Name
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                // The block-local alias and myDefinition refer to the same new object. Each block
                // creates a fresh definition, so no settings carry over from the previous
                // property.
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition2 = myDefinition;
                myDefinition2.Path = "MessageBoardModuleName";
                myDefinition2.Header = "名称(64):";
                myDefinition2.Description = "页面名称是调试和日志功能用的。运行时系统引用的仍然是页面ID";
                DevExpress.Xpf.Editors.Settings.TextEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
                // AllowNullInput false stops the editor from posting null for the name, and
                // MaxLength 64 matches the limit shown in the header.
                editSettings.AllowNullInput = false;
                editSettings.MaxLength = 64;
                myDefinition2.EditSettings = editSettings;
                // PostOnEditValueChanged pushes each keystroke or selection into the bound module
                // immediately, instead of waiting for the editor to lose focus. Every definition
                // here sets it.
                myDefinition2.PostOnEditValueChanged = true;
                PropertyDefinitions.Add(myDefinition2);
            }
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition3 = myDefinition;
                myDefinition3.Path = "MessageBoardID";
                myDefinition3.Header = "关联留言板:";
                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                // Items are selected by MessageBoardID and shown by MessageBoardName.
                // IsTextEditable set to false allows only existing entries.
                editSettings.ItemsSource = MessageBoardList;
                // Only the ValueMember, an ID, is written back into the module's MessageBoardID.
                // The display name is looked up from MessageBoardList each time, so renaming a
                // board changes what is shown without changing the stored link.
                editSettings.DisplayMember = "MessageBoardName";
                editSettings.ValueMember = "MessageBoardID";
                editSettings.IsTextEditable = false;
                myDefinition3.EditSettings = editSettings;

                myDefinition3.Description = "关联留言板是用于组合接受留言和显示留言模块的，留言板编辑器的使用请详见留言板编辑器的帮助文件。";
                myDefinition3.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition3);
            }
            // Add Undo Button
            {
                // The five button definitions that follow share one pattern: a non-editable combo
                // over ButtonList, bound by ButtonID and shown by ButtonName, plus a cancel-glyph
                // button wired to ResetEditValue. Unlike the message-board combo, they offer that
                // extra button, so the stored ID can be changed either to another list entry or
                // through ResetEditValue.
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition4 = myDefinition;
                myDefinition4.Path = "UndoButtonID";
                myDefinition4.Header = "默认背景按钮:";

                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                // All five combos use the same ButtonList instance as their ItemsSource, so a
                // button added or renamed there appears in every one of them.
                editSettings.ItemsSource = ButtonList;
                editSettings.DisplayMember = "ButtonName";
                editSettings.ValueMember = "ButtonID";
                // With IsTextEditable false, the user cannot type an ID that is missing from
                // ButtonList. The value comes only from the list or from the reset button.
                editSettings.IsTextEditable = false;
                DevExpress.Xpf.Editors.ButtonInfo buttonInfo1 = new DevExpress.Xpf.Editors.ButtonInfo();
                buttonInfo1.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
                // Each ButtonInfo gets its own handler subscription. Because the definitions are
                // rebuilt on every call, earlier ButtonInfo objects are dropped together with the
                // cleared definitions.
                buttonInfo1.Click += ResetEditValue;
                editSettings.Buttons.Add(buttonInfo1);
                myDefinition4.EditSettings = editSettings;

                myDefinition4.Description = "该按钮仅用于版式设计，而不是页面背景，当按钮的动画设置为“全屏匹配”时可用于模拟页面背景。";
                myDefinition4.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition4);
            }
            // Add Redo Button
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition5 = myDefinition;
                myDefinition5.Path = "RedoButtonID";
                myDefinition5.Header = "左边框按钮:";

                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                editSettings.ItemsSource = ButtonList;
                editSettings.DisplayMember = "ButtonName";
                editSettings.ValueMember = "ButtonID";
                editSettings.IsTextEditable = false;
                DevExpress.Xpf.Editors.ButtonInfo buttonInfo2 = new DevExpress.Xpf.Editors.ButtonInfo();
                buttonInfo2.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
                buttonInfo2.Click += ResetEditValue;
                editSettings.Buttons.Add(buttonInfo2);
                myDefinition5.EditSettings = editSettings;

                myDefinition5.Description = "该按钮用于页面左边常驻部件，仅在触摸屏非空闲状态下生效";
                myDefinition5.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition5);
            }
            // Add Clear Button
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition6 = myDefinition;
                myDefinition6.Path = "ClearButtonID";
                myDefinition6.Header = "右边框按钮:";

                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                editSettings.ItemsSource = ButtonList;
                editSettings.DisplayMember = "ButtonName";
                editSettings.ValueMember = "ButtonID";
                editSettings.IsTextEditable = false;
                DevExpress.Xpf.Editors.ButtonInfo buttonInfo3 = new DevExpress.Xpf.Editors.ButtonInfo();
                buttonInfo3.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
                buttonInfo3.Click += ResetEditValue;
                editSettings.Buttons.Add(buttonInfo3);
                myDefinition6.EditSettings = editSettings;

                myDefinition6.Description = "该按钮用于页面右边常驻部件，仅在触摸屏非空闲状态下生效";
                myDefinition6.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition6);
            }
            // Add Save Button
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition7 = myDefinition;
                myDefinition7.Path = "SaveButtonID";
                myDefinition7.Header = "顶边框按钮:";

                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                editSettings.ItemsSource = ButtonList;
                editSettings.DisplayMember = "ButtonName";
                editSettings.ValueMember = "ButtonID";
                editSettings.IsTextEditable = false;
                DevExpress.Xpf.Editors.ButtonInfo buttonInfo4 = new DevExpress.Xpf.Editors.ButtonInfo();
                buttonInfo4.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
                buttonInfo4.Click += ResetEditValue;
                editSettings.Buttons.Add(buttonInfo4);
                myDefinition7.EditSettings = editSettings;

                myDefinition7.Description = "该按钮用于页面顶边常驻部件，仅在触摸屏非空闲状态下生效";
                myDefinition7.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition7);
            }
            // Add Colour Button
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition8 = myDefinition;
                myDefinition8.Path = "ColorButtonID";
                myDefinition8.Header = "底边框按钮:";

                DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
                editSettings.ItemsSource = ButtonList;
                editSettings.DisplayMember = "ButtonName";
                editSettings.ValueMember = "ButtonID";
                editSettings.IsTextEditable = false;
                DevExpress.Xpf.Editors.ButtonInfo buttonInfo5 = new DevExpress.Xpf.Editors.ButtonInfo();
                buttonInfo5.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
                buttonInfo5.Click += ResetEditValue;
                editSettings.Buttons.Add(buttonInfo5);
                myDefinition8.EditSettings = editSettings;

                myDefinition8.Description = "该按钮用于页面底边常驻部件，仅在触摸屏非空闲状态下生效";
                myDefinition8.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition8);
            }
            // Add Width
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition9 = myDefinition;
                myDefinition9.Path = "Width";

                // The spin editor is constrained by a mask. For example, "800" and "1920" are
                // accepted, while "0800" and "80" are rejected.
                DevExpress.Xpf.Editors.Settings.SpinEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
                editSettings.MaxLength = 5;
                // The pattern needs a digit from 1 to 9 followed by two to four more digits, which
                // gives values from 100 to 99999. MaxLength 5 matches the longest string the
                // pattern allows.
                editSettings.Mask = @"[1-9]\d{2,4}";
                // MaskUseAsDisplayFormat applies the same mask when the value is shown and not
                // only while it is being edited.
                editSettings.MaskUseAsDisplayFormat = true;
                myDefinition9.EditSettings = editSettings;
                myDefinition9.Header = "宽度:";
                myDefinition9.Description = "页面总宽度，以像素为单位";
                myDefinition9.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition9);
            }
            {
                myDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
                DevExpress.Xpf.PropertyGrid.PropertyDefinition myDefinition10 = myDefinition;
                // Height uses exactly the same mask and range as Width, 100 to 99999 pixels.
                myDefinition10.Path = "Height";

                DevExpress.Xpf.Editors.Settings.SpinEditSettings editSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
                editSettings.MaxLength = 5;
                editSettings.Mask = @"[1-9]\d{2,4}";
                editSettings.MaskUseAsDisplayFormat = true;
                myDefinition10.EditSettings = editSettings;
                myDefinition10.Header = "高度:";
                myDefinition10.Description = "页面总高度，以像素为单位";
                myDefinition10.PostOnEditValueChanged = true;

                PropertyDefinitions.Add(myDefinition10);
            }

            // The object is assigned only after all definitions exist. Focus starts on the name.
            int intIndex = FindMessageBoardModuleIndex(intElementID);
            // A negative index means no module exists for this element ID. In that case the
            // definitions stay in place but no object is bound, so the grid shows no values.
            if (intIndex >= 0)
            {
                PropertyElement.SelectedObject = this.MessageBoardModuleList[intIndex];
                // The path matches the Path given to the first definition, which puts the
                // selection on the name row.
                PropertyElement.SelectedPropertyPath = "MessageBoardModuleName";
            }
        }

        /// <summary>
        /// Handles the browse button of a picture-name editor. The sender must be a DevExpress
        /// TextEdit, because its Text is set to the chosen file name.
        /// </summary>
        private void OnBrowsePictureClick(object sender, RoutedEventArgs e)
        {
            {
                OpenFileDialog fileDlg;
                BitmapImage sentBitmap;
                string strFromFile;

                // The loop repeats only when the user answers No to the overwrite question. Every
                // other outcome either breaks out with a usable file or returns without changing
                // any data.
                do
                {
                    fileDlg = new OpenFileDialog();
                    fileDlg.Title = "注意：背景图片最大支持1080p(显示器)";
                    fileDlg.InitialDirectory = App.LatestPictureFolder;
                    fileDlg.DefaultExt = "PNG";
                    fileDlg.Filter = "图片文件(*.PNG;*.JPG)|*.PNG;*.JPG|所有文件(*.*)|*.*";
                    // Cancelling the file dialog returns at once, so no record, editor text or
                    // folder setting is changed.
                    if (fileDlg.ShowDialog() == false)
                        return;

                    // The folder is remembered before the size check, so even a rejected picture
                    // makes its folder the starting point of the next dialog.
                    App.LatestPictureFolder = Path.GetDirectoryName(fileDlg.FileName);
                    sentBitmap = new BitmapImage();
                    sentBitmap.BeginInit();
                    // With OnLoad, the whole image is decoded during EndInit, so PixelWidth and
                    // PixelHeight are ready for the check below. IgnoreImageCache makes a file
                    // that was replaced at the same path decode again instead of reusing earlier
                    // pixels.
                    sentBitmap.CacheOption = BitmapCacheOption.OnLoad;
                    sentBitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    sentBitmap.UriSource = new Uri(fileDlg.FileName, UriKind.Absolute);
                    sentBitmap.EndInit();

                    // Either dimension alone can trip the limit. A 4000x2000 picture is rejected
                    // because its width is above 3840, while 3840x3840 passes.
                    if ((sentBitmap.PixelWidth > 3840) || (sentBitmap.PixelHeight > 3840))
                    {
                        MessageBox.Show("您选择的图片尺寸为" + sentBitmap.PixelWidth + "x" + sentBitmap.PixelHeight + "*，超过3840x3840*的上限！",
                            App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                        // A picture that is too large ends the whole handler rather than reopening
                        // the dialog, so nothing is copied into the resource folder.
                        return;
                    }

                    strFromFile = fileDlg.FileName;

                    // The target keeps only the bare file name (SafeFileName). Pictures from
                    // different folders with the same name therefore compete for one slot in
                    // App.ResourceFolder, which is why the existence check follows.
                    string strToFile = App.ResourceFolder + "\\" + fileDlg.SafeFileName;

                    // There are three cases. If no file with that name exists, the picture is
                    // copied in. If App.IsSameFile reports a match, the existing file is reused.
                    // Otherwise the user is asked whether to overwrite it.
                    if (!File.Exists(strToFile))
                    {
                        File.Copy(strFromFile, strToFile);
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = fileDlg.SafeFileName;
                    }
                    else if (App.IsSameFile(strFromFile, strToFile))
                    {
                        strFromFile = strToFile;
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = fileDlg.SafeFileName;
                    }
                    else
                    {
                        // Yes overwrites the existing file and continues. No reopens the file
                        // dialog so another picture can be chosen. Cancel leaves the handler
                        // without changing any record.
                        MessageBoxResult result = MessageBox.Show("目录中已存在名字为" + fileDlg.SafeFileName + "的文件，请问是否替换当中的图片(如果不是相同内容的图片，请选择“否”或“取消”重新选择文件)？", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                        if (result == MessageBoxResult.Yes)
                        {
                            File.Copy(strFromFile, strToFile, true);
                            (sender as DevExpress.Xpf.Editors.TextEdit).Text = fileDlg.SafeFileName;
                        }

                        // After a Yes, neither test matches, so control falls through to the break
                        // with the copied file in place.
                        if (result == MessageBoxResult.No)
                            continue;
                        else
                        if (result == MessageBoxResult.Cancel)
                            return;
                    }

                    break;
                }
                while (true);

                // The new name is stored on whichever record type the grid is showing. The page
                // case writes to currentPage, while every other case looks up its record by the
                // element selected in cmbElement.
                if (PropertyElement.SelectedObject is PageData)
                    currentPage.PictureFileName = fileDlg.SafeFileName;
                if (PropertyElement.SelectedObject is taldeLin.DataClass.ButtonData)
                {
                    // This lookup needs cmbElement to point at the same button the grid is
                    // editing, because the index comes from that selection and not from
                    // SelectedObject itself.
                    int intIndex = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    ButtonList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }
                if (PropertyElement.SelectedObject is PictureData)
                {
                    int intIndex = FindPictureIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    PictureList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }
                if (PropertyElement.SelectedObject is TextBlockData)
                {
                    int intIndex = FindTextBlockIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    TextBlockList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }
                if (PropertyElement.SelectedObject is taldeLin.DataClass.WebData)
                {
                    int intIndex = FindWebIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    WebList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }
                if (PropertyElement.SelectedObject is taldeLin.DataClass.FlashData)
                {
                    int intIndex = FindFlashIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    FlashList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }
                if (PropertyElement.SelectedObject is taldeLin.DataClass.GifData)
                {
                    int intIndex = FindGifIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    GifList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }
                if (PropertyElement.SelectedObject is taldeLin.DataClass.MessageBoardData)
                {
                    int intIndex = FindMessageBoardIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                    MessageBoardList[intIndex].PictureFileName = fileDlg.SafeFileName;
                }

                // ApplyPictureFile runs for every type, after the record has been updated with the
                // same bare file name.
                ApplyPictureFile(fileDlg.SafeFileName);
            }
        }

        /// <summary>
        /// Uses the same copy-into-resources loop as the picture handler, but with no size check.
        /// The result can only go to a text block, found through cmbElement.
        /// </summary>
        private void OnBrowseRtfClick(object sender, RoutedEventArgs e)
        {
            {
                OpenFileDialog fileDlg;
                string strFromFile;

                do
                {
                    fileDlg = new OpenFileDialog();
                    fileDlg.Title = "注意：最好甩到windows系统自带的写字板去重排一下，否则有可能显示不正常！";
                    fileDlg.InitialDirectory = App.LatestRtfFolder;
                    fileDlg.DefaultExt = "RTF";
                    fileDlg.Filter = "富文本文件(*.RTF)|*.RTF|所有文件(*.*)|*.*";
                    if (fileDlg.ShowDialog() == false)
                        return;

                    // As with pictures, the folder is remembered as soon as a file is chosen, even
                    // if the later overwrite question is answered with No or Cancel.
                    App.LatestRtfFolder = Path.GetDirectoryName(fileDlg.FileName);
                    strFromFile = fileDlg.FileName;

                    string strToFile = App.ResourceFolder + "\\" + fileDlg.SafeFileName;

                    if (!File.Exists(strToFile))
                    {
                        File.Copy(strFromFile, strToFile);
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = fileDlg.SafeFileName;
                    }
                    else if (App.IsSameFile(strFromFile, strToFile))
                    {
                        strFromFile = strToFile;
                        (sender as DevExpress.Xpf.Editors.TextEdit).Text = fileDlg.SafeFileName;
                    }
                    else
                    {
                        // The answers have the same meaning as in the picture handler: Yes
                        // overwrites, No reopens the dialog, and Cancel returns without touching
                        // the text block.
                        MessageBoxResult result = MessageBox.Show("目录中已存在名字为" + fileDlg.SafeFileName + "的文件，请问是否替换当中的图片(如果不是相同内容的图片，请选择“否”或“取消”重新选择文件)？", App.Title, MessageBoxButton.YesNoCancel, MessageBoxImage.Question);
                        if (result == MessageBoxResult.Yes)
                        {
                            File.Copy(strFromFile, strToFile, true);
                            (sender as DevExpress.Xpf.Editors.TextEdit).Text = fileDlg.SafeFileName;
                        }

                        if (result == MessageBoxResult.No)
                            continue;
                        else
                        if (result == MessageBoxResult.Cancel)
                            return;
                    }
                    break;
                }
                while (true);

                // The selected element is assumed to be a text block, because its ID is looked up
                // only in the text-block list.
                int intIndex = FindTextBlockIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                TextBlockList[intIndex].RtfFileName = fileDlg.SafeFileName;
                ApplyRtfFile(fileDlg.SafeFileName);
                // The page is marked as changed only after the file name has been stored and
                // applied.
                mblnPageDataChanged = true;
            }
        }

        /// <summary>
        /// Opens the page picker for a button link. The picker is expected to call
        /// DoSetButtonLinkToPage before closing with true, and only then is the refreshed
        /// LinkToPageName shown.
        /// </summary>
        private void OnSelectButtonLinkPageClick(object sender, RoutedEventArgs e)
        {
            frmSelectPage selectPage = new frmSelectPage();
            selectPage.Owner = this;
            selectPage.blnSelectButtonLinkPage = true;
            // The picker receives the current page's ID together with the button-link mode flag.
            selectPage.mintPageID = currentPage.PageID;
            bool? sagYes = selectPage.ShowDialog();

            // Only a true result refreshes the editor. Both false and null leave the text as it
            // was, even though the picker may have called back into this window.
            if (sagYes == true)
            {
                // The name is read from ButtonList after the dialog closes, so the editor shows
                // what the picker stored through DoSetButtonLinkToPage.
                int intIndex = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                (sender as DevExpress.Xpf.Editors.TextEdit).Text = ButtonList[intIndex].LinkToPageName;
            }
        }

        /// <summary>
        /// Works like the button-link picker, but in home-page mode. On a true result, the name is
        /// taken from projectData, which DoSetProjectHomePage updates.
        /// </summary>
        private void OnSelectProjectHomePageClick(object sender, RoutedEventArgs e)
        {
            frmSelectPage selectPage = new frmSelectPage();
            selectPage.Owner = this;
            selectPage.blnSelectProjectHomePage = true;
            bool? sagYes = selectPage.ShowDialog();

            if (sagYes == true)
                (sender as DevExpress.Xpf.Editors.TextEdit).Text = projectData.HomePageName;
        }

        /// <summary>
        /// Idle-page counterpart of the home-page picker. It reads projectData.IdlePageName after a
        /// true result, which DoSetProjectIdlePage updates.
        /// </summary>
        private void OnSelectProjectIdlePageClick(object sender, RoutedEventArgs e)
        {
            frmSelectPage selectPage = new frmSelectPage();
            selectPage.Owner = this;
            selectPage.blnSelectProjectIdlePage = true;
            bool? sagYes = selectPage.ShowDialog();

            if (sagYes == true)
                (sender as DevExpress.Xpf.Editors.TextEdit).Text = projectData.IdlePageName;
        }

        /// <summary>
        /// Stores the picked link on the button selected in cmbElement, so that selection must
        /// still be in place while the picker is open. Both the ID and the name are written, so the
        /// name shown later matches the stored ID.
        /// </summary>
        public void DoSetButtonLinkToPage(int intLinkToPageID, string strLinkToPageName)
        {
            {
                int intIndex = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);

                ButtonList[intIndex].LinkToPageID = intLinkToPageID;
                ButtonList[intIndex].LinkToPageName = strLinkToPageName;
                // Button links are page data, so this sets the page flag. The two project setters
                // below set mblnProjectDataChanged instead.
                mblnPageDataChanged = true;
            }
        }

        public void DoSetProjectHomePage(int intPageID, string strPageName)
        {
            // The ID and the name are written together, so the HomePageName that the picker
            // handler reads afterwards belongs to the same page as HomePageID.
            projectData.HomePageID = intPageID;
            projectData.HomePageName = strPageName;
            mblnProjectDataChanged = true;
        }

        public void DoSetProjectIdlePage(int intPageID, string strPageName)
        {
            // Like the home-page setter, this writes the ID and name as a pair and marks the
            // project, rather than the page, as changed.
            projectData.IdlePageID = intPageID;
            projectData.IdlePageName = strPageName;
            mblnProjectDataChanged = true;
        }
    }
}
