/*
 * Handles the main window's designer events: it resizes rotated items on the canvas, checks
 * property grid edits, runs the folder and page tree menu actions, changes element stacking order
 * and marks an element for copying. The selected element is always
 * `ElementList[cmbElement.SelectedIndex]`, so the combo box and the list must stay index-aligned.
 * The z-order handlers treat orders 1 through `ElementList.Count - 1` as the usable range. They
 * walk the list from index 1 and call `UpdateElementZOrder` for each element they change.
 * Page-level edits set `mblnPageDataChanged`, while moving a page between folders sets
 * `mblnProjectDataChanged`.
 */
#region Using Directives
using System;
using System.Drawing.Printing;
using System.IO;
using System.Security.Cryptography;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

using System.Media;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.PropertyGrid;

using System.Runtime.CompilerServices;
using System.Linq.Expressions;
using Microsoft.Win32;
using System.Net.Cache;

using System.Data.SQLite;
using System.Management;
using CefSharp;
using CefSharp.Wpf;



#endregion

namespace taldeLin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {

        //drag & drop
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        internal void ApplyRightResize(DesignerItem designerItem, double OriginalLeft, double change)
        {

            // Grows or shrinks the item's width by `change - OriginalLeft`. It also shifts Top and
            // Left so the item stays in place after rotation about `RenderTransformOrigin`; for an
            // unrotated item only the width changes.
            Point transformOrigin = designerItem.RenderTransformOrigin;
            double angle;

            // Only a plain `RotateTransform` supplies an angle; any other transform, or none,
            // counts as 0 degrees. The angle is converted to radians for `Math.Sin` and
            // `Math.Cos`.
            if (designerItem.RenderTransform is RotateTransform)
            {
                angle = (designerItem.RenderTransform as RotateTransform).Angle * Math.PI / 180;
            }
            else
            {
                angle = 0;
            }

            double ra = change - OriginalLeft;

            // Example with an angle of 90 degrees, origin X of 0.5 and a 10 px increase: Top +=
            // 10·1 − 0.5·10·1 = 5, and Left += −10·0.5·(1 − 0) = −5. At 0 degrees both shifts are
            // zero.
            Canvas.SetTop(designerItem, Canvas.GetTop(designerItem) + ra * Math.Sin(angle) - transformOrigin.X * ra * Math.Sin(angle));
            Canvas.SetLeft(designerItem, Canvas.GetLeft(designerItem) + -ra * transformOrigin.X * (1 - Math.Cos(angle)));

            // A negative delta narrows the item. Nothing here keeps Width above zero.
            designerItem.Width += ra;

        }

        /// <summary>
        /// The vertical version of the right resize. It changes Height by `change - OriginalTop`
        /// and offsets Top and Left using the origin's Y and the negated rotation angle.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        
        internal void ApplyBottomResize(DesignerItem designerItem, double OriginalTop, double change)
        {
            Point transformOrigin = designerItem.RenderTransformOrigin;
            double angle;

            if (designerItem.RenderTransform is RotateTransform)
            {
                angle = (designerItem.RenderTransform as RotateTransform).Angle * Math.PI / 180;
            }
            else
            {
                angle = 0;
            }

            double rd = change - OriginalTop;

            // Example with an angle of 90 degrees, origin Y of 0.5 and a 10 px increase: Top −=
            // 0.5·10·(1 − 0) = 5, and Left += 10·0.5·sin(−90°) = −5. At 0 degrees Top and Left are
            // unchanged.
            Canvas.SetTop(designerItem, Canvas.GetTop(designerItem) - transformOrigin.Y * rd * (1 - Math.Cos(-angle)));
            Canvas.SetLeft(designerItem, Canvas.GetLeft(designerItem) + rd * transformOrigin.Y * Math.Sin(-angle));

            designerItem.Height += rd;

        }

        /// <summary>
        /// Runs before the property grid commits an edit, and sets `e.Cancel` to keep the old
        /// value. For each element type it guards one required text property against null or
        /// whitespace-only input. A button's ButtonWidth must also parse as a positive number.
        /// Other properties, and edits for element types not listed here, pass through unchanged.
        /// </summary>
        private void ValidateCellValueChanging(object sender, DevExpress.Xpf.PropertyGrid.CellValueChangingEventArgs e)
        {

            // With nothing selected there is no element type to check against, so the edit is
            // allowed.
            if (cmbElement.SelectedIndex < 0)
            {
                return;
            }

            string strPropertyName = e.Row.Path;
            // The combo index is also the `ElementList` index.
            ElementTypes etType = ElementList[cmbElement.SelectedIndex].ElementType;

            #region set data
            // Only one of these type blocks can match, because `etType` holds a single value. For
            // example, a folder whose name is set to "   " trims to length 0 and is rejected.
            if (etType == ElementTypes.Folder)
            {
                if (strPropertyName == "FolderName")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }               
            }
            if (etType == ElementTypes.Page)
            {
                // For pages, the guarded property is the name returned by
                // `DecryptStringAt(71630)`. It is compared the same way as the literal names in
                // the other blocks.
                if (strPropertyName == Localization.LicenseManager2.DecryptStringAt(71630))
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.Button)
            {
                if (strPropertyName == "Text")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
                // A width edit is rejected when it is null, cannot be parsed, or is zero or less.
                // For example, "abc" and "0" are cancelled, while "12.5" is kept. Parsing follows
                // the current culture.
                if (strPropertyName == "ButtonWidth")
                {
                    double dblValue = 0;
                    if (e.NewValue != null && double.TryParse(e.NewValue.ToString(), out dblValue))
                    {

                        if (dblValue <= 0)
                        {
                            e.Cancel = true;
                        }

                    }
                    else
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.Picture)
            {
                if (strPropertyName == "PictureFileName")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.TextBlock)
            {
                if (strPropertyName == "TextBlockName")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.Video)
            {
                // The Video and Flash blocks also get their property names from `DecryptStringAt`,
                // using the indexes 15890 and 9236.
                if (strPropertyName == Localization.LicenseManager2.DecryptStringAt(15890))
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.Web)
            {
                
                if (strPropertyName == "URL")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.Flash)
            {

                if (strPropertyName == Localization.LicenseManager2.DecryptStringAt(9236))
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.Gif)
            {

                if (strPropertyName == "GifFileName")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.MessageBoard)
            {
                if (strPropertyName == "MessageBoardID")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.PictureGalleryModule)
            {

                if (strPropertyName == "BannerModuleID")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.VideoGalleryModule)
            {

                if (strPropertyName == "VideoModuleID")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.WebModule)
            {

                if (strPropertyName == "WebModuleID")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            if (etType == ElementTypes.MessageBoardModule)
            {
                if (strPropertyName == "MessageBoardModuleID")
                {

                    if (e.NewValue == null)
                    {
                        e.Cancel = true;
                    }
                    else if (e.NewValue.ToString().Trim().Length == 0)
                    {
                        e.Cancel = true;
                    }
                }
            }
            #endregion

        }

        /// <summary>
        /// Opens the rename dialog as a modal child of this window, prefilled with the name of the
        /// tree node that is currently selected.
        /// </summary>
        private void RenameFolderPage(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {


            DataClass.FolderPageData aItem = treePage.SelectedItem as DataClass.FolderPageData;


            frmRenameFolderPage odlg = new frmRenameFolderPage();

            odlg.Owner = this;
            odlg.DoSetName(aItem.FolderPageName);
            odlg.ShowDialog();

        }

        /// <summary>
        /// Adjusts the context menu of the folder and page tree just before it shows, based on the
        /// type of the selected node.
        /// </summary>
        private void UpdateFolderPageMenu(object sender, GridMenuEventArgs e)
        {

            if (treePage.SelectedItem == null)
            {
                return;
            }

            DataClass.FolderPageData aItem = treePage.SelectedItem as DataClass.FolderPageData;

            // The project root gets no folder or page menu. The event is marked handled and the menu
            // items are left alone.
            if (aItem.FolderPageType == FolderPageTypes.Project)
            {
                e.Handled = true;
                return;
            }
            // Folders cannot be moved into another folder or cloned, so those two items are
            // hidden; for pages both are shown again. The visibility is reset on every opening
            // because the same menu items are shared by all nodes.
            if (aItem.FolderPageType == FolderPageTypes.Folder)
            {

                bFolderPageMoveToFolder.IsVisible = false;
                bFolderPageClone.IsVisible = false;

            }
            else
            {
                bFolderPageMoveToFolder.IsVisible = true;
                bFolderPageClone.IsVisible = true;
            }


        }

        /// <summary>
        /// Only opens the folder picker. The move itself happens in `DoMovePageToFolder`, which
        /// acts on whatever tree node is selected when it is called.
        /// </summary>
        private void ShowMovePageToFolder(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            frmMovePageToFolder oDialog = new frmMovePageToFolder();
            oDialog.Owner = this;
            oDialog.ShowDialog();

        }

        /// <summary>
        /// Reparents the selected tree node under the folder with the given ID.
        /// </summary>
        public void DoMovePageToFolder(string strFolderID)
        {

            DataClass.FolderPageData aItem = treePage.SelectedItem as DataClass.FolderPageData;

            // Choosing the node's current folder does nothing, so the project is not marked as
            // changed.
            if (aItem.ParentID == strFolderID)
            {
                return;
            }

            aItem.ParentID = strFolderID;

            // The tree is refreshed so the node appears under its new parent. The project-level
            // flag is set because folder membership is project data, not page data.
            treePage.RefreshData();
            mblnProjectDataChanged = true;

        }

        /// <summary>
        /// A click on the bare page canvas selects the first element of type Page, which makes the
        /// property grid show page settings. If the list has no Page element, the selection stays
        /// as it was.
        /// </summary>
        private void cvPage_MouseDown(object sender, MouseButtonEventArgs e)
        {

            //select the page element if the mouse down on the empty page
            int i;
            for (i = 0; i < ElementList.Count; i++)
                if (ElementList[i].ElementType == ElementTypes.Page)
                {
                    cmbElement.SelectedIndex = i;
                    break;
                }

            // The video flag is cleared whether or not a Page element was found.
            oMyDataBinding.ElementIsVideo = false;

        }

        /// <summary>
        /// Moves the selected element to the top order, `Count - 1`, and moves every element that
        /// was above it down by one. Example with orders 1 to 4: selecting order 2 gives it 4, and
        /// the former 3 and 4 become 2 and 3.
        /// </summary>
        private void BringToFront(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            if (cmbElement.SelectedItem == null)
            {
                return;
            }

            int nMaxZOrder = ElementList.Count - 1;
            int i = cmbElement.SelectedIndex;
            int nOriginalZOrder = ElementList[i].ElementZOrder;
            if (nOriginalZOrder == nMaxZOrder)
            {
                System.Windows.MessageBox.Show(taldeLin.Resources.MainWindowResource.cannot_move_this_element, App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // The loop starts at index 1, so the element at index 0 is never renumbered.
            // Comparisons use the saved `nOriginalZOrder`, and each index is visited once, so an
            // element renumbered during the loop is not matched again.
            for (i = 1; i < ElementList.Count; i++)
            {
                if (ElementList[i].ElementZOrder == nOriginalZOrder)
                {
                    ElementList[i].ElementZOrder = nMaxZOrder;
                    UpdateElementZOrder(i);

                }
                else if (ElementList[i].ElementZOrder > nOriginalZOrder)
                {

                    ElementList[i].ElementZOrder--;
                    UpdateElementZOrder(i);
                }

            }

            mblnPageDataChanged = true;

        }

        /// <summary>
        /// Swaps the selected element's order with the element exactly one step above it. Example:
        /// the selected element at 2 becomes 3, and the element at 3 becomes 2.
        /// </summary>
        private void MoveElementForward(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            if (cmbElement.SelectedItem == null)
            {
                return;
            }

            int nMaxZOrder = ElementList.Count - 1;
            int i = cmbElement.SelectedIndex;
            int nOriginalZOrder = ElementList[i].ElementZOrder;
            if (nOriginalZOrder == nMaxZOrder)
            {
                System.Windows.MessageBox.Show(taldeLin.Resources.MainWindowResource.cannot_move_this_element, App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            // Either element of the pair may come first in the list. The second check is against
            // `nOriginalZOrder + 1`, and the selected element has already been renumbered from the
            // original value, so both orders end up swapped.
            for (i = 1; i < ElementList.Count; i++)
            {

                if (ElementList[i].ElementZOrder == nOriginalZOrder)
                {
                    ElementList[i].ElementZOrder++;

                    UpdateElementZOrder(i);

                }
                else if (ElementList[i].ElementZOrder == (nOriginalZOrder + 1))
                {

                    ElementList[i].ElementZOrder--;

                    UpdateElementZOrder(i);
                }

            }

            mblnPageDataChanged = true;

        }

        /// <summary>
        /// Despite its name, this swaps the selected element with the one exactly one step below
        /// it, and refuses at order 1. Example: the selected element at 3 becomes 2, and the
        /// element at 2 becomes 3.
        /// </summary>
        private void SendToBack(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            if (cmbElement.SelectedItem == null)
            {
                return;
            }

            int nMinZOrder = 1;
            int i = cmbElement.SelectedIndex;
            int nOriginalZOrder = ElementList[i].ElementZOrder;
            if (nOriginalZOrder == nMinZOrder)
            {
                System.Windows.MessageBox.Show(taldeLin.Resources.MainWindowResource.cannot_move_this_element_2, App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }


            // As in the forward swap, both matches use the saved original order, so visiting the
            // two elements in either list order gives the same result.
            for (i = 1; i < ElementList.Count; i++)
            {
                if (ElementList[i].ElementZOrder == nOriginalZOrder)
                {
                    ElementList[i].ElementZOrder--;

                    UpdateElementZOrder(i);

                }
                else if (ElementList[i].ElementZOrder == (nOriginalZOrder - 1))
                {

                    ElementList[i].ElementZOrder++;

                    UpdateElementZOrder(i);
                }

            }

            mblnPageDataChanged = true;

        }

        /// <summary>
        /// Despite its name, this sends the selected element all the way down to order 1. Every
        /// element that was below it moves up by one. Example with orders 1 to 4: selecting 3 gives
        /// it 1, and the former 1 and 2 become 2 and 3.
        /// </summary>
        private void SendBackward(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            if (cmbElement.SelectedItem == null)
            {
                return;
            }

            int nMinZOrder = 1;
            int i = cmbElement.SelectedIndex;
            int nOriginalZOrder = ElementList[i].ElementZOrder;
            if (nOriginalZOrder == nMinZOrder)
            {
                System.Windows.MessageBox.Show(taldeLin.Resources.MainWindowResource.cannot_move_this_element_2, App.Title, MessageBoxButton.OK, MessageBoxImage.Asterisk);
                return;
            }

            for (i = 1; i < ElementList.Count; i++)
            {

                // The element that lands on 1 is not revisited, because each index is checked only
                // once against the saved original order.
                if (ElementList[i].ElementZOrder == nOriginalZOrder)
                {
                    ElementList[i].ElementZOrder = nMinZOrder;
                    UpdateElementZOrder(i);

                }
                else if (ElementList[i].ElementZOrder < nOriginalZOrder)
                {

                    ElementList[i].ElementZOrder++;
                    UpdateElementZOrder(i);

                }

            }

            mblnPageDataChanged = true;

        }

        /// <summary>
        /// Records only where the element comes from (the current page), its type and its ID. No
        /// element data is copied here, so a later paste has to find the element again from these
        /// values.
        /// </summary>
        private void CopyElement(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {

            // There is no check for a selection here; a `SelectedIndex` of −1 would make
            // `ElementList[nElement]` throw.
            int nElement = cmbElement.SelectedIndex;

            clipboardState.SetZOrder(currentPage.PageID); //copy from this page
            clipboardState.ElementType = ElementList[nElement].ElementType;
            clipboardState.ElementID = ElementList[nElement].ElementID;
            // Setting this flag on the binding object tells the bound UI that there is now
            // something to paste.
            oMyDataBinding.IsClipboardHasData = true; 

        }

    }
}
