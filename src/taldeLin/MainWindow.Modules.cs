/*
 * Helpers on the main window draw an explanatory tile onto a named Border, and set up four kinds
 * of composite module: picture gallery, video gallery, web page and message board. Each Add…Module
 * method asks for confirmation. It then places the module's content element to the right of the
 * last module record and lays out a row of command buttons beneath it. It writes the new element
 * and button IDs back into that last module record. IsModuleButton and CountButtonReferences
 * search those stored button IDs across all four module lists. The remaining handlers and loaders
 * refresh video metadata, restart looping videos, read RTF message-board files and reapply stored
 * Z-order for the current page.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Data.SqlClient;
using System.Data.SQLite;
using System.ComponentModel;
using System.IO;
using System.Threading;
using DevExpress.Xpf.Core;
using Microsoft.Win32;
using DevExpress.Xpf.Docking;

//加這2個Dll
using CefSharp;
using CefSharp.Wpf;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 程序/函式定義
        
        /// <summary>
        /// 在Button及ContentControl 上方顯示相關說明資訊
        /// </summary>
        /// <param name="ContainerName">要顯示相關說明資訊的Border</param>
        /// <param name="TitleString">相關說明資訊的標題</param>
        /// <param name="BodyString">相關說明資訊的內容文字</param>
        private void DrawTileBackground(string ContainerName, string TitleString, string BodyString)
        {
            // FindName searches the window's name scope, so any name that is absent or belongs to
            // something other than a Border leaves the method doing nothing.
            var UserControlContainer = this.FindName(ContainerName);
            if (UserControlContainer is Border)
            {
                var Container = UserControlContainer as Border;
                // Everything is drawn into a DrawingVisual and then frozen into a DrawingImage, so
                // the tile becomes a static background image rather than live child controls.
                var drawingVisual = new DrawingVisual();
                using (var drawingContext = drawingVisual.RenderOpen())
                {
                    // The 298 by 148 white rectangle sets the tile's extent, and the later
                    // coordinates all fall inside it.
                    drawingContext.DrawRectangle(new SolidColorBrush(Color.FromRgb(255, 255, 255)), new Pen(), new Rect(0, 0, 298, 148));
                    // The icon URI is built by appending a fixed path to the configured service
                    // provider site, so the icon depends on that site being reachable.
                    var bmp = new BitmapImage(new Uri(taldeLinFile.DefaultValue.ServiceProviderSite + "/Service/ClassIcon"));
                    drawingContext.DrawImage(bmp, new Rect(2, 2, 24, 24));

                    // The title sits at x 32 so it clears the 24-pixel icon drawn at x 2, and it
                    // shares its typeface and size 12 with WrapTextToWidth so measured and drawn
                    // widths agree.
                    FormattedText TitleFormattedText = new FormattedText(TitleString, System.Threading.Thread.CurrentThread.CurrentCulture, FlowDirection.LeftToRight, new Typeface("微軟正黑體 "), 12, System.Windows.Media.Brushes.Black);
                    TitleFormattedText.SetFontWeight(FontWeights.Bold);
                    drawingContext.DrawText(TitleFormattedText, new System.Windows.Point(32, 8));

                    // The body is pre-wrapped to 290 wide and drawn from x 4, so a full line ends
                    // near x 294, within the 298-wide tile.
                    TitleFormattedText = new FormattedText(WrapTextToWidth(BodyString, 290), System.Threading.Thread.CurrentThread.CurrentCulture, FlowDirection.LeftToRight, new Typeface("微軟正黑體 "), 12, System.Windows.Media.Brushes.Black);
                    drawingContext.DrawText(TitleFormattedText, new System.Windows.Point(4, 36));

                    // The footer band runs from y 128 to 148, which is the bottom edge of the
                    // tile, and it is drawn after the body so it covers any body text that runs
                    // that low.
                    drawingContext.DrawRectangle(System.Windows.Media.Brushes.DarkRed, new Pen(System.Windows.Media.Brushes.DarkRed, 0), new Rect(0, 128, 298, 20));
                    FormattedText BottomFormattedText = new FormattedText("idContentEditor的物件內容專屬編輯區", System.Threading.Thread.CurrentThread.CurrentCulture, FlowDirection.LeftToRight, new Typeface("微軟正黑體 "), 12, System.Windows.Media.Brushes.Yellow);
                    // The footer text is centred in 292 pixels. For example, a caption 200 wide
                    // starts at (292 - 200) / 2 = 46.
                    drawingContext.DrawText(BottomFormattedText, new System.Windows.Point((292 - BottomFormattedText.Width) / 2, 131));
                }
                // The drawing is only assigned after the using block closes the DrawingContext,
                // because the drawing is not complete until the context is closed.
                Container.Background = new ImageBrush(new DrawingImage(drawingVisual.Drawing));
            }
        }
        /// <summary>
        /// 將Body文字依指定的寬度換行
        /// </summary>
        /// <param name="FullLine">要換行的完整句子或文字</param>
        /// <param name="MaxLineWidth">每行的最大寬度</param>
        /// <returns></returns>
        private string WrapTextToWidth(string FullLine, double MaxLineWidth)
        {
            // The result collects finished lines each ending in "\r\n", while FullLine shrinks to
            // the text not yet placed.
            string result = "";
            // Set once the remaining text fits entirely on one line, which ends the outer loop.
            bool FullLineFlag = false;
            do
            {
                // Each pass measures ever longer prefixes, one character at a time, with the same
                // typeface and size used for drawing.
                for (int i = 0; i < FullLine.Length; i++)
                {
                    FormattedText f = new FormattedText(FullLine.Substring(0, i + 1), System.Threading.Thread.CurrentThread.CurrentCulture, FlowDirection.LeftToRight, new Typeface("微軟正黑體 "), 12, System.Windows.Media.Brushes.Black);
                    // The first prefix that overflows marks the break. If 20 characters fit and 21
                    // do not, i is 20, so the first 20 characters become a line and the text from
                    // index 20 onward is carried into the next pass.
                    if (f.Width > MaxLineWidth)
                    {
                        result = result + FullLine.Substring(0, i) + "\r\n";
                        FullLine = FullLine.Substring(i, FullLine.Length - i);
                        break;
                    }
                    else if (i == FullLine.Length - 1)
                    {
                        // The whole remainder fits, so it is left in FullLine and appended after
                        // the loop without a trailing line break.
                        FullLineFlag = true;
                        break;
                    }
                }
            } while (!FullLineFlag && FullLine.Length > 0);
            if (FullLine.Length > 0)
            {
                result += FullLine;
            }
            return result;
        }
        /// <summary>
        /// 取得識別碼存在於模組Button中
        /// </summary>
        /// <param name="id">要查閱的按鈕ID</param>
        /// <returns></returns>
        private bool IsModuleButton(int id)
        {
            // Returns on the first module in any list whose stored button ID equals id; the lists
            // are checked in order picture, video, web, message board.
            for (int i = 0; i < PictureGalleryModuleList.Count; i++)
            {
                // A picture gallery module owns four navigation buttons: first, previous, next and
                // last.
                if (PictureGalleryModuleList[i].FirstButtonID == id || PictureGalleryModuleList[i].PreviousButtonID == id ||
                    PictureGalleryModuleList[i].NextButtonID == id || PictureGalleryModuleList[i].LastButtonID == id)
                {
                    return true;
                }
            }
            for (int i = 0; i < VideoGalleryModuleList.Count; i++)
            {
                if (VideoGalleryModuleList[i].FirstButtonID == id || VideoGalleryModuleList[i].PreviousButtonID == id ||
                    VideoGalleryModuleList[i].NextButtonID == id || VideoGalleryModuleList[i].LastButtonID == id)
                {
                    return true;
                }
            }
            for (int i = 0; i < WebModuleList.Count; i++)
            {
                // A web module owns seven buttons, which must stay in step with the IDs
                // AddWebModule assigns.
                if (WebModuleList[i].HomeButtonID == id || WebModuleList[i].GoBackButtonID == id ||
                    WebModuleList[i].GoForwardButtonID == id || WebModuleList[i].RefreshButtonID == id || WebModuleList[i].ScrollDownButtonID == id || WebModuleList[i].ScrollUpButtonID == id || WebModuleList[i].KeyboardButtonID == id)
                {
                    return true;
                }
            }
            for (int i = 0; i < MessageBoardModuleList.Count; i++)
            {
                // The message board check includes ColorButtonID alongside undo, redo, clear and
                // save.
                if (MessageBoardModuleList[i].UndoButtonID == id || MessageBoardModuleList[i].RedoButtonID == id ||
                    MessageBoardModuleList[i].ClearButtonID == id || MessageBoardModuleList[i].SaveButtonID == id || MessageBoardModuleList[i].ColorButtonID == id)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// 取得識別碼存在於模組幾個Button中
        /// </summary>
        /// <param name="id">要查閱的按鈕ID</param>
        /// <returns></returns>
        private int CountButtonReferences(int id)
        {
            // Counts modules, not button fields. If id is both the first and the last button of
            // one picture module and also the home button of one web module, the result is 2.
            int result = 0;
            for (int i = 0; i < PictureGalleryModuleList.Count; i++)
            {
                if (PictureGalleryModuleList[i].FirstButtonID == id || PictureGalleryModuleList[i].PreviousButtonID == id ||
                    PictureGalleryModuleList[i].NextButtonID == id || PictureGalleryModuleList[i].LastButtonID == id)
                {
                    result++;
                }
            }
            for (int i = 0; i < VideoGalleryModuleList.Count; i++)
            {
                if (VideoGalleryModuleList[i].FirstButtonID == id || VideoGalleryModuleList[i].PreviousButtonID == id ||
                    VideoGalleryModuleList[i].NextButtonID == id || VideoGalleryModuleList[i].LastButtonID == id)
                {
                    result++;
                }
            }
            for (int i = 0; i < WebModuleList.Count; i++)
            {
                if (WebModuleList[i].HomeButtonID == id || WebModuleList[i].GoBackButtonID == id ||
                    WebModuleList[i].GoForwardButtonID == id || WebModuleList[i].RefreshButtonID == id || WebModuleList[i].ScrollDownButtonID == id || WebModuleList[i].ScrollUpButtonID == id || WebModuleList[i].KeyboardButtonID == id)
                {
                    result++;
                }
            }
            for (int i = 0; i < MessageBoardModuleList.Count; i++)
            {
                if (MessageBoardModuleList[i].UndoButtonID == id || MessageBoardModuleList[i].RedoButtonID == id ||
                    MessageBoardModuleList[i].ClearButtonID == id || MessageBoardModuleList[i].SaveButtonID == id || MessageBoardModuleList[i].ColorButtonID == id)
                {
                    result++;
                }
            }
            return result;
        }
        /// <summary>
        /// 新增圖片瀏覽模組
        /// </summary>
        private void AddPictureGalleryModule()
        {
            //如果按鈕數量大於0或是圖片數量大於0則略過不處理
            if (ButtonList.Count > 0 || PictureList.Count > 0) { return; }
            // The confirmation is shown only after the guard, so it appears only when no buttons
            // exist and the matching content list is empty.
            MessageBoxResult result = MessageBox.Show("您確定要新增一個圖片瀏覽模組?\r\n新增後原來物件編輯區中的物件將會被清除!", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                return;
            }
            string ObjectName = "";
            object ctl;
            // The last entry in PictureGalleryModuleList is the module being set up, so the list
            // must not be empty or the index throws. The content element goes 320 to the right of
            // that module's stored position.
            double nextLeft = PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureGalleryModuleLeft + 300 + 20;
            double nextTop = PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureGalleryModuleTop;
            // PictureList was empty before this call, so a non-empty list afterwards means
            // DoAddPicture created the picture, and its entry is the last one.
            DoAddPicture(nextLeft, nextTop);
            //設定照片物件
            if (PictureList.Count > 0)
            {
                PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureID = PictureList[PictureList.Count - 1].PictureID;
                ObjectName = ResourceStrings.StringTable.DecryptStringAt(79760) + PictureList[PictureList.Count - 1].PictureID.ToString();
                ctl = this.FindName(ObjectName);
                // Only dimensions over the limit are clamped, to 640 by 400. The list entry and
                // the control are both updated so the stored size matches what is shown.
                if (ctl is ContentControl)
                {
                    var C = ctl as ContentControl;
                    if (C.Width > 640)
                    {
                        PictureList[PictureList.Count - 1].PictureWidth = 640;
                        C.Width = PictureList[PictureList.Count - 1].PictureWidth;
                    }
                    if (C.Height > 400)
                    {
                        PictureList[PictureList.Count - 1].PictureHeight = 400;
                        C.Height = PictureList[PictureList.Count - 1].PictureHeight;
                    }
                }
                // The buttons line up with the picture's left edge, 20 below it. A picture at top
                // 50 with height 400 after clamping puts the button row at y 470.
                nextLeft = PictureList[PictureList.Count - 1].PictureLeft;
                nextTop = PictureList[PictureList.Count - 1].PictureTop + PictureList[PictureList.Count - 1].PictureHeight + 20;
            }
            else
            {
                //設定按鈕的位置
                nextLeft = PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureGalleryModuleLeft;
                // Without a picture, the buttons go 170 below the module's top, which is 150 for
                // the tile height plus a 20 gap.
                nextTop = PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureGalleryModuleTop + 150 + 20;
            }
            // Each DoAddButton appends to ButtonList, so ButtonList.Count - 1 always refers to the
            // button just created when its text is set and its ID is copied into the module.
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "第一張");
            PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].FirstButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            // Each following button starts 20 beyond the current one's right edge, using that
            // button's actual stored width.
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;

            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "上一張");
            PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PreviousButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;

            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "下一張");
            PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].NextButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;

            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "最後一張");
            PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].LastButtonID = ButtonList[ButtonList.Count - 1].ButtonID;

            // This runs after all four button IDs are stored on the module record.
            AssignPictureGalleryModuleName(PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureGalleryModuleID, PictureGalleryModuleList[PictureGalleryModuleList.Count - 1].PictureGalleryModuleName);
            // Searching from the end selects the most recently listed picture gallery module in
            // the element combo box, which is normally the one just set up.
            for (int i = ElementList.Count - 1; i >= 0; i--)
            {
                if (ElementList[i].ElementType == ElementTypes.PictureGalleryModule)
                {
                    cmbElement.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// 新增影片瀏覽模組
        /// </summary>
        private void AddVideoGalleryModule()
        {
            //如果按鈕數量大於0或是影片數量大於0則略過不處理
            if (ButtonList.Count > 0 || VideoList.Count > 0) { return; }
            // Works like AddPictureGalleryModule, using the video lists and the video element's
            // name prefix.
            MessageBoxResult result = MessageBox.Show("您確定要新增一個影片瀏覽模組?\r\n新增後原來物件編輯區中的物件將會被清除!", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                return;
            }
            string ObjectName = "";
            object ctl;
            // As with pictures, the last VideoGalleryModuleList entry must exist, and the video
            // goes 320 to the right of it.
            double nextLeft = VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoGalleryModuleLeft + 300 + 20;
            double nextTop = VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoGalleryModuleTop;
            DoAddVideo(nextLeft, nextTop);
            //設定影片物件
            if (VideoList.Count > 0)
            {
                VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoID = VideoList[VideoList.Count - 1].VideoID;
                // The control name is a fixed prefix plus the numeric VideoID, which is how the
                // player's ContentControl is located for clamping.
                ObjectName = ResourceStrings.StringTable.DecryptStringAt(79856) + VideoList[VideoList.Count - 1].VideoID.ToString();
                ctl = this.FindName(ObjectName);
                if (ctl is ContentControl)
                {
                    var C = ctl as ContentControl;
                    if (C.Width > 640)
                    {
                        VideoList[VideoList.Count - 1].VideoWidth = 640;
                        C.Width = VideoList[VideoList.Count - 1].VideoWidth;
                    }
                    if (C.Height > 400)
                    {
                        VideoList[VideoList.Count - 1].VideoHeight = 400;
                        C.Height = VideoList[VideoList.Count - 1].VideoHeight;
                    }
                }
                nextLeft = VideoList[VideoList.Count - 1].VideoLeft;
                // The button row sits 20 below the clamped video, aligned with its left edge.
                nextTop = VideoList[VideoList.Count - 1].VideoTop + VideoList[VideoList.Count - 1].VideoHeight + 20;
            }
            else
            {
                //設定按鈕的位置
                nextLeft = VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoGalleryModuleLeft;
                // Same 150 plus 20 offset used when no content element was created.
                nextTop = VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoGalleryModuleTop + 150 + 20;
            }
            DoAddButton(nextLeft, nextTop);
            // Video galleries reuse the same four caption texts as picture galleries.
            SetButtonText(ButtonList.Count - 1, "第一張");
            VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].FirstButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;

            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "上一張");
            VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].PreviousButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;

            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "下一張");
            VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].NextButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;

            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "最後一張");
            VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].LastButtonID = ButtonList[ButtonList.Count - 1].ButtonID;

            // The combo box selection that follows picks the last element of type
            // VideoGalleryModule.
            AssignVideoGalleryModuleName(VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoGalleryModuleID, VideoGalleryModuleList[VideoGalleryModuleList.Count - 1].VideoGalleryModuleName);
            for (int i = ElementList.Count - 1; i >= 0; i--)
            {
                if (ElementList[i].ElementType == ElementTypes.VideoGalleryModule)
                {
                    cmbElement.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// 新增網頁模組
        /// </summary>
        private void AddWebModule()
        {
            //如果按鈕數量大於0或是網頁數量大於0則略過不處理
            if (ButtonList.Count > 0 || WebList.Count > 0) { return; }
            MessageBoxResult result = MessageBox.Show("您確定要新增一個網頁模組(瀏覽器)?\r\n新增後原來物件編輯區中的物件將會被清除!", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                return;
            }
            string ObjectName = "";
            object ctl;
            // The browser element is placed 320 to the right of the last web module record, which
            // must exist.
            double nextLeft = WebModuleList[WebModuleList.Count - 1].WebModuleLeft + 300 + 20;
            double nextTop = WebModuleList[WebModuleList.Count - 1].WebModuleTop;
            DoAddWeb(nextLeft, nextTop);
            //設定網頁物件
            if (WebList.Count > 0)
            {
                WebModuleList[WebModuleList.Count - 1].WebID = WebList[WebList.Count - 1].WebID;
                // The browser's ContentControl is found by a fixed prefix plus the WebID, then
                // clamped to at most 640 by 400.
                ObjectName = ResourceStrings.StringTable.DecryptStringAt(80170) + WebList[WebList.Count - 1].WebID.ToString();
                ctl = this.FindName(ObjectName);
                if (ctl is ContentControl)
                {
                    var C = ctl as ContentControl;
                    if (C.Width > 640)
                    {
                        WebList[WebList.Count - 1].WebWidth = 640;
                        C.Width = WebList[WebList.Count - 1].WebWidth;
                    }
                    if (C.Height > 400)
                    {
                        WebList[WebList.Count - 1].WebHeight = 400;
                        C.Height = WebList[WebList.Count - 1].WebHeight;
                    }
                }
                nextLeft = WebList[WebList.Count - 1].WebLeft;
                // The first button row starts 20 below the browser's bottom edge.
                nextTop = WebList[WebList.Count - 1].WebTop + WebList[WebList.Count - 1].WebHeight + 20;
            }
            else
            {
                //設定按鈕的位置
                nextLeft = WebModuleList[WebModuleList.Count - 1].WebModuleLeft;
                nextTop = WebModuleList[WebModuleList.Count - 1].WebModuleTop + 150 + 20;
            }
            DoAddButton(nextLeft, nextTop);
            //進入首頁
            SetButtonText(ButtonList.Count - 1, "進入首頁");
            // The home button ID is what IsModuleButton matches as HomeButtonID.
            WebModuleList[WebModuleList.Count - 1].HomeButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //回到上一頁
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "回上一頁");
            WebModuleList[WebModuleList.Count - 1].GoBackButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //到下一頁
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "前往下一頁");
            WebModuleList[WebModuleList.Count - 1].GoForwardButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //重新整理頁面
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "重新整理頁面");
            // The refresh button ends the first row of four; the next three buttons start a second
            // row.
            WebModuleList[WebModuleList.Count - 1].RefreshButtonID = ButtonList[ButtonList.Count - 1].ButtonID;

            //向上捲動按鈕
            nextLeft = ButtonList[ButtonList.Count - 4].ButtonLeft;
            // The second row sits one button height plus 20 below the first, using the refresh
            // button's height.
            nextTop += ButtonList[ButtonList.Count - 1].ButtonHeight + 20;
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "向上捲一行");
            WebModuleList[WebModuleList.Count - 1].ScrollUpButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //向下捲動按鈕
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "向下捲一行");
            WebModuleList[WebModuleList.Count - 1].ScrollDownButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //鍵盤輸入按鈕
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "虛擬鍵盤輸入");
            // The keyboard button completes the seven web-module button IDs checked by
            // IsModuleButton and CountButtonReferences.
            WebModuleList[WebModuleList.Count - 1].KeyboardButtonID = ButtonList[ButtonList.Count - 1].ButtonID;

            AssignWebModuleName(WebModuleList[WebModuleList.Count - 1].WebModuleID, WebModuleList[WebModuleList.Count - 1].WebModuleName);
            for (int i = ElementList.Count - 1; i >= 0; i--)
            {
                if (ElementList[i].ElementType == ElementTypes.WebModule)
                {
                    cmbElement.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// 新增訊息板模組
        /// </summary>
        private void AddMessageBoardModule()
        {
            //如果按鈕數量大於0或是留言板數量大於0則略過不處理
            if (ButtonList.Count > 0 || MessageBoardList.Count > 0) { return; }
            MessageBoxResult result = MessageBox.Show("您確定要新增一個訊息板模組?\r\n新增後原來物件編輯區中的物件將會被清除!", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
            {
                return;
            }
            string ObjectName = "";
            object ctl;
            // The message board element is placed 320 to the right of the last message board
            // module record, which must exist.
            double nextLeft = MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardModuleLeft + 300 + 20;
            double nextTop = MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardModuleTop;
            DoAddMessageBoard(nextLeft, nextTop);
            //設定留言板物件
            if (MessageBoardList.Count > 0)
            {
                MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardID = MessageBoardList[MessageBoardList.Count - 1].MessageBoardID;
                // The board's ContentControl is looked up by a fixed prefix plus MessageBoardID
                // and clamped like the other content elements.
                ObjectName = ResourceStrings.StringTable.DecryptStringAt(80506) + MessageBoardList[MessageBoardList.Count - 1].MessageBoardID.ToString();
                ctl = this.FindName(ObjectName);
                if (ctl is ContentControl)
                {
                    var C = ctl as ContentControl;
                    if (C.Width > 640)
                    {
                        MessageBoardList[MessageBoardList.Count - 1].MessageBoardWidth = 640;
                        C.Width = MessageBoardList[MessageBoardList.Count - 1].MessageBoardWidth;
                    }
                    if (C.Height > 400)
                    {
                        MessageBoardList[MessageBoardList.Count - 1].MessageBoardHeight = 400;
                        C.Height = MessageBoardList[MessageBoardList.Count - 1].MessageBoardHeight;
                    }
                }
                nextLeft = MessageBoardList[MessageBoardList.Count - 1].MessageBoardLeft;
                // The buttons align with the board's left edge, 20 below its possibly clamped
                // bottom.
                nextTop = MessageBoardList[MessageBoardList.Count - 1].MessageBoardTop + MessageBoardList[MessageBoardList.Count - 1].MessageBoardHeight + 20;
            }
            else
            {
                //設定按鈕的位置
                nextLeft = MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardModuleLeft;
                nextTop = MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardModuleTop + 150 + 20;
            }
            DoAddButton(nextLeft, nextTop);
            //筆法回到上一步
            SetButtonText(ButtonList.Count - 1, "筆法回到上一步");
            // Each button's ID is stored right after creation, while it is still the last entry in
            // ButtonList.
            MessageBoardModuleList[MessageBoardModuleList.Count - 1].UndoButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //回到下一步
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "筆法回到下一步");
            MessageBoardModuleList[MessageBoardModuleList.Count - 1].RedoButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //清除
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "清除畫板內容");
            MessageBoardModuleList[MessageBoardModuleList.Count - 1].ClearButtonID = ButtonList[ButtonList.Count - 1].ButtonID;
            nextLeft += ButtonList[ButtonList.Count - 1].ButtonWidth + 20;
            //儲存訊息板影像按鈕
            DoAddButton(nextLeft, nextTop);
            SetButtonText(ButtonList.Count - 1, "儲存訊息板影像");
            // Four buttons are created here: undo, redo, clear and save.
            MessageBoardModuleList[MessageBoardModuleList.Count - 1].SaveButtonID = ButtonList[ButtonList.Count - 1].ButtonID;

            // The module's name is assigned after its button IDs are set, and the matching combo
            // box entry is then selected.
            AssignMessageBoardModuleName(MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardModuleID, MessageBoardModuleList[MessageBoardModuleList.Count - 1].MessageBoardModuleName);
            for (int i = ElementList.Count - 1; i >= 0; i--)
            {
                if (ElementList[i].ElementType == ElementTypes.MessageBoardModule)
                {
                    cmbElement.SelectedIndex = i;
                    break;
                }
            }
        }
        /// <summary>
        /// 依識別碼及目前頁面查閱對應的值
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private int LookupByKey(int key)
        {
            // A new NameFilterTen is created for every call, and the result is scoped to
            // currentPageId, so the same key can give different values on different pages.
            NameFilterTen O = new NameFilterTen();
            return O.Lookup(key, currentPageId);
        }
        /// <summary>
        /// 設定按鈕物件的文字
        /// </summary>
        /// <param name="index"></param>
        /// <param name="str"></param>
        private void SetButtonText(int index, string str)
        {
            // The button's caption TextBlock is found by the name AddButtonElement registers for
            // it. The stored text changes only when that TextBlock exists, which keeps the list
            // and the UI in step.
            string ObjectName = ResourceStrings.StringTable.DecryptStringAt(79640) + ButtonList[index].ButtonID.ToString();
            object ctl = this.FindName(ObjectName);
            if (ctl is TextBlock)
            {
                (ctl as TextBlock).Text = str;
                ButtonList[index].Text = str;
            }
        }
        #endregion
        #region 多媒體播放 Event Handlers
        /// <summary>
        /// 多媒體播放器媒體已開啟時提供存取權限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVideoMediaOpened(object sender, EventArgs e)
        {
            // Every video with a player gets its natural size and duration refreshed, not only the
            // one that raised the event.
            for (int i = 0; i < VideoList.Count; i++)
            {
                if (VideoList[i].VideoPlayer != null)
                {
                    VideoList[i].OriginalWidth = VideoList[i].VideoPlayer.NaturalVideoWidth;
                    VideoList[i].OriginalHeight = VideoList[i].VideoPlayer.NaturalVideoHeight;
                    VideoList[i].OriginalDuration = VideoList[i].VideoPlayer.NaturalDuration;
                }
            }
        }
        /// <summary>
        /// 多媒體播放結束時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnVideoMediaEnded(object sender, EventArgs e)
        {
            (sender as System.Windows.Media.MediaPlayer).Stop();
            // The ending player is stopped and rewound to zero before the loop, so it is left
            // ready to replay whether or not it loops.
            TimeSpan zeroTimeSpan = new TimeSpan(0, 0, 0);
            (sender as System.Windows.Media.MediaPlayer).Position = zeroTimeSpan;
            for (int i = 0; i < VideoList.Count; i++)
            {
                // Entries are matched by comparing media Source with the sender, and only those
                // with LoopPlay set are restarted.
                if (VideoList[i].VideoPlayer != null && (sender as System.Windows.Media.MediaPlayer).Source == VideoList[i].VideoPlayer.Source && VideoList[i].LoopPlay == true)
                {
                    // For a matching player that was just rewound, the position reads zero, so it
                    // plays again from the start.
                    if (VideoList[i].VideoPlayer.Position == zeroTimeSpan)
                    {
                        VideoList[i].VideoPlayer.Position = new TimeSpan(0, 0, 0);
                        VideoList[i].VideoPlayer.Play();
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 訊息板讀取資料
        /// </summary>
        /// <param name="ResourceFile"></param>
        /// <param name="FontHeight"></param>
        /// <returns></returns>
        private FlowDocument LoadRtfDocument(string ResourceFile, double FontHeight)
        {
            // The path is the three strings joined directly, with no separator inserted, so
            // ResourceFolder and ResourceSubName must already end appropriately.
            string MessageBoardPath = App.ResourceFolder + App.ResourceSubName + ResourceFile;
            FlowDocument FD = new FlowDocument();
            var textRange = new TextRange(FD.ContentStart, FD.ContentEnd);
            FileStream fileStream = null;
            try
            {
                // FileShare.ReadWrite lets the file open even while another handle has it open for
                // writing.
                fileStream = File.Open(MessageBoardPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // TextRange.Load replaces the empty document's content with the parsed RTF.
                textRange.Load(fileStream, DataFormats.Rtf);
            }
            catch (Exception e)
            {
                // A missing or unreadable file only shows a warning, and the caller still receives
                // an empty document.
                System.Windows.MessageBox.Show(e.Message, App.Title, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
            }
            finally
            {
                // The stream is closed in finally, so the file handle is released whether loading
                // succeeded or failed.
                if (fileStream != null)
                {
                    fileStream.Close();
                    fileStream.Dispose();
                }
            }
            // The line height is applied whether or not loading succeeded.
            FD.LineHeight = FontHeight;
            return FD;
        }
        /// <summary>
        /// 將物件按其ZOrder排列後再依基準點呼叫物件設定圖層0,1,2..順序
        /// </summary>
        private void LoadElementZOrder()
        {
            PageElementStore.PageElement OZOrder = new PageElementStore.PageElement();
            // Only records for the current page are read, and each record is applied to the first
            // ElementList entry with the same type and ID.
            OZOrder.LoadElements(currentPageId);
            while (OZOrder.ReadNext())
            {
                for (int i = 0; i < ElementList.Count; i++)
                {
                    if (ElementList[i].ElementType == OZOrder.ElementType && ElementList[i].ElementID == OZOrder.ElementID)
                    {
                        // Elements with no stored record keep whatever ElementZOrder they already
                        // had.
                        ElementList[i].ElementZOrder = OZOrder.ElementZOrder;
                        break;
                    }
                }
            }
            // The reader is closed only after all records have been applied.
            OZOrder.CloseReader();
            OZOrder = null;

            // The loop starts at index 1, so the entry at index 0 is never passed to
            // UpdateElementZOrder.
            for (int i = 1; i < ElementList.Count; i++)
            {
                UpdateElementZOrder(i);
            }
        }
    }
}
