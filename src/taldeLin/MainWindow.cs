/*
 * Turns stored page content into editable elements on the page canvas cvPage, and records each one
 * in ElementList. The two loaders read one page's rows from a store, convert the stored color
 * strings to WPF colors, append a data object to FlashList or GifList, and call the matching add
 * method once per row. Each Add...Element method builds a Border, which holds a caption or rich
 * text child for buttons and text blocks. It wraps the Border in a DesignerItem, positions and
 * rotates it, registers the parts' names on cvPage and sets HasUnsavedChanges. The add methods
 * always work on the last entry of their list, so the data object must be appended before the
 * call.
 */
#pragma warning disable 1591,1634

namespace taldeLin {
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Imaging;
    using Color = System.Windows.Media.Color;

    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// Rebuilds FlashList for one page. It empties the list, queries the repository for pageId,
        /// copies each record into a FlashData and places it on the canvas at once through
        /// AddFlashElement. Nothing on cvPage or in ElementList is removed here, so the caller
        /// decides what happens to elements already shown.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadFlashElements(int pageId)
        {
            FlashList.Clear();
            // QueryByPage is issued first for pageId, then ReadFlashRecord is called until it
            // returns false. Properties are copied after each true result, so a page with no rows
            // leaves FlashList empty and draws nothing.
            global::FlashPages.Data.FlashPageRepository repository = new global::FlashPages.Data.FlashPageRepository();
            repository.QueryByPage(pageId);
            while (repository.ReadFlashRecord())
            {
                // Colors are stored as strings and parsed with ColorConverter, which accepts forms
                // such as named colors or #AARRGGBB. A string it cannot parse throws, which stops
                // the loop with FlashList holding only the rows read before it. BackMode is a
                // plain cast of the stored number to ElementBackModes.
                FlashList.Add(new DataClass.FlashData() { FlashID = repository.FlashID, FlashName = repository.FlashName, PageID = repository.PageID, BackMode = (ElementBackModes)repository.BackMode, BackColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(repository.BackColor), GradientColor1 = (Color)System.Windows.Media.ColorConverter.ConvertFromString(repository.GradientColor1), GradientColor2 = (Color)System.Windows.Media.ColorConverter.ConvertFromString(repository.GradientColor2), PictureFileName = repository.PictureFileName, BorderColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(repository.BorderColor), BorderThickness = repository.BorderThickness, CornerRadius = repository.CornerRadius, BorderPadding = repository.BorderPadding, BorderShadowEnabled = repository.BorderShadowEnabled, BorderShadowBlurRadius = repository.BorderShadowBlurRadius, BorderShadowDepth = repository.BorderShadowDepth, BorderShadowDirection = repository.BorderShadowDirection, BorderShadowOpacity = repository.BorderShadowOpacity, BorderShadowColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(repository.BorderShadowColor), FlashFileName = repository.FlashFileName, FlashLeft = repository.FlashLeft, FlashTop = repository.FlashTop, FlashWidth = repository.FlashWidth, FlashHeight = repository.FlashHeight, Angle = repository.Angle, TransitionID = repository.TransitionID });
                // Called right after Add, while this FlashData is the last entry of FlashList.
                AddFlashElement();
            }
        }

        /// <summary>
        /// Follows the same flow as the flash loader for GIF settings. GifList is emptied, store
        /// opens a reader for pageId, and each row loaded becomes a GifData that AddGifElement then
        /// draws.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void LoadGifElements(int pageId)
        {
            GifList.Clear();
            global::App.Gifs.GifSettingsStore store = new global::App.Gifs.GifSettingsStore();
            // OpenGifReader runs once for the page, then LoadFromReader is polled until it returns
            // false, so a page without rows leaves GifList empty.
            store.OpenGifReader(pageId);
            while (store.LoadFromReader())
            {
                // GifLeft, GifTop, GifWidth and GifHeight take the place of the flash geometry
                // fields. Colors go through the same ColorConverter parsing, so an unparseable
                // stored color throws and ends the load partway.
                GifList.Add(new DataClass.GifData() { GifID = store.GifId, GifName = store.GifName, PageID = store.PageID, BackMode = (ElementBackModes)store.BackMode, BackColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(store.BackColor), GradientColor1 = (Color)System.Windows.Media.ColorConverter.ConvertFromString(store.GradientColor1), GradientColor2 = (Color)System.Windows.Media.ColorConverter.ConvertFromString(store.GradientColor2), PictureFileName = store.PictureFileName, BorderColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(store.BorderColor), BorderThickness = store.BorderThickness, CornerRadius = store.CornerRadius, BorderPadding = store.BorderPadding, BorderShadowEnabled = store.BorderShadowEnabled, BorderShadowBlurRadius = store.BorderShadowBlurRadius, BorderShadowDepth = store.BorderShadowDepth, BorderShadowDirection = store.BorderShadowDirection, BorderShadowOpacity = store.BorderShadowOpacity, BorderShadowColor = (Color)System.Windows.Media.ColorConverter.ConvertFromString(store.BorderShadowColor), GifFileName = store.GifFileName, GifLeft = store.GifLeft, GifTop = store.GifTop, GifWidth = store.GifWidth, GifHeight = store.GifHeight, Angle = store.Angle, TransitionID = store.TransitionID });
                // Called right after Add, while this GifData is the last entry of GifList.
                AddGifElement();
            }
        }

        /// <summary>
        /// Draws the newest ButtonList entry as a button. A Border carries the background, border
        /// and shadow, a centered TextBlock carries the caption, and a DesignerItem wraps both on
        /// cvPage. With an empty ButtonList the index is -1, so the first list access throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddButtonElement()
        {
            // Only the last entry is used, so the caller appends the button data first; after the
            // fifth append, index is 4.
            int index = ButtonList.Count - 1;
            Border border = new Border();
            // The Border name joins a string-table prefix with ButtonID so it can be registered on
            // cvPage below. Two buttons with the same ID would produce the same name.
            border.Name = ResourceStrings.StringTable.DecryptStringAt(79612) + ButtonList[index].ButtonID.ToString();
            // The three BackMode checks are independent ifs. A mode other than SingleColor,
            // GradientColor or Picture leaves Background unset.
            if (ButtonList[index].BackMode == ElementBackModes.SingleColor)
            {
                border.Background = new SolidColorBrush(ButtonList[index].BackColor);
            }

            if (ButtonList[index].BackMode == ElementBackModes.GradientColor)
            {
                // The gradient runs from GradientColor1 to GradientColor2 at a fixed 30 degree
                // angle.
                border.Background = new LinearGradientBrush(ButtonList[index].GradientColor1, ButtonList[index].GradientColor2, 30);
            }

            TextBlock caption;
            DesignerItem item;
            string itemText;
            if (ButtonList[index].BackMode == ElementBackModes.Picture)
            {
                // The picture path is App.ResourceFolder, then a string-table segment, then the
                // stored file name. A missing file falls back to a white background instead of
                // failing.
                string picturePath = App.ResourceFolder + ResourceStrings.StringTable.DecryptStringAt(59440) + ButtonList[index].PictureFileName;
                if (System.IO.File.Exists(picturePath))
                {
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    // OnLoad reads the whole image during EndInit, so the file is not held open
                    // afterwards. IgnoreImageCache makes a replaced file at the same path load its
                    // new content rather than a cached copy.
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bitmap.UriSource = new Uri(picturePath, UriKind.Absolute);
                    bitmap.EndInit();
                    border.Background = new ImageBrush(bitmap);
                }
                else
                {
                    border.Background = System.Windows.Media.Brushes.White;
                }
            }

            border.BorderBrush = new SolidColorBrush(ButtonList[index].BorderColor);
            // BorderThickness is converted to double and applied to all four sides. CornerRadius
            // is likewise one value for all corners.
            border.BorderThickness = new Thickness(System.Convert.ToDouble(ButtonList[index].BorderThickness));
            border.CornerRadius = new CornerRadius(ButtonList[index].CornerRadius);
            // The drop shadow is built only when enabled; otherwise Effect stays unset and no
            // shadow is drawn.
            if (ButtonList[index].BorderShadowEnabled)
            {
                DropShadowEffect borderShadow = new DropShadowEffect();
                borderShadow.BlurRadius = ButtonList[index].BorderShadowBlurRadius;
                borderShadow.ShadowDepth = ButtonList[index].BorderShadowDepth;
                borderShadow.Direction = ButtonList[index].BorderShadowDirection;
                borderShadow.Color = ButtonList[index].BorderShadowColor;
                borderShadow.Opacity = ButtonList[index].BorderShadowOpacity;
                border.Effect = borderShadow;
            }

            // Turning off hit testing on the border and its caption lets mouse input pass through
            // them to the DesignerItem that hosts them.
            border.IsHitTestVisible = false;
            caption = new TextBlock();
            caption.Text = ButtonList[index].Text;
            caption.Foreground = new SolidColorBrush(ButtonList[index].TextColor);
            caption.FontSize = ButtonList[index].FontSize;
            // FontName is handed to FontFamily as is; WPF falls back to another font when the name
            // is not installed.
            caption.FontFamily = new System.Windows.Media.FontFamily(ButtonList[index].FontName);
            caption.Foreground = new SolidColorBrush(ButtonList[index].TextColor);
            // The caption gets its own string-table prefix plus ButtonID, so it can be registered
            // and looked up separately from the border and the item.
            caption.Name = ResourceStrings.StringTable.DecryptStringAt(79640) + ButtonList[index].ButtonID.ToString();
            caption.IsHitTestVisible = false;
            caption.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
            caption.VerticalAlignment = System.Windows.VerticalAlignment.Center;
            if (ButtonList[index].TextShadowEnabled)
            {
                DropShadowEffect textShadow = new DropShadowEffect();
                textShadow.BlurRadius = ButtonList[index].TextShadowBlurRadius;
                textShadow.ShadowDepth = ButtonList[index].TextShadowDepth;
                textShadow.Direction = ButtonList[index].TextShadowDirection;
                textShadow.Color = ButtonList[index].TextShadowColor;
                textShadow.Opacity = ButtonList[index].TextShadowOpacity;
                caption.Effect = textShadow;
            }

            // The caption becomes the border's only child, so it is laid out inside
            // BorderThickness.
            border.Child = caption;
            item = new DesignerItem();
            item.Content = border;
            // The item name uses a third prefix. ElementType and ElementID tie the item back to
            // its ButtonList entry and its ElementList row.
            item.Name = ResourceStrings.StringTable.DecryptStringAt(79664) + ButtonList[index].ButtonID.ToString();
            item.ElementType = ElementTypes.Button;
            item.ElementID = ButtonList[index].ButtonID;
            item.Width = ButtonList[index].ButtonWidth;
            item.Height = ButtonList[index].ButtonHeight;
            // A RotateTransform is attached only for a non-zero Angle. At 0 the item gets no
            // render transform, and item.Angle keeps whatever value DesignerItem starts with.
            if (ButtonList[index].Angle != 0)
            {
                RotateTransform rotation = new RotateTransform();
                item.RenderTransform = rotation;
                rotation.Angle = ButtonList[index].Angle;
                item.Angle = ButtonList[index].Angle;
            }

            // Each RegisterName puts a name into cvPage's name scope, where it can later be found
            // by name. Registering a name that is already there throws ArgumentException, so IDs
            // must be unique per element type until their names are unregistered.
            this.cvPage.Children.Add(item);
            this.cvPage.RegisterName(item.Name, item);
            this.cvPage.RegisterName(border.Name, border);
            this.cvPage.RegisterName(caption.Name, caption);
            Canvas.SetLeft(item, ButtonList[index].ButtonLeft);
            Canvas.SetTop(item, ButtonList[index].ButtonTop);
            // Z-index and ElementZOrder both take ElementList.Count before the new row is added.
            // With three elements already listed, the button gets z-index 3 and becomes list entry
            // 3, drawn above entries 0 to 2.
            Panel.SetZIndex(item, ElementList.Count);
            // The list text is the button name plus a string-table suffix.
            itemText = ButtonList[index].ButtonName + ResourceStrings.StringTable.DecryptStringAt(79708);
            ElementList.Add(new DataClass.ElementData() { ElementType = ElementTypes.Button, ElementZOrder = ElementList.Count, ElementID = ButtonList[index].ButtonID, ElementItemString = itemText, IsSelected = false });
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Draws the newest PictureList entry. The picture itself is the Border's background, so
        /// there is no child element. The DesignerItem is sized by PictureWidth and PictureHeight,
        /// not by the image size.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddPictureElement()
        {
            int index = PictureList.Count - 1;
            Border border = new Border();
            border.Name = ResourceStrings.StringTable.DecryptStringAt(79730) + PictureList[index].PictureID.ToString();
            // The path is built the same way as for button pictures, and the file is checked
            // before loading, so a missing image gives a white border instead of an exception.
            string picturePath = App.ResourceFolder + ResourceStrings.StringTable.DecryptStringAt(59440) + PictureList[index].PictureFileName;
            DesignerItem item;
            string itemText;
            // When the file exists, its pixel size is written back to OriginalWidth and
            // OriginalHeight on the entry; a 1920 by 1080 file gives 1920 and 1080 whatever its
            // displayed size. When the file is missing, those fields are left unchanged.
            if (System.IO.File.Exists(picturePath))
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                bitmap.UriSource = new Uri(picturePath, UriKind.Absolute);
                bitmap.EndInit();
                PictureList[index].OriginalWidth = bitmap.PixelWidth;
                PictureList[index].OriginalHeight = bitmap.PixelHeight;
                border.Background = new ImageBrush(bitmap);
            }
            else
            {
                border.Background = System.Windows.Media.Brushes.White;
            }

            // Border, corner and shadow settings follow the same rules as buttons, but no Padding
            // is set for pictures.
            border.BorderBrush = new SolidColorBrush(PictureList[index].BorderColor);
            border.BorderThickness = new Thickness(System.Convert.ToDouble(PictureList[index].BorderThickness));
            border.CornerRadius = new CornerRadius(PictureList[index].CornerRadius);
            if (PictureList[index].BorderShadowEnabled)
            {
                DropShadowEffect borderShadow = new DropShadowEffect();
                borderShadow.BlurRadius = PictureList[index].BorderShadowBlurRadius;
                borderShadow.ShadowDepth = PictureList[index].BorderShadowDepth;
                borderShadow.Direction = PictureList[index].BorderShadowDirection;
                borderShadow.Color = PictureList[index].BorderShadowColor;
                borderShadow.Opacity = PictureList[index].BorderShadowOpacity;
                border.Effect = borderShadow;
            }

            border.IsHitTestVisible = false;
            item = new DesignerItem();
            item.Content = border;
            item.Width = PictureList[index].PictureWidth;
            item.Height = PictureList[index].PictureHeight;
            item.ElementType = ElementTypes.Picture;
            item.ElementID = PictureList[index].PictureID;
            // The item name uses its own prefix plus PictureID. It is registered alongside the
            // border below, making two names per picture.
            item.Name = ResourceStrings.StringTable.DecryptStringAt(79760) + PictureList[index].PictureID.ToString();
            if (PictureList[index].Angle != 0)
            {
                RotateTransform rotation = new RotateTransform();
                item.RenderTransform = rotation;
                rotation.Angle = PictureList[index].Angle;
                item.Angle = PictureList[index].Angle;
            }

            this.cvPage.Children.Add(item);
            this.cvPage.RegisterName(item.Name, item);
            this.cvPage.RegisterName(border.Name, border);
            Canvas.SetLeft(item, PictureList[index].PictureLeft);
            Canvas.SetTop(item, PictureList[index].PictureTop);
            // Same stacking rule as buttons: z-index and ElementZOrder equal the element count
            // before this row is appended.
            Panel.SetZIndex(item, ElementList.Count);
            itemText = PictureList[index].PictureName + ResourceStrings.StringTable.DecryptStringAt(79806);
            ElementList.Add(new DataClass.ElementData() { ElementType = ElementTypes.Picture, ElementZOrder = ElementList.Count, ElementID = PictureList[index].PictureID, ElementItemString = itemText, IsSelected = false });
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Draws the newest VideoList entry. A MediaPlayer is created for it and, when the file
        /// exists, rendered through a DrawingVisual into the Border's background, so the video
        /// shows as a brush rather than as a separate media element.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddVideoElement()
        {
            int index = VideoList.Count - 1;
            Border border = new Border();
            border.Name = ResourceStrings.StringTable.DecryptStringAt(79830) + VideoList[index].VideoID.ToString();
            // The video path uses a different string-table segment than pictures do.
            string videoPath = App.ResourceFolder + ResourceStrings.StringTable.DecryptStringAt(62314) + VideoList[index].VideoFileName;
            // The player is stored on the entry itself, and the MediaEnded and MediaOpened
            // handlers are attached before Open. A missing file still gets a player with handlers,
            // but that player is never opened.
            VideoList[index].VideoPlayer = new MediaPlayer();
            VideoList[index].VideoPlayer.MediaEnded += new EventHandler(OnVideoMediaEnded);
            VideoList[index].VideoPlayer.MediaOpened += new EventHandler(OnVideoMediaOpened);
            DesignerItem item;
            string itemText;
            if (System.IO.File.Exists(videoPath))
            {
                // Play starts playback right away. The natural width, height and duration are then
                // copied from the player as they stand at this point.
                VideoList[index].VideoPlayer.Open(new Uri(videoPath));
                VideoList[index].VideoPlayer.Play();
                VideoList[index].OriginalWidth = VideoList[index].VideoPlayer.NaturalVideoWidth;
                VideoList[index].OriginalHeight = VideoList[index].VideoPlayer.NaturalVideoHeight;
                VideoList[index].OriginalDuration = VideoList[index].VideoPlayer.NaturalDuration;
                // DrawVideo records the player's output into a drawing sized VideoWidth by
                // VideoHeight. Wrapping that drawing in a DrawingImage and an ImageBrush lets the
                // border show the video as its background, stretched to fill it.
                DrawingVisual visual = new DrawingVisual();
                using (DrawingContext context = visual.RenderOpen())
                {
                    context.DrawVideo(VideoList[index].VideoPlayer, new Rect(0, 0, VideoList[index].VideoWidth, VideoList[index].VideoHeight));
                }

                border.Background = new ImageBrush(new DrawingImage(visual.Drawing));
            }
            else
            {
                border.Background = System.Windows.Media.Brushes.White;
            }

            // Border, thickness, corner and shadow settings are applied as for pictures.
            border.BorderBrush = new SolidColorBrush(VideoList[index].BorderColor);
            border.BorderThickness = new Thickness(System.Convert.ToDouble(VideoList[index].BorderThickness));
            border.CornerRadius = new CornerRadius(VideoList[index].CornerRadius);
            if (VideoList[index].BorderShadowEnabled)
            {
                DropShadowEffect borderShadow = new DropShadowEffect();
                borderShadow.BlurRadius = VideoList[index].BorderShadowBlurRadius;
                borderShadow.ShadowDepth = VideoList[index].BorderShadowDepth;
                borderShadow.Direction = VideoList[index].BorderShadowDirection;
                borderShadow.Color = VideoList[index].BorderShadowColor;
                borderShadow.Opacity = VideoList[index].BorderShadowOpacity;
                border.Effect = borderShadow;
            }

            border.IsHitTestVisible = false;
            item = new DesignerItem();
            item.Content = border;
            item.Name = ResourceStrings.StringTable.DecryptStringAt(79856) + VideoList[index].VideoID.ToString();
            item.ElementType = ElementTypes.Video;
            item.ElementID = VideoList[index].VideoID;
            // The item size comes from VideoWidth and VideoHeight, the same numbers used for the
            // drawing rectangle above.
            item.Width = VideoList[index].VideoWidth;
            item.Height = VideoList[index].VideoHeight;
            if (VideoList[index].Angle != 0)
            {
                RotateTransform rotation = new RotateTransform();
                item.RenderTransform = rotation;
                rotation.Angle = VideoList[index].Angle;
                item.Angle = VideoList[index].Angle;
            }

            this.cvPage.Children.Add(item);
            this.cvPage.RegisterName(item.Name, item);
            this.cvPage.RegisterName(border.Name, border);
            Canvas.SetLeft(item, VideoList[index].VideoLeft);
            Canvas.SetTop(item, VideoList[index].VideoTop);
            // Stacking follows the same count-before-append rule as the other element types.
            Panel.SetZIndex(item, ElementList.Count);
            itemText = VideoList[index].VideoName + ResourceStrings.StringTable.DecryptStringAt(79898);
            ElementList.Add(new DataClass.ElementData() { ElementType = ElementTypes.Video, ElementZOrder = ElementList.Count, ElementID = VideoList[index].VideoID, ElementItemString = itemText, IsSelected = false });
            HasUnsavedChanges = true;
        }

        /// <summary>
        /// Draws the newest TextBlockList entry. A Border with background, padding and shadow holds
        /// a RichTextBox filled from an RTF file, and a multi-binding keeps its clip matched to the
        /// border as sizes change.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void AddTextBlockElement()
        {
            int index = TextBlockList.Count - 1;
            Border border = new Border();
            border.Name = ResourceStrings.StringTable.DecryptStringAt(79918) + TextBlockList[index].TextBlockID.ToString();
            // Background selection matches buttons: three independent checks, with any other mode
            // leaving Background unset.
            if (TextBlockList[index].BackMode == ElementBackModes.SingleColor)
            {
                border.Background = new SolidColorBrush(TextBlockList[index].BackColor);
            }

            if (TextBlockList[index].BackMode == ElementBackModes.GradientColor)
            {
                border.Background = new LinearGradientBrush(TextBlockList[index].GradientColor1, TextBlockList[index].GradientColor2, 30);
            }

            RichTextBox richText;
            MultiBinding clipBinding;
            DesignerItem item;
            string itemText;
            if (TextBlockList[index].BackMode == ElementBackModes.Picture)
            {
                string picturePath = App.ResourceFolder + ResourceStrings.StringTable.DecryptStringAt(59440) + TextBlockList[index].PictureFileName;
                if (System.IO.File.Exists(picturePath))
                {
                    BitmapImage bitmap = new BitmapImage();
                    bitmap.BeginInit();
                    bitmap.CacheOption = BitmapCacheOption.OnLoad;
                    bitmap.CreateOptions = BitmapCreateOptions.IgnoreImageCache;
                    bitmap.UriSource = new Uri(picturePath, UriKind.Absolute);
                    bitmap.EndInit();
                    border.Background = new ImageBrush(bitmap);
                }
                else
                {
                    border.Background = System.Windows.Media.Brushes.White;
                }
            }

            border.BorderBrush = new SolidColorBrush(TextBlockList[index].BorderColor);
            border.BorderThickness = new Thickness(System.Convert.ToDouble(TextBlockList[index].BorderThickness));
            border.CornerRadius = new CornerRadius(TextBlockList[index].CornerRadius);
            // Unlike the other element types, text blocks apply BorderPadding, which gives the
            // rich text a uniform inset inside the border.
            border.Padding = new Thickness(TextBlockList[index].BorderPadding);
            if (TextBlockList[index].BorderShadowEnabled)
            {
                DropShadowEffect borderShadow = new DropShadowEffect();
                borderShadow.BlurRadius = TextBlockList[index].BorderShadowBlurRadius;
                borderShadow.ShadowDepth = TextBlockList[index].BorderShadowDepth;
                borderShadow.Direction = TextBlockList[index].BorderShadowDirection;
                borderShadow.Color = TextBlockList[index].BorderShadowColor;
                borderShadow.Opacity = TextBlockList[index].BorderShadowOpacity;
                border.Effect = borderShadow;
            }

            border.IsHitTestVisible = false;
            richText = new RichTextBox();
            // LoadRtfDocument builds the document from RtfFileName and LineHeight.
            richText.Document = LoadRtfDocument(TextBlockList[index].RtfFileName, TextBlockList[index].LineHeight);
            // The transparent background and border brush let the Border's background show
            // through, and ClipToBounds keeps text from drawing outside the box.
            richText.Background = System.Windows.Media.Brushes.Transparent;
            richText.BorderBrush = System.Windows.Media.Brushes.Transparent;
            richText.ClipToBounds = true;
            richText.Name = ResourceStrings.StringTable.DecryptStringAt(79952) + TextBlockList[index].TextBlockID.ToString();
            if (TextBlockList[index].TextShadowEnabled)
            {
                DropShadowEffect textShadow = new DropShadowEffect();
                textShadow.BlurRadius = TextBlockList[index].TextShadowBlurRadius;
                textShadow.ShadowDepth = TextBlockList[index].TextShadowDepth;
                textShadow.Direction = TextBlockList[index].TextShadowDirection;
                textShadow.Color = TextBlockList[index].TextShadowColor;
                textShadow.Opacity = TextBlockList[index].TextShadowOpacity;
                richText.Effect = textShadow;
            }
            else
            {
                // Effect is cleared explicitly when no text shadow is wanted.
                richText.Effect = null;
            }

            // BorderClipConverter computes the clip from two values of the RichTextBox and one of
            // the Border, each named by a string-table path. Whenever any of the three changes,
            // the binding reruns the converter and assigns the result to ClipProperty.
            clipBinding = new MultiBinding();
            clipBinding.Converter = new BorderClipConverter();
            clipBinding.Bindings.Add(new Binding(ResourceStrings.StringTable.DecryptStringAt(79990)) { Source = richText });
            clipBinding.Bindings.Add(new Binding(ResourceStrings.StringTable.DecryptStringAt(80016)) { Source = richText });
            clipBinding.Bindings.Add(new Binding(ResourceStrings.StringTable.DecryptStringAt(1198)) { Source = border });
            // NotifyOnSourceUpdated makes the binding raise SourceUpdated when a value is
            // transferred back to a source.
            clipBinding.NotifyOnSourceUpdated = true;
            richText.SetBinding(UIElement.ClipProperty, clipBinding);
            // Hit testing is off here too, so mouse input passes through the rich text to the
            // DesignerItem.
            richText.IsHitTestVisible = false;
            border.Child = richText;
            item = new DesignerItem();
            item.Content = border;
            item.Name = ResourceStrings.StringTable.DecryptStringAt(80044) + TextBlockList[index].TextBlockID.ToString();
            item.ElementType = ElementTypes.TextBlock;
            item.ElementID = TextBlockList[index].TextBlockID;
            item.Width = TextBlockList[index].TextBlockWidth;
            item.Height = TextBlockList[index].TextBlockHeight;
            if (TextBlockList[index].Angle != 0)
            {
                RotateTransform rotation = new RotateTransform();
                item.RenderTransform = rotation;
                rotation.Angle = TextBlockList[index].Angle;
                item.Angle = TextBlockList[index].Angle;
            }

            // A text block registers three names: the item, the border and the rich text. A
            // duplicate TextBlockID throws at the first repeated name.
            this.cvPage.Children.Add(item);
            this.cvPage.RegisterName(item.Name, item);
            this.cvPage.RegisterName(border.Name, border);
            this.cvPage.RegisterName(richText.Name, richText);
            Canvas.SetLeft(item, TextBlockList[index].TextBlockLeft);
            Canvas.SetTop(item, TextBlockList[index].TextBlockTop);
            // Stacking, list text and the unsaved flag follow the same pattern as the other add
            // methods.
            Panel.SetZIndex(item, ElementList.Count);
            itemText = TextBlockList[index].TextBlockName + ResourceStrings.StringTable.DecryptStringAt(80094);
            ElementList.Add(new DataClass.ElementData() { ElementType = ElementTypes.TextBlock, ElementZOrder = ElementList.Count, ElementID = TextBlockList[index].TextBlockID, ElementItemString = itemText, IsSelected = false });
            HasUnsavedChanges = true;
        }
    }
}
