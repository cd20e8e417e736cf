/*
 * Keeps the design canvas in step with the DevExpress property grid. After the grid commits an
 * edit to the item selected in cmbElement, the handler picks a branch by the item's ElementType,
 * sets mblnProjectDataChanged or mblnPageDataChanged, and pushes the change onto the matching WPF
 * visual. The edited property is found by comparing e.Row.Path with strings returned by
 * LicenseManager2.DecryptStringAt. The visual is found with FindName on a prefix string plus the
 * item's ElementID. Most blocks read the new value back from the item's entry in its own list,
 * found through the Find...Index helpers, rather than from e.NewValue. Name edits also rewrite the
 * combo row text and the panel caption.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Core;
using System.Data.SQLite;
using WpfAnimatedGif;
using CefSharp;
using CefSharp.Wpf;
using taldeLin.DataClass;
using Localization;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// 属性表的属性发生变化后
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnPropertyValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // A negative SelectedIndex means no row of cmbElement is selected. Every branch below
            // indexes ElementList with that index, so the handler returns without touching any
            // flag or visual.
            if (cmbElement.SelectedIndex < 0) return;

            // e.Row.Path names the edited property, and every test below compares it by exact
            // string equality. A path that matches none of the compared strings changes no visual,
            // though most branches still set a modified flag before testing it.
            string strID = e.Row.Path;
            // The ElementList entry at the combo's selected index tells which kind of item the
            // grid is editing, so ElementList and the rows of cmbElement have to stay in the same
            // order for this lookup to find the edited item.
            ElementTypes PageElementsType = ElementList[cmbElement.SelectedIndex].ElementType;
            // The kinds are tested one after another. An ElementType that has no branch here sets
            // neither modified flag and updates nothing on the canvas.
            if (PageElementsType == ElementTypes.Project)
            {
                // Every project edit marks the project as modified, even when the path matches
                // none of the three size cases that follow.
                mblnProjectDataChanged = true;

                // For this path the canvas size is worked out again from the whole project record.
                // When projectData.FullScreen is on, the stored window size is first replaced by
                // the primary monitor size. For example, a 1920 by 1080 monitor gives WindowWidth
                // 1920 and WindowHeight 1080, and the canvas gets the same size.
                if (strID == LicenseManager2.DecryptStringAt(73106))
                {
                    // When FullScreen is off, the stored WindowWidth and WindowHeight are kept as
                    // they are and only copied onto the canvas.
                    if (projectData.FullScreen)
                    {
                        // SystemInformation.PrimaryMonitorSize from Windows Forms reports the
                        // primary display only. A second monitor never affects the size chosen
                        // here, and the stored width and height are overwritten, not kept
                        // alongside.
                        projectData.WindowWidth = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Width;
                        projectData.WindowHeight = System.Windows.Forms.SystemInformation.PrimaryMonitorSize.Height;
                    }
                    // Width and height are set together, so turning FullScreen on or off resizes
                    // the canvas in both directions in one step.
                    cvPage.Width = projectData.WindowWidth;
                    cvPage.Height = projectData.WindowHeight;
                }
                // A width edit resizes the canvas horizontally only. The value is read from
                // projectData, not from e.NewValue, so this relies on projectData already holding
                // the edited number when the event fires.
                if (strID == LicenseManager2.DecryptStringAt(73006))
                {
                    cvPage.Width = projectData.WindowWidth;
                }
                // Same as the width case, for the canvas height alone. The width is left as it is.
                if (strID == LicenseManager2.DecryptStringAt(73032))
                {
                    cvPage.Height = projectData.WindowHeight;
                }
            }
            else if (PageElementsType == ElementTypes.Folder)
            {
                // Every folder edit marks the project as modified. The page flag is not touched in
                // this branch.
                mblnProjectDataChanged = true;

                //设置文件夹下拉菜单的值也发生了变化
                if (strID == LicenseManager2.DecryptStringAt(13116))
                {
                    // On a folder rename, the matching row in FolderPageList gets the new name. A
                    // row matches only when its type is Folder and its FolderPageID equals
                    // currentFolder.FolderID, so a Page row with the same numeric ID is left
                    // alone.
                    for (int i = 0; i < FolderPageList.Count; i++)
                    {
                        if ((FolderPageList[i].FolderPageType == FolderPageTypes.Folder) && (FolderPageList[i].FolderPageID == currentFolder.FolderID))
                        {
                            // e.NewValue becomes the row's name. The break ends the scan at the
                            // first match, so at most one row is renamed per edit.
                            FolderPageList[i].FolderPageName = e.NewValue.ToString();
                            break;
                        }
                    }
                    // The combo text is rebuilt from currentFolder.FolderName plus a fixed suffix,
                    // not from e.NewValue. It shows the new name only if currentFolder already
                    // holds the edit.
                    string strName = currentFolder.FolderName + LicenseManager2.DecryptStringAt(105856);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    // RefreshData makes cmbElement show the ElementItemString just written.
                    // Changing the string on the list entry alone would not redraw the row.
                    cmbElement.RefreshData();

                    // The property panel caption is a fixed prefix plus GetElementName for the
                    // selected index. It is rebuilt after the combo so the heading matches the
                    // renamed row.
                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
            }
            else if (PageElementsType == ElementTypes.Page)
            {
                // A page rename is handled apart from every other page property. It updates the
                // folder tree row, the combo, the caption and the button links, and it marks the
                // project as modified. Every other page edit marks only the page.
                if (strID == LicenseManager2.DecryptStringAt(71630))
                {
                    // This is the same FolderPageList update as for folders, but it matches rows
                    // of type Page against currentPage.PageID and renames only the first match.
                    for (int i = 0; i < FolderPageList.Count; i++)
                    {
                        if ((FolderPageList[i].FolderPageType == FolderPageTypes.Page) && (FolderPageList[i].FolderPageID == currentPage.PageID))
                        {
                            FolderPageList[i].FolderPageName = e.NewValue.ToString();
                            break;
                        }
                    }

                    // The display name comes from FindPageName for the page's ID, with a fixed
                    // suffix appended, rather than from e.NewValue directly.
                    string strName = FindPageName(currentPage.PageID) + LicenseManager2.DecryptStringAt(105808);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);

                    // UpdateButtonLinkNames receives the page's ID and currentPage.PageName.
                    // PageName is read from currentPage, so that object must already carry the
                    // edited name for the links to get it.
                    UpdateButtonLinkNames(currentPage.PageID, currentPage.PageName);

                    // In this branch the project flag is set last, after the new name has been
                    // passed to every place above.
                    mblnProjectDataChanged = true;
                }
                else
                {
                    // Every page property other than the name marks only the page as modified.
                    // This holds even when the path matches none of the background cases below.
                    mblnPageDataChanged = true;

                    // For this path the whole page background is rebuilt from
                    // currentPage.BackMode, and the new brush replaces the old one. A BackMode
                    // other than the three tested leaves the current brush in place.
                    if (strID == LicenseManager2.DecryptStringAt(111116))
                    {
                        if (currentPage.BackMode == ElementBackModes.SingleColor)
                        {
                            // SingleColor mode paints a solid brush made from the stored
                            // currentPage.BackColor.
                            cvPage.Background = new SolidColorBrush(currentPage.BackColor);
                        }
                        if (currentPage.BackMode == ElementBackModes.GradientColor)
                        {
                            // The gradient runs from GradientColor1 to GradientColor2. The third
                            // argument of this LinearGradientBrush constructor is an angle in
                            // degrees, and 30 is used for every gradient this handler builds, so
                            // pages and elements slant the same way.
                            cvPage.Background = new LinearGradientBrush(currentPage.GradientColor1, currentPage.GradientColor2, 30);
                        }
                        if (currentPage.BackMode == ElementBackModes.Picture)
                        {
                            // The picture path is App.ResourceFolder, then a fixed subfolder
                            // string, then the stored name. PictureFileName is therefore a name
                            // relative to that folder, not a full path.
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + currentPage.PictureFileName;
                            // A missing file does not raise an error. The else branch falls back
                            // to a plain white background.
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                // With OnLoad the whole image is read during EndInit and the file
                                // is not held open afterwards. The resource file can then be
                                // replaced or deleted while the canvas still shows it.
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                // IgnoreImageCache makes WPF read the file again even when the
                                // same URI was loaded before. A picture replaced under the same
                                // name therefore shows its new content.
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                // The Uri is built as absolute, so the concatenated path must be
                                // rooted, or the Uri constructor throws UriFormatException.
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                // BitmapImage accepts CacheOption, CreateOptions and UriSource
                                // only between BeginInit and EndInit. EndInit is where the load
                                // takes place, so the order of these calls matters.
                                oBitmapImage.EndInit();
                                // An ImageBrush stretches with Fill by default, so the picture is
                                // scaled to the canvas size and its aspect ratio is not kept.
                                cvPage.Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                // Brushes.White is a shared, frozen brush, so the fallback does
                                // not allocate a new brush on each edit.
                                cvPage.Background = Brushes.White;
                            }
                        }
                    }
                    // A back colour edit only repaints when the mode is SingleColor. In the other
                    // modes the colour is stored but not shown.
                    if (strID == LicenseManager2.DecryptStringAt(1018))
                    {
                        if (currentPage.BackMode == ElementBackModes.SingleColor)
                        {
                            // The colour is unboxed straight from e.NewValue instead of read from
                            // currentPage. The grid must deliver a System.Windows.Media.Color,
                            // because a value of any other type makes the cast throw
                            // InvalidCastException.
                            cvPage.Background = new SolidColorBrush((Color)(e.NewValue));
                        }
                    }
                    // Either gradient endpoint triggers a rebuild that takes both colours from
                    // currentPage. The brush stays consistent whichever end was edited.
                    if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                    {
                        if (currentPage.BackMode == ElementBackModes.GradientColor)
                        {
                            // The stored pair is used rather than e.NewValue, so currentPage must
                            // already hold the edited endpoint. The 30 degree angle matches the
                            // mode-change case above.
                            cvPage.Background = new LinearGradientBrush(currentPage.GradientColor1, currentPage.GradientColor2, 30);
                        }
                    }
                }
            }
            else if (PageElementsType == ElementTypes.Button)
            {
                // Every button edit marks the page as modified, name edits included. This differs
                // from a page rename, which marks the project.
                mblnPageDataChanged = true;

                // pidx is the button's position in ButtonList for the selected ElementID, and
                // every block below indexes ButtonList with it.
                int pidx = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                // A button rename writes e.NewValue into the ButtonList entry itself. It then
                // builds the combo text from that stored name plus a fixed suffix.
                if (strID == LicenseManager2.DecryptStringAt(906))
                {
                    // Setting ButtonName before building strName means the combo text on the next
                    // lines already uses the new name.
                    ButtonList[pidx].ButtonName = e.NewValue.ToString();
                    string strName = ButtonList[pidx].ButtonName + LicenseManager2.DecryptStringAt(79708);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    // The refresh and caption steps follow the same order as the folder rename:
                    // combo first, then the caption that reads the combo entry through
                    // GetElementName.
                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }

                // A background-mode change finds the button's Border by name and rebuilds its
                // brush from the stored mode and colours. If FindName returns null or an object
                // that is not a Border, the is test fails and nothing is painted.
                if (strID == LicenseManager2.DecryptStringAt(111116))
                {
                    // The Border is registered under a fixed prefix followed by the ElementID's
                    // decimal text, so element 12 is found as that prefix plus "12". Every
                    // border-level button property below uses the same prefix.
                    string strObjName = LicenseManager2.DecryptStringAt(79612) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                    {
                        // The three mode checks are separate if statements rather than an else-if
                        // chain. The Border keeps its old background when BackMode matches none of
                        // them.
                        if (ButtonList[pidx].BackMode == ElementBackModes.SingleColor)
                        {
                            (oElement as Border).Background = new SolidColorBrush(ButtonList[pidx].BackColor);
                        }
                        if (ButtonList[pidx].BackMode == ElementBackModes.GradientColor)
                        {
                            (oElement as Border).Background = new LinearGradientBrush(ButtonList[pidx].GradientColor1, ButtonList[pidx].GradientColor2, 30);
                        }
                        if (ButtonList[pidx].BackMode == ElementBackModes.Picture)
                        {
                            // The picture for a button is resolved the same way as for the page:
                            // resource folder, fixed subfolder, then the stored relative name. It
                            // falls back to white when the file is missing.
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + ButtonList[pidx].PictureFileName;
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                oBitmapImage.EndInit();
                                (oElement as Border).Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                (oElement as Border).Background = Brushes.White;
                            }
                        }
                    }
                }
                // As for the page, the colour comes from e.NewValue and is only applied in
                // SingleColor mode.
                if (strID == LicenseManager2.DecryptStringAt(1018))
                {
                    if (ButtonList[pidx].BackMode == ElementBackModes.SingleColor)
                    {
                        // The Border is looked up only after the mode test passes, so in gradient
                        // or picture mode a colour edit does no name lookup at all.
                        string strObjName = LicenseManager2.DecryptStringAt(79612) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new SolidColorBrush((Color)(e.NewValue));
                    }
                }
                // Either gradient colour repaints the Border from both stored colours, and only
                // while the button is in GradientColor mode.
                if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                {
                    if (ButtonList[pidx].BackMode == ElementBackModes.GradientColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(79612) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new LinearGradientBrush(ButtonList[pidx].GradientColor1, ButtonList[pidx].GradientColor2, 30);
                    }
                }
                // The border colour applies in every background mode. It comes from ButtonList
                // rather than from e.NewValue, so the entry must already hold the edit.
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79612) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(ButtonList[pidx].BorderColor);
                }
                // Thickness(double) gives all four sides the same width. A stored BorderThickness
                // of 2 becomes 2,2,2,2, and 0 hides the border line.
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79612) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(ButtonList[pidx].BorderThickness);
                }
                // CornerRadius(double) rounds all four corners alike. A radius of 0 gives square
                // corners.
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79612) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(ButtonList[pidx].CornerRadius);
                }
                // A cleared text value arrives as null and becomes an empty string, so the
                // TextBlock is emptied instead of ToString failing on null.
                if (strID == LicenseManager2.DecryptStringAt(1480))
                {
                    string strText = "";
                    if (e.NewValue == null) strText = "";
                    else strText = e.NewValue.ToString();
                    // Text-level properties target a TextBlock found under a second prefix plus
                    // the same ElementID. Border settings and text settings therefore reach
                    // different visuals of one button.
                    string strObjName = LicenseManager2.DecryptStringAt(79640) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is TextBlock)
                        (oElement as TextBlock).Text = strText;
                }
                if (strID == LicenseManager2.DecryptStringAt(1492))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79640) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    // Each TextColor edit puts a new SolidColorBrush on the TextBlock's
                    // Foreground, built from the stored colour.
                    if (oElement is TextBlock)
                        (oElement as TextBlock).Foreground = new SolidColorBrush(ButtonList[pidx].TextColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(114718))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79640) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is TextBlock)
                        (oElement as TextBlock).FontFamily = ButtonList[pidx].FontFamilyName;
                }
                if (strID == LicenseManager2.DecryptStringAt(1534))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79640) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    // FontSize is copied as stored. WPF rejects zero or negative font sizes with
                    // an exception when the property is set.
                    if (oElement is TextBlock)
                        (oElement as TextBlock).FontSize = ButtonList[pidx].FontSize;
                }
                if (strID == LicenseManager2.DecryptStringAt(1574))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79640) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    // FontItalic true gives Italic and false gives Normal. Oblique is never
                    // produced by this handler.
                    if (oElement is TextBlock)
                        (oElement as TextBlock).FontStyle = ButtonList[pidx].FontItalic ? System.Windows.FontStyles.Italic : System.Windows.FontStyles.Normal;
                }
                if (strID == LicenseManager2.DecryptStringAt(1554))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79640) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    // FontBold true gives Bold, which is weight 700, and false gives Normal, which
                    // is weight 400. No other weight is set here.
                    if (oElement is TextBlock)
                        (oElement as TextBlock).FontWeight = ButtonList[pidx].FontBold ? System.Windows.FontWeights.Bold : System.Windows.FontWeights.Normal;
                }
                // Position, size and rotation act on the outer container found under a third
                // prefix. Left and Top are written as Canvas attached properties on that container
                // rather than on the Border or the TextBlock.
                if (strID == LicenseManager2.DecryptStringAt(1828))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79664) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, ButtonList[pidx].ButtonLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(1852))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79664) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, ButtonList[pidx].ButtonTop);
                }
                // For a width change, both the previous and the new width are passed to
                // ApplyRightResize. For example, an edit from 120 to 150 calls it with 120 and
                // 150.
                if (strID == LicenseManager2.DecryptStringAt(1874))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79664) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        // Both values are turned into text and parsed with double.TryParse, which
                        // uses the current culture. If either one fails to parse, ApplyRightResize
                        // is not called and the container keeps its size.
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                // This height edit follows the same steps as the width edit but calls
                // ApplyBottomResize with the old and new heights.
                if (strID == LicenseManager2.DecryptStringAt(1900))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79664) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                // Rotation requires the container to be a DesignerItem, not just a ContentControl.
                // Both the render transform and the item's own Angle are set, so the two stay
                // equal.
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79664) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        // The as cast yields null when there is no transform and also when the
                        // transform is of another kind, such as a ScaleTransform. In both cases a
                        // new RotateTransform replaces it, and any earlier transform is dropped.
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        // RotateTransform.Angle is in degrees and positive values turn clockwise.
                        // For example, 90 stands the item on its side.
                        rt.Angle = ButtonList[pidx].Angle;
                        (oElement as DesignerItem).Angle = ButtonList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.Picture)
            {
                // Every picture edit marks the page as modified. Pictures have no background or
                // text blocks here: only name, border, position, size and rotation reach the
                // canvas.
                mblnPageDataChanged = true;

                // pidx locates the picture in PictureList by the selected ElementID. Every block
                // below indexes PictureList with it.
                int pidx = FindPictureIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                // A picture rename writes e.NewValue into PictureList, then rebuilds the combo row
                // and caption in the same order as for buttons.
                if (strID == LicenseManager2.DecryptStringAt(34624))
                {
                    PictureList[pidx].PictureName = e.NewValue.ToString();
                    string strName = PictureList[pidx].PictureName + LicenseManager2.DecryptStringAt(79806);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                // The picture's Border is found under its own prefix plus the ElementID. The
                // colour, thickness and corner radius blocks that follow all use this prefix.
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79730) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(PictureList[pidx].BorderColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79730) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(PictureList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79730) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(PictureList[pidx].CornerRadius);
                }
                // Position uses a different prefix from the border blocks, so Left and Top move
                // the outer container and the Border moves along inside it.
                if (strID == LicenseManager2.DecryptStringAt(34650))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79760) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, PictureList[pidx].PictureLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(34676))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79760) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, PictureList[pidx].PictureTop);
                }
                // Width edits go through the same old-and-new parse as for buttons. A text value
                // that is not a number leaves the picture at its current size.
                if (strID == LicenseManager2.DecryptStringAt(34700))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79760) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(34728))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79760) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                // The shared rotation path updates the picture's container transform and its
                // DesignerItem.Angle together, creating the RotateTransform on first use.
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79760) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = PictureList[pidx].Angle;
                        (oElement as DesignerItem).Angle = PictureList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.TextBlock)
            {
                // Every text block edit marks the page as modified. This branch covers both the
                // Border styling and the RichTextBox that holds the text.
                mblnPageDataChanged = true;

                // pidx locates the entry in TextBlockList by the selected ElementID, and every
                // block below indexes that list with it.
                int pidx = FindTextBlockIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                // A rename stores e.NewValue as TextBlockName and then refreshes the combo row and
                // caption from it.
                if (strID == LicenseManager2.DecryptStringAt(39020))
                {
                    TextBlockList[pidx].TextBlockName = e.NewValue.ToString();
                    string strName = TextBlockList[pidx].TextBlockName + LicenseManager2.DecryptStringAt(80094);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                // A mode change rebuilds the text block Border's background from the stored mode,
                // colours or picture file, in the same way as for the page and buttons.
                if (strID == LicenseManager2.DecryptStringAt(111116))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                    {
                        if (TextBlockList[pidx].BackMode == ElementBackModes.SingleColor)
                        {
                            (oElement as Border).Background = new SolidColorBrush(TextBlockList[pidx].BackColor);
                        }
                        if (TextBlockList[pidx].BackMode == ElementBackModes.GradientColor)
                        {
                            (oElement as Border).Background = new LinearGradientBrush(TextBlockList[pidx].GradientColor1, TextBlockList[pidx].GradientColor2, 30);
                        }
                        if (TextBlockList[pidx].BackMode == ElementBackModes.Picture)
                        {
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + TextBlockList[pidx].PictureFileName;
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                oBitmapImage.EndInit();
                                (oElement as Border).Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                (oElement as Border).Background = Brushes.White;
                            }
                        }
                    }
                }
                // A colour edit repaints only in SingleColor mode, using the unboxed e.NewValue.
                // In the other modes the colour is kept in the data but not shown.
                if (strID == LicenseManager2.DecryptStringAt(1018))
                {
                    if (TextBlockList[pidx].BackMode == ElementBackModes.SingleColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new SolidColorBrush((Color)(e.NewValue));
                    }
                }
                // Either gradient endpoint rebuilds the gradient from both stored colours while
                // the mode is GradientColor.
                if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                {
                    if (TextBlockList[pidx].BackMode == ElementBackModes.GradientColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new LinearGradientBrush(TextBlockList[pidx].GradientColor1, TextBlockList[pidx].GradientColor2, 30);
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(TextBlockList[pidx].BorderColor);
                }
                // LineHeight is applied to the RichTextBox's FlowDocument, which is found under a
                // fourth prefix. It is one value for the whole document rather than a setting per
                // paragraph.
                if (strID == LicenseManager2.DecryptStringAt(39076))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79952) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is RichTextBox)
                        (oElement as RichTextBox).Document.LineHeight = TextBlockList[pidx].LineHeight;
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(TextBlockList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(TextBlockList[pidx].CornerRadius);
                }
                // BorderPadding becomes equal padding on all four sides between the Border and its
                // content. A value of 5 gives 5,5,5,5.
                if (strID == LicenseManager2.DecryptStringAt(9266))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79918) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).Padding = new System.Windows.Thickness(TextBlockList[pidx].BorderPadding);
                }
                // Left and Top of a text block move its outer container, which is found under a
                // prefix separate from the Border's.
                if (strID == LicenseManager2.DecryptStringAt(39100))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80044) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, TextBlockList[pidx].TextBlockLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(39130))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80044) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, TextBlockList[pidx].TextBlockTop);
                }
                // Text block resizing follows the same rule as the other element kinds: nothing
                // changes unless both the old and the new value parse as doubles.
                if (strID == LicenseManager2.DecryptStringAt(39158))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80044) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(39190))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80044) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80044) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = TextBlockList[pidx].Angle;
                        (oElement as DesignerItem).Angle = TextBlockList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.Video)
            {
                // Every video edit marks the page as modified. Videos have border, position, size
                // and rotation blocks but no background blocks here.
                mblnPageDataChanged = true;

                // pidx locates the video in VideoList by the selected ElementID.
                int pidx = FindVideoIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                // A video rename writes e.NewValue into VideoList and refreshes the combo row and
                // caption.
                if (strID == LicenseManager2.DecryptStringAt(44444))
                {
                    VideoList[pidx].VideoName = e.NewValue.ToString();
                    string strName = VideoList[pidx].VideoName + LicenseManager2.DecryptStringAt(79898);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                // Border colour, thickness and corner radius go to the video's Border under its
                // own prefix.
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79830) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(VideoList[pidx].BorderColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79830) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(VideoList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79830) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(VideoList[pidx].CornerRadius);
                }
                // The video container's Left and Top are taken from the stored VideoLeft and
                // VideoTop.
                if (strID == LicenseManager2.DecryptStringAt(44466))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79856) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, VideoList[pidx].VideoLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(44488))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79856) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, VideoList[pidx].VideoTop);
                }
                if (strID == LicenseManager2.DecryptStringAt(44508))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79856) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(44532))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79856) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79856) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = VideoList[pidx].Angle;
                        (oElement as DesignerItem).Angle = VideoList[pidx].Angle;
                    }
                }
                // This boolean path starts playback only when it turns true. Turning it false does
                // not stop a video that is already playing.
                if (strID == LicenseManager2.DecryptStringAt(44558))
                {
                    // The player comes from PropertyElement.SelectedObject cast to VideoData,
                    // which is the object the grid is editing, rather than from VideoList[pidx].
                    if ((bool)e.NewValue)
                    {
                        (PropertyElement.SelectedObject as VideoData).VideoPlayer.Play();
                    }
                }
            }
            else if (PageElementsType == ElementTypes.Web)
            {
                // Every web element edit marks the page as modified. This branch adds a URL path
                // on top of the shared styling paths.
                mblnPageDataChanged = true;

                // pidx locates the entry in WebList by the selected ElementID.
                int pidx = FindWebIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(50374))
                {
                    WebList[pidx].WebName = e.NewValue.ToString();
                    string strName = WebList[pidx].WebName + LicenseManager2.DecryptStringAt(80208);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                // The new address is set from e.NewValue on the ChromiumWebBrowser found under its
                // own prefix. Setting Address makes CefSharp load that URL in the embedded
                // browser.
                if (strID == LicenseManager2.DecryptStringAt(50392))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80146) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ChromiumWebBrowser)
                        (oElement as ChromiumWebBrowser).Address = e.NewValue.ToString();
                }
                // The web element's Border background is rebuilt from its mode, colours or picture
                // in the same way as for the other bordered kinds.
                if (strID == LicenseManager2.DecryptStringAt(111116))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                    {
                        if (WebList[pidx].BackMode == ElementBackModes.SingleColor)
                        {
                            (oElement as Border).Background = new SolidColorBrush(WebList[pidx].BackColor);
                        }
                        if (WebList[pidx].BackMode == ElementBackModes.GradientColor)
                        {
                            (oElement as Border).Background = new LinearGradientBrush(WebList[pidx].GradientColor1, WebList[pidx].GradientColor2, 30);
                        }
                        if (WebList[pidx].BackMode == ElementBackModes.Picture)
                        {
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + WebList[pidx].PictureFileName;
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                oBitmapImage.EndInit();
                                (oElement as Border).Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                (oElement as Border).Background = Brushes.White;
                            }
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1018))
                {
                    if (WebList[pidx].BackMode == ElementBackModes.SingleColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new SolidColorBrush((Color)(e.NewValue));
                    }
                }
                if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                {
                    if (WebList[pidx].BackMode == ElementBackModes.GradientColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new LinearGradientBrush(WebList[pidx].GradientColor1, WebList[pidx].GradientColor2, 30);
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(WebList[pidx].BorderColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(WebList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(WebList[pidx].CornerRadius);
                }
                // Padding here uses the same shared path as for text blocks, applied to the web
                // element's Border.
                if (strID == LicenseManager2.DecryptStringAt(9266))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80124) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).Padding = new System.Windows.Thickness(WebList[pidx].BorderPadding);
                }
                // Position acts on the web element's outer container, found under its own prefix.
                if (strID == LicenseManager2.DecryptStringAt(50402))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, WebList[pidx].WebLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(50420))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, WebList[pidx].WebTop);
                }
                if (strID == LicenseManager2.DecryptStringAt(50436))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(50456))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = WebList[pidx].Angle;
                        (oElement as DesignerItem).Angle = WebList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.Flash)
            {
                // Every Flash element edit marks the page as modified, and the Flash branch
                // handles the same set of visual properties as the web branch except the URL.
                mblnPageDataChanged = true;

                // pidx locates the entry in FlashList by the selected ElementID.
                int pidx = FindFlashIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(9214))
                {
                    FlashList[pidx].FlashName = e.NewValue.ToString();
                    string strName = FlashList[pidx].FlashName + LicenseManager2.DecryptStringAt(80336);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                // The Flash Border background is rebuilt from the stored mode. A missing picture
                // file falls back to white.
                if (strID == LicenseManager2.DecryptStringAt(111116))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                    {
                        if (FlashList[pidx].BackMode == ElementBackModes.SingleColor)
                        {
                            (oElement as Border).Background = new SolidColorBrush(FlashList[pidx].BackColor);
                        }
                        if (FlashList[pidx].BackMode == ElementBackModes.GradientColor)
                        {
                            (oElement as Border).Background = new LinearGradientBrush(FlashList[pidx].GradientColor1, FlashList[pidx].GradientColor2, 30);
                        }
                        if (FlashList[pidx].BackMode == ElementBackModes.Picture)
                        {
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + FlashList[pidx].PictureFileName;
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                oBitmapImage.EndInit();
                                (oElement as Border).Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                (oElement as Border).Background = Brushes.White;
                            }
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1018))
                {
                    if (FlashList[pidx].BackMode == ElementBackModes.SingleColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new SolidColorBrush((Color)(e.NewValue));
                    }
                }
                if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                {
                    if (FlashList[pidx].BackMode == ElementBackModes.GradientColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new LinearGradientBrush(FlashList[pidx].GradientColor1, FlashList[pidx].GradientColor2, 30);
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(FlashList[pidx].BorderColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(FlashList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(FlashList[pidx].CornerRadius);
                }
                if (strID == LicenseManager2.DecryptStringAt(9266))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80240) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).Padding = new System.Windows.Thickness(FlashList[pidx].BorderPadding);
                }
                // Flash Left and Top move the outer container found under its own prefix.
                if (strID == LicenseManager2.DecryptStringAt(9296))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80294) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, FlashList[pidx].FlashLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(9318))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80294) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, FlashList[pidx].FlashTop);
                }
                if (strID == LicenseManager2.DecryptStringAt(9338))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80294) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(9362))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80294) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80294) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = FlashList[pidx].Angle;
                        (oElement as DesignerItem).Angle = FlashList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.Gif)
            {
                // Every GIF edit marks the page as modified. This branch has the same styling,
                // position, size and rotation blocks as the Flash branch.
                mblnPageDataChanged = true;

                // pidx locates the entry in GifList by the selected ElementID.
                int pidx = FindGifIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(17164))
                {
                    GifList[pidx].GifName = e.NewValue.ToString();
                    string strName = GifList[pidx].GifName + LicenseManager2.DecryptStringAt(80676);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                if (strID == LicenseManager2.DecryptStringAt(111116))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                    {
                        if (GifList[pidx].BackMode == ElementBackModes.SingleColor)
                        {
                            (oElement as Border).Background = new SolidColorBrush(GifList[pidx].BackColor);
                        }
                        if (GifList[pidx].BackMode == ElementBackModes.GradientColor)
                        {
                            (oElement as Border).Background = new LinearGradientBrush(GifList[pidx].GradientColor1, GifList[pidx].GradientColor2, 30);
                        }
                        if (GifList[pidx].BackMode == ElementBackModes.Picture)
                        {
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + GifList[pidx].PictureFileName;
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                oBitmapImage.EndInit();
                                (oElement as Border).Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                (oElement as Border).Background = Brushes.White;
                            }
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1018))
                {
                    if (GifList[pidx].BackMode == ElementBackModes.SingleColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new SolidColorBrush((Color)(e.NewValue));
                    }
                }
                if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                {
                    if (GifList[pidx].BackMode == ElementBackModes.GradientColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new LinearGradientBrush(GifList[pidx].GradientColor1, GifList[pidx].GradientColor2, 30);
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(GifList[pidx].BorderColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(GifList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(GifList[pidx].CornerRadius);
                }
                if (strID == LicenseManager2.DecryptStringAt(9266))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80596) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).Padding = new System.Windows.Thickness(GifList[pidx].BorderPadding);
                }
                // GIF position changes move the container found under its own prefix, not the
                // Border.
                if (strID == LicenseManager2.DecryptStringAt(17208))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80638) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, GifList[pidx].GifLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(17226))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80638) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, GifList[pidx].GifTop);
                }
                if (strID == LicenseManager2.DecryptStringAt(17242))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80638) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(17262))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80638) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80638) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = GifList[pidx].Angle;
                        (oElement as DesignerItem).Angle = GifList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.MessageBoard)
            {
                // Every message board edit marks the page as modified.
                mblnPageDataChanged = true;

                // pidx locates the entry in MessageBoardList by the selected ElementID.
                int pidx = FindMessageBoardIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(24166))
                {
                    MessageBoardList[pidx].MessageBoardName = e.NewValue.ToString();
                    string strName = MessageBoardList[pidx].MessageBoardName + LicenseManager2.DecryptStringAt(80562);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);
                }
                if (strID == LicenseManager2.DecryptStringAt(111116))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                    {
                        if (MessageBoardList[pidx].BackMode == ElementBackModes.SingleColor)
                        {
                            (oElement as Border).Background = new SolidColorBrush(MessageBoardList[pidx].BackColor);
                        }
                        if (MessageBoardList[pidx].BackMode == ElementBackModes.GradientColor)
                        {
                            (oElement as Border).Background = new LinearGradientBrush(MessageBoardList[pidx].GradientColor1, MessageBoardList[pidx].GradientColor2, 30);
                        }
                        if (MessageBoardList[pidx].BackMode == ElementBackModes.Picture)
                        {
                            string strPictureFileName = App.ResourceFolder + LicenseManager2.DecryptStringAt(59440) + MessageBoardList[pidx].PictureFileName;
                            if (File.Exists(strPictureFileName))
                            {
                                BitmapImage oBitmapImage = new BitmapImage();
                                oBitmapImage.BeginInit();
                                oBitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                                oBitmapImage.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                                oBitmapImage.UriSource = new Uri(strPictureFileName, UriKind.Absolute);
                                oBitmapImage.EndInit();
                                (oElement as Border).Background = new ImageBrush(oBitmapImage);
                            }
                            else
                            {
                                (oElement as Border).Background = Brushes.White;
                            }
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1018))
                {
                    if (MessageBoardList[pidx].BackMode == ElementBackModes.SingleColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new SolidColorBrush((Color)(e.NewValue));
                    }
                }
                if ((strID == LicenseManager2.DecryptStringAt(1040)) || (strID == LicenseManager2.DecryptStringAt(1072)))
                {
                    if (MessageBoardList[pidx].BackMode == ElementBackModes.GradientColor)
                    {
                        string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                        object oElement = this.FindName(strObjName);
                        if (oElement is Border)
                            (oElement as Border).Background = new LinearGradientBrush(MessageBoardList[pidx].GradientColor1, MessageBoardList[pidx].GradientColor2, 30);
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1138))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderBrush = new SolidColorBrush(MessageBoardList[pidx].BorderColor);
                }
                if (strID == LicenseManager2.DecryptStringAt(1164))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).BorderThickness = new System.Windows.Thickness(MessageBoardList[pidx].BorderThickness);
                }
                if (strID == LicenseManager2.DecryptStringAt(1198))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).CornerRadius = new System.Windows.CornerRadius(MessageBoardList[pidx].CornerRadius);
                }
                if (strID == LicenseManager2.DecryptStringAt(9266))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80356) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is Border)
                        (oElement as Border).Padding = new System.Windows.Thickness(MessageBoardList[pidx].BorderPadding);
                }
                // Message board Left and Top act on its outer container found under its own
                // prefix.
                if (strID == LicenseManager2.DecryptStringAt(24230))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80506) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, MessageBoardList[pidx].MessageBoardLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(24266))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80506) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, MessageBoardList[pidx].MessageBoardTop);
                }
                if (strID == LicenseManager2.DecryptStringAt(24300))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80506) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyRightResize(oElement as DesignerItem, dou1, dou2);
                            // CenterTextBlock runs after the resize, so it works on the new width.
                            // It is skipped whenever the resize itself was skipped.
                            CenterTextBlock(ElementList[cmbElement.SelectedIndex].ElementID);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(24338))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80506) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                    {
                        double dou1 = 0, dou2 = 0;
                        if (double.TryParse(e.OldValue.ToString(), out dou1) && double.TryParse(e.NewValue.ToString(), out dou2))
                        {
                            ApplyBottomResize(oElement as DesignerItem, dou1, dou2);
                            // After a height change CenterTextBlock is called in the same way, and
                            // only when both values parsed.
                            CenterTextBlock(ElementList[cmbElement.SelectedIndex].ElementID);
                        }
                    }
                }
                if (strID == LicenseManager2.DecryptStringAt(1928))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(80506) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is DesignerItem)
                    {
                        RotateTransform rt = (oElement as DesignerItem).RenderTransform as RotateTransform;
                        if (rt == null)
                        {
                            rt = new RotateTransform();
                            (oElement as DesignerItem).RenderTransform = rt;
                        }
                        rt.Angle = MessageBoardList[pidx].Angle;
                        (oElement as DesignerItem).Angle = MessageBoardList[pidx].Angle;
                    }
                }
            }
            else if (PageElementsType == ElementTypes.PictureGalleryModule)
            {
                // Every picture gallery module edit marks the page as modified. Module kinds have
                // name and position blocks only here, with no size or rotation.
                mblnPageDataChanged = true;

                // pidx locates the module in PictureGalleryModuleList by the selected ElementID.
                int pidx = FindPictureGalleryModuleIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(20940))
                {
                    PictureGalleryModuleList[pidx].PictureGalleryModuleName = e.NewValue.ToString();
                    string strName = PictureGalleryModuleList[pidx].PictureGalleryModuleName + LicenseManager2.DecryptStringAt(78694);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    // On a rename the module's tile, found under a prefix plus the ElementID, is
                    // redrawn with a fixed string and e.NewValue as arguments. The combo and
                    // caption are refreshed afterwards.
                    DrawTileBackground(LicenseManager2.DecryptStringAt(78566) + ElementList[cmbElement.SelectedIndex].ElementID.ToString(), LicenseManager2.DecryptStringAt(78772), e.NewValue.ToString());

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);

                    // AssignPictureGalleryModuleName receives the module's ID and its stored name
                    // once the list entry holds the new name.
                    AssignPictureGalleryModuleName(PictureGalleryModuleList[pidx].PictureGalleryModuleID, PictureGalleryModuleList[pidx].PictureGalleryModuleName);
                }
                // Four further paths also re-run AssignPictureGalleryModuleName. They take the ID
                // and name from the grid's selected object rather than from the list, and they
                // change no visual directly.
                if ((strID == LicenseManager2.DecryptStringAt(21116)) || (strID == LicenseManager2.DecryptStringAt(21174)) || (strID == LicenseManager2.DecryptStringAt(21146)) || (strID == LicenseManager2.DecryptStringAt(21210)))
                {
                    // The selected object is cast with as, so this block expects the grid to be
                    // showing a PictureGalleryModuleData when the element type is a picture
                    // gallery module.
                    PictureGalleryModuleData poPictureGalleryModuleData = PropertyElement.SelectedObject as PictureGalleryModuleData;
                    AssignPictureGalleryModuleName(poPictureGalleryModuleData.PictureGalleryModuleID, poPictureGalleryModuleData.PictureGalleryModuleName);
                }
                // Module Left and Top move the container found under the module's own prefix.
                if (strID == LicenseManager2.DecryptStringAt(20992))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(78622) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, PictureGalleryModuleList[pidx].PictureGalleryModuleLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(21044))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(78622) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, PictureGalleryModuleList[pidx].PictureGalleryModuleTop);
                }
            }
            else if (PageElementsType == ElementTypes.VideoGalleryModule)
            {
                // Every video gallery module edit marks the page as modified. This branch has the
                // same name, position and extra-path handling as the picture gallery branch.
                mblnPageDataChanged = true;

                int pidx = FindVideoGalleryModuleIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(47746))
                {
                    VideoGalleryModuleList[pidx].VideoGalleryModuleName = e.NewValue.ToString();
                    string strName = VideoGalleryModuleList[pidx].VideoGalleryModuleName + LicenseManager2.DecryptStringAt(78994);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    // On a rename the video gallery tile is redrawn with e.NewValue before the
                    // combo is refreshed.
                    DrawTileBackground(LicenseManager2.DecryptStringAt(78874) + ElementList[cmbElement.SelectedIndex].ElementID.ToString(), LicenseManager2.DecryptStringAt(79068), e.NewValue.ToString());

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);

                    AssignVideoGalleryModuleName(VideoGalleryModuleList[pidx].VideoGalleryModuleID, VideoGalleryModuleList[pidx].VideoGalleryModuleName);
                }
                // These are the same four paths that the picture gallery branch checks. Here they
                // re-run AssignVideoGalleryModuleName with the ID and name of the grid's selected
                // object.
                if ((strID == LicenseManager2.DecryptStringAt(21116)) || (strID == LicenseManager2.DecryptStringAt(21174)) || (strID == LicenseManager2.DecryptStringAt(21146)) || (strID == LicenseManager2.DecryptStringAt(21210)))
                {
                    VideoGalleryModuleData poVideoGalleryModuleData = PropertyElement.SelectedObject as VideoGalleryModuleData;
                    AssignVideoGalleryModuleName(poVideoGalleryModuleData.VideoGalleryModuleID, poVideoGalleryModuleData.VideoGalleryModuleName);
                }
                if (strID == LicenseManager2.DecryptStringAt(47794))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(78926) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, VideoGalleryModuleList[pidx].VideoGalleryModuleLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(47842))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(78926) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, VideoGalleryModuleList[pidx].VideoGalleryModuleTop);
                }
            }
            else if (PageElementsType == ElementTypes.WebModule)
            {
                // Every web module edit marks the page as modified.
                mblnPageDataChanged = true;

                int pidx = FindWebModuleIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(53948))
                {
                    WebModuleList[pidx].WebModuleName = e.NewValue.ToString();
                    string strName = WebModuleList[pidx].WebModuleName + LicenseManager2.DecryptStringAt(79220);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    // On a rename the web module's tile is redrawn with the new name, in the same
                    // order as for the gallery modules.
                    DrawTileBackground(LicenseManager2.DecryptStringAt(79136) + ElementList[cmbElement.SelectedIndex].ElementID.ToString(), LicenseManager2.DecryptStringAt(79290), e.NewValue.ToString());

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);

                    AssignWebModuleName(WebModuleList[pidx].WebModuleID, WebModuleList[pidx].WebModuleName);
                }
                // Seven paths re-run AssignWebModuleName. None of them changes a canvas visual
                // directly.
                if ((strID == LicenseManager2.DecryptStringAt(54036)) || (strID == LicenseManager2.DecryptStringAt(54064)) || (strID == LicenseManager2.DecryptStringAt(54096)) || (strID == LicenseManager2.DecryptStringAt(54134)) || (strID == LicenseManager2.DecryptStringAt(54204)) || (strID == LicenseManager2.DecryptStringAt(54168)) || (strID == LicenseManager2.DecryptStringAt(54244)))
                {
                    // The ID and name come from the WebModuleData that the grid is editing, not
                    // from WebModuleList[pidx].
                    WebModuleData oWebModuleData = PropertyElement.SelectedObject as WebModuleData;
                    AssignWebModuleName(oWebModuleData.WebModuleID, oWebModuleData.WebModuleName);
                }
                // Web module position acts on the container found under its own prefix, with
                // values taken from WebModuleList.
                if (strID == LicenseManager2.DecryptStringAt(53978))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, WebModuleList[pidx].WebModuleLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(54008))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79170) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, WebModuleList[pidx].WebModuleTop);
                }
            }
            else if (PageElementsType == ElementTypes.MessageBoardModule)
            {
                // Every message board module edit marks the page as modified.
                mblnPageDataChanged = true;

                int pidx = FindMessageBoardModuleIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                if (strID == LicenseManager2.DecryptStringAt(31504))
                {
                    MessageBoardModuleList[pidx].MessageBoardModuleName = e.NewValue.ToString();
                    string strName = MessageBoardModuleList[pidx].MessageBoardModuleName + LicenseManager2.DecryptStringAt(79474);
                    ElementList[cmbElement.SelectedIndex].ElementItemString = strName;

                    // A rename redraws the message board module's tile with e.NewValue before the
                    // combo refresh, the caption update and AssignMessageBoardModuleName.
                    DrawTileBackground(LicenseManager2.DecryptStringAt(79354) + ElementList[cmbElement.SelectedIndex].ElementID.ToString(), LicenseManager2.DecryptStringAt(79546), e.NewValue.ToString());

                    cmbElement.RefreshData();

                    panProperty.Caption = LicenseManager2.DecryptStringAt(105826) + GetElementName(cmbElement.SelectedIndex);

                    AssignMessageBoardModuleName(MessageBoardModuleList[pidx].MessageBoardModuleID, MessageBoardModuleList[pidx].MessageBoardModuleName);
                }
                // Five paths re-run AssignMessageBoardModuleName with the ID and name of the
                // MessageBoardModuleData that the grid is editing.
                if ((strID == LicenseManager2.DecryptStringAt(31646)) || (strID == LicenseManager2.DecryptStringAt(31674)) || (strID == LicenseManager2.DecryptStringAt(31702)) || (strID == LicenseManager2.DecryptStringAt(31732)) || (strID == LicenseManager2.DecryptStringAt(31760)))
                {
                    MessageBoardModuleData poMessageBoardModuleData = PropertyElement.SelectedObject as MessageBoardModuleData;
                    AssignMessageBoardModuleName(poMessageBoardModuleData.MessageBoardModuleID, poMessageBoardModuleData.MessageBoardModuleName);
                }
                // Left and Top of the message board module move its outer container. This is the
                // last position pair the handler deals with.
                if (strID == LicenseManager2.DecryptStringAt(31552))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79406) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetLeft(oElement as ContentControl, MessageBoardModuleList[pidx].MessageBoardModuleLeft);
                }
                if (strID == LicenseManager2.DecryptStringAt(31600))
                {
                    string strObjName = LicenseManager2.DecryptStringAt(79406) + ElementList[cmbElement.SelectedIndex].ElementID.ToString();
                    object oElement = this.FindName(strObjName);
                    if (oElement is ContentControl)
                        System.Windows.Controls.Canvas.SetTop(oElement as ContentControl, MessageBoardModuleList[pidx].MessageBoardModuleTop);
                }
            }
        }
    }
}
