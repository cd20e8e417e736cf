/*
 * Rebuilds one page's designer state from stored records. Each Load method empties its list, opens
 * a reader for the page, turns every record into a data object and puts a matching element on the
 * cvPage canvas. Picture, text block, video, web and message board records are drawn by an
 * Add...Element helper that runs after the new entry is appended. The four module kinds build
 * their own Border inside a DesignerItem, register both names on the canvas, add a row to
 * ElementList, then draw a tile background and assign a name. Gallery modules also read their file
 * lists, which the DoSet... methods later replace and the Save... methods write back as new rows.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using taldeLin.DataClass;
using PageEditor.Data;

namespace taldeLin
{

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Fills PictureList with every picture record of the given page and adds a design element
        /// for each one. The list is cleared first, so calling it again for the same page does not
        /// duplicate list entries.
        /// </summary>
        private void LoadPictures(int intPageID)
        {
            this.PictureList.Clear();
            global::PictureData2.PictureRecord ObjStudioItem = new global::PictureData2.PictureRecord();
            // LoadByPage selects the page's rows. The loop then reads the properties after each
            // ReadRecord that returns true, so the same object yields one record per pass, and the
            // loop ends at the first false.
            ObjStudioItem.LoadByPage(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                // Colors are stored as strings and parsed with ColorConverter, which accepts forms
                // such as "#FF000000" or a named color like "Red". A string it cannot parse
                // throws, which ends the load with the records before it already in the list.
                this.PictureList.Add(new PictureData()
                {
                    PictureID = ObjStudioItem.PictureID,
                    PictureName = ObjStudioItem.PictureName,
                    PageID = ObjStudioItem.PageID,
                    BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderColor),
                    BorderThickness = ObjStudioItem.BorderThickness,
                    CornerRadius = ObjStudioItem.CornerRadius,
                    BorderShadowEnabled = ObjStudioItem.BorderShadowEnabled,
                    BorderShadowBlurRadius = ObjStudioItem.BorderShadowBlurRadius,
                    BorderShadowDepth = ObjStudioItem.BorderShadowDepth,
                    BorderShadowDirection = ObjStudioItem.BorderShadowDirection,
                    BorderShadowOpacity = ObjStudioItem.BorderShadowOpacity,
                    BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderShadowColor),
                    PictureFileName = ObjStudioItem.PictureFileName,
                    PictureLeft = ObjStudioItem.PictureLeft,
                    PictureTop = ObjStudioItem.PictureTop,
                    PictureWidth = ObjStudioItem.PictureWidth,
                    PictureHeight = ObjStudioItem.PictureHeight,
                    Angle = ObjStudioItem.Angle,
                    EnlargeEnabled = ObjStudioItem.EnlargeEnabled,
                    EnlargeScale = ObjStudioItem.EnlargeScale,
                    EnlargeAnimationDuration = ObjStudioItem.EnlargeAnimationDuration,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );
                // Runs only after this record's entry has been added to PictureList, so that entry
                // is present when the element is created.
                AddPictureElement();
            }
        }

        /// <summary>
        /// Follows the same read-and-append pattern as LoadPictures for text blocks, which add
        /// background, padding, line height and text shadow fields.
        /// </summary>
        private void LoadTextBlocks(int intPageID)
        {
            this.TextBlockList.Clear();
            TextBlockReader ObjStudioItem = new TextBlockReader();
            ObjStudioItem.LoadByPageId(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                // BackMode is stored as a number and cast to ElementBackModes. A number with no
                // named member still casts without error and keeps its raw value. Enabled is not
                // read from the record, so every loaded text block starts enabled.
                this.TextBlockList.Add(new TextBlockData()
                {
                    TextBlockID = ObjStudioItem.TextBlockID,
                    TextBlockName = ObjStudioItem.TextBlockName,
                    PageID = ObjStudioItem.PageID,
                    BackMode = (ElementBackModes)ObjStudioItem.BackMode,
                    BackColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BackColor),
                    GradientColor1 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.GradientColor1),
                    GradientColor2 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.GradientColor2),
                    PictureFileName = ObjStudioItem.PictureFileName,
                    BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderColor),
                    BorderThickness = ObjStudioItem.BorderThickness,
                    CornerRadius = ObjStudioItem.CornerRadius,
                    BorderPadding = ObjStudioItem.BorderPadding,
                    BorderShadowEnabled = ObjStudioItem.BorderShadowEnabled,
                    BorderShadowBlurRadius = ObjStudioItem.BorderShadowBlurRadius,
                    BorderShadowDepth = ObjStudioItem.BorderShadowDepth,
                    BorderShadowDirection = ObjStudioItem.BorderShadowDirection,
                    BorderShadowOpacity = ObjStudioItem.BorderShadowOpacity,
                    BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderShadowColor),
                    RtfFileName = ObjStudioItem.RtfFileName,
                    LineHeight = ObjStudioItem.LineHeight,
                    TextShadowEnabled = ObjStudioItem.TextShadowEnabled,
                    TextShadowBlurRadius = ObjStudioItem.TextShadowBlurRadius,
                    TextShadowDepth = ObjStudioItem.TextShadowDepth,
                    TextShadowDirection = ObjStudioItem.TextShadowDirection,
                    TextShadowOpacity = ObjStudioItem.TextShadowOpacity,
                    TextShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.TextShadowColor),
                    TextBlockLeft = ObjStudioItem.TextBlockLeft,
                    TextBlockTop = ObjStudioItem.TextBlockTop,
                    TextBlockWidth = ObjStudioItem.TextBlockWidth,
                    TextBlockHeight = ObjStudioItem.TextBlockHeight,
                    Angle = ObjStudioItem.Angle,
                    TransitionID = ObjStudioItem.TransitionID,
                    Enabled = true
                }
                  );
                // Called once per record, right after the entry is added to TextBlockList.
                AddTextBlockElement();
            }

            // refresh
            this.cvPage.InvalidateMeasure();
        }

        /// <summary>
        /// Loads the page's video records into VideoList in the same way, copying LoopPlay and the
        /// file name as stored, and adds one element per record.
        /// </summary>
        private void LoadVideos(int intPageID)
        {
            this.VideoList.Clear();
            VideoReader ObjStudioItem = new VideoReader();
            ObjStudioItem.LoadByPageId(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                // The two color strings are parsed here, so a bad border or shadow color throws in
                // the middle of the loop.
                this.VideoList.Add(new taldeLin.DataClass.VideoData()
                {
                    VideoID = ObjStudioItem.VideoID,
                    VideoName = ObjStudioItem.VideoName,
                    PageID = ObjStudioItem.PageID,
                    BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderColor),
                    BorderThickness = ObjStudioItem.BorderThickness,
                    CornerRadius = ObjStudioItem.CornerRadius,
                    BorderShadowEnabled = ObjStudioItem.BorderShadowEnabled,
                    BorderShadowBlurRadius = ObjStudioItem.BorderShadowBlurRadius,
                    BorderShadowDepth = ObjStudioItem.BorderShadowDepth,
                    BorderShadowDirection = ObjStudioItem.BorderShadowDirection,
                    BorderShadowOpacity = ObjStudioItem.BorderShadowOpacity,
                    BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderShadowColor),
                    VideoFileName = ObjStudioItem.VideoFileName,
                    VideoLeft = ObjStudioItem.VideoLeft,
                    VideoTop = ObjStudioItem.VideoTop,
                    VideoWidth = ObjStudioItem.VideoWidth,
                    VideoHeight = ObjStudioItem.VideoHeight,
                    Angle = ObjStudioItem.Angle,
                    LoopPlay = ObjStudioItem.LoopPlay,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );
                // Runs after the entry has been added, as in the other simple loaders.
                AddVideoElement();
            }
        }

        /// <summary>
        /// Loads the page's web elements into WebList. This reader is driven by QueryPage and
        /// LoadFromReader instead of LoadByPageId and ReadRecord. The loop contract is the same:
        /// fields are read after each true result, and the loop stops at the first false.
        /// </summary>
        private void LoadWebs(int intPageID)
        {
            this.WebList.Clear();
            WebReader ObjStudioItem = new WebReader();
            ObjStudioItem.QueryPage(intPageID);
            while (ObjStudioItem.LoadFromReader() == true)
            {
                // URL is copied unchanged. BackMode and the four color strings are converted the
                // same way as for text blocks.
                this.WebList.Add(new taldeLin.DataClass.WebData()
                {
                    WebID = ObjStudioItem.WebID,
                    WebName = ObjStudioItem.WebName,
                    PageID = ObjStudioItem.PageID,
                    BackMode = (ElementBackModes)ObjStudioItem.BackMode,
                    BackColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BackColor),
                    GradientColor1 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.GradientColor1),
                    GradientColor2 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.GradientColor2),
                    PictureFileName = ObjStudioItem.PictureFileName,
                    BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderColor),
                    BorderThickness = ObjStudioItem.BorderThickness,
                    CornerRadius = ObjStudioItem.CornerRadius,
                    BorderPadding = ObjStudioItem.BorderPadding,
                    BorderShadowEnabled = ObjStudioItem.BorderShadowEnabled,
                    BorderShadowBlurRadius = ObjStudioItem.BorderShadowBlurRadius,
                    BorderShadowDepth = ObjStudioItem.BorderShadowDepth,
                    BorderShadowDirection = ObjStudioItem.BorderShadowDirection,
                    BorderShadowOpacity = ObjStudioItem.BorderShadowOpacity,
                    BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderShadowColor),
                    URL = ObjStudioItem.URL,
                    WebLeft = ObjStudioItem.WebLeft,
                    WebTop = ObjStudioItem.WebTop,
                    WebWidth = ObjStudioItem.WebWidth,
                    WebHeight = ObjStudioItem.WebHeight,
                    Angle = ObjStudioItem.Angle,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );
                // Adds the design element for the entry just appended to WebList.
                AddWebElement();
            }
        }

        /// <summary>
        /// Loads message boards for the page through QueryByPage and LoadFromReader, copying
        /// layout, output, FTP and mail settings into MessageBoardList.
        /// </summary>
        private void LoadMessageBoards(int intPageID)
        {
            this.MessageBoardList.Clear();
            MessageBoardData2.MessageBoardSettingsStore ObjStudioItem = new MessageBoardData2.MessageBoardSettingsStore();
            ObjStudioItem.QueryByPage(intPageID);
            while (ObjStudioItem.LoadFromReader() == true)
            {
                // Every setting is copied as stored, except that the five color strings (back, two
                // gradient, border, shadow) and InkColor are parsed with ColorConverter. SmtpPort
                // and the encryption fields are taken without checks.
                this.MessageBoardList.Add(new taldeLin.DataClass.MessageBoardData()
                {
                    MessageBoardID = ObjStudioItem.MessageBoardID,
                    MessageBoardName = ObjStudioItem.MessageBoardName,
                    PageID = ObjStudioItem.PageID,
                    BackMode = (ElementBackModes)ObjStudioItem.BackMode,
                    BackColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BackColor),
                    GradientColor1 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.GradientColor1),
                    GradientColor2 = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.GradientColor2),
                    PictureFileName = ObjStudioItem.PictureFileName,
                    BorderColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderColor),
                    BorderThickness = ObjStudioItem.BorderThickness,
                    CornerRadius = ObjStudioItem.CornerRadius,
                    BorderPadding = ObjStudioItem.BorderPadding,
                    BorderShadowEnabled = ObjStudioItem.BorderShadowEnabled,
                    BorderShadowBlurRadius = ObjStudioItem.BorderShadowBlurRadius,
                    BorderShadowDepth = ObjStudioItem.BorderShadowDepth,
                    BorderShadowDirection = ObjStudioItem.BorderShadowDirection,
                    BorderShadowOpacity = ObjStudioItem.BorderShadowOpacity,
                    BorderShadowColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.BorderShadowColor),
                    OutputFolder = ObjStudioItem.OutputFolder,
                    MessageBoardLeft = ObjStudioItem.MessageBoardLeft,
                    MessageBoardTop = ObjStudioItem.MessageBoardTop,
                    MessageBoardWidth = ObjStudioItem.MessageBoardWidth,
                    MessageBoardHeight = ObjStudioItem.MessageBoardHeight,
                    Angle = ObjStudioItem.Angle,
                    UploadToFtpServer = ObjStudioItem.UploadToFtpServer,
                    FtpServer = ObjStudioItem.FtpServer,
                    FtpServerPath = ObjStudioItem.FtpServerPath,
                    FtpUser = ObjStudioItem.FtpUser,
                    FtpPassword = ObjStudioItem.FtpPassword,
                    SendMail = ObjStudioItem.SendMail,
                    SmtpServer = ObjStudioItem.SmtpServer,
                    SmtpPort = ObjStudioItem.SmtpPort,
                    SmtpUseEncryptedConnection = ObjStudioItem.SmtpUseEncryptedConnection,
                    SmtpEncryptedConnectionType = ObjStudioItem.SmtpEncryptedConnectionType,
                    SmtpUser = ObjStudioItem.SmtpUser,
                    SmtpPassword = ObjStudioItem.SmtpPassword,
                    FromAddress = ObjStudioItem.FromAddress,
                    FromName = ObjStudioItem.FromName,
                    ToAddress = ObjStudioItem.ToAddress,
                    ToName = ObjStudioItem.ToName,
                    Subject = ObjStudioItem.Subject,
                    TransitionID = ObjStudioItem.TransitionID,
                    InkColor = (System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString(ObjStudioItem.InkColor),
                    InkWidth = ObjStudioItem.InkWidth
                }
                  );
                // Runs after each entry is appended.
                AddMessageBoardElement();
            }
        }

        /// <summary>
        /// Unlike the simple loaders, this builds each gallery module's design tile inline. For
        /// each record it appends the module data, reads the module's files, creates a bordered
        /// DesignerItem at the stored position, registers its names, adds an ElementList row, draws
        /// the tile background and assigns the module name, in that order.
        /// </summary>
        private void LoadPictureGalleryModules(int intPageID)
        {
            this.PictureGalleryModuleList.Clear();
            // Overwritten on every pass. The starting 0 is never used to index the list.
            int intPictureGalleryModuleIndex = 0;
            PictureGalleryModuleReader ObjStudioItem = new PictureGalleryModuleReader();
            ObjStudioItem.LoadByPageId(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                this.PictureGalleryModuleList.Add(new taldeLin.DataClass.PictureGalleryModuleData()
                {
                    PictureGalleryModuleID = ObjStudioItem.PictureGalleryModuleID,
                    PictureGalleryModuleName = ObjStudioItem.PictureGalleryModuleName,
                    PageID = ObjStudioItem.PageID,
                    PictureGalleryModuleLeft = ObjStudioItem.PictureGalleryModuleLeft,
                    PictureGalleryModuleTop = ObjStudioItem.PictureGalleryModuleTop,
                    PictureID = ObjStudioItem.PictureID,
                    FirstButtonID = ObjStudioItem.FirstButtonID,
                    PreviousButtonID = ObjStudioItem.PreviousButtonID,
                    NextButtonID = ObjStudioItem.NextButtonID,
                    LastButtonID = ObjStudioItem.LastButtonID,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );

                // Index of the entry just appended: after the third record Count is 3, so the
                // index is 2. The following steps reach the module through this index, because its
                // file list and label live on the list entry.
                intPictureGalleryModuleIndex = PictureGalleryModuleList.Count - 1;

                // get pictures
                LoadPictureGalleryFiles(intPictureGalleryModuleIndex);

                // set element on design surface
                // border
                System.Windows.Controls.Border borderAdd = new System.Windows.Controls.Border();
                // The border's name is the string that StringTable.DecryptStringAt returns for
                // this index, followed by the module ID. Module ID 12, for example, appends "12".
                // The name must be unique in the canvas name scope because it is registered below.
                borderAdd.Name = ResourceStrings.StringTable.DecryptStringAt(78566) + PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleID.ToString();
                borderAdd.BorderBrush = System.Windows.Media.Brushes.Black;
                borderAdd.BorderThickness = new System.Windows.Thickness(1);
                // Turning off hit testing means pointer hits skip the border and its content, so
                // the surrounding DesignerItem handles dragging.
                borderAdd.IsHitTestVisible = false;

                // designer
                DesignerItem dragableControlAdd = new DesignerItem();
                // The border becomes the DesignerItem's content. ElementType and ElementID on the
                // item record which kind of element and which module ID the tile stands for.
                dragableControlAdd.Content = borderAdd;
                dragableControlAdd.Name = ResourceStrings.StringTable.DecryptStringAt(78622) + ObjStudioItem.PictureGalleryModuleID.ToString();
                dragableControlAdd.ElementType = ElementTypes.PictureGalleryModule;
                dragableControlAdd.ElementID = ObjStudioItem.PictureGalleryModuleID;
                // Module records hold only a position, so every gallery tile gets the fixed size
                // of 300 by 150.
                dragableControlAdd.Width = 300;
                dragableControlAdd.Height = 150;
                this.cvPage.Children.Add(dragableControlAdd);

                // Both names are registered before DrawTileBackground runs, since it finds the
                // border by its name.
                this.cvPage.RegisterName(dragableControlAdd.Name, dragableControlAdd);
                // RegisterName throws ArgumentException when the name is already registered in
                // that scope. Two modules with the same ID on one canvas would therefore stop the
                // load at the second one.
                this.cvPage.RegisterName(borderAdd.Name, borderAdd);
                // The stored left and top are applied as Canvas attached properties, which take
                // effect whether they are set before or after the item joins the canvas.
                System.Windows.Controls.Canvas.SetLeft(dragableControlAdd, PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleLeft);
                System.Windows.Controls.Canvas.SetTop(dragableControlAdd, PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleTop);

                // add element to element list
                string strElementString = ObjStudioItem.PictureGalleryModuleName + " (Pic. Gal.)";
                // Each module row gets ElementZOrder 0 and starts unselected. Its label is the
                // module name plus " (Pic. Gal.)", so "Lobby" is listed as "Lobby (Pic. Gal.)".
                this.ElementList.Add(new ElementData()
                {
                    ElementType = ElementTypes.PictureGalleryModule,
                    ElementZOrder = 0,
                    ElementID = PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleID,
                    ElementItemString = strElementString,
                    IsSelected = false
                });

                // Receives the registered border name, another table string and the module's name,
                // in that order.
                DrawTileBackground(borderAdd.Name, ResourceStrings.StringTable.DecryptStringAt(78772), ObjStudioItem.PictureGalleryModuleName);

                // The last step for each module takes the ID and name from the list entry rather
                // than from the reader.
                AssignPictureGalleryModuleName(PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleID, PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleName);

            }
        }

        /// <summary>
        /// Appends the gallery's file rows to the module's GalleryFileList and sets its
        /// GalleryFiles label. The module is addressed by list index, so the entry must already
        /// exist. Rows are selected by module ID and this.currentPageId, not by the page ID given
        /// to LoadPictureGalleryModules, so currentPageId must already name the page being loaded.
        /// </summary>
        private void LoadPictureGalleryFiles(int intPictureGalleryModuleIndex)
        {
            global::PictureGallery.PictureRecord ObjStudioItem = new global::PictureGallery.PictureRecord();
            ObjStudioItem.OpenByPage(PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleID, this.currentPageId);
            while (ObjStudioItem.ReadNext() == true)
            {

                // Files are appended in the order the reader returns them, with FileOrder copied
                // as stored rather than derived from position.
                this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Add(new taldeLin.DataClass.GalleryFileData()
                {
                    FileName = ObjStudioItem.PictureFileName,
                    FileOrder = ObjStudioItem.PictureOrder,
                    ViewFile = ""
                }
                  );
            }
            // Closed once ReadNext returns false, after all rows have been read.
            ObjStudioItem.CloseReader();
            ObjStudioItem = null;

            // Singular or plural label from the file count: 0 gives "0 File", 1 gives "1 File",
            // and 2 or more give for example "5 Files".
            if (this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Count < 2)
            {
                this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFiles = this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Count.ToString() + " File";
            }
            else
            {
                this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFiles = this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Count.ToString() + " Files";
            }
        }

        /// <summary>
        /// Replaces a gallery module's file list with the given items in their given order, without
        /// touching the store, then sets the page-changed flag. The index must be a valid position
        /// in PictureGalleryModuleList. An empty FileList leaves the module with no files.
        /// </summary>
        public void DoSetPictureGalleryFiles(int intPictureGalleryModuleIndex, List<taldeLin.DataClass.GalleryFileData> FileList)
        {
            this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Clear();
            for (int i = 0; i < FileList.Count; i++)
            {
                this.PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Add(FileList[i]);
            }

            // Set on every call, including when FileList is empty.
            mblnPageDataChanged = true;
        }

        /// <summary>
        /// Writes every file in the module's list as a new row carrying the module ID, the given
        /// page ID, the file name and its FileOrder. This method only inserts rows, and an empty
        /// list writes nothing. FileOrder is saved as held, not renumbered from list position.
        /// </summary>
        private void SavePictureGalleryFiles(int intPictureGalleryModuleIndex, int intPageID)
        {
            global::PictureGallery.PictureRecord ObjStudioItem = new global::PictureGallery.PictureRecord();
            for (int i = 0; i < PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList.Count; i++)
            {

                // A fresh record object is created for each file and marked new before its fields
                // are set and Save is called.
                ObjStudioItem = new global::PictureGallery.PictureRecord();

                ObjStudioItem.SetIsNew(true);
                ObjStudioItem.PictureGalleryModuleID = PictureGalleryModuleList[intPictureGalleryModuleIndex].PictureGalleryModuleID;
                ObjStudioItem.PageID = intPageID;
                ObjStudioItem.PictureFileName = PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList[i].FileName;
                ObjStudioItem.PictureOrder = PictureGalleryModuleList[intPictureGalleryModuleIndex].GalleryFileList[i].FileOrder;
                ObjStudioItem.Save();
            }
        }

        /// <summary>
        /// Loads video gallery modules with the same steps and order as LoadPictureGalleryModules.
        /// Each module's record carries a VideoID and four button IDs, all copied as stored, and
        /// its files come from LoadVideoGalleryFiles.
        /// </summary>
        private void LoadVideoGalleryModules(int intPageID)
        {
            this.VideoGalleryModuleList.Clear();
            int intVideoGalleryModuleIndex = 0;
            VideoGalleryModuleReader ObjStudioItem = new VideoGalleryModuleReader();
            ObjStudioItem.LoadByPageId(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                LookupByKey(ObjStudioItem.VideoGalleryModuleID);
                this.VideoGalleryModuleList.Add(new taldeLin.DataClass.VideoGalleryModuleData()
                {
                    VideoGalleryModuleID = ObjStudioItem.VideoGalleryModuleID,
                    VideoGalleryModuleName = ObjStudioItem.VideoGalleryModuleName,
                    PageID = ObjStudioItem.PageID,
                    VideoGalleryModuleLeft = ObjStudioItem.VideoGalleryModuleLeft,
                    VideoGalleryModuleTop = ObjStudioItem.VideoGalleryModuleTop,
                    VideoID = ObjStudioItem.VideoID,
                    FirstButtonID = ObjStudioItem.FirstButtonID,
                    PreviousButtonID = ObjStudioItem.PreviousButtonID,
                    NextButtonID = ObjStudioItem.NextButtonID,
                    LastButtonID = ObjStudioItem.LastButtonID,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );

                // Index of the entry just added (Count minus one), used for the file load and
                // every later step of this pass.
                intVideoGalleryModuleIndex = VideoGalleryModuleList.Count - 1;

                // get videos
                LoadVideoGalleryFiles(intVideoGalleryModuleIndex);

                // set element on design surface
                // border
                System.Windows.Controls.Border borderAdd = new System.Windows.Controls.Border();
                // The border name is a table string followed by the module ID and must be unique
                // in the canvas name scope.
                borderAdd.Name = ResourceStrings.StringTable.DecryptStringAt(78874) + VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleID.ToString();
                borderAdd.BorderBrush = System.Windows.Media.Brushes.Black;
                borderAdd.BorderThickness = new System.Windows.Thickness(1);
                // Hit testing is off so that pointer input reaches the DesignerItem around the
                // border.
                borderAdd.IsHitTestVisible = false;

                // designer
                DesignerItem dragableControlAdd = new DesignerItem();
                dragableControlAdd.Content = borderAdd;
                dragableControlAdd.Name = ResourceStrings.StringTable.DecryptStringAt(78926) + ObjStudioItem.VideoGalleryModuleID.ToString();
                dragableControlAdd.ElementType = ElementTypes.VideoGalleryModule;
                dragableControlAdd.ElementID = ObjStudioItem.VideoGalleryModuleID;
                // Video gallery tiles get the same fixed size of 300 by 150, because the record
                // stores only left and top.
                dragableControlAdd.Width = 300;
                dragableControlAdd.Height = 150;
                this.cvPage.Children.Add(dragableControlAdd);

                // Registration comes before DrawTileBackground, which receives the border name.
                this.cvPage.RegisterName(dragableControlAdd.Name, dragableControlAdd);
                // A name that is already registered makes RegisterName throw, which ends the load
                // at that module.
                this.cvPage.RegisterName(borderAdd.Name, borderAdd);
                System.Windows.Controls.Canvas.SetLeft(dragableControlAdd, VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleLeft);
                System.Windows.Controls.Canvas.SetTop(dragableControlAdd, VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleTop);

                // add element to element list
                string strElementString = ObjStudioItem.VideoGalleryModuleName + " (Vid. Gal.)";
                // The label is the module name plus " (Vid. Gal.)", with z-order 0 and no
                // selection.
                this.ElementList.Add(new ElementData()
                {
                    ElementType = ElementTypes.VideoGalleryModule,
                    ElementZOrder = 0,
                    ElementID = VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleID,
                    ElementItemString = strElementString,
                    IsSelected = false
                });

                // Draws the tile using the registered border name, a table string and the module
                // name.
                DrawTileBackground(borderAdd.Name, ResourceStrings.StringTable.DecryptStringAt(79068), ObjStudioItem.VideoGalleryModuleName);

                // Runs last, with the ID and name from the list entry.
                AssignVideoGalleryModuleName(VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleID, VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleName);

            }
        }

        /// <summary>
        /// Mirrors LoadPictureGalleryFiles. It reads NameFilterTen rows selected by module ID and
        /// this.currentPageId and appends each VideoFileName and VideoOrder to the module's
        /// GalleryFileList.
        /// </summary>
        private void LoadVideoGalleryFiles(int intVideoGalleryModuleIndex)
        {
            NameFilterTen ObjStudioItem = new NameFilterTen();
            ObjStudioItem.OpenByPage(VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleID, this.currentPageId);
            while (ObjStudioItem.ReadNext() == true)
            {

                this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Add(new taldeLin.DataClass.GalleryFileData()
                {
                    FileName = ObjStudioItem.VideoFileName,
                    FileOrder = ObjStudioItem.VideoOrder,
                    ViewFile = ""
                }
                  );
            }
            // The reader is closed after the last row.
            ObjStudioItem.CloseReader();
            ObjStudioItem = null;

            // Same count label rule as for pictures: "1 File" for one video, "3 Files" for three.
            if (this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Count < 2)
            {
                this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFiles = this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Count.ToString() + " File";
            }
            else
            {
                this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFiles = this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Count.ToString() + " Files";
            }
        }

        /// <summary>
        /// Clears the video module's file list, copies the given items in their given order and
        /// sets the page-changed flag. Nothing is written to the store here.
        /// </summary>
        public void DoSetVideoGalleryFiles(int intVideoGalleryModuleIndex, List<taldeLin.DataClass.GalleryFileData> FileList)
        {
            this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Clear();
            for (int i = 0; i < FileList.Count; i++)
            {
                this.VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Add(FileList[i]);
            }

            mblnPageDataChanged = true;
        }

        /// <summary>
        /// Inserts one new NameFilterTen row per file in the video module's list, with the module
        /// ID, the given page ID, the file name and the stored order. An empty list writes nothing.
        /// </summary>
        private void SaveVideoGalleryFiles(int intVideoGalleryModuleIndex, int intPageID)
        {
            NameFilterTen ObjStudioItem = new NameFilterTen();
            for (int i = 0; i < VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList.Count; i++)
            {

                // Each file gets its own new object, marked new before its fields are set and Save
                // is called.
                ObjStudioItem = new NameFilterTen();

                ObjStudioItem.SetIsNew(true);
                ObjStudioItem.VideoGalleryModuleID = VideoGalleryModuleList[intVideoGalleryModuleIndex].VideoGalleryModuleID;
                ObjStudioItem.PageID = intPageID;
                ObjStudioItem.VideoFileName = VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList[i].FileName;
                ObjStudioItem.VideoOrder = VideoGalleryModuleList[intVideoGalleryModuleIndex].GalleryFileList[i].FileOrder;
                ObjStudioItem.Save();
            }
        }

        /// <summary>
        /// Loads web modules for the page and places each one as a fixed-size tile, following the
        /// gallery module steps without a file list. Each record carries a WebID and seven button
        /// IDs (home, back, forward, refresh, scroll up, scroll down, keyboard), all copied as
        /// stored.
        /// </summary>
        private void LoadWebModules(int intPageID)
        {
            this.WebModuleList.Clear();
            int intWebModuleIndex = 0;
            WebModuleReader ObjStudioItem = new WebModuleReader();
            ObjStudioItem.LoadByPageId(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                this.WebModuleList.Add(new taldeLin.DataClass.WebModuleData()
                {
                    WebModuleID = ObjStudioItem.WebModuleID,
                    WebModuleName = ObjStudioItem.WebModuleName,
                    PageID = ObjStudioItem.PageID,
                    WebModuleLeft = ObjStudioItem.WebModuleLeft,
                    WebModuleTop = ObjStudioItem.WebModuleTop,
                    WebID = ObjStudioItem.WebID,
                    HomeButtonID = ObjStudioItem.HomeButtonID,
                    GoBackButtonID = ObjStudioItem.GoBackButtonID,
                    GoForwardButtonID = ObjStudioItem.GoForwardButtonID,
                    RefreshButtonID = ObjStudioItem.RefreshButtonID,
                    ScrollUpButtonID = ObjStudioItem.ScrollUpButtonID,
                    ScrollDownButtonID = ObjStudioItem.ScrollDownButtonID,
                    KeyboardButtonID = ObjStudioItem.KeyboardButtonID,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );

                // Index of the module just appended, used for the name, position and ElementList
                // row below.
                intWebModuleIndex = WebModuleList.Count - 1;

                // set element on design surface
                // border
                System.Windows.Controls.Border borderAdd = new System.Windows.Controls.Border();
                // The border name combines a table string with the module ID. It is registered
                // below and must not repeat within the canvas scope.
                borderAdd.Name = ResourceStrings.StringTable.DecryptStringAt(79136) + WebModuleList[intWebModuleIndex].WebModuleID.ToString();
                borderAdd.BorderBrush = System.Windows.Media.Brushes.Black;
                borderAdd.BorderThickness = new System.Windows.Thickness(1);
                borderAdd.IsHitTestVisible = false;

                // designer
                DesignerItem dragableControlAdd = new DesignerItem();
                dragableControlAdd.Content = borderAdd;
                dragableControlAdd.Name = ResourceStrings.StringTable.DecryptStringAt(79170) + ObjStudioItem.WebModuleID.ToString();
                dragableControlAdd.ElementType = ElementTypes.WebModule;
                dragableControlAdd.ElementID = ObjStudioItem.WebModuleID;
                dragableControlAdd.Width = 300;
                // Web module tiles use the same fixed size of 300 by 150.
                dragableControlAdd.Height = 150;
                this.cvPage.Children.Add(dragableControlAdd);

                // Both names are registered before DrawTileBackground looks up the border.
                this.cvPage.RegisterName(dragableControlAdd.Name, dragableControlAdd);
                // RegisterName throws on a name that is already registered, so duplicate module
                // IDs stop the load.
                this.cvPage.RegisterName(borderAdd.Name, borderAdd);
                System.Windows.Controls.Canvas.SetLeft(dragableControlAdd, WebModuleList[intWebModuleIndex].WebModuleLeft);
                System.Windows.Controls.Canvas.SetTop(dragableControlAdd, WebModuleList[intWebModuleIndex].WebModuleTop);

                // add element to element list
                string strElementString = ObjStudioItem.WebModuleName + " (Web)";
                // Listed as the module name plus " (Web)", with z-order 0 and no selection.
                this.ElementList.Add(new ElementData()
                {
                    ElementType = ElementTypes.WebModule,
                    ElementZOrder = 0,
                    ElementID = WebModuleList[intWebModuleIndex].WebModuleID,
                    ElementItemString = strElementString,
                    IsSelected = false
                });

                // The tile background is drawn from the registered border name, a table string and
                // the module name.
                DrawTileBackground(borderAdd.Name, ResourceStrings.StringTable.DecryptStringAt(79290), ObjStudioItem.WebModuleName);

                // Assigning the name is the final step for each web module.
                AssignWebModuleName(WebModuleList[intWebModuleIndex].WebModuleID, WebModuleList[intWebModuleIndex].WebModuleName);

            }
        }

        /// <summary>
        /// Loads message board modules for the page in the same way as the other module loaders.
        /// Each record keeps a MessageBoardID and five button IDs (undo, redo, clear, save, color),
        /// copied as stored, and is shown as a 300 by 150 tile at its stored position.
        /// </summary>
        private void LoadMessageBoardModules(int intPageID)
        {
            this.MessageBoardModuleList.Clear();
            int intMessageBoardModuleIndex = 0;
            MessageBoardModuleReader ObjStudioItem = new MessageBoardModuleReader();
            ObjStudioItem.LoadByPageId(intPageID);
            while (ObjStudioItem.ReadRecord() == true)
            {
                this.MessageBoardModuleList.Add(new taldeLin.DataClass.MessageBoardModuleData()
                {
                    MessageBoardModuleID = ObjStudioItem.MessageBoardModuleID,
                    MessageBoardModuleName = ObjStudioItem.MessageBoardModuleName,
                    PageID = ObjStudioItem.PageID,
                    MessageBoardModuleLeft = ObjStudioItem.MessageBoardModuleLeft,
                    MessageBoardModuleTop = ObjStudioItem.MessageBoardModuleTop,
                    MessageBoardID = ObjStudioItem.MessageBoardID,
                    UndoButtonID = ObjStudioItem.UndoButtonID,
                    RedoButtonID = ObjStudioItem.RedoButtonID,
                    ClearButtonID = ObjStudioItem.ClearButtonID,
                    SaveButtonID = ObjStudioItem.SaveButtonID,
                    ColorButtonID = ObjStudioItem.ColorButtonID,
                    TransitionID = ObjStudioItem.TransitionID
                }
                  );

                // Index of the entry just added, so that later steps read the ID, name and
                // position from the list.
                intMessageBoardModuleIndex = MessageBoardModuleList.Count - 1;

                // set element on design surface
                // border
                System.Windows.Controls.Border borderAdd = new System.Windows.Controls.Border();
                // The name is a table string plus the module ID. The border name and the
                // DesignerItem name come from different table indexes.
                borderAdd.Name = ResourceStrings.StringTable.DecryptStringAt(79354) + MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleID.ToString();
                borderAdd.BorderBrush = System.Windows.Media.Brushes.Black;
                borderAdd.BorderThickness = new System.Windows.Thickness(1);
                borderAdd.IsHitTestVisible = false;

                // designer
                DesignerItem dragableControlAdd = new DesignerItem();
                dragableControlAdd.Content = borderAdd;
                dragableControlAdd.Name = ResourceStrings.StringTable.DecryptStringAt(79406) + ObjStudioItem.MessageBoardModuleID.ToString();
                dragableControlAdd.ElementType = ElementTypes.MessageBoardModule;
                dragableControlAdd.ElementID = ObjStudioItem.MessageBoardModuleID;
                dragableControlAdd.Width = 300;
                // A fixed tile size, since the module record has no width or height.
                dragableControlAdd.Height = 150;
                this.cvPage.Children.Add(dragableControlAdd);

                // Names are registered before DrawTileBackground, which is passed the border name.
                this.cvPage.RegisterName(dragableControlAdd.Name, dragableControlAdd);
                // Registering a name that already exists in the canvas scope throws and ends the
                // load at this module.
                this.cvPage.RegisterName(borderAdd.Name, borderAdd);
                System.Windows.Controls.Canvas.SetLeft(dragableControlAdd, MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleLeft);
                System.Windows.Controls.Canvas.SetTop(dragableControlAdd, MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleTop);

                // add element to element list
                string strElementString = ObjStudioItem.MessageBoardModuleName + " (Message Board)";
                // The ElementList label is the module name plus " (Message Board)", with z-order 0
                // and no selection.
                this.ElementList.Add(new ElementData()
                {
                    ElementType = ElementTypes.MessageBoardModule,
                    ElementZOrder = 0,
                    ElementID = MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleID,
                    ElementItemString = strElementString,
                    IsSelected = false
                });

                // Draws the tile background after both names are registered and the row has been
                // listed.
                DrawTileBackground(borderAdd.Name, ResourceStrings.StringTable.DecryptStringAt(79546), ObjStudioItem.MessageBoardModuleName);

                // The last step for each message board module, using the ID and name from the list
                // entry.
                AssignMessageBoardModuleName(MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleID, MessageBoardModuleList[intMessageBoardModuleIndex].MessageBoardModuleName);

            }
        }

    }


}
