/*
 * Pastes the element held in clipboardState onto the page being edited, as a new element of the
 * same kind with a fresh ID. OnElementItemClick branches on clipboardState.ElementType across
 * eight kinds: button, picture, video, GIF, text block, web, Flash and message board. If the
 * copied element came from the page now on screen, its values are copied from the matching
 * in-memory list and the copy is moved 20 units right and down. Otherwise the stored record for
 * the source page is read through a reader object, colour strings are parsed and the stored
 * position is kept. A successful paste appends to that kind's list, calls its Add...Element
 * method, sets mblnPageDataChanged and may move cmbElement's selection; a failed lookup shows a
 * warning box instead.
 */
using DevExpress.Xpf.Bars;
using DevExpress.Xpf.Editors;
using taldeLin.DataClass;
using Microsoft.Win32;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;
using System.Xml.Schema;
using PageEditor;
using PictureData2;
using App.Gifs;
using FlashPages.Data;
using MessageBoardData2;
using PageEditor.Data;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的互動邏輯
    /// </summary>
    public partial class MainWindow : Window
    {

        #region "加入元件功能"
        /// <summary>
        /// 加入元件功能
        /// </summary>
        void OnElementItemClick(object e, ItemClickEventArgs o)
        {
            // A source page ID of -1 ends the handler at once, before any ID is reserved and
            // without a message. Every later branch calls GetSourcePageID() again rather than
            // keeping this result, so the source page is read several times during one paste.
            if (clipboardState.GetSourcePageID() == -1) return;

            // blnSuccess starts true and each block that runs overwrites it. If ElementType
            // matches none of the eight blocks below, it stays true and the handler still goes on
            // to the selection step at the end without having added anything.
            bool blnSuccess = true;

            // Each element kind has its own if block of the same shape: reserve a new ID, then
            // copy from the live list when the source is the current page, or from the stored
            // record when it is another page.
            if (clipboardState.ElementType == ElementTypes.Button)
            {
                // The new ID is one more than GetMaxButtonId() returns. It is worked out before
                // the handler knows whether the source can be found; if the lookup fails, the
                // number is just discarded. Example: a result of 7 gives the pasted button ID 8.
                int iMaxButtonID = GetMaxButtonId();
                iMaxButtonID++;

                // When the source page is the page on screen, the copied button is looked up in
                // ButtonList, so its current in-memory values are used and no stored record is
                // read.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // Reset to false so that only a matching ButtonID in the loop below allows the
                    // paste. A button that is no longer in ButtonList leaves it false and leads to
                    // the warning at the end.
                    blnSuccess = false;
                    // Placeholder so oSource is definitely assigned; it is replaced by the list
                    // entry on a match and is not used when nothing matches.
                    ButtonData oSource = new ButtonData();
                    // Linear search for the first entry whose ButtonID equals the copied ID; if
                    // two entries share that ID, the earlier one is copied.
                    for (int i = 0; i < ButtonList.Count; i++)
                    {
                        if (ButtonList[i].ButtonID == clipboardState.ElementID)
                        {
                            oSource = ButtonList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // The copy gets the new ID and the current page's ID, and every other
                        // setting comes from the source. The colour fields are WPF Color structs,
                        // so the copy holds its own values. ButtonType is set to ButtonTypes.Link
                        // whatever the source's type was. Left and top each move by 20 so the copy
                        // does not cover the original exactly: a button at (100, 40) is pasted at
                        // (120, 60).
                        ButtonList.Add(new ButtonData()
                        {
                            ButtonID = iMaxButtonID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            ButtonName = oSource.ButtonName,
                            ButtonType = ButtonTypes.Link,
                            LinkToPageID = oSource.LinkToPageID,
                            BackMode = oSource.BackMode,
                            BackColor = oSource.BackColor,
                            GradientColor1 = oSource.GradientColor1,
                            GradientColor2 = oSource.GradientColor2,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            //文字
                            Text = oSource.Text,
                            TextColor = oSource.TextColor,
                            FontName = oSource.FontName,
                            FontSize = oSource.FontSize,
                            FontBold = oSource.FontBold,
                            FontItalic = oSource.FontItalic,

                            //文字陰影
                            TextShadowEnabled = oSource.TextShadowEnabled,
                            TextShadowDepth = oSource.TextShadowDepth,
                            TextShadowDirection = oSource.TextShadowDirection,
                            TextShadowColor = oSource.TextShadowColor,
                            TextShadowOpacity = oSource.TextShadowOpacity,
                            TextShadowBlurRadius = oSource.TextShadowBlurRadius,

                            ButtonLeft = oSource.ButtonLeft + 20,
                            ButtonTop = oSource.ButtonTop + 20,
                            ButtonWidth = oSource.ButtonWidth,
                            ButtonHeight = oSource.ButtonHeight,
                            Angle = oSource.Angle,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // Called after the Add, so the new ButtonData is already the last item in
                        // ButtonList when AddButtonElement runs.
                        AddButtonElement();

                        // Set only when a button was actually added, marking the page data as
                        // changed.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // The source is on another page, so the button's values are read from its
                    // stored record through a ButtonRecord instead of from ButtonList.
                    ButtonRecord oExport = new ButtonRecord();
                    // The stored row is found by the source page and the copied button's ID.
                    oExport.QueryByPageAndButtonId(clipboardState.GetSourcePageID(), clipboardState.ElementID);

                    // A false result from LoadFromReader is treated as no matching record and ends
                    // in the warning; on true, the reader's properties hold the stored values
                    // copied below.
                    if (!oExport.LoadFromReader())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // Stored colours are strings, parsed by ColorConverter.ConvertFromString
                        // and cast to Color; a string the converter cannot parse throws, and
                        // nothing here catches it. BackMode is stored as a number and cast to
                        // ElementBackModes. ButtonType is again forced to Link. ButtonLeft and
                        // ButtonTop are copied without the +20 offset, so the copy takes the
                        // original's position on the new page.
                        ButtonList.Add(new ButtonData()
                        {
                            ButtonID = iMaxButtonID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            ButtonName = oExport.ButtonName,
                            ButtonType = ButtonTypes.Link,
                            LinkToPageID = oExport.LinkToPageID,
                            BackMode = (ElementBackModes)(oExport.BackMode),
                            BackColor = (Color)ColorConverter.ConvertFromString(oExport.BackColor),
                            GradientColor1 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor1),
                            GradientColor2 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor2),
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            //文字
                            Text = oExport.Text,
                            TextColor = (Color)ColorConverter.ConvertFromString(oExport.TextColor),
                            FontName = oExport.FontName,
                            FontSize = oExport.FontSize,
                            FontBold = oExport.FontBold,
                            FontItalic = oExport.FontItalic,

                            //文字陰影
                            TextShadowEnabled = oExport.TextShadowEnabled,
                            TextShadowDepth = oExport.TextShadowDepth,
                            TextShadowDirection = oExport.TextShadowDirection,
                            TextShadowColor = (Color)ColorConverter.ConvertFromString(oExport.TextShadowColor),
                            TextShadowOpacity = oExport.TextShadowOpacity,
                            TextShadowBlurRadius = oExport.TextShadowBlurRadius,

                            ButtonLeft = oExport.ButtonLeft,
                            ButtonTop = oExport.ButtonTop,
                            ButtonWidth = oExport.ButtonWidth,
                            ButtonHeight = oExport.ButtonHeight,
                            Angle = oExport.Angle,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Runs only after the new entry is in ButtonList, as on the same-page
                        // path.
                        AddButtonElement();

                        // Marks the page as changed only on a successful cross-page paste.
                        mblnPageDataChanged = true;
                    }

                    // CloseReader runs on both the found and the not-found paths, and only after
                    // every value has been copied into the new ButtonData, so it has to stay after
                    // the Add.
                    oExport.CloseReader();
                    // The reader is used only for this paste; a new one is created on the next
                    // click.
                    oExport = null;
                }

            }

            // Picture paste follows the same two paths as buttons, with the picture list, ID
            // counter and reader.
            if (clipboardState.ElementType == ElementTypes.Picture)
            {
                // Picture IDs come from GetMaxPictureId() plus one: a result of 0 gives the pasted
                // picture ID 1.
                int iMaxPictureID = GetMaxPictureId();
                iMaxPictureID++;

                // Same page as the source, so the picture is copied from PictureList and its
                // current values are used.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // Stays false, and so leads to the warning, unless the loop finds the copied
                    // PictureID.
                    blnSuccess = false;
                    // Placeholder that keeps oSource assigned; only a matching list entry is ever
                    // copied from.
                    PictureData oSource = new PictureData();
                    // Takes the first entry whose PictureID matches and stops searching there.
                    for (int i = 0; i < PictureList.Count; i++)
                    {
                        if (PictureList[i].PictureID == clipboardState.ElementID)
                        {
                            oSource = PictureList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // Pictures have no background or text settings; besides border, shadow and
                        // geometry, the copy takes the three Enlarge values. The 20-unit shift
                        // applies here too: PictureLeft 0 and PictureTop 30 become 20 and 50.
                        PictureList.Add(new PictureData()
                        {
                            PictureID = iMaxPictureID,
                            PageID = currentPage.PageID,

                            //基本參數
                            PictureName = oSource.PictureName,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            PictureLeft = oSource.PictureLeft + 20,
                            PictureTop = oSource.PictureTop + 20,
                            PictureWidth = oSource.PictureWidth,
                            PictureHeight = oSource.PictureHeight,
                            Angle = oSource.Angle,

                            EnlargeEnabled = oSource.EnlargeEnabled,
                            EnlargeScale = oSource.EnlargeScale,
                            EnlargeAnimationDuration = oSource.EnlargeAnimationDuration,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new PictureData is already in PictureList when AddPictureElement
                        // runs.
                        AddPictureElement();

                        // Flags the page as changed only because a picture was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page picture paste: the values come from a PictureRecord rather than
                    // from PictureList.
                    PictureRecord oExport = new PictureRecord();
                    // LoadByPageAndPicture takes the source page ID first and the picture ID
                    // second.
                    oExport.LoadByPageAndPicture(clipboardState.GetSourcePageID(), clipboardState.ElementID);

                    // ReadRecord reports whether the query returned a row; false ends in the
                    // warning.
                    if (!oExport.ReadRecord())
                    {
                        // No record found, so nothing is added and the warning is shown later.
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // For pictures only BorderColor and BorderShadowColor need parsing from
                        // strings to Color; the stored left, top, width, height and angle are kept
                        // unchanged, with no offset.
                        PictureList.Add(new PictureData()
                        {
                            PictureID = iMaxPictureID,
                            PageID = currentPage.PageID,

                            //基本參數
                            PictureName = oExport.PictureName,
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            PictureLeft = oExport.PictureLeft,
                            PictureTop = oExport.PictureTop,
                            PictureWidth = oExport.PictureWidth,
                            PictureHeight = oExport.PictureHeight,
                            Angle = oExport.Angle,

                            EnlargeEnabled = oExport.EnlargeEnabled,
                            EnlargeScale = oExport.EnlargeScale,
                            EnlargeAnimationDuration = oExport.EnlargeAnimationDuration,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called after the picture has been added to PictureList, as on the
                        // same-page path.
                        AddPictureElement();

                        // Set only after a successful cross-page picture paste.
                        mblnPageDataChanged = true;
                    }

                    // Closed on both outcomes of ReadRecord, after the values have been copied.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // Video paste follows the same two paths, using VideoList and a VideoReader.
            if (clipboardState.ElementType == ElementTypes.Video)
            {
                // The pasted video's ID is GetMaxVideoId() plus one, worked out before the source
                // is looked up.
                int iMaxVideoID = GetMaxVideoId();
                iMaxVideoID++;

                // Source on the current page: the video is copied from VideoList.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // False until the loop finds the copied VideoID; a miss leads to the warning.
                    blnSuccess = false;
                    // Placeholder value; only a matching list entry is copied.
                    VideoData oSource = new VideoData();
                    // First entry with a matching VideoID wins, and the loop stops there.
                    for (int i = 0; i < VideoList.Count; i++)
                    {
                        if (VideoList[i].VideoID == clipboardState.ElementID)
                        {
                            oSource = VideoList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // Videos copy VideoFileName and LoopPlay with the border, shadow, size,
                        // angle and transition settings, but have no background group or
                        // BorderPadding. VideoLeft and VideoTop move by 20, so a video at (10, 10)
                        // is pasted at (30, 30).
                        VideoList.Add(new VideoData()
                        {
                            VideoID = iMaxVideoID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            VideoName = oSource.VideoName,
                            VideoFileName = oSource.VideoFileName,
                            LoopPlay = oSource.LoopPlay,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            VideoLeft = oSource.VideoLeft + 20,
                            VideoTop = oSource.VideoTop + 20,
                            VideoWidth = oSource.VideoWidth,
                            VideoHeight = oSource.VideoHeight,
                            Angle = oSource.Angle,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new VideoData is already last in VideoList when AddVideoElement
                        // runs.
                        AddVideoElement();

                        // Marks the page as changed only after a video was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page video paste reads the stored record through a VideoReader.
                    VideoReader oExport = new VideoReader();
                    // Here the element ID is passed first and the source page ID second, the
                    // opposite order from the button and picture queries above, so each call keeps
                    // its own argument order.
                    oExport.QueryByVideoAndPage(clipboardState.ElementID, clipboardState.GetSourcePageID());

                    // False from LoadFromReader means no stored video was found; the branch then
                    // adds nothing.
                    if (!oExport.LoadFromReader())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // The two border colours are parsed from strings; the stored position is
                        // copied without an offset, so the video keeps the original's place on the
                        // new page.
                        VideoList.Add(new VideoData()
                        {
                            VideoID = iMaxVideoID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            VideoName = oExport.VideoName,
                            VideoFileName = oExport.VideoFileName,
                            LoopPlay = oExport.LoopPlay,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            VideoLeft = oExport.VideoLeft,
                            VideoTop = oExport.VideoTop,
                            VideoWidth = oExport.VideoWidth,
                            VideoHeight = oExport.VideoHeight,
                            Angle = oExport.Angle,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called only after the cross-page video has been added to VideoList.
                        AddVideoElement();

                        // Set only when the cross-page video paste succeeded.
                        mblnPageDataChanged = true;
                    }

                    // The reader is closed whether or not a record was loaded.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // GIF paste follows the same two paths with GifList and a GifSettingsStore.
            if (clipboardState.ElementType == ElementTypes.Gif)
            {
                // The pasted GIF's ID is GetMaxGifId() plus one.
                int iMaxGifID = GetMaxGifId();
                iMaxGifID++;

                // Same page as the source: the GIF is copied from GifList.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // Only a matching GifID in the loop below turns this back to true.
                    blnSuccess = false;
                    // Placeholder value; only a matching list entry is copied.
                    GifData oSource = new GifData();
                    // The first entry whose GifID equals the copied ID is used.
                    for (int i = 0; i < GifList.Count; i++)
                    {
                        if (GifList[i].GifID == clipboardState.ElementID)
                        {
                            oSource = GifList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // GIFs add BorderPadding and the background group (BackMode, BackColor,
                        // two gradient colours and PictureFileName) to the border, shadow and
                        // geometry settings. GifLeft and GifTop move by 20, for example from (200,
                        // 0) to (220, 20).
                        GifList.Add(new GifData()
                        {
                            GifID = iMaxGifID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            GifName = oSource.GifName,
                            GifFileName = oSource.GifFileName,
                            BackMode = oSource.BackMode,
                            BackColor = oSource.BackColor,
                            GradientColor1 = oSource.GradientColor1,
                            GradientColor2 = oSource.GradientColor2,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,
                            BorderPadding = oSource.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            GifLeft = oSource.GifLeft + 20,
                            GifTop = oSource.GifTop + 20,
                            GifWidth = oSource.GifWidth,
                            GifHeight = oSource.GifHeight,
                            Angle = oSource.Angle,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new GifData is already in GifList when AddGifElement runs.
                        AddGifElement();

                        // Marks the page as changed only after a GIF was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page GIF paste reads the stored settings through a GifSettingsStore.
                    GifSettingsStore oExport = new GifSettingsStore();
                    // OpenGifPageReader, like the video query, is given the element ID before the
                    // source page ID.
                    oExport.OpenGifPageReader(clipboardState.ElementID, clipboardState.GetSourcePageID());

                    // False means no stored GIF was found; nothing is added and the warning
                    // follows.
                    if (!oExport.LoadFromReader())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // Six colours are parsed from stored strings here: background, both
                        // gradients, border and border shadow. BackMode is cast from its stored
                        // number to ElementBackModes, and the position is copied with no offset.
                        GifList.Add(new GifData()
                        {
                            GifID = iMaxGifID,
                            PageID = currentPage.PageID,

                            //基本參數
                            GifName = oExport.GifName,
                            GifFileName = oExport.GifFileName,
                            BackMode = (ElementBackModes)(oExport.BackMode),
                            BackColor = (Color)ColorConverter.ConvertFromString(oExport.BackColor),
                            GradientColor1 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor1),
                            GradientColor2 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor2),
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,
                            BorderPadding = oExport.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            GifLeft = oExport.GifLeft,
                            GifTop = oExport.GifTop,
                            GifWidth = oExport.GifWidth,
                            GifHeight = oExport.GifHeight,
                            Angle = oExport.Angle,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called once the cross-page GIF has been added to GifList.
                        AddGifElement();

                        // Set only after a successful cross-page GIF paste.
                        mblnPageDataChanged = true;
                    }

                    // Closed on both outcomes, after the values have been copied.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // Text block paste follows the same two paths with TextBlockList and a
            // TextBlockReader.
            if (clipboardState.ElementType == ElementTypes.TextBlock)
            {
                // The pasted text block's ID is GetMaxTextBlockId() plus one.
                int iMaxTextBlockID = GetMaxTextBlockId();
                iMaxTextBlockID++;

                // Same page as the source: the text block is copied from TextBlockList.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // False until the loop finds the copied TextBlockID.
                    blnSuccess = false;
                    // Placeholder value; only a matching list entry is copied.
                    TextBlockData oSource = new TextBlockData();
                    // Stops at the first entry whose TextBlockID matches.
                    for (int i = 0; i < TextBlockList.Count; i++)
                    {
                        if (TextBlockList[i].TextBlockID == clipboardState.ElementID)
                        {
                            oSource = TextBlockList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // Text blocks copy RtfFileName and LineHeight, the background group,
                        // BorderPadding and both the border-shadow and text-shadow groups, but no
                        // font or text-colour fields. The copy refers to the same RtfFileName as
                        // the source. Left and top move by 20, so (50, 50) becomes (70, 70).
                        TextBlockList.Add(new TextBlockData()
                        {
                            TextBlockID = iMaxTextBlockID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            TextBlockName = oSource.TextBlockName,
                            RtfFileName = oSource.RtfFileName,
                            LineHeight = oSource.LineHeight,
                            BackMode = oSource.BackMode,
                            BackColor = oSource.BackColor,
                            GradientColor1 = oSource.GradientColor1,
                            GradientColor2 = oSource.GradientColor2,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,
                            BorderPadding = oSource.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            //文字陰影
                            TextShadowEnabled = oSource.TextShadowEnabled,
                            TextShadowDepth = oSource.TextShadowDepth,
                            TextShadowDirection = oSource.TextShadowDirection,
                            TextShadowColor = oSource.TextShadowColor,
                            TextShadowOpacity = oSource.TextShadowOpacity,
                            TextShadowBlurRadius = oSource.TextShadowBlurRadius,

                            TextBlockLeft = oSource.TextBlockLeft + 20,
                            TextBlockTop = oSource.TextBlockTop + 20,
                            TextBlockWidth = oSource.TextBlockWidth,
                            TextBlockHeight = oSource.TextBlockHeight,
                            Angle = oSource.Angle,
                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new TextBlockData is last in TextBlockList when AddTextBlockElement
                        // runs.
                        AddTextBlockElement();

                        // Marks the page as changed only after a text block was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page text block paste reads the stored record through a
                    // TextBlockReader.
                    TextBlockReader oExport = new TextBlockReader();
                    // The element ID is passed before the source page ID, as in the video and GIF
                    // queries.
                    oExport.QueryByTextBlockAndPage(clipboardState.ElementID, clipboardState.GetSourcePageID());

                    // False means no stored text block was found, which ends in the warning.
                    if (!oExport.LoadFromReader())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // Seven colours are parsed from strings here, counting the text-shadow
                        // colour, and BackMode is cast from its stored number. TextBlockLeft and
                        // TextBlockTop are copied unchanged.
                        TextBlockList.Add(new TextBlockData
                        {
                            TextBlockID = iMaxTextBlockID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            TextBlockName = oExport.TextBlockName,
                            RtfFileName = oExport.RtfFileName,
                            LineHeight = oExport.LineHeight,
                            BackMode = (ElementBackModes)oExport.BackMode,
                            BackColor = (Color)ColorConverter.ConvertFromString(oExport.BackColor),
                            GradientColor1 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor1),
                            GradientColor2 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor2),
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,
                            BorderPadding = oExport.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            //文字陰影
                            TextShadowEnabled = oExport.TextShadowEnabled,
                            TextShadowDepth = oExport.TextShadowDepth,
                            TextShadowDirection = oExport.TextShadowDirection,
                            TextShadowColor = (Color)ColorConverter.ConvertFromString(oExport.TextShadowColor),
                            TextShadowOpacity = oExport.TextShadowOpacity,
                            TextShadowBlurRadius = oExport.TextShadowBlurRadius,

                            TextBlockLeft = oExport.TextBlockLeft,
                            TextBlockTop = oExport.TextBlockTop,
                            TextBlockWidth = oExport.TextBlockWidth,
                            TextBlockHeight = oExport.TextBlockHeight,
                            Angle = oExport.Angle,
                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called only after the cross-page text block has been added.
                        AddTextBlockElement();

                        // Set only when the cross-page text block paste succeeded.
                        mblnPageDataChanged = true;
                    }

                    // The reader is closed on both outcomes once the copy is built.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // Web element paste follows the same two paths with WebList and a WebReader.
            if (clipboardState.ElementType == ElementTypes.Web)
            {
                // The pasted web element's ID is GetMaxWebId() plus one.
                int iMaxWebID = GetMaxWebId();
                iMaxWebID++;

                // Same page as the source: the web element is copied from WebList.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // Only a matching WebID in the loop below turns this back to true.
                    blnSuccess = false;
                    // Placeholder value; only a matching list entry is copied.
                    WebData oSource = new WebData();
                    // The first entry whose WebID matches is used.
                    for (int i = 0; i < WebList.Count; i++)
                    {
                        if (WebList[i].WebID == clipboardState.ElementID)
                        {
                            oSource = WebList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // Web elements copy URL and WebName along with the background group,
                        // BorderPadding, border shadow and geometry. WebLeft and WebTop move by
                        // 20, for example from (0, 0) to (20, 20).
                        WebList.Add(new WebData()
                        {
                            WebID = iMaxWebID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            WebName = oSource.WebName,
                            URL = oSource.URL,
                            BackMode = oSource.BackMode,
                            BackColor = oSource.BackColor,
                            GradientColor1 = oSource.GradientColor1,
                            GradientColor2 = oSource.GradientColor2,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,
                            BorderPadding = oSource.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            WebLeft = oSource.WebLeft + 20,
                            WebTop = oSource.WebTop + 20,
                            WebWidth = oSource.WebWidth,
                            WebHeight = oSource.WebHeight,
                            Angle = oSource.Angle,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new WebData is already in WebList when AddWebElement runs.
                        AddWebElement();

                        // Marks the page as changed only after a web element was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page web paste reads the stored record through a WebReader.
                    WebReader oExport = new WebReader();
                    // QueryPageInWeb receives the element ID first and the source page ID second.
                    oExport.QueryPageInWeb(clipboardState.ElementID, clipboardState.GetSourcePageID());

                    // False means no stored web element was found, so nothing is added.
                    if (!oExport.LoadFromReader())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // The background, gradient, border and shadow colours are parsed from
                        // stored strings and BackMode is cast to ElementBackModes; the stored
                        // position is used as is.
                        WebList.Add(new WebData()
                        {
                            WebID = iMaxWebID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            WebName = oExport.WebName,
                            URL = oExport.URL,
                            BackMode = (ElementBackModes)(oExport.BackMode),
                            BackColor = (Color)ColorConverter.ConvertFromString(oExport.BackColor),
                            GradientColor1 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor1),
                            GradientColor2 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor2),
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,
                            BorderPadding = oExport.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            WebLeft = oExport.WebLeft,
                            WebTop = oExport.WebTop,
                            WebWidth = oExport.WebWidth,
                            WebHeight = oExport.WebHeight,
                            Angle = oExport.Angle,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called after the cross-page web element is in WebList.
                        AddWebElement();

                        // Set only after a successful cross-page web paste.
                        mblnPageDataChanged = true;
                    }

                    // Closed on both outcomes, after copying.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // Flash paste follows the same two paths with FlashList and a FlashPageRepository.
            if (clipboardState.ElementType == ElementTypes.Flash)
            {
                // The pasted Flash element's ID is GetMaxFlashId() plus one.
                int iMaxFlashID = GetMaxFlashId();
                iMaxFlashID++;

                // Same page as the source: the Flash element is copied from FlashList.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // False until the loop finds the copied FlashID.
                    blnSuccess = false;
                    // Placeholder value; only a matching list entry is copied.
                    FlashData oSource = new FlashData();
                    // Stops at the first entry with a matching FlashID.
                    for (int i = 0; i < FlashList.Count; i++)
                    {
                        if (FlashList[i].FlashID == clipboardState.ElementID)
                        {
                            oSource = FlashList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // Flash elements copy FlashFileName and FlashName plus the background
                        // group, BorderPadding, border shadow and geometry. FlashLeft and FlashTop
                        // move by 20, so (300, 120) becomes (320, 140).
                        FlashList.Add(new FlashData
                        {
                            FlashID = iMaxFlashID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            FlashName = oSource.FlashName,
                            FlashFileName = oSource.FlashFileName,
                            BackMode = oSource.BackMode,
                            BackColor = oSource.BackColor,
                            GradientColor1 = oSource.GradientColor1,
                            GradientColor2 = oSource.GradientColor2,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,
                            BorderPadding = oSource.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            FlashLeft = oSource.FlashLeft + 20,
                            FlashTop = oSource.FlashTop + 20,
                            FlashWidth = oSource.FlashWidth,
                            FlashHeight = oSource.FlashHeight,
                            Angle = oSource.Angle,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new FlashData is already in FlashList when AddFlashElement runs.
                        AddFlashElement();

                        // Marks the page as changed only after a Flash element was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page Flash paste reads the stored record through a
                    // FlashPageRepository.
                    FlashPageRepository oExport = new FlashPageRepository();
                    // Called with the element ID before the source page ID.
                    oExport.QueryByIdAndPage(clipboardState.ElementID, clipboardState.GetSourcePageID());

                    // ReadFlashRecord plays the part LoadFromReader plays for the other kinds;
                    // false ends in the warning.
                    if (!oExport.ReadFlashRecord())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // Stored colour strings are parsed and BackMode is cast from its number,
                        // as for GIFs; the stored position is kept without an offset.
                        FlashList.Add(new FlashData()
                        {
                            FlashID = iMaxFlashID,
                            PageID = currentPage.PageID,

                            //基本參數
                            FlashName = oExport.FlashName,
                            FlashFileName = oExport.FlashFileName,
                            BackMode = (ElementBackModes)(oExport.BackMode),
                            BackColor = (Color)ColorConverter.ConvertFromString(oExport.BackColor),
                            GradientColor1 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor1),
                            GradientColor2 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor2),
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,
                            BorderPadding = oExport.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            FlashLeft = oExport.FlashLeft,
                            FlashTop = oExport.FlashTop,
                            FlashWidth = oExport.FlashWidth,
                            FlashHeight = oExport.FlashHeight,
                            Angle = oExport.Angle,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called only after the cross-page Flash element has been added.
                        AddFlashElement();

                        // Set only when the cross-page Flash paste succeeded.
                        mblnPageDataChanged = true;
                    }

                    // The repository's reader is closed on both outcomes.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // Message board paste follows the same two paths with MessageBoardList and a
            // MessageBoardSettingsStore.
            if (clipboardState.ElementType == ElementTypes.MessageBoard)
            {
                // The pasted board's ID is GetMaxMessageBoardId() plus one.
                int iMaxMessageBoardID = GetMaxMessageBoardId();
                iMaxMessageBoardID++;

                // Same page as the source: the board is copied from MessageBoardList.
                if (clipboardState.GetSourcePageID() == currentPage.PageID)  //剪貼簿的來源是當前編輯畫面上的頁面
                {
                    // False until the loop finds the copied MessageBoardID.
                    blnSuccess = false;
                    // Placeholder value; only a matching list entry is copied.
                    MessageBoardData oSource = new MessageBoardData();
                    // The first entry whose MessageBoardID matches is used.
                    for (int i = 0; i < MessageBoardList.Count; i++)
                    {
                        if (MessageBoardList[i].MessageBoardID == clipboardState.ElementID)
                        {
                            oSource = MessageBoardList[i];
                            blnSuccess = true;
                            break;
                        }
                    }

                    if (blnSuccess)
                    {
                        // Besides the shared background, border, shadow and geometry groups, the
                        // copy carries OutputFolder, the FTP upload fields, the SMTP mail fields
                        // (server, port, encryption, user, password, sender, recipient and
                        // subject) and InkColor and InkWidth, so the pasted board starts with the
                        // same upload, mail and ink settings as the original. Left and top move by
                        // 20.
                        MessageBoardList.Add(new MessageBoardData
                        {
                            MessageBoardID = iMaxMessageBoardID,
                            PageID = currentPage.PageID,

                            //頁面基本參數
                            MessageBoardName = oSource.MessageBoardName,
                            OutputFolder = oSource.OutputFolder,
                            BackMode = oSource.BackMode,
                            BackColor = oSource.BackColor,
                            GradientColor1 = oSource.GradientColor1,
                            GradientColor2 = oSource.GradientColor2,
                            PictureFileName = oSource.PictureFileName,

                            //邊框
                            BorderColor = oSource.BorderColor,
                            BorderThickness = oSource.BorderThickness,
                            CornerRadius = oSource.CornerRadius,
                            BorderPadding = oSource.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oSource.BorderShadowEnabled,
                            BorderShadowDepth = oSource.BorderShadowDepth,
                            BorderShadowDirection = oSource.BorderShadowDirection,
                            BorderShadowColor = oSource.BorderShadowColor,
                            BorderShadowOpacity = oSource.BorderShadowOpacity,
                            BorderShadowBlurRadius = oSource.BorderShadowBlurRadius,

                            MessageBoardLeft = oSource.MessageBoardLeft + 20,
                            MessageBoardTop = oSource.MessageBoardTop + 20,
                            MessageBoardWidth = oSource.MessageBoardWidth,
                            MessageBoardHeight = oSource.MessageBoardHeight,
                            Angle = oSource.Angle,

                            //提交到網路相簿
                            UploadToFtpServer = oSource.UploadToFtpServer,
                            FtpServer = oSource.FtpServer,
                            FtpServerPath = oSource.FtpServerPath,
                            FtpUser = oSource.FtpUser,
                            FtpPassword = oSource.FtpPassword,

                            //寄送Email
                            SendMail = oSource.SendMail,
                            SmtpServer = oSource.SmtpServer,
                            SmtpPort = oSource.SmtpPort,
                            SmtpUseEncryptedConnection = oSource.SmtpUseEncryptedConnection,
                            SmtpEncryptedConnectionType = oSource.SmtpEncryptedConnectionType,
                            SmtpUser = oSource.SmtpUser,
                            SmtpPassword = oSource.SmtpPassword,
                            FromAddress = oSource.FromAddress,
                            FromName = oSource.FromName,
                            ToAddress = oSource.ToAddress,
                            ToName = oSource.ToName,
                            Subject = oSource.Subject,

                            //墨水顏色和寬度
                            InkColor = oSource.InkColor,
                            InkWidth = oSource.InkWidth,

                            //轉場特效
                            TransitionID = oSource.TransitionID
                        });

                        // The new MessageBoardData is already last in MessageBoardList when
                        // AddMessageBoardElement runs.
                        AddMessageBoardElement();

                        // Marks the page as changed only after a board was added.
                        mblnPageDataChanged = true;
                    }
                }
                else
                {
                    // Cross-page board paste reads the stored settings through a
                    // MessageBoardSettingsStore.
                    MessageBoardSettingsStore oExport = new MessageBoardSettingsStore();
                    // QueryPageByBoardAndId takes the source page ID first and the board ID second.
                    oExport.QueryPageByBoardAndId(clipboardState.GetSourcePageID(), clipboardState.ElementID);

                    // False means no stored board was found, so nothing is added and the warning
                    // follows.
                    if (!oExport.LoadFromReader())
                    {
                        blnSuccess = false;
                    }
                    else
                    {
                        blnSuccess = true;
                        // InkColor is one more string parsed into a Color here, next to the
                        // background, gradient, border and shadow colours; the FTP and SMTP fields
                        // are copied as stored, and the position is kept without an offset.
                        MessageBoardList.Add(new MessageBoardData
                        {
                            MessageBoardID = iMaxMessageBoardID,
                            PageID = currentPage.PageID,

                            //基本參數
                            MessageBoardName = oExport.MessageBoardName,
                            OutputFolder = oExport.OutputFolder,
                            BackMode = (ElementBackModes)(oExport.BackMode),
                            BackColor = (Color)ColorConverter.ConvertFromString(oExport.BackColor),
                            GradientColor1 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor1),
                            GradientColor2 = (Color)ColorConverter.ConvertFromString(oExport.GradientColor2),
                            PictureFileName = oExport.PictureFileName,

                            //邊框
                            BorderColor = (Color)ColorConverter.ConvertFromString(oExport.BorderColor),
                            BorderThickness = oExport.BorderThickness,
                            CornerRadius = oExport.CornerRadius,
                            BorderPadding = oExport.BorderPadding,

                            //邊框陰影
                            BorderShadowEnabled = oExport.BorderShadowEnabled,
                            BorderShadowDepth = oExport.BorderShadowDepth,
                            BorderShadowDirection = oExport.BorderShadowDirection,
                            BorderShadowColor = (Color)ColorConverter.ConvertFromString(oExport.BorderShadowColor),
                            BorderShadowOpacity = oExport.BorderShadowOpacity,
                            BorderShadowBlurRadius = oExport.BorderShadowBlurRadius,

                            MessageBoardLeft = oExport.MessageBoardLeft,
                            MessageBoardTop = oExport.MessageBoardTop,
                            MessageBoardWidth = oExport.MessageBoardWidth,
                            MessageBoardHeight = oExport.MessageBoardHeight,
                            Angle = oExport.Angle,

                            //提交到網路相簿
                            UploadToFtpServer = oExport.UploadToFtpServer,
                            FtpServer = oExport.FtpServer,
                            FtpServerPath = oExport.FtpServerPath,
                            FtpUser = oExport.FtpUser,
                            FtpPassword = oExport.FtpPassword,

                            //寄送Email
                            SendMail = oExport.SendMail,
                            SmtpServer = oExport.SmtpServer,
                            SmtpPort = oExport.SmtpPort,
                            SmtpUseEncryptedConnection = oExport.SmtpUseEncryptedConnection,
                            SmtpEncryptedConnectionType = oExport.SmtpEncryptedConnectionType,
                            SmtpUser = oExport.SmtpUser,
                            SmtpPassword = oExport.SmtpPassword,
                            FromAddress = oExport.FromAddress,
                            FromName = oExport.FromName,
                            ToAddress = oExport.ToAddress,
                            ToName = oExport.ToName,
                            Subject = oExport.Subject,

                            //墨水顏色和寬度
                            InkColor = (Color)ColorConverter.ConvertFromString(oExport.InkColor),
                            InkWidth = oExport.InkWidth,

                            //轉場特效
                            TransitionID = oExport.TransitionID
                        });

                        // Called after the cross-page board has been added to MessageBoardList.
                        AddMessageBoardElement();

                        // Set only when the cross-page board paste succeeded.
                        mblnPageDataChanged = true;
                    }

                    // Closed on both outcomes, after all settings have been copied.
                    oExport.CloseReader();
                    oExport = null;
                }

            }

            // Reached after whichever block ran; blnSuccess is false only when a lookup above
            // found no source element.
            if (blnSuccess)
            {
                // While isElementListOpen is false, cmbElement moves to the last index of
                // ElementList: with 6 entries it becomes 5, and with none it becomes -1, which
                // clears the selection. While the list is open the selection is left as it is.
                if (!isElementListOpen) cmbElement.SelectedIndex = ElementList.Count - 1;
            }
            else
            {
                // The warning box is titled with App.Title, and its text comes from
                // ResourceStrings.StringTable at a fixed index, so it does not name the element
                // type that failed.
                MessageBox.Show(ResourceStrings.StringTable.DecryptStringAt(135628), App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
            }

        }
        #endregion
    }
}
