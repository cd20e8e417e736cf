/*
 * Applies drop-shadow settings to canvas elements, maps element IDs to positions in the per-type
 * lists, clears an older canvas selection when the element combo changes, and forwards bar-item
 * clicks to the add methods. DoSetShadow uses a FindXIndex lookup to reach the stored entry in
 * ButtonList, PictureList and the other lists, writes the six shadow values there, and then uses
 * FindName with a name built from a DecryptStringAt prefix plus the ID to reach the WPF control
 * whose Effect it sets. ClearOtherSelections walks ElementList in the same way, clearing a
 * selected DesignerItem by name. OnElementSelectionChanged calls SelectElement before
 * ClearOtherSelections, both with the combo's selected index, and every shadow change ends by
 * raising mblnPageDataChanged.
 */
using System;
using System.Management;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Runtime.CompilerServices;


using DevExpress.Xpf.Core;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Grid;
using WpfAnimatedGif;
using CefSharp;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using taldeLin.DataClass;

namespace taldeLin
{
    public partial class MainWindow : Window
    {
    #region Set Shadow

        /// <summary>
        /// Records the new drop shadow on the element's stored data first, then shows it on the
        /// named control on the canvas. strDst picks which part of the element gets the shadow:
        /// "BorderShadow" for the border, or for buttons and text blocks also "TextShadow" for the
        /// text (the keys ShowShadowSettings hands to frmShadowSetting). A strDst that no branch
        /// expects changes nothing, but the page is still marked as changed at the end.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoSetShadow(ElementTypes et, int intElementID, string strDst, bool blnShadowEnabled, double dblShadowBlurRadius, double dblShadowDepth, double dblShadowDirection, double dblShadowOpacity, Color colShadowColor)
        {
            // Each element type has its own if rather than an else-if, but et holds one value, so
            // only one block runs. The types differ in which parts take a shadow: Button and
            // TextBlock accept both keys, while Picture, Video, Web, Flash, Gif and MessageBoard
            // accept only "BorderShadow". Example: et = Picture with strDst = "TextShadow" enters
            // the Picture block, matches no inner branch, and leaves both PictureList and the
            // canvas as they were.
            if (et == ElementTypes.Button)
            {
                #region Button
                // FindButtonIndex returns the position of the first ButtonList entry whose
                // ButtonID equals intElementID, or -1 when none does. The result is used unchanged
                // for every write in both branches below.
                int intElementIndex = FindButtonIndex(intElementID);
                // The border and text branches are independent ifs, so at most the one whose key
                // ("BorderShadow" or "TextShadow", as ShowShadowSettings uses) equals strDst runs.
                if (strDst == "BorderShadow")
                {
                    // The stored values are written before the control is looked up. The
                    // ButtonList entry therefore holds the new setting whether or not a matching
                    // control is found on the canvas.
                    ButtonList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    ButtonList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    ButtonList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    ButtonList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    ButtonList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    ButtonList[intElementIndex].BorderShadowColor = colShadowColor;
                    // Canvas controls are registered under a prefix plus the element ID. The prefix
                    // here is the one used when the control was created (MainWindow.cs).
                    string strName = Localization.LicenseManager2.DecryptStringAt(79612) + intElementID.ToString();
                    // FindName searches the window's name scope and yields null when nothing is
                    // registered under strName. The is test below then fails and only the visual
                    // update is skipped.
                    object o = FindName(strName);
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            // An existing DropShadowEffect is reused and updated in place. If
                            // Effect holds nothing, or holds a different effect type (so the as
                            // cast gives null), a new DropShadowEffect is attached and replaces
                            // whatever was there.
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            // All five effect properties are copied on every call, so the control
                            // ends up matching the stored entry whatever values the reused effect
                            // held before.
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            // Disabling removes the effect rather than zeroing its values, so the
                            // next enable builds a fresh DropShadowEffect from the numbers passed
                            // in. Any other effect set on the border is dropped as well.
                            b.Effect = null;
                        }
                    }
                }
                // This branch mirrors the border branch but writes the TextShadow fields and
                // targets the caption, so one button can carry separate border and text shadows
                // with different settings.
                if (strDst == "TextShadow")
                {
                    ButtonList[intElementIndex].TextShadowEnabled = blnShadowEnabled;
                    ButtonList[intElementIndex].TextShadowBlurRadius = dblShadowBlurRadius;
                    ButtonList[intElementIndex].TextShadowDepth = dblShadowDepth;
                    ButtonList[intElementIndex].TextShadowDirection = dblShadowDirection;
                    ButtonList[intElementIndex].TextShadowOpacity = dblShadowOpacity;
                    ButtonList[intElementIndex].TextShadowColor = colShadowColor;
                    // Looked up under the caption's prefix, which is distinct from the border's
                    // name for the same ID.
                    string strName = Localization.LicenseManager2.DecryptStringAt(79640) + intElementID.ToString();
                    object o = FindName(strName);
                    // Only a TextBlock is accepted here. A control of another type under this name
                    // leaves the canvas unchanged, while the TextShadow fields written above stay
                    // updated.
                    if (o is TextBlock)
                    {
                        TextBlock b = o as TextBlock;
                        if (blnShadowEnabled)
                        {
                            // The caption keeps its own effect object, independent of the
                            // border's, so enabling or removing one shadow does not touch the
                            // other.
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            // Removing the caption effect leaves the border's shadow, if any, in
                            // place.
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }

            // Pictures handle only the border key; a "TextShadow" call reaches this block but
            // changes nothing.
            if (et == ElementTypes.Picture)
            {
                #region Picture
                // FindPictureIndex matches on PictureID and returns the first hit. For IDs 3, 8, 8
                // and intElementID 8 it gives index 1.
                int intElementIndex = FindPictureIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    PictureList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    PictureList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    PictureList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    PictureList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    PictureList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    PictureList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(79730) + intElementID.ToString();
                    object o = FindName(strName);
                    // As for buttons, a missing or differently typed control skips the visual
                    // step, but the PictureList entry has already been written.
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }


            // Text blocks take both keys. The border shadow goes on a Border, and the text shadow
            // goes on a RichTextBox found under a second prefix.
            if (et == ElementTypes.TextBlock)
            {
                #region TextBlock
                // FindTextBlockIndex searches TextBlockList by TextBlockID. Both branches below
                // share this one index.
                int intElementIndex = FindTextBlockIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    TextBlockList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    TextBlockList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    TextBlockList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    TextBlockList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    TextBlockList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    TextBlockList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(79918) + intElementID.ToString();
                    object o = FindName(strName);
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                if (strDst == "TextShadow")
                {
                    TextBlockList[intElementIndex].TextShadowEnabled = blnShadowEnabled;
                    TextBlockList[intElementIndex].TextShadowBlurRadius = dblShadowBlurRadius;
                    TextBlockList[intElementIndex].TextShadowDepth = dblShadowDepth;
                    TextBlockList[intElementIndex].TextShadowDirection = dblShadowDirection;
                    TextBlockList[intElementIndex].TextShadowOpacity = dblShadowOpacity;
                    TextBlockList[intElementIndex].TextShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(79952) + intElementID.ToString();
                    object o = FindName(strName);
                    // The type test here is RichTextBox, not TextBlock. The effect is set on the
                    // whole editor control, so it shades everything that control draws.
                    if (o is RichTextBox)
                    {
                        RichTextBox b = o as RichTextBox;
                        if (blnShadowEnabled)
                        {
                            // Same reuse-or-create step as the other branches; an effect of
                            // another type on the editor is replaced.
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }

            // Video elements handle only the border key; any other strDst leaves VideoList and the
            // canvas unchanged.
            if (et == ElementTypes.Video)
            {
                #region Video
                // FindVideoIndex matches on VideoID in VideoList, first hit wins.
                int intElementIndex = FindVideoIndex(intElementID);
                if (strDst == "BorderShadow")
                {
                    VideoList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    VideoList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    VideoList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    VideoList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    VideoList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    VideoList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(79830) + intElementID.ToString();
                    object o = FindName(strName);
                    // The video border is found by its own prefix plus the ID, and the same Border
                    // type test guards the update.
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }

            // The web branch uses the web border's prefix and the WebList entry found by ID.
            if (et == ElementTypes.Web)
            {
                #region Web
                int intElementIndex = FindWebIndex(intElementID);
                // Only the border key is handled for web elements, so a text-shadow request leaves
                // this entry untouched.
                if (strDst == "BorderShadow")
                {
                    WebList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    WebList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    WebList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    WebList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    WebList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    WebList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(80124) + intElementID.ToString();
                    object o = FindName(strName);
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }

            // The Flash branch uses the Flash border's prefix and the FlashList entry found by ID.
            if (et == ElementTypes.Flash)
            {
                #region Flash
                int intElementIndex = FindFlashIndex(intElementID);
                // The Flash block follows the same two steps: write the six FlashList fields, then
                // reflect them on the named Border if one exists.
                if (strDst == "BorderShadow")
                {
                    FlashList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    FlashList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    FlashList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    FlashList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    FlashList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    FlashList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(80240) + intElementID.ToString();
                    object o = FindName(strName);
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }

            // The GIF branch uses the GIF border's prefix and the GifList entry found by ID.
            if (et == ElementTypes.Gif)
            {
                #region Gif
                int intElementIndex = FindGifIndex(intElementID);
                // GIF elements take only the border shadow; the effect is set on the enclosing
                // Border, not on the image inside it.
                if (strDst == "BorderShadow")
                {
                    GifList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    GifList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    GifList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    GifList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    GifList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    GifList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(80596) + intElementID.ToString();
                    object o = FindName(strName);
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            b.Effect = null;
                        }
                    }
                }
                #endregion
            }

            // The message board branch uses the message board border's prefix and the
            // MessageBoardList entry found by ID.
            if (et == ElementTypes.MessageBoard)
            {
                #region MessageBoard
                int intElementIndex = FindMessageBoardIndex(intElementID);
                // Message boards take only the border shadow, written to MessageBoardList and then
                // to the named Border.
                if (strDst == "BorderShadow")
                {
                    MessageBoardList[intElementIndex].BorderShadowEnabled = blnShadowEnabled;
                    MessageBoardList[intElementIndex].BorderShadowBlurRadius = dblShadowBlurRadius;
                    MessageBoardList[intElementIndex].BorderShadowDepth = dblShadowDepth;
                    MessageBoardList[intElementIndex].BorderShadowDirection = dblShadowDirection;
                    MessageBoardList[intElementIndex].BorderShadowOpacity = dblShadowOpacity;
                    MessageBoardList[intElementIndex].BorderShadowColor = colShadowColor;
                    string strName = Localization.LicenseManager2.DecryptStringAt(80356) + intElementID.ToString();
                    object o = FindName(strName);
                    if (o is Border)
                    {
                        Border b = o as Border;
                        if (blnShadowEnabled)
                        {
                            DropShadowEffect e = b.Effect as DropShadowEffect;
                            if (e == null)
                            {
                                e = new DropShadowEffect();
                                b.Effect = e;
                            }
                            e.BlurRadius = dblShadowBlurRadius;
                            e.ShadowDepth = dblShadowDepth;
                            e.Direction = dblShadowDirection;
                            e.Color = colShadowColor;
                            e.Opacity = dblShadowOpacity;
                        }
                        else
                        {
                            // With the shadow disabled, the message board border loses any effect
                            // it had.
                            b.Effect = null;
                    }
                }
                }
                #endregion
            }

            // The flag is raised after all blocks have been tried, whatever et and strDst were. It
            // is raised even when no list entry or control changed, for example when et matches no
            // block above.
            mblnPageDataChanged = true;
        }
        #endregion



    #region Find Array Index
        /// <summary>
        /// Scans ButtonList in order and returns the first position whose ButtonID equals
        /// intElementID, or -1 when the list is empty or nothing matches. With duplicate IDs the
        /// lowest index wins: for IDs 4, 7, 7 and intElementID 7 the result is 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindButtonIndex(int intElementID)
        {
            // -1 is what remains when the loop never finds a match, including an empty list, where
            // Count is 0 and the loop body never runs.
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < ButtonList.Count; intElementIndex++)
            {
                if (ButtonList[intElementIndex].ButtonID == intElementID)
                {
                    intIndex = intElementIndex;
                    // break stops at the first match, so later entries with the same ID are never
                    // reached.
                    break;
                }
            }

            return intIndex;
        }


        /// <summary>
        /// Same linear scan over PictureList, keyed on PictureID; the cost grows with the list's
        /// length because nothing is cached.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindPictureIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < PictureList.Count; intElementIndex++)
            {
                if (PictureList[intElementIndex].PictureID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }


        /// <summary>
        /// TextBlockList is searched by TextBlockID, with -1 for no match, just as in the button
        /// lookup.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindTextBlockIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < TextBlockList.Count; intElementIndex++)
            {
                if (TextBlockList[intElementIndex].TextBlockID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }

        /// <summary>
        /// VideoList is searched by VideoID; the first match ends the loop.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindVideoIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < VideoList.Count; intElementIndex++)
            {
                if (VideoList[intElementIndex].VideoID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }


        /// <summary>
        /// WebList is searched by WebID; a list with no match yields -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindWebIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < WebList.Count; intElementIndex++)
            {
                if (WebList[intElementIndex].WebID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }

        /// <summary>
        /// FlashList is searched by FlashID, returning the lowest matching position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindFlashIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < FlashList.Count; intElementIndex++)
            {
                if (FlashList[intElementIndex].FlashID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }

        /// <summary>
        /// GifList is searched by GifID with the same first-match, -1-on-miss rule.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindGifIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < GifList.Count; intElementIndex++)
            {
                if (GifList[intElementIndex].GifID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }

        /// <summary>
        /// MessageBoardList is searched by MessageBoardID.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindMessageBoardIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < MessageBoardList.Count; intElementIndex++)
            {
                if (MessageBoardList[intElementIndex].MessageBoardID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }


        /// <summary>
        /// The module lookups work the same way on their own lists and ID properties. Each searches
        /// only its own list, so an ID is matched only against entries of that one type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindPictureGalleryModuleIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < PictureGalleryModuleList.Count; intElementIndex++)
            {
                if (PictureGalleryModuleList[intElementIndex].PictureGalleryModuleID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }


        /// <summary>
        /// VideoGalleryModuleList is searched by VideoGalleryModuleID, first match or -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindVideoGalleryModuleIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < VideoGalleryModuleList.Count; intElementIndex++)
            {
                if (VideoGalleryModuleList[intElementIndex].VideoGalleryModuleID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }


        /// <summary>
        /// WebModuleList is searched by WebModuleID, first match or -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindWebModuleIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < WebModuleList.Count; intElementIndex++)
            {
                if (WebModuleList[intElementIndex].WebModuleID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }

        /// <summary>
        /// MessageBoardModuleList is searched by MessageBoardModuleID, first match or -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        int FindMessageBoardModuleIndex(int intElementID)
        {
            int intIndex = -1;
            for (int intElementIndex = 0; intElementIndex < MessageBoardModuleList.Count; intElementIndex++)
            {
                if (MessageBoardModuleList[intElementIndex].MessageBoardModuleID == intElementID)
                {
                    intIndex = intElementIndex;
                    break;
                }
            }

            return intIndex;
        }
        #endregion




        #region Handler for Selection Change 
        /// <summary>
        /// Walks ElementList for an entry, other than position intItemIndex, whose IsSelected is
        /// true. It unselects that entry's DesignerItem on the canvas and clears the entry's own
        /// flag. The break after the first such entry means at most one other element is cleared
        /// per call: with entries 0 and 2 selected and intItemIndex 1, only entry 0 is cleared and
        /// entry 2 stays selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ClearOtherSelections(int intItemIndex)
        {
            string strName = "";
            for (int intElementIndex = 0; intElementIndex < ElementList.Count; intElementIndex++)
            {
                // Position intItemIndex is skipped, so the element just chosen keeps its selection
                // while the scan looks for another one.
                if (intElementIndex != intItemIndex && ElementList[intElementIndex].IsSelected)
                {
                    // The type tests are separate ifs, but ElementType holds one value, so exactly
                    // one prefix is used for the lookup. These prefixes name the designer items
                    // and differ from the border and caption names DoSetShadow uses.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.Button)
                    {
                        // Each element's DesignerItem is found under the name its builder
                        // registers, the name SelectElement selects it by.
                        strName = Localization.LicenseManager2.DecryptStringAt(79664) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        // A null from FindName fails this test. An element with no registered
                        // designer item then has only its ElementList flag cleared below.
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    // Pictures are unselected the same way, under the picture's designer-item
                    // prefix.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.Picture)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(79760) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    // Text blocks use their own designer-item prefix, distinct from the border and
                    // editor names in DoSetShadow.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.TextBlock)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(80044) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                                (o as DesignerItem).IsSelected = false;
                        }
                    }

                    // Video designer items are found under the video prefix plus the ElementID.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.Video)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(79856) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    // Web designer items are found under the web prefix plus the ElementID.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.Web)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(80170) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    if (ElementList[intElementIndex].ElementType == ElementTypes.Flash)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(80294) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    if (ElementList[intElementIndex].ElementType == ElementTypes.Gif)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(80638) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    if (ElementList[intElementIndex].ElementType == ElementTypes.MessageBoard)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(80506) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    // Module elements are handled like the simple ones, each under its own
                    // designer-item prefix built from the same ElementID.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.PictureGalleryModule)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(78622) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    if (ElementList[intElementIndex].ElementType == ElementTypes.VideoGalleryModule)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(78926) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    if (ElementList[intElementIndex].ElementType == ElementTypes.WebModule)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(79170) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }
                    // Message board modules are the last type checked. An ElementType matched by
                    // none of these tests clears no canvas item, only the flag below.
                    if (ElementList[intElementIndex].ElementType == ElementTypes.MessageBoardModule)
                    {
                        strName = Localization.LicenseManager2.DecryptStringAt(79406) + ElementList[intElementIndex].ElementID.ToString();
                        object o = FindName(strName);
                        if (o is ContentControl)
                        {
                            (o as DesignerItem).IsSelected = false;
                        }
                    }

                    // The ElementList flag is cleared whether or not a designer item was found, so
                    // the list no longer reports this entry as selected even if the canvas had
                    // nothing under the name.
                    ElementList[intElementIndex].IsSelected = false;

                    // Leaving here ends the scan at the first other selected entry; later entries
                    // are not examined in this call.
                    break;
                }
            }
        }


        #endregion





        #region Handlers for Add
        /// <summary>
        /// These bar-item click handlers only forward to the add methods. Button, Picture, Video,
        /// Web and MessageBoard receive the pair 100.0, 100.0, while TextBlock, Flash, Gif and the
        /// four module types are called with no arguments.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddButtonClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddButton(100.0, 100.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddPictureClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddPicture(100.0, 100.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddTextBlockClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // DoAddTextBlock is called without the 100.0, 100.0 pair that the button, picture,
            // video, web and message board adders receive.
            DoAddTextBlock();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddVideoClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddVideo(100.0, 100.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddWebClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddWeb(100.0, 100.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddFlashClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddFlash();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddGifClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddGif();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddMessageBoardClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // The message board is the last simple element given the 100.0, 100.0 pair; the module
            // adders below take no arguments.
            DoAddMessageBoard(100.0, 100.0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddPictureGalleryModuleClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Each module adder is called with no arguments, like the Flash and GIF adders.
            DoAddPictureGalleryModule();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddVideoGalleryModuleClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddVideoGalleryModule();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddWebModuleClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddWebModule();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnAddMessageBoardModuleClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            DoAddMessageBoardModule();
        }

        #endregion


        #region Handler for Array Item Changed
        /// <summary>
        /// The combo's SelectedIndex is used both as SelectElement's argument and as the
        /// ElementList position that ClearOtherSelections skips. The combo's items must therefore
        /// stay in ElementList order, or the wrong entry would be kept selected.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void OnElementSelectionChanged(object sender, RoutedEventArgs e)
        {
            int intIndex = cmbElement.SelectedIndex;
            // A negative SelectedIndex means nothing is chosen in the combo. Returning here leaves
            // every current selection as it is and keeps -1 away from SelectElement.
            if (intIndex < 0) return;

            // SelectElement runs first and the older selection is cleared afterwards. Because
            // ClearOtherSelections skips intIndex, the newly chosen element keeps its state, and
            // at most one other previously selected element is cleared per change.
            SelectElement(intIndex);
            ClearOtherSelections(intIndex);
        }
        #endregion
    }
}
