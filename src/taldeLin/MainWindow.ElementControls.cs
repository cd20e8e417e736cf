/*
 * Builds the on-canvas visuals for four element kinds (web pages, Flash movies, message boards and
 * animated GIFs), each from the last entry of that kind's data list, so a caller must append the
 * record before calling the matching Add method. Each Add method puts a content control inside a
 * styled Border and clips the content to the border's rounded corners through BorderClipConverter.
 * It then places the Border in a DesignerItem on cvPage at the stored position, size and angle.
 * The named parts are registered in cvPage's name scope, an ElementData row is appended to
 * ElementList with a z-order equal to the prior element count, and HasUnsavedChanges is set. Flash
 * content is loaded through a generated temporary HTML page whose path is kept in TempFileList,
 * and a frame-load handler hides that page's scrollbars.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using CefSharp;
using CefSharp.Wpf;
using taldeLin.DataClass;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {
        void AddWebElement()
        {
            // Reads the last entry, so the new record must already be in WebList; with an empty
            // list i is -1 and the indexer throws.
            int i = this.WebList.Count - 1;

            Border psBgBdr = new Border();
            // The name is a string-table prefix plus WebID and is registered in cvPage's name
            // scope below, so a second web record with the same WebID would make RegisterName
            // throw.
            psBgBdr.Name = ResourceStrings.StringTable.DecryptStringAt(80124) + WebList[i].WebID.ToString();
            // The three BackMode checks are independent; for any other mode Background stays unset
            // and the border area is transparent.
            if (WebList[i].BackMode == ElementBackModes.SingleColor) psBgBdr.Background = new SolidColorBrush(WebList[i].BackColor);
            // The gradient runs from GradientColor1 to GradientColor2 at a 30 degree angle.
            if (WebList[i].BackMode == ElementBackModes.GradientColor) psBgBdr.Background = new LinearGradientBrush(WebList[i].GradientColor1, WebList[i].GradientColor2, 30);
            if (WebList[i].BackMode == ElementBackModes.Picture)
            {
                // Only the file name is stored in the record; the full path is rebuilt from
                // App.ResourceFolder each time.
                string RealFilePath = App.ResourceFolder + "\\" + WebList[i].PictureFileName;
                if (File.Exists(RealFilePath))
                {
                    BitmapImage bmp_Picture = new BitmapImage();
                    bmp_Picture.BeginInit();
                    // OnLoad decodes the whole file during EndInit so the file is not held open
                    // afterwards, and IgnoreImageCache makes a file replaced at the same path load
                    // fresh instead of coming from WPF's image cache.
                    bmp_Picture.CacheOption = BitmapCacheOption.OnLoad;
                    bmp_Picture.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bmp_Picture.UriSource = new Uri(RealFilePath, UriKind.Absolute);
                    bmp_Picture.EndInit();
                    psBgBdr.Background = new ImageBrush(bmp_Picture);
                }
                else
                {
                    // A missing picture falls back to white instead of leaving the element
                    // transparent.
                    psBgBdr.Background = Brushes.White;
                }
            }
            psBgBdr.BorderBrush = new SolidColorBrush(WebList[i].BorderColor);
            // One number gives a uniform thickness on all four sides; CornerRadius and Padding
            // below work the same way.
            psBgBdr.BorderThickness = new Thickness(WebList[i].BorderThickness);
            psBgBdr.CornerRadius = new CornerRadius(WebList[i].CornerRadius);
            // Padding insets the child from the border edge, which is why the clip further down is
            // computed from the child's own size rather than the border's.
            psBgBdr.Padding = new Thickness(WebList[i].BorderPadding);
            if (WebList[i].BorderShadowEnabled)
            {

                // The shadow is an effect on the Border, so it is drawn around the whole framed
                // element, including its content.
                DropShadowEffect myEffect = new DropShadowEffect();
                myEffect.BlurRadius = WebList[i].BorderShadowBlurRadius;
                myEffect.ShadowDepth = WebList[i].BorderShadowDepth;
                myEffect.Direction = WebList[i].BorderShadowDirection;
                myEffect.Color = WebList[i].BorderShadowColor;
                myEffect.Opacity = WebList[i].BorderShadowOpacity;
                psBgBdr.Effect = myEffect;
            }
            // Hit testing is off on the border and on its content so clicks pass through to the
            // enclosing DesignerItem instead of being taken by the framed content.
            psBgBdr.IsHitTestVisible = false;

            ChromiumWebBrowser web = new ChromiumWebBrowser();

            web.Name = ResourceStrings.StringTable.DecryptStringAt(80146) + WebList[i].WebID.ToString();
            // The browser loads the stored URL as soon as it is created, so the designer shows the
            // live page.
            web.Address = WebList[i].URL;

            // WebElement에 BDR의 Border영역에 대한 Clip을 지정함

            MultiBinding myMultiBind = new MultiBinding();
            // The converter receives width, height and corner radius in this order, so the
            // bindings must stay in the order BorderClipConverter reads them; the clip is
            // recomputed whenever the browser resizes or the radius changes.
            myMultiBind.Converter = new BorderClipConverter();
            myMultiBind.Bindings.Add(new Binding("ActualWidth") { Source = web });
            myMultiBind.Bindings.Add(new Binding("ActualHeight") { Source = web });
            myMultiBind.Bindings.Add(new Binding("CornerRadius") { Source = psBgBdr });
            myMultiBind.NotifyOnSourceUpdated = true;
            web.SetBinding(ChromiumWebBrowser.ClipProperty, myMultiBind);

            web.IsHitTestVisible = false;

            // The visual tree is DesignerItem, then Border, then browser; the Border's name,
            // padding and clip all refer to this nesting.
            psBgBdr.Child = web;

            DesignerItem EditableItem = new DesignerItem();
            EditableItem.Content = psBgBdr;
            EditableItem.Name = ResourceStrings.StringTable.DecryptStringAt(80170) + WebList[i].WebID.ToString();
            EditableItem.ElementType = ElementTypes.Web;
            // ElementType and ElementID on the DesignerItem tie the visual back to its record in
            // WebList and to its row in ElementList.
            EditableItem.ElementID = this.WebList[i].WebID;
            EditableItem.Width = this.WebList[i].WebWidth;
            EditableItem.Height = this.WebList[i].WebHeight;
            // A RotateTransform is created only for a nonzero angle, so unrotated items keep no
            // RenderTransform; EditableItem.Angle keeps a copy of the value on the item itself.
            if (this.WebList[i].Angle != 0)
            {
                RotateTransform myRotate = new RotateTransform();
                // The transform is attached before its Angle is set; because it is the same
                // object, setting Angle afterwards still takes effect.
                EditableItem.RenderTransform = myRotate;
                myRotate.Angle = WebList[i].Angle;
                EditableItem.Angle = WebList[i].Angle;
            }
            // After the item is added, the three parts are registered in cvPage's name scope so
            // they can later be looked up by their ID-based names.
            this.cvPage.Children.Add(EditableItem);
            this.cvPage.RegisterName(EditableItem.Name, EditableItem);
            this.cvPage.RegisterName(psBgBdr.Name, psBgBdr);
            this.cvPage.RegisterName(web.Name, web);

            Canvas.SetLeft(EditableItem, WebList[i].WebLeft);
            Canvas.SetTop(EditableItem, WebList[i].WebTop);
            // ZIndex uses ElementList.Count before the new row is added, so it equals the
            // ElementZOrder stored below; with three existing elements both are 3 and the list
            // then holds four.
            Panel.SetZIndex(EditableItem, ElementList.Count);



            // The list label is the record's name with a type suffix, so a record named Home shows
            // as "Home (Web)".
            string ItemString = WebList[i].WebName + " (Web)";

            ElementList.Add(new ElementData()
            {
                ElementType = ElementTypes.Web,
                ElementZOrder = this.ElementList.Count,
                ElementID = this.WebList[i].WebID,
                ElementItemString = ItemString,
                IsSelected = false
            });

            // Every Add method ends by marking the document as changed.
            HasUnsavedChanges = true;
        }
        void AddFlashElement()
        {
            // Reads the last entry, so the new record must already be in FlashList; an empty list
            // gives -1 and the indexer throws.
            int i = this.FlashList.Count - 1;

            // RealFilePath is reused, first for the background picture and then for the movie
            // file.
            string RealFilePath = "";

            Border psBgBdr = new Border();
            psBgBdr.Name = ResourceStrings.StringTable.DecryptStringAt(80240) + FlashList[i].FlashID.ToString();
            if (FlashList[i].BackMode == ElementBackModes.SingleColor) psBgBdr.Background = new SolidColorBrush(FlashList[i].BackColor);
            // Same independent BackMode checks as in AddWebElement; other modes leave the
            // background unset.
            if (FlashList[i].BackMode == ElementBackModes.GradientColor) psBgBdr.Background = new LinearGradientBrush(FlashList[i].GradientColor1, FlashList[i].GradientColor2, 30);
            if (FlashList[i].BackMode == ElementBackModes.Picture)
            {
                RealFilePath = App.ResourceFolder + "\\" + FlashList[i].PictureFileName;
                if (File.Exists(RealFilePath))
                {
                    BitmapImage bmp_Picture = new BitmapImage();
                    bmp_Picture.BeginInit();
                    bmp_Picture.CacheOption = BitmapCacheOption.OnLoad;
                    bmp_Picture.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bmp_Picture.UriSource = new Uri(RealFilePath, UriKind.Absolute);
                    bmp_Picture.EndInit();
                    psBgBdr.Background = new ImageBrush(bmp_Picture);
                }
                else
                {
                    // A missing picture falls back to white.
                    psBgBdr.Background = Brushes.White;
                }
            }
            psBgBdr.BorderBrush = new SolidColorBrush(FlashList[i].BorderColor);
            psBgBdr.BorderThickness = new Thickness(FlashList[i].BorderThickness);
            psBgBdr.CornerRadius = new CornerRadius(FlashList[i].CornerRadius);
            psBgBdr.Padding = new Thickness(FlashList[i].BorderPadding);
            if (FlashList[i].BorderShadowEnabled)
            {

                DropShadowEffect myEffect = new DropShadowEffect();
                myEffect.BlurRadius = FlashList[i].BorderShadowBlurRadius;
                myEffect.ShadowDepth = FlashList[i].BorderShadowDepth;
                myEffect.Direction = FlashList[i].BorderShadowDirection;
                myEffect.Color = FlashList[i].BorderShadowColor;
                myEffect.Opacity = FlashList[i].BorderShadowOpacity;
                psBgBdr.Effect = myEffect;
            }
            // Clicks pass through the border to the DesignerItem.
            psBgBdr.IsHitTestVisible = false;




            // The movie is shown in a Chromium browser that loads a generated wrapper page rather
            // than the movie file directly.
            ChromiumWebBrowser flash = new ChromiumWebBrowser();

            flash.Name = ResourceStrings.StringTable.DecryptStringAt(80266) + FlashList[i].FlashID.ToString();

            // When the movie file is missing, Address is never set and the browser stays blank,
            // while the rest of the element is still built and registered.
            RealFilePath = App.ResourceFolder + "\\" + FlashList[i].FlashFileName;
            if (File.Exists(RealFilePath))
            {
                // Each call writes a new temporary page, so every Flash element added gets its own
                // wrapper file.
                flash.Address = CreateTempHtmlFile(RealFilePath);
            }

            // FlashElement에 BDR의 Border영역에 대한 Clip을 지정함

            MultiBinding myMultiBind = new MultiBinding();
            // Same width, height and corner-radius clip binding as for the web element, here
            // sourced from the Flash browser.
            myMultiBind.Converter = new BorderClipConverter();
            myMultiBind.Bindings.Add(new Binding("ActualWidth") { Source = flash });
            myMultiBind.Bindings.Add(new Binding("ActualHeight") { Source = flash });
            myMultiBind.Bindings.Add(new Binding("CornerRadius") { Source = psBgBdr });
            myMultiBind.NotifyOnSourceUpdated = true;
            flash.SetBinding(ChromiumWebBrowser.ClipProperty, myMultiBind);

            // The handler runs after each frame load; it acts only on the main frame.
            flash.FrameLoadEnd += new EventHandler<CefSharp.FrameLoadEndEventArgs>(OnFlashFrameLoadEnd);

            // Clicks pass through the browser to the DesignerItem as well.
            flash.IsHitTestVisible = false;

            psBgBdr.Child = flash;

            DesignerItem EditableItem = new DesignerItem();
            EditableItem.Content = psBgBdr;
            EditableItem.Name = ResourceStrings.StringTable.DecryptStringAt(80294) + FlashList[i].FlashID.ToString();
            EditableItem.ElementType = ElementTypes.Flash;
            EditableItem.ElementID = this.FlashList[i].FlashID;
            EditableItem.Width = this.FlashList[i].FlashWidth;
            EditableItem.Height = this.FlashList[i].FlashHeight;
            // Rotation is applied only for a nonzero angle, as in AddWebElement.
            if (this.FlashList[i].Angle != 0)
            {
                RotateTransform myRotate = new RotateTransform();
                EditableItem.RenderTransform = myRotate;
                myRotate.Angle = FlashList[i].Angle;
                EditableItem.Angle = FlashList[i].Angle;
            }
            this.cvPage.Children.Add(EditableItem);
            this.cvPage.RegisterName(EditableItem.Name, EditableItem);
            this.cvPage.RegisterName(psBgBdr.Name, psBgBdr);
            this.cvPage.RegisterName(flash.Name, flash);

            Canvas.SetLeft(EditableItem, FlashList[i].FlashLeft);
            Canvas.SetTop(EditableItem, FlashList[i].FlashTop);
            // ZIndex and ElementZOrder both come from the element count before the new row is
            // added.
            Panel.SetZIndex(EditableItem, ElementList.Count);



            // The label gets a "(Flash)" suffix after the record's name.
            string ItemString = FlashList[i].FlashName + " (Flash)";

            ElementList.Add(new ElementData()
            {
                ElementType = ElementTypes.Flash,
                ElementZOrder = this.ElementList.Count,
                ElementID = this.FlashList[i].FlashID,
                ElementItemString = ItemString,
                IsSelected = false
            });

            HasUnsavedChanges = true;
        }
        void AddMessageBoardElement()
        {
            // Reads the last entry, so the new record must already be in MessageBoardList; an
            // empty list gives -1 and the indexer throws.
            int i = this.MessageBoardList.Count - 1;


            // Unlike the other element kinds, this Border gets no Background; the back mode is
            // applied to the InkCanvas inside it.
            Border psBgBdr = new Border();
            psBgBdr.Name = ResourceStrings.StringTable.DecryptStringAt(80356) + MessageBoardList[i].MessageBoardID.ToString();
            psBgBdr.BorderBrush = new SolidColorBrush(MessageBoardList[i].BorderColor);
            psBgBdr.BorderThickness = new Thickness(MessageBoardList[i].BorderThickness);
            psBgBdr.CornerRadius = new CornerRadius(MessageBoardList[i].CornerRadius);
            psBgBdr.Padding = new Thickness(MessageBoardList[i].BorderPadding);
            if (MessageBoardList[i].BorderShadowEnabled)
            {

                DropShadowEffect myEffect = new DropShadowEffect();
                myEffect.BlurRadius = MessageBoardList[i].BorderShadowBlurRadius;
                myEffect.ShadowDepth = MessageBoardList[i].BorderShadowDepth;
                myEffect.Direction = MessageBoardList[i].BorderShadowDirection;
                myEffect.Color = MessageBoardList[i].BorderShadowColor;
                myEffect.Opacity = MessageBoardList[i].BorderShadowOpacity;
                psBgBdr.Effect = myEffect;
            }
            // Clicks pass through the border to the DesignerItem.
            psBgBdr.IsHitTestVisible = false;

            // The InkCanvas carries the board's background and holds the counter text as its
            // child.
            InkCanvas inkCanvas_MessageBoard = new InkCanvas();
            inkCanvas_MessageBoard.Name = ResourceStrings.StringTable.DecryptStringAt(80396) + MessageBoardList[i].MessageBoardID.ToString();
            // Same independent BackMode checks, applied to the InkCanvas; other modes leave its
            // background unset.
            if (MessageBoardList[i].BackMode == ElementBackModes.SingleColor) inkCanvas_MessageBoard.Background = new SolidColorBrush(MessageBoardList[i].BackColor);
            if (MessageBoardList[i].BackMode == ElementBackModes.GradientColor) inkCanvas_MessageBoard.Background = new LinearGradientBrush(MessageBoardList[i].GradientColor1, MessageBoardList[i].GradientColor2, 30);
            if (MessageBoardList[i].BackMode == ElementBackModes.Picture)
            {
                string RealFilePath = App.ResourceFolder + "\\" + MessageBoardList[i].PictureFileName;
                if (File.Exists(RealFilePath))
                {
                    BitmapImage bmp_Picture = new BitmapImage();
                    bmp_Picture.BeginInit();
                    bmp_Picture.CacheOption = BitmapCacheOption.OnLoad;
                    bmp_Picture.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bmp_Picture.UriSource = new Uri(RealFilePath, UriKind.Absolute);
                    bmp_Picture.EndInit();
                    inkCanvas_MessageBoard.Background = new ImageBrush(bmp_Picture);
                }
                else
                {
                    // A missing picture falls back to white on the InkCanvas.
                    inkCanvas_MessageBoard.Background = Brushes.White;
                }
            }

            TextBlock textBlock_MessageBoard = new TextBlock();
            textBlock_MessageBoard.Name = ResourceStrings.StringTable.DecryptStringAt(80442) + MessageBoardList[i].MessageBoardID.ToString();
            // The text block starts with a fixed placeholder text, black on whatever background
            // was chosen.
            textBlock_MessageBoard.Text = "0 of 0";
            textBlock_MessageBoard.Foreground = Brushes.Black;

            // As a child of the InkCanvas, the text is clipped together with it.
            inkCanvas_MessageBoard.Children.Add(textBlock_MessageBoard);



            MultiBinding myMultiBind = new MultiBinding();
            myMultiBind.Converter = new BorderClipConverter();
            myMultiBind.Bindings.Add(new Binding("ActualWidth") { Source = inkCanvas_MessageBoard });
            myMultiBind.Bindings.Add(new Binding("ActualHeight") { Source = inkCanvas_MessageBoard });
            myMultiBind.Bindings.Add(new Binding("CornerRadius") { Source = psBgBdr });
            myMultiBind.NotifyOnSourceUpdated = true;
            // The clip follows the InkCanvas size and the Border's corner radius.
            inkCanvas_MessageBoard.SetBinding(InkCanvas.ClipProperty, myMultiBind);

            // With hit testing off, the InkCanvas also receives no mouse input, so no ink can be
            // drawn on it in the designer.
            inkCanvas_MessageBoard.IsHitTestVisible = false;

            psBgBdr.Child = inkCanvas_MessageBoard;

            DesignerItem EditableItem = new DesignerItem();
            EditableItem.Content = psBgBdr;
            EditableItem.Name = ResourceStrings.StringTable.DecryptStringAt(80506) + MessageBoardList[i].MessageBoardID.ToString();
            EditableItem.ElementType = ElementTypes.MessageBoard;
            EditableItem.ElementID = this.MessageBoardList[i].MessageBoardID;
            EditableItem.Width = this.MessageBoardList[i].MessageBoardWidth;
            EditableItem.Height = this.MessageBoardList[i].MessageBoardHeight;
            if (this.MessageBoardList[i].Angle != 0)
            {
                RotateTransform myRotate = new RotateTransform();
                EditableItem.RenderTransform = myRotate;
                myRotate.Angle = MessageBoardList[i].Angle;
                EditableItem.Angle = MessageBoardList[i].Angle;
            }
            this.cvPage.Children.Add(EditableItem);
            this.cvPage.RegisterName(EditableItem.Name, EditableItem);
            this.cvPage.RegisterName(psBgBdr.Name, psBgBdr);
            this.cvPage.RegisterName(inkCanvas_MessageBoard.Name, inkCanvas_MessageBoard);
            // This element registers four names, the text block included, so all four IDs must be
            // unique within cvPage's scope.
            this.cvPage.RegisterName(textBlock_MessageBoard.Name, textBlock_MessageBoard);

            Canvas.SetLeft(EditableItem, MessageBoardList[i].MessageBoardLeft);
            Canvas.SetTop(EditableItem, MessageBoardList[i].MessageBoardTop);
            Panel.SetZIndex(EditableItem, ElementList.Count);


            // Called only after the element is on cvPage and its text block is registered under
            // its ID-based name.
            CenterTextBlock(MessageBoardList[i].MessageBoardID);

            // The label gets a "(Message Board)" suffix after the record's name.
            string ItemString = MessageBoardList[i].MessageBoardName + " (Message Board)";

            ElementList.Add(new ElementData()
            {
                ElementType = ElementTypes.MessageBoard,
                ElementZOrder = this.ElementList.Count,
                ElementID = this.MessageBoardList[i].MessageBoardID,
                ElementItemString = ItemString,
                IsSelected = false
            });

            HasUnsavedChanges = true;
        }
        void AddGifElement()
        {
            // Reads the last entry, so the new record must already be in GifList; an empty list
            // gives -1 and the indexer throws.
            int i = this.GifList.Count - 1;

            // RealFilePath is reused, first for the background picture and then for the GIF file.
            string RealFilePath = "";

            Border psBgBdr = new Border();
            psBgBdr.Name = ResourceStrings.StringTable.DecryptStringAt(80596) + GifList[i].GifID.ToString();
            if (GifList[i].BackMode == ElementBackModes.SingleColor) psBgBdr.Background = new SolidColorBrush(GifList[i].BackColor);
            // Same independent BackMode checks; other modes leave the border background unset.
            if (GifList[i].BackMode == ElementBackModes.GradientColor) psBgBdr.Background = new LinearGradientBrush(GifList[i].GradientColor1, GifList[i].GradientColor2, 30);
            if (GifList[i].BackMode == ElementBackModes.Picture)
            {
                RealFilePath = App.ResourceFolder + "\\" + GifList[i].PictureFileName;
                if (File.Exists(RealFilePath))
                {
                    BitmapImage bmp_Picture = new BitmapImage();
                    bmp_Picture.BeginInit();
                    bmp_Picture.CacheOption = BitmapCacheOption.OnLoad;
                    bmp_Picture.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bmp_Picture.UriSource = new Uri(RealFilePath, UriKind.Absolute);
                    bmp_Picture.EndInit();
                    psBgBdr.Background = new ImageBrush(bmp_Picture);
                }
                else
                {
                    // A missing picture falls back to white.
                    psBgBdr.Background = Brushes.White;
                }
            }
            psBgBdr.BorderBrush = new SolidColorBrush(GifList[i].BorderColor);
            psBgBdr.BorderThickness = new Thickness(GifList[i].BorderThickness);
            psBgBdr.CornerRadius = new CornerRadius(GifList[i].CornerRadius);
            psBgBdr.Padding = new Thickness(GifList[i].BorderPadding);
            if (GifList[i].BorderShadowEnabled)
            {

                DropShadowEffect myEffect = new DropShadowEffect();
                myEffect.BlurRadius = GifList[i].BorderShadowBlurRadius;
                myEffect.ShadowDepth = GifList[i].BorderShadowDepth;
                myEffect.Direction = GifList[i].BorderShadowDirection;
                myEffect.Color = GifList[i].BorderShadowColor;
                myEffect.Opacity = GifList[i].BorderShadowOpacity;
                psBgBdr.Effect = myEffect;
            }
            psBgBdr.IsHitTestVisible = false;

            // A WPF Image control displays the animated GIF.
            System.Windows.Controls.Image gif = new System.Windows.Controls.Image();

            gif.Name = ResourceStrings.StringTable.DecryptStringAt(80618) + GifList[i].GifID.ToString();

            // When the GIF file is missing, the Image is left empty and OriginalWidth and
            // OriginalHeight keep whatever values the record already had.
            RealFilePath = App.ResourceFolder + "\\" + GifList[i].GifFileName;
            if (File.Exists(RealFilePath))
            {
                BitmapImage bmp_gif = new BitmapImage();
                bmp_gif.BeginInit();
                // OnLoad and IgnoreImageCache read the file fully and freshly, as for the
                // background pictures.
                bmp_gif.CacheOption = BitmapCacheOption.OnLoad;
                bmp_gif.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                bmp_gif.UriSource = new Uri(RealFilePath, UriKind.Absolute);
                bmp_gif.EndInit();
                // WpfAnimatedGif plays the frames from this attached source instead of
                // Image.Source, and RepeatBehavior.Forever loops the animation.
                WpfAnimatedGif.ImageBehavior.SetAnimatedSource(gif, bmp_gif);
                WpfAnimatedGif.ImageBehavior.SetRepeatBehavior(gif, RepeatBehavior.Forever);
                // The file's pixel dimensions are written back into the record, independent of the
                // displayed GifWidth and GifHeight.
                GifList[i].OriginalWidth = bmp_gif.PixelWidth;
                GifList[i].OriginalHeight = bmp_gif.PixelHeight;
            }

            // GifElement에 BDR의 Border영역에 대한 Clip을 지정함

            MultiBinding myMultiBind = new MultiBinding();
            myMultiBind.Converter = new BorderClipConverter();
            myMultiBind.Bindings.Add(new Binding("ActualWidth") { Source = gif });
            myMultiBind.Bindings.Add(new Binding("ActualHeight") { Source = gif });
            myMultiBind.Bindings.Add(new Binding("CornerRadius") { Source = psBgBdr });
            myMultiBind.NotifyOnSourceUpdated = true;
            // UIElement.ClipProperty is the same Clip property the other elements bind through
            // their own types.
            gif.SetBinding(System.Windows.UIElement.ClipProperty, myMultiBind);

            gif.IsHitTestVisible = false;

            psBgBdr.Child = gif;

            DesignerItem EditableItem = new DesignerItem();
            EditableItem.Content = psBgBdr;
            EditableItem.Name = ResourceStrings.StringTable.DecryptStringAt(80638) + GifList[i].GifID.ToString();
            EditableItem.ElementType = ElementTypes.Gif;
            EditableItem.ElementID = this.GifList[i].GifID;
            EditableItem.Width = this.GifList[i].GifWidth;
            EditableItem.Height = this.GifList[i].GifHeight;
            // Rotation is applied only for a nonzero angle.
            if (this.GifList[i].Angle != 0)
            {
                RotateTransform myRotate = new RotateTransform();
                EditableItem.RenderTransform = myRotate;
                myRotate.Angle = GifList[i].Angle;
                EditableItem.Angle = GifList[i].Angle;
            }
            this.cvPage.Children.Add(EditableItem);
            this.cvPage.RegisterName(EditableItem.Name, EditableItem);
            this.cvPage.RegisterName(psBgBdr.Name, psBgBdr);
            this.cvPage.RegisterName(gif.Name, gif);

            Canvas.SetLeft(EditableItem, GifList[i].GifLeft);
            Canvas.SetTop(EditableItem, GifList[i].GifTop);
            // ZIndex and ElementZOrder both come from the element count before the new row is
            // added.
            Panel.SetZIndex(EditableItem, ElementList.Count);



            // The label gets a "(Gif)" suffix after the record's name.
            string ItemString = GifList[i].GifName + " (Gif)";

            ElementList.Add(new ElementData()
            {
                ElementType = ElementTypes.Gif,
                ElementZOrder = this.ElementList.Count,
                ElementID = this.GifList[i].GifID,
                ElementItemString = ItemString,
                IsSelected = false
            });

            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Runs when a Flash browser finishes loading a frame and hides scrolling on the page.
        /// </summary>
        private void OnFlashFrameLoadEnd(object sender, CefSharp.FrameLoadEndEventArgs args)
        {
            // Subframes are skipped; "about:blank" is only the script URL reported in errors, and
            // 1 is its starting line number.
            if (args.Frame.IsMain)
                args.Browser.MainFrame.ExecuteJavaScriptAsync(@"document.body.style.overflow = 'hidden'", "about:blank", 1); // turn off scrollbar appearing on the right
        }

        /// <summary>
        /// Writes a self-contained HTML page that embeds SourceFile as a Shockwave Flash object and
        /// returns the page's path for use as a browser address.
        /// </summary>
        string CreateTempHtmlFile(string SourceFile)
        {
            // A GUID file name in the system temp folder gives each call a separate file;
            // FileMode.Create would overwrite an existing file of the same name.
            string TempReconstructFile = System.IO.Path.GetTempPath() + Guid.NewGuid().ToString() + ".html";

            // The nested usings flush and close the writer and the stream before the path is
            // returned, so the page is complete when the browser loads it.
            using (var fs = new FileStream(TempReconstructFile, FileMode.Create))
                using (StreamWriter writer = new StreamWriter(fs, Encoding.UTF8))
            {
                writer.WriteLine("<html> ");
                writer.WriteLine("<head> ");
                // Zero margin and padding with hidden overflow place the movie at the page's
                // top-left corner with no scrollbars; OnFlashFrameLoadEnd hides overflow again
                // once the page has loaded.
                writer.WriteLine(@"<style> body { margin:0px; padding:0px; overflow:hidden } </style> ");
                // The charset declaration matches the UTF-8 encoding used by the writer.
                writer.WriteLine(@"<meta charset=""utf-8""> ");
                writer.WriteLine("</head> ");
                writer.WriteLine("<body> ");
                // An object tag with a nested embed tag; both name the same SourceFile, the object
                // through param elements and the embed through its own attributes.
                writer.WriteLine("<object ");
                writer.WriteLine(@"title=""win"" ");
                writer.WriteLine(@"type=""application/x-shockwave-flash"" ");
                writer.WriteLine(@"pluginspage=""http://www.adobe.com/go/getflashplayer"" ");
                // The movie has a fixed size of 430 by 430 that does not follow FlashWidth or
                // FlashHeight; anything larger than the browser is cut off by the hidden overflow.
                writer.WriteLine(@"id=""win"" width=""430"" height=""430"" ");
                writer.WriteLine("codetype=\"application/x-shockwave-flash\" classid=\"clsid:D27CDB6E-AE6D-11cf-96B8-444553540000\" " + @"codebase=""http://download.macromedia.com/pub/shockwave/cabs/flash/swflash.cab#version=4,0,0,0"" >");
                // The movie parameter is the local file path exactly as passed in.
                writer.WriteLine(@"<param name=""movie"" value=""" + SourceFile + @""" /> ");
                writer.WriteLine(@"<param name=""quality"" value=""high"" /> ");
                // Transparent window mode keeps the movie's empty areas from being painted opaque.
                writer.WriteLine(@"<param name=""wmode"" value=""transparent"" /> ");
                writer.WriteLine(@"<param name=""allowScriptAccess"" value=""sameDomain"" /> ");
                // The embed repeats the source and size and turns on play and loop.
                writer.WriteLine(@"<embed src=""" + SourceFile + @""" width=""430"" height=""430"" type=""application/x-shockwave-flash"" pluginspage=""http://www.adobe.com/go/getflashplayer"" play=""true"" loop=""true"" quality=""Medium"" scale=""Default"" wmode=""transparent"" name=""win"" /> ");
                writer.WriteLine(@"</object> ");
                writer.WriteLine("</body> ");
                writer.WriteLine(@"</html>");
            }

            // Every generated page path is added to TempFileList, so the window keeps a record of
            // each wrapper file it has written.
            TempFileList.Add(TempReconstructFile);

            // Returns the absolute path of the page, which the caller assigns directly to the
            // browser's Address.
            return TempReconstructFile;
        }
    }

}
