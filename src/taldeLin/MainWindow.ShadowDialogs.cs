/*
 * Opens the shadow settings dialog for the element currently selected in cmbElement, then
 * refreshes the text of the editor that was clicked. Each click handler pairs its element kind
 * with a lookup (a FindXxxIndex call into the matching XxxList) and a shadow target, border or
 * text, and passes both to ShowShadowSettings. That method builds a frmShadowSetting, tags it with
 * the element kind, ID and target, copies the stored shadow values into its controls and shows it
 * modally. Because ShowDialog blocks, each handler reads the enabled string back only after the
 * dialog has closed.
 */
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using System.Drawing;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Handles a click on the button text-shadow editor. cmbElement.SelectedIndex must point at
        /// a valid ElementList entry. The selected ID is passed to FindButtonIndex and the result
        /// indexes ButtonList, so this handler relies on the selection being a button.
        /// </summary>
        private void ButtonTextShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "TextShadow");
            // This runs only after the modal dialog has closed, so the enabled string read here is
            // whatever ButtonList holds at that point, not the value from before the click.
            int intButtonIndex = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = ButtonList[intButtonIndex].TextShadowEnabledString;
        }



        /// <summary>
        /// Same sequence as the button handler: the dialog is shown first, then the picture's
        /// border-shadow enabled string is read back through PictureList.
        /// </summary>
        private void PictureBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int intPictureIndex = FindPictureIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = PictureList[intPictureIndex].BorderShadowEnabledString;
        }



        /// <summary>
        /// Text blocks have two handlers. This one targets the border shadow, and the next one
        /// targets the text shadow of the same element.
        /// </summary>
        private void TextBlockBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            // The ID is looked up again after the dialog, so TextBlockList must still contain this
            // element when the dialog closes.
            int intTextBlockIndex = FindTextBlockIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = TextBlockList[intTextBlockIndex].BorderShadowEnabledString;
        }



        /// <summary>
        /// Passes "TextShadow", so ShowShadowSettings fills the dialog from the TextShadow*
        /// properties, and the enabled string shown is the text-shadow one.
        /// </summary>
        private void TextBlockTextShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "TextShadow");
            int intTextBlockIndex = FindTextBlockIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = TextBlockList[intTextBlockIndex].TextShadowEnabledString;
        }



        /// <summary>
        /// Video, web, flash, gif and message board elements have only a border shadow, so each of
        /// their handlers passes "BorderShadow" and reads BorderShadowEnabledString from its own
        /// list.
        /// </summary>
        private void VideoBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int intVideoIndex = FindVideoIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = VideoList[intVideoIndex].BorderShadowEnabledString;
        }



        private void WebBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int intWebIndex = FindWebIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = WebList[intWebIndex].BorderShadowEnabledString;
        }


        private void FlashBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int intFlashIndex = FindFlashIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = FlashList[intFlashIndex].BorderShadowEnabledString;
        }

        private void GifBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int intGifIndex = FindGifIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = GifList[intGifIndex].BorderShadowEnabledString;
        }


        private void MessageBoardBorderShadowClick(object sender, RoutedEventArgs e)
        {
            //獲取當前被選中的元素
            ShowShadowSettings(ElementList[cmbElement.SelectedIndex].ElementType, ElementList[cmbElement.SelectedIndex].ElementID, "BorderShadow");
            int intMessageBoardIndex = FindMessageBoardIndex(ElementList[cmbElement.SelectedIndex].ElementID);
            (sender as TextEdit).Text = MessageBoardList[intMessageBoardIndex].BorderShadowEnabledString;
        }


        /// <summary>
        /// et picks which list is read, intElementID picks the entry within it, and strDst picks
        /// which property set fills the controls. strDst is compared exactly, case included,
        /// against "BorderShadow" and "TextShadow".
        /// </summary>
        private void ShowShadowSettings(ElementTypes et, int intElementID, string strDst)
        {
            // A new dialog is created on every call, so no values carry over from a previous
            // opening except those stored in the element lists.
            frmShadowSetting sFrm = new frmShadowSetting();
            // Setting Owner ties the dialog to this window, so it stays in front of the main
            // window while it is open.
            sFrm.Owner = this;
            // These three fields tell the dialog which element and which shadow it is editing.
            // They are set before ShowDialog, so they are already in place while the dialog runs.
            sFrm.ElementKind = et;
            sFrm.intElementID = intElementID;
            sFrm.strDst = strDst;

            // The type checks are separate ifs, but et can match only one of them, so at most one
            // block fills the controls. When no branch matches, such as a picture with
            // "TextShadow" or an unrecognized strDst, the controls keep their initial values.
            if (et == ElementTypes.Button)
            {
                // The index is found once and then reused for every property read in this block.
                int intButtonIndex = FindButtonIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    // The enabled flag goes to the check box, the four numeric values go to the
                    // spin editors through EditValue, and the colour goes to the colour picker.
                    sFrm.chkShadowEnabled.IsChecked = ButtonList[intButtonIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = ButtonList[intButtonIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = ButtonList[intButtonIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = ButtonList[intButtonIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = ButtonList[intButtonIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = ButtonList[intButtonIndex].BorderShadowColor;
                }
                if (strDst == "TextShadow")
                {
                    // Example: for a Button with strDst "TextShadow", the border block above is
                    // skipped and the controls are filled from the TextShadow* properties instead.
                    sFrm.chkShadowEnabled.IsChecked = ButtonList[intButtonIndex].TextShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = ButtonList[intButtonIndex].TextShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = ButtonList[intButtonIndex].TextShadowDepth;
                    sFrm.sptShadowDirection.EditValue = ButtonList[intButtonIndex].TextShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = ButtonList[intButtonIndex].TextShadowOpacity;
                    sFrm.pupShadowColor.Color = ButtonList[intButtonIndex].TextShadowColor;
                }
            }

            // Picture, video, web, flash, gif and message board branches test only for
            // "BorderShadow"; text shadow is read only for buttons and text blocks.
            if (et == ElementTypes.Picture)
            {
                int intPictureIndex = FindPictureIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = PictureList[intPictureIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = PictureList[intPictureIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = PictureList[intPictureIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = PictureList[intPictureIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = PictureList[intPictureIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = PictureList[intPictureIndex].BorderShadowColor;
                }
            }

            // Text blocks, like buttons, have both a border shadow and a text shadow, and strDst
            // alone decides which one is loaded.
            if (et == ElementTypes.TextBlock)
            {
                int intTextBlockIndex = FindTextBlockIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = TextBlockList[intTextBlockIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = TextBlockList[intTextBlockIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = TextBlockList[intTextBlockIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = TextBlockList[intTextBlockIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = TextBlockList[intTextBlockIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = TextBlockList[intTextBlockIndex].BorderShadowColor;
                }
                if (strDst == "TextShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = TextBlockList[intTextBlockIndex].TextShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = TextBlockList[intTextBlockIndex].TextShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = TextBlockList[intTextBlockIndex].TextShadowDepth;
                    sFrm.sptShadowDirection.EditValue = TextBlockList[intTextBlockIndex].TextShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = TextBlockList[intTextBlockIndex].TextShadowOpacity;
                    sFrm.pupShadowColor.Color = TextBlockList[intTextBlockIndex].TextShadowColor;
                }
            }

            if (et == ElementTypes.Video)
            {
                int intVideoIndex = FindVideoIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = VideoList[intVideoIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = VideoList[intVideoIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = VideoList[intVideoIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = VideoList[intVideoIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = VideoList[intVideoIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = VideoList[intVideoIndex].BorderShadowColor;
                }
            }

            if (et == ElementTypes.Web)
            {
                int intWebIndex = FindWebIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = WebList[intWebIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = WebList[intWebIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = WebList[intWebIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = WebList[intWebIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = WebList[intWebIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = WebList[intWebIndex].BorderShadowColor;
                }
            }

            if (et == ElementTypes.Flash)
            {
                int intFlashIndex = FindFlashIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = FlashList[intFlashIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = FlashList[intFlashIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = FlashList[intFlashIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = FlashList[intFlashIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = FlashList[intFlashIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = FlashList[intFlashIndex].BorderShadowColor;
                }
            }

            if (et == ElementTypes.Gif)
            {
                int intGifIndex = FindGifIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = GifList[intGifIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = GifList[intGifIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = GifList[intGifIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = GifList[intGifIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = GifList[intGifIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = GifList[intGifIndex].BorderShadowColor;
                }
            }

            if (et == ElementTypes.MessageBoard)
            {
                int intMessageBoardIndex = FindMessageBoardIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    sFrm.chkShadowEnabled.IsChecked = MessageBoardList[intMessageBoardIndex].BorderShadowEnabled;
                    sFrm.sptShadowBlurRadius.EditValue = MessageBoardList[intMessageBoardIndex].BorderShadowBlurRadius;
                    sFrm.sptShadowDepth.EditValue = MessageBoardList[intMessageBoardIndex].BorderShadowDepth;
                    sFrm.sptShadowDirection.EditValue = MessageBoardList[intMessageBoardIndex].BorderShadowDirection;
                    sFrm.sptShadowOpacity.EditValue = MessageBoardList[intMessageBoardIndex].BorderShadowOpacity;
                    sFrm.pupShadowColor.Color = MessageBoardList[intMessageBoardIndex].BorderShadowColor;
                }
            }

            // ShowDialog blocks until the dialog closes, which is why the click handlers can read
            // the enabled string as soon as this method returns. The dialog's result is not
            // checked here.
            sFrm.ShowDialog();
        }
    }
}
