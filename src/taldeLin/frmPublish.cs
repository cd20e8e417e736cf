/*
 * Checks an authoring project for broken references and publishes it into a folder the player
 * executable can run. The OK handler validates the output folder, loads every page record into the
 * shared pages list, then runs the project check and one check per page. Each element check reads
 * one element type for one page into a shared list, logs Pass or a failure line and returns its
 * problem count. If publishing goes ahead, CreateFolder_And_CopyFile rebuilds a subfolder named
 * after the project, copies runtime files and each page's resources, and Write_Project_To_Output
 * stores the settings and a newly made SPK in the copied database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Data.SQLite;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Threading;
using taldeLin.DataClass;
using App.Gifs;
using FlashPages.Data;
using MessageBoardData2;
using PageEditor;
using PageEditor.Data;
using Pages;

namespace taldeLin
{
    /// <summary>
    /// Interaction logic for frmPublish.xaml
    /// </summary>
    public partial class frmPublish : Window
    {
        /// <summary>
        /// Filled by Get_Project_From_Database when Check_Project_Fix runs. Write_Project_To_Output
        /// later copies these same values into the published database, so the checks must run
        /// earlier in the same OK click.
        /// </summary>
        private ProjectData project = new ProjectData();
        /// <summary>
        /// Filled once per OK click with every page row. PageIdExist searches this list and the
        /// copy loop in CreateFolder_And_CopyFile walks it, so it must be loaded before
        /// Check_Project_Fix and before publishing.
        /// </summary>
        private List<PageData> pages = new List<PageData>();
        /// <summary>
        /// Scratch list shared by Check_Button_Fix, CopyButtonData and ButtonIdExist. Each of the
        /// first two clears and refills it for a single page, so ButtonIdExist only matches buttons
        /// of the page loaded most recently.
        /// </summary>
        private List<ButtonData> buttons = new List<ButtonData>();
        /// <summary>
        /// Refilled per page by Check_Picture_Fix and Copy_Picture. PictureIdExist reads it, so
        /// picture gallery checks only find pictures on the same page.
        /// </summary>
        private List<PictureData> pictures = new List<PictureData>();
        private List<TextBlockData> textBlocks = new List<TextBlockData>();
        /// <summary>
        /// Refilled per page by Check_Video_Fix and Copy_Video. VideoIdExist reads it when video
        /// gallery modules are checked.
        /// </summary>
        private List<VideoData> videos = new List<VideoData>();
        /// <summary>
        /// Refilled per page by Check_Web_Fix and Copy_Web. WebIdExist reads it when web modules
        /// are checked.
        /// </summary>
        private List<WebData> webs = new List<WebData>();
        private List<FlashData> flashes = new List<FlashData>();
        private List<GifData> gifs = new List<GifData>();
        /// <summary>
        /// Refilled per page by Check_MessageBoard_Fix and Copy_MessageBoard. MessageBoardIdExist
        /// reads it when message board modules are checked.
        /// </summary>
        private List<MessageBoardData> messageBoards = new List<MessageBoardData>();
        /// <summary>
        /// This and the next three module lists are read only inside the method that filled them
        /// and hold one page's modules at a time.
        /// </summary>
        private List<PictureGalleryModuleData> pictureGalleryModules = new List<PictureGalleryModuleData>();
        private List<VideoGalleryModuleData> videoGalleryModules = new List<VideoGalleryModuleData>();
        private List<WebModuleData> webModules = new List<WebModuleData>();
        private List<MessageBoardModuleData> messageBoardModules = new List<MessageBoardModuleData>();

        /// <summary>
        /// Empty until CreateFolder_And_CopyFile sets it to the .log file inside the project
        /// subfolder. CopyFile passes it to DoLog for each missing source, so CopyFile must not run
        /// before it is set.
        /// </summary>
        private string m_strLogFile = "";
        /// <summary>
        /// Delegate type wrapping UpdateLog so it can be handed to Dispatcher.Invoke together with
        /// its string argument.
        /// </summary>
        public delegate void ProcessUpdateLog(string strItem);

        public frmPublish()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Close the dialog
        /// </summary>
        private void CmdCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Create application
        /// </summary>
        private void CmdOK_Click(object sender, RoutedEventArgs e)
        {
            // Sums the problems from the project check and from every page check. Any value above
            // zero makes the user confirm before publishing.
            int intFixCount = 0;
            // Clearing the log and the page list lets the user click OK again after a failed
            // attempt without stale lines or duplicate pages.
            txtLog.Clear();

            pages.Clear();

            // Check output folder 
            if (txtOutputFolder.Text.Length == 0)
            {
                MessageBox.Show(taldeLin.Properties.Resources.OutputFolderCannotBeBlank, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // The handler never creates the chosen folder itself; only the project subfolder under
            // it is created later, so the chosen folder must already exist.
            if (!Directory.Exists(txtOutputFolder.Text))
            {
                MessageBox.Show(taldeLin.Properties.Resources.InvalidOutputFolder, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // This compares the full output path with the project's folder, so that deleting and
            // recreating the output folder can never touch the project's own files. The comparison
            // ignores trailing separators and letter case.
            if (string.Equals(Path.GetFullPath(txtOutputFolder.Text).TrimEnd('\\', '/'), (Path.GetDirectoryName(App.ProjectFile) ?? "").TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show(taldeLin.Properties.Resources.OutputFolderCannotBeProjectFolder, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            // CheckOutputFolder returns true when at least one file sits directly in the folder. A
            // folder holding only subfolders counts as empty and gives no prompt.
            if (CheckOutputFolder(txtOutputFolder.Text))
            {
                if (MessageBox.Show(taldeLin.Properties.Resources.SelectOutputFolderIsNotBlank, App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;
            }
            
            // Check fix location
            PageRecord record = new PageRecord();
            // QueryAll selects every page row, and the loop keeps adding pages until LoadPage
            // returns false. The stored BackMode number is cast to ElementBackModes.
            record.QueryAll();
            while (record.LoadPage())
            {
                pages.Add(new PageData
                {
                    PageID = record.PageID,
                    PageName = record.PageName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            // The reader is closed before the check methods open readers of their own.
            record.CloseReader();
            record = null;

            // Setting Text directly replaces the cleared log with this heading; every later line
            // is appended through DoUpdateLog.
            txtLog.Text = taldeLin.Properties.Resources.CheckingFixErrors + "\r\n";

            // The project check runs first because it also loads the project settings field.
            // Write_Project_To_Output later depends on those values.
            intFixCount += Check_Project_Fix();

            // Pages are checked in the order the query returned them, and each log line names its
            // page.
            for (int i1 = 0; i1 < pages.Count; i1++)
            {
                intFixCount += Check_Page_Fix(i1);
            }
            
            if (intFixCount > 0)
            {
                string strFixError;
                // The noun follows the count: 1 gives "1 problem has been found...", and 3 gives
                // "3 problems have been found...". The sentence is also appended to the log, so it
                // ends up in the saved log file.
                strFixError = intFixCount.ToString() + (intFixCount < 2 ? " problem has" : " problems have") + " been found in your project. These problems may cause the application to operate incorrectly.\r\n";
                DoUpdateLog(strFixError);
                // Answering Yes publishes even with problems. The broken references stay in the
                // output and are only recorded in the log.
                if (MessageBox.Show(strFixError + "\r\nContinue to publish application?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
                    return;
            }
            else
            {
                DoUpdateLog("No problem found in this project\r\n");
            }

            // Publish
            if (!CreateFolder_And_CopyFile()) return;

            // Reached only when CreateFolder_And_CopyFile returned true. On false, that method has
            // already shown its own message and the handler simply stops.
            if (MessageBox.Show(taldeLin.Properties.Resources.PublishIsCompleteStartApplicationNow, App.Title, MessageBoxButton.YesNo, MessageBoxImage.Asterisk) == MessageBoxResult.Yes)
            {
                // Get executable file name
                string strOutputFolder = txtOutputFolder.Text;
                // Removes one trailing backslash so the folder joins cleanly with "\\". For
                // example "D:\Out\" becomes "D:\Out". Length is at least 1 here because a blank
                // folder was rejected earlier.
                if (strOutputFolder.Substring(strOutputFolder.Length - 1) == "\\")
                {
                    strOutputFolder = strOutputFolder.Substring(0, strOutputFolder.Length - 1); ;
                }
                // The player executable is copied to the output folder itself, not into the
                // project subfolder, so it is looked for there.
                string EXE_FileName = strOutputFolder + "\\idPlayerWin.exe";

                // Execute
                if (File.Exists(EXE_FileName))
                {
                    // The player is only launched if the file is there. CopyFile skips sources it
                    // cannot find, so the executable may be absent even after a completed publish.
                    System.Diagnostics.Process.Start(EXE_FileName);
                }
            }
        }

        /// <summary>
        /// Check output folder. Return False if this folder is empty.
        /// </summary>
        private bool CheckOutputFolder(string sFolderName)
        {
            // GetFiles("*") lists only files at the top level of the folder; subfolders and their
            // contents are not counted.
            DirectoryInfo DI = new DirectoryInfo(sFolderName);
            if (DI.GetFiles("*").Count() == 0)
            {
                return false;
            }
             return true;
        }

        /// <summary>
        /// Get the project information from the database
        /// </summary>
        private void Get_Project_From_Database()
        {
            // The settings reader is bound to the already open App.Connection, and GetData loads
            // the settings values into the record's properties.
            ProjectSettings record = new ProjectSettings();
            record.SetConnection(App.Connection);
            record.GetData();
            project.Version = record.Version;
            project.Password = record.Password;
            project.HomePageID = record.HomePageID;
            project.FullScreen = record.FullScreen;
            project.WindowWidth = record.WindowWidth;
            project.WindowHeight = record.WindowHeight;
            project.WindowLeft = record.WindowLeft;
            project.WindowTop = record.WindowTop;
            project.EnableIdlePage = record.EnableIdlePage;
            project.IdlePageID = record.IdlePageID;
            project.IdleSeconds = record.IdleSeconds;
            project.AutoShutdown = record.AutoShutdown;
            project.ShutdownTime = record.ShutdownTime;
            project.HideCursor = record.HideCursor;
            // The stored key is read here but not written back. Write_Project_To_Output sets SPK
            // from a freshly made value instead.
            project.ProductKey = record.SPK;
            record.CloseReader();
            record = null;
        }

        /// <summary>
        /// Check project fix
        /// </summary>
        private int Check_Project_Fix()
        {
            // Counts at most two problems: a missing home page, and a missing idle page when the
            // idle page is enabled.
            int intCount = 0;
            string sLogStr = "";

            // Loading the settings here is also what fills the project field used when publishing.
            Get_Project_From_Database();

            sLogStr = taldeLin.Properties.Resources.ProjectFixErrorProject + "\r\n";

            // The home page ID is only looked for in the pages list, so that list must be loaded
            // before this call.
            if (PageIdExist(project.HomePageID))
            {
                sLogStr += taldeLin.Properties.Resources.Pass + "\r\n";
            }
            else
            {
                // The failure text has no line break of its own; UpdateLog adds one after every
                // message.
                sLogStr += taldeLin.Properties.Resources.HomePageIDDoesnotExist;
                intCount += 1;
            }
            DoUpdateLog(sLogStr);

            // Idle Page
            if (project.EnableIdlePage)
            {
                // The idle page is only checked when EnableIdlePage is set, so a stale IdlePageID
                // on a project with the idle page turned off does not count.
                sLogStr = taldeLin.Properties.Resources.ProjectFixErrorProject + "\r\n";

                if (PageIdExist(project.IdlePageID))
                {
                    sLogStr += taldeLin.Properties.Resources.Pass + "\r\n";
                }
                else
                {
                    sLogStr += taldeLin.Properties.Resources.IdlePageIDDoesnotExist;
                    intCount += 1;
                }
                DoUpdateLog(sLogStr);
            }     

            return intCount;
        }

        /// <summary>
        /// Check page fix
        /// </summary>
        private int Check_Page_Fix(int intIndex)
        {
            // Sums the background picture result and the counts of every element check. The
            // element checks run in a fixed order: buttons, pictures, videos, text blocks, webs,
            // flashes, gifs, message boards, then the four module types. The module checks look up
            // IDs in lists that the earlier checks just refilled for this page, so moving a module
            // check ahead of the element check it depends on would compare against another page's
            // elements.
            int intCount = 0;
            string strLogStr = "";

            // Check picture
            if (pages[intIndex].BackMode == ElementBackModes.Picture)
            {
                // A picture background is checked only when BackMode is Picture. Other modes carry
                // no file, so they produce no log line.
                strLogStr = "Page : " + pages[intIndex].PageName + "\r\nCheck Picture : ";
                // Background pictures are joined as ResourceFolder + "\\" + file name. Media files
                // further down use ResourceSubName instead, and the copy methods use the same
                // joins as these checks.
                if (!File.Exists(App.ResourceFolder + "\\" + pages[intIndex].PictureFileName))
                {
                    strLogStr += "File not found";
                    intCount += 1;
                }
                else
                {
                    strLogStr += "Pass";
                }
                DoUpdateLog(strLogStr);
            }

            // Check Buttons
            intCount += Check_Button_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check Pictures
            intCount += Check_Picture_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check Videos
            intCount += Check_Video_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check TextBlocks
            intCount += Check_TextBlock_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check Webs
            intCount += Check_Web_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check Flashes
            intCount += Check_Flash_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check Gifs
            intCount += Check_Gif_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check MessageBoards
            intCount += Check_MessageBoard_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check PictureGalleryModules
            intCount += Check_PictureGalleryModule_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check VideoGalleryModules
            intCount += Check_VideoGalleryModule_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check WebModules
            intCount += Check_WebModule_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Check MessageBoardModules
            intCount += Check_MessageBoardModule_Fix(pages[intIndex].PageID, pages[intIndex].PageName);

            // Returns this page's total, which CmdOK_Click adds to its running count.
            return intCount;
        }

        /// <summary>
        /// Check button fix
        /// </summary>
        private int Check_Button_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Clearing first keeps the buttons of earlier pages out of ButtonIdExist when the
            // module checks of this page run.
            buttons.Clear();

            ButtonRecord record = new ButtonRecord();
            // Only buttons of the given page are read. The loop maps each row into ButtonData and
            // casts the stored numbers to ButtonTypes and ElementBackModes.
            record.QueryByPage(intPageID);
            while (record.LoadFromReader())
            {
                buttons.Add(new ButtonData
                {
                    ButtonID = record.ButtonID,
                    ButtonName = record.ButtonName,
                    LinkToPageID = record.LinkToPageID,
                    ButtonType = (ButtonTypes)record.ButtonType,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            // Each button can add up to two problems: one for its link target and one for its
            // background picture.
            for (int i2 = 0; i2 < buttons.Count; i2++)
            {
                string strLogStr = "";

                // Check Link to page
                if (buttons[i2].ButtonType == ButtonTypes.Link)
                {
                    // Only Link buttons have a target page to check; other button types skip
                    // straight to the picture check.
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + buttons[i2].ButtonName + "\r\nCheck Link to page : ";
                    // LinkToPageID is 0
                    if (buttons[i2].LinkToPageID > 0)
                    {
                        // A positive ID is looked up in the pages list. A missing match means the
                        // linked page has since been deleted.
                        if (PageIdExist(buttons[i2].LinkToPageID))
                        {
                            strLogStr += "Pass";
                        }
                        else
                        {
                            strLogStr += "Link to deleted page";
                            intCount += 1;
                        }
                    }
                    else
                    {
                        // An ID of zero or below means no target was chosen, and it counts as one
                        // problem just like a deleted page.
                        strLogStr += "Didn't choose page";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);
                }

                // Check Picture
                if (buttons[i2].BackMode == ElementBackModes.Picture)
                {
                    // strLogStr is rebuilt for the picture check, so each check writes its own log
                    // line.
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + buttons[i2].ButtonName + "\r\nCheck Picture : ";
                    if (!File.Exists(App.ResourceFolder + "\\" + buttons[i2].PictureFileName))
                    {
                        strLogStr += "File not found";
                        intCount += 1;
                    }
                    else
                    {
                        strLogStr += "Pass";
                    }
                    DoUpdateLog(strLogStr);
                }
            }

            // Returns the problems for this page's buttons. The buttons list keeps this page's
            // buttons for the module checks that follow.
            return intCount;
        }

        /// <summary>
        /// Check picture fix
        /// </summary>
        private int Check_Picture_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Refilling pictures for this page also prepares PictureIdExist for the picture
            // gallery check.
            pictures.Clear();

            // The picture record type is named with its global namespace, which keeps it apart
            // from the gallery record type of the same name used in Copy_PictureGalleryModule.
            global::PictureData2.PictureRecord record = new global::PictureData2.PictureRecord();
            record.LoadByPage(intPageID);
            while (record.ReadRecord())
            {
                pictures.Add(new PictureData
                {
                    PictureID = record.PictureID,
                    PictureName = record.PictureName,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            // Every picture element is checked, since pictures always have a file; each one
            // missing adds one problem.
            for (int i2 = 0; i2 < pictures.Count; i2++)
            {
                string strLogStr = "";
                strLogStr = "Page : " + strPageName + "\r\nElement : " + pictures[i2].PictureName + "\r\nCheck Picture : ";
                if (!File.Exists(App.ResourceFolder + "\\" + pictures[i2].PictureFileName))
                {
                    strLogStr += "File not found";
                    intCount += 1;
                }
                else
                {
                    strLogStr += "Pass";
                }
                DoUpdateLog(strLogStr);
            }

            return intCount;
        }

        /// <summary>
        /// Check video fix
        /// </summary>
        private int Check_Video_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Refilling videos for this page also prepares VideoIdExist for the video gallery
            // check.
            videos.Clear();

            VideoReader record = new VideoReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                videos.Add(new VideoData
                {
                    VideoID = record.VideoID,
                    VideoName = record.VideoName,
                    VideoFileName = record.VideoFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < videos.Count; i2++)
            {
                string strLogStr = "";
                strLogStr = "Page : " + strPageName + "\r\nElement : " + videos[i2].VideoName + "\r\nCheck Video : ";
                // Video files are joined with ResourceSubName rather than "\\", and Copy_Video
                // joins them the same way.
                if (!File.Exists(App.ResourceFolder + App.ResourceSubName + videos[i2].VideoFileName))
                {
                    strLogStr += "File not found";
                    intCount += 1;
                }
                else
                {
                    strLogStr += "Pass";
                }
                DoUpdateLog(strLogStr);
            }

            return intCount;
        }

        /// <summary>
        /// Check text block fix
        /// </summary>
        private int Check_TextBlock_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Each text block can add up to two problems: a missing rich text file and a missing
            // background picture.
            textBlocks.Clear();

            TextBlockReader record = new TextBlockReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                textBlocks.Add(new TextBlockData
                {
                    TextBlockID = record.TextBlockID,
                    TextBlockName = record.TextBlockName,
                    RtfFileName = record.RtfFileName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < textBlocks.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + textBlocks[i2].TextBlockName + "\r\nCheck Rtf : ";
                // The rich text file is checked for every text block, whatever its back mode.
                if (!File.Exists(App.ResourceFolder + App.ResourceSubName + textBlocks[i2].RtfFileName))
                {
                    strLogStr += "File not found";
                    intCount += 1;
                }
                else
                {
                    strLogStr += "Pass";
                }
                DoUpdateLog(strLogStr);

                // Check Picture
                if (textBlocks[i2].BackMode == ElementBackModes.Picture)
                {
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + textBlocks[i2].TextBlockName + "\r\nCheck Picture : ";
                    // The background picture uses the "\\" join, like every other picture file.
                    if (!File.Exists(App.ResourceFolder + "\\" + textBlocks[i2].PictureFileName))
                    {
                        strLogStr += "File not found";
                        intCount += 1;
                    }
                    else
                    {
                        strLogStr += "Pass";
                    }
                    DoUpdateLog(strLogStr);
                }
            }
            return intCount;
        }

        /// <summary>
        /// Check Web fix
        /// </summary>
        private int Check_Web_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Refilling webs for this page also prepares WebIdExist for the web module check.
            webs.Clear();

            WebReader record = new WebReader();
            // The loop maps each web row, including its URL and back mode, into WebData.
            record.QueryPage(intPageID);
            while (record.LoadFromReader())
            {
                webs.Add(new WebData
                {
                    WebID = record.WebID,
                    WebName = record.WebName,
                    URL = record.URL,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < webs.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webs[i2].WebName + "\r\nCheck URL : ";
                // Only emptiness is tested: a URL made of spaces fails, while any other text
                // passes without being parsed or fetched.
                if (webs[i2].URL.Trim().Length > 0)
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                // Check Picture
                if (webs[i2].BackMode == ElementBackModes.Picture)
                {
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + webs[i2].WebName + "\r\nCheck Picture : ";
                    if (!File.Exists(App.ResourceFolder + "\\" + webs[i2].PictureFileName))
                    {
                        strLogStr += "File not found";
                        intCount += 1;
                    }
                    else
                    {
                        strLogStr += "Pass";
                    }
                    DoUpdateLog(strLogStr);
                }
            }
            return intCount;


        }

        /// <summary>
        /// Check pictureGalleryModule fix
        /// </summary>
        private int Check_PictureGalleryModule_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Clears the previous page's modules so that only this page's gallery modules are
            // checked.
            pictureGalleryModules.Clear();

            PictureGalleryModuleReader record = new PictureGalleryModuleReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                // Besides the module's own ID and name, the loop keeps the picture and four button
                // IDs the module points to.
                pictureGalleryModules.Add(new PictureGalleryModuleData
                {
                    PictureGalleryModuleID = record.PictureGalleryModuleID,
                    PictureGalleryModuleName = record.PictureGalleryModuleName,
                    PictureID = record.PictureID,
                    FirstButtonID = record.FirstButtonID,
                    PreviousButtonID = record.PreviousButtonID,
                    NextButtonID = record.NextButtonID,
                    LastButtonID = record.LastButtonID
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < pictureGalleryModules.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + pictureGalleryModules[i2].PictureGalleryModuleName + "\r\nCheck Picture : ";
                // The referenced picture must be one of this page's pictures loaded by
                // Check_Picture_Fix; a picture on another page counts as not found.
                if (PictureIdExist(pictureGalleryModules[i2].PictureID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + pictureGalleryModules[i2].PictureGalleryModuleName + "\r\nCheck Button1 : ";
                // Button1 to Button4 in the log stand for the first, previous, next and last
                // buttons, in that order. Each must be a button on this page, and each missing one
                // adds a problem.
                if (ButtonIdExist(pictureGalleryModules[i2].FirstButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + pictureGalleryModules[i2].PictureGalleryModuleName + "\r\nCheck Button2 : ";
                if (ButtonIdExist(pictureGalleryModules[i2].PreviousButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + pictureGalleryModules[i2].PictureGalleryModuleName + "\r\nCheck Button3 : ";
                if (ButtonIdExist(pictureGalleryModules[i2].NextButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + pictureGalleryModules[i2].PictureGalleryModuleName + "\r\nCheck Button4 : ";
                if (ButtonIdExist(pictureGalleryModules[i2].LastButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);


            }
            // Each gallery module can add up to five problems: one picture and four buttons.
            return intCount;
        }

        /// <summary>
        /// Check videoGalleryModule fix
        /// </summary>
        private int Check_VideoGalleryModule_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Clears the previous page's modules so that only this page's video gallery modules
            // are checked.
            videoGalleryModules.Clear();

            VideoGalleryModuleReader record = new VideoGalleryModuleReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                videoGalleryModules.Add(new VideoGalleryModuleData
                {
                    VideoGalleryModuleID = record.VideoGalleryModuleID,
                    VideoGalleryModuleName = record.VideoGalleryModuleName,
                    VideoID = record.VideoID,
                    FirstButtonID = record.FirstButtonID,
                    PreviousButtonID = record.PreviousButtonID,
                    NextButtonID = record.NextButtonID,
                    LastButtonID = record.LastButtonID
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < videoGalleryModules.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + videoGalleryModules[i2].VideoGalleryModuleName + "\r\nCheck Video : ";
                // The referenced video must be on this page, as loaded by Check_Video_Fix.
                if (VideoIdExist(videoGalleryModules[i2].VideoID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + videoGalleryModules[i2].VideoGalleryModuleName + "\r\nCheck Button1 : ";
                // As in the picture gallery, Button1 to Button4 are the first, previous, next and
                // last buttons, each looked up among this page's buttons.
                if (ButtonIdExist(videoGalleryModules[i2].FirstButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + videoGalleryModules[i2].VideoGalleryModuleName + "\r\nCheck Button2 : ";
                if (ButtonIdExist(videoGalleryModules[i2].PreviousButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + videoGalleryModules[i2].VideoGalleryModuleName + "\r\nCheck Button3 : ";
                if (ButtonIdExist(videoGalleryModules[i2].NextButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + videoGalleryModules[i2].VideoGalleryModuleName + "\r\nCheck Button4 : ";
                if (ButtonIdExist(videoGalleryModules[i2].LastButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);


            }
            return intCount;
        }

        /// <summary>
        /// Check webModule fix
        /// </summary>
        private int Check_WebModule_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Clears the previous page's modules so that only this page's web modules are checked.
            webModules.Clear();

            WebModuleReader record = new WebModuleReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                webModules.Add(new WebModuleData
                {
                    WebModuleID = record.WebModuleID,
                    WebModuleName = record.WebModuleName,
                    WebID = record.WebID,
                    HomeButtonID = record.HomeButtonID,
                    GoBackButtonID = record.GoBackButtonID,
                    GoForwardButtonID = record.GoForwardButtonID,
                    RefreshButtonID = record.RefreshButtonID,
                    ScrollDownButtonID = record.ScrollDownButtonID,
                    ScrollUpButtonID = record.ScrollUpButtonID,
                    KeyboardButtonID = record.KeyboardButtonID
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < webModules.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck web : ";
                // The module's web element must be on this page, as loaded by Check_Web_Fix.
                if (WebIdExist(webModules[i2].WebID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button1 : ";
                // Button1 to Button4 are the home, back, forward and refresh buttons, and each
                // missing one adds a problem.
                if (ButtonIdExist(webModules[i2].HomeButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button2 : ";
                if (ButtonIdExist(webModules[i2].GoBackButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button3 : ";
                if (ButtonIdExist(webModules[i2].GoForwardButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button4 : ";
                if (ButtonIdExist(webModules[i2].RefreshButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button5 : ";
                // Button5 to Button7 are the scroll up, scroll down and keyboard buttons. They are
                // logged like the others, but a missing one does not add to the problem count.
                if (ButtonIdExist(webModules[i2].ScrollUpButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button6 : ";
                if (ButtonIdExist(webModules[i2].ScrollDownButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + webModules[i2].WebModuleName + "\r\nCheck Button7 : ";
                if (ButtonIdExist(webModules[i2].KeyboardButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                }
                DoUpdateLog(strLogStr);

            }
            // Returns at most five per module, since only the web and the first four buttons are
            // counted.
            return intCount;
        }

        /// <summary>
        /// Check messageBoardModule fix
        /// </summary>
        private int Check_MessageBoardModule_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Clears the previous page's modules so that only this page's message board modules
            // are checked.
            messageBoardModules.Clear();

            MessageBoardModuleReader record = new MessageBoardModuleReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                messageBoardModules.Add(new MessageBoardModuleData
                {
                    MessageBoardModuleID = record.MessageBoardModuleID,
                    MessageBoardModuleName = record.MessageBoardModuleName,
                    MessageBoardID = record.MessageBoardID,
                    UndoButtonID = record.UndoButtonID,
                    RedoButtonID = record.RedoButtonID,
                    ClearButtonID = record.ClearButtonID,
                    SaveButtonID = record.SaveButtonID,
                    ColorButtonID = record.ColorButtonID
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < messageBoardModules.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoardModules[i2].MessageBoardModuleName + "\r\nCheck MessageBoard : ";
                // The module's message board must be on this page, as loaded by
                // Check_MessageBoard_Fix.
                if (MessageBoardIdExist(messageBoardModules[i2].MessageBoardID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoardModules[i2].MessageBoardModuleName + "\r\nCheck Button1 : ";
                // Button1 to Button4 are the undo, redo, clear and save buttons, each looked up
                // among this page's buttons.
                if (ButtonIdExist(messageBoardModules[i2].UndoButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoardModules[i2].MessageBoardModuleName + "\r\nCheck Button2 : ";
                if (ButtonIdExist(messageBoardModules[i2].RedoButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoardModules[i2].MessageBoardModuleName + "\r\nCheck Button3 : ";
                if (ButtonIdExist(messageBoardModules[i2].ClearButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoardModules[i2].MessageBoardModuleName + "\r\nCheck Button4 : ";
                if (ButtonIdExist(messageBoardModules[i2].SaveButtonID))
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

            }
            return intCount;
        }

        /// <summary>
        /// Check Flash fix
        /// </summary>
        private int Check_Flash_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Each flash element can add up to two problems: its flash file and its background
            // picture.
            flashes.Clear();

            // The repository reads this page's flash rows through QueryByPage and ReadFlashRecord.
            FlashPageRepository record = new FlashPageRepository();
            record.QueryByPage(intPageID);
            while (record.ReadFlashRecord())
            {
                flashes.Add(new FlashData
                {
                    FlashID = record.FlashID,
                    FlashName = record.FlashName,
                    FlashFileName = record.FlashFileName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < flashes.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + flashes[i2].FlashName + "\r\nCheck Flash : ";
                // Flash files use the ResourceSubName join, as Copy_Flash does.
                if (!File.Exists(App.ResourceFolder + App.ResourceSubName + flashes[i2].FlashFileName))
                {
                    strLogStr += "File not found";
                    intCount += 1;
                }
                else
                {
                    strLogStr += "Pass";
                }
                DoUpdateLog(strLogStr);

                // Check Picture
                if (flashes[i2].BackMode == ElementBackModes.Picture)
                {
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + flashes[i2].FlashName + "\r\nCheck Picture : ";
                    if (!File.Exists(App.ResourceFolder + "\\" + flashes[i2].PictureFileName))
                    {
                        strLogStr += "File not found";
                        intCount += 1;
                    }
                    else
                    {
                        strLogStr += "Pass";
                    }
                    DoUpdateLog(strLogStr);
                }
            }
            return intCount;
        }
        
        /// <summary>
        /// Check Gif fix
        /// </summary>
        private int Check_Gif_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Each gif element can add up to two problems: its gif file and its background
            // picture.
            gifs.Clear();

            // OpenGifReader takes the page ID and opens the reader that LoadFromReader then steps
            // through.
            GifSettingsStore record = new GifSettingsStore();
            record.OpenGifReader(intPageID);
            while (record.LoadFromReader())
            {
                gifs.Add(new GifData
                {
                    GifID = record.GifId,
                    GifName = record.GifName,
                    GifFileName = record.GifFileName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < gifs.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + gifs[i2].GifName + "\r\nCheck Gif : ";
                // Gif files use the ResourceSubName join, as Copy_Gif does.
                if (!File.Exists(App.ResourceFolder + App.ResourceSubName + gifs[i2].GifFileName))
                {
                    strLogStr += "File not found";
                    intCount += 1;
                }
                else
                {
                    strLogStr += "Pass";
                }
                DoUpdateLog(strLogStr);

                // Check Picture
                if (gifs[i2].BackMode == ElementBackModes.Picture)
                {
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + gifs[i2].GifName + "\r\nCheck Picture : ";
                    if (!File.Exists(App.ResourceFolder + "\\" + gifs[i2].PictureFileName))
                    {
                        strLogStr += "File not found";
                        intCount += 1;
                    }
                    else
                    {
                        strLogStr += "Pass";
                    }
                    DoUpdateLog(strLogStr);
                }
            }
            return intCount;
        }

        /// <summary>
        /// Check MessageBoard fix
        /// </summary>
        private int Check_MessageBoard_Fix(int intPageID, string strPageName)
        {
            int intCount = 0;

            // Besides filling the list for this check, this prepares MessageBoardIdExist for the
            // message board module check.
            messageBoards.Clear();
            MessageBoardSettingsStore record = new MessageBoardSettingsStore();
            record.QueryByPage(intPageID);
            while (record.LoadFromReader())
            {
                messageBoards.Add(new MessageBoardData
                {
                    MessageBoardID = record.MessageBoardID,
                    MessageBoardName = record.MessageBoardName,
                    OutputFolder = record.OutputFolder,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName,
                    SendMail = record.SendMail,
                    SmtpServer = record.SmtpServer,
                    SmtpUser = record.SmtpUser,
                    SmtpPassword = record.SmtpPassword,
                    FromAddress = record.FromAddress,
                    ToAddress = record.ToAddress,
                    Subject = record.Subject
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < messageBoards.Count; i2++)
            {
                string strLogStr = "";

                strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck OutputFolder : ";
                // The test needs more than one character after trimming, so "C" fails while "C:"
                // passes. The same rule applies to each mail setting below.
                if (messageBoards[i2].OutputFolder.Trim().Length > 1)
                {
                    strLogStr += "Pass";
                }
                else
                {
                    strLogStr += "Not found";
                    intCount += 1;
                }
                DoUpdateLog(strLogStr);

                // Check Picture
                if (messageBoards[i2].BackMode == ElementBackModes.Picture)
                {
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck Picture : ";
                    if (!File.Exists(App.ResourceFolder + "\\" + messageBoards[i2].PictureFileName))
                    {
                        strLogStr += "File not found";
                        intCount += 1;
                    }
                    else
                    {
                        strLogStr += "Pass";
                    }
                    DoUpdateLog(strLogStr);
                }

                // Check mail
                if (messageBoards[i2].SendMail)
                {
                    // The six mail settings are checked only when SendMail is set, so a board that
                    // sends no mail can have them blank. Each blank or one-character value adds a
                    // problem.
                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck SmtpServer : ";
                    if (messageBoards[i2].SmtpServer.Trim().Length > 1)
                    {
                        strLogStr += "Pass";
                    }
                    else
                    {
                        strLogStr += "Not found";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);

                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck SmtpUser : ";
                    if (messageBoards[i2].SmtpUser.Trim().Length > 1)
                    {
                        strLogStr += "Pass";
                    }
                    else
                    {
                        strLogStr += "Not found";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);

                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck SmtpPassword : ";
                    if (messageBoards[i2].SmtpPassword.Trim().Length > 1)
                    {
                        strLogStr += "Pass";
                    }
                    else
                    {
                        strLogStr += "Not found";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);

                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck FromAddress : ";
                    if (messageBoards[i2].FromAddress.Trim().Length > 1)
                    {
                        strLogStr += "Pass";
                    }
                    else
                    {
                        strLogStr += "Not found";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);

                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck ToAddress : ";
                    if (messageBoards[i2].ToAddress.Trim().Length > 1)
                    {
                        strLogStr += "Pass";
                    }
                    else
                    {
                        strLogStr += "Not found";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);

                    strLogStr = "Page : " + strPageName + "\r\nElement : " + messageBoards[i2].MessageBoardName + "\r\nCheck Subject : ";
                    if (messageBoards[i2].Subject.Trim().Length > 1)
                    {
                        strLogStr += "Pass";
                    }
                    else
                    {
                        strLogStr += "Not found";
                        intCount += 1;
                    }
                    DoUpdateLog(strLogStr);
                }
            }
            // A board with mail turned on and a picture background can add up to eight problems.
            return intCount;
        }

        /// <summary>
        /// Check if Page ID exist
        /// </summary>
        private bool PageIdExist(int intPageID)
        {
            // Linear search through every page loaded in CmdOK_Click; it stops at the first match.
            bool bFound = false;

            for (int i1 = 0; i1 < pages.Count; i1++)
            {
                if (pages[i1].PageID == intPageID)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Check if Button ID exist
        /// </summary>
        private bool ButtonIdExist(int intButtonID)
        {
            // Searches only the buttons list, which holds the page most recently loaded by
            // Check_Button_Fix or CopyButtonData.
            bool bFound = false;

            for (int i1 = 0; i1 < buttons.Count; i1++)
            {
                if (buttons[i1].ButtonID == intButtonID)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Check if Picture ID exist
        /// </summary>
        private bool PictureIdExist(int intPictureID)
        {
            // Searches only the pictures list, which holds one page's pictures.
            bool bFound = false;

            for (int i1 = 0; i1 < pictures.Count; i1++)
            {
                if (pictures[i1].PictureID == intPictureID)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Check if Video ID exist
        /// </summary>
        private bool VideoIdExist(int intVideoID)
        {
            // Searches only the videos list, which holds one page's videos.
            bool bFound = false;

            for (int i1 = 0; i1 < videos.Count; i1++)
            {
                if (videos[i1].VideoID == intVideoID)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Check if Web ID exist
        /// </summary>
        private bool WebIdExist(int intWebID)
        {
            // Searches only the webs list, which holds one page's web elements.
            bool bFound = false;

            for (int i1 = 0; i1 < webs.Count; i1++)
            {
                if (webs[i1].WebID == intWebID)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Check if MessageBoard ID exist
        /// </summary>
        private bool MessageBoardIdExist(int intMessageBoardID)
        {
            // Searches only the messageBoards list, which holds one page's message boards.
            bool bFound = false;

            for (int i1 = 0; i1 < messageBoards.Count; i1++)
            {
                if (messageBoards[i1].MessageBoardID == intMessageBoardID)
                {
                    bFound = true;
                    break;
                }
            }

            return bFound;
        }

        /// <summary>
        /// Update Log
        /// </summary>
        private void DoUpdateLog(string sMessage) {
		    // Sends the update through the window's dispatcher at Background priority. Invoke
		    // waits until UpdateLog has run, so the log holds the message by the time DoUpdateLog
		    // returns.
		    ProcessUpdateLog objUpdate = new ProcessUpdateLog(UpdateLog);
            this.Dispatcher.Invoke(DispatcherPriority.Background, objUpdate, sMessage);
        }

        private void UpdateLog(string sMessage) {
            // Appends the message plus a line break, so callers pass a message without a trailing
            // break.
            txtLog.Text = txtLog.Text + sMessage + "\r\n";
        }
       
        /// <summary>
        /// Write project file
        /// </summary>
        private bool Write_Project_To_Output(string strProjectFile)
        {
            // Write SPK
            string strSPK = "";
			// Set to false only when writing to the copied database throws.
			bool bResult = true;
            
			// Unregistered copies get the encrypted current time as their SPK, and the random key
			// below is skipped.
			if (!App.Registered)
			{
				strSPK = App.EncryptString(DateTime.Now.ToString());
			}
			else
			{
				// Generate random SPK
				string sValid = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
				// Holds 62 characters: 26 capitals, 26 small letters and 10 digits.
				int total = sValid.Length;
				
				long iSeed = DateTime.Now.Ticks;
                // Folds the 64-bit tick count into a 32-bit seed by ORing the low 32 bits, cast to
                // int, with the high 32 bits.
                Random R = new Random((int)(iSeed & 0xFFFFFFFFL) | (int)(iSeed >> 32));
				// Builds 512 characters, each picked by R.Next(0, total), which returns 0 to 61.
				for (int n = 0; n < 512; n++)
				{
                    int ln = R.Next(0, total);
					strSPK += sValid.Substring(ln, 1);
				}
				
				// A second generator, seeded the same way from the clock, picks the inserted
				// characters.
				iSeed = DateTime.Now.Ticks;
                R = new Random((int)(iSeed & 0xFFFFFFFFL) | (int)(iSeed >> 32));
				// iLong is the character code of the seventh character, which is 48 to 122 for
				// this alphabet. For 'A' it is 65, so the first insert goes at 113.
				int iLong = strSPK.ElementAt(6);
                // Each of the eight inserts adds one character at a fixed offset shifted by iLong
                // and moves everything after it one place right. The largest offset is 323 + 122 =
                // 445, which stays inside the growing string, so no insert runs past its end.
                strSPK = strSPK.Insert(48 + iLong, (R.Next(100) % 2 == 0 ? "1" : "0"));
				strSPK = strSPK.Insert(80 + iLong, (R.Next(100) % 2 == 0 ? "1" : "1"));
				strSPK = strSPK.Insert(107 + iLong, (R.Next(100) % 2 == 0 ? "0" : "1"));
				strSPK = strSPK.Insert(156 + iLong, (R.Next(100) % 2 == 0 ? "1" : "0"));
				strSPK = strSPK.Insert(188 + iLong, (R.Next(100) % 2 == 0 ? "0" : "0"));
				strSPK = strSPK.Insert(215 + iLong, (R.Next(100) % 2 == 0 ? "1" : "0"));
				strSPK = strSPK.Insert(296 + iLong, (R.Next(100) % 2 == 0 ? "1" : "1"));
				strSPK = strSPK.Insert(323 + iLong, (R.Next(100) % 2 == 0 ? "1" : "0"));
				// The eight inserts lengthen the key to 520 characters, and cutting back to 512
				// drops the last eight.
				strSPK = strSPK.Substring(0, 512);
                
				// With online activation and a non-empty LicenseProductID, the random key is
				// replaced by an encrypted timestamp. The 512-character key is kept only for
				// offline activation or an empty product ID.
				if (!App.OfflineActivation)
				{
					if (App.LicenseProductID != "")
                    {
                        strSPK = App.EncryptString(DateTime.Now.ToString());
                    }
                }
            }

            // Update SPK
            try
            {
                // Opens the copied database at the path passed in, which is the project file
                // copied under an .exe name, rather than App.Connection. The author's own project
                // file is not changed.
                SQLiteConnection cn = new SQLiteConnection("Data Source=" + strProjectFile);
                cn.Open();
                ProjectSettings record = new ProjectSettings();
                record.SetConnection(cn);
                // When GetData finds no settings, nothing is written and the method still returns
                // true.
                if (record.GetData())
                {
                    record.SetUpdate(false);
                    // Every value comes from the project field filled during Check_Project_Fix.
                    // All settings are written back unchanged, and only SPK is new.
                    record.Version = project.Version;
                    record.Password = project.Password;
                    record.HomePageID = project.HomePageID;
                    record.FullScreen = project.FullScreen;
                    record.WindowWidth = project.WindowWidth;
                    record.WindowHeight = project.WindowHeight;
                    record.WindowLeft = project.WindowLeft;
                    record.WindowTop = project.WindowTop;
                    record.EnableIdlePage = project.EnableIdlePage;
                    record.IdlePageID = project.IdlePageID;
                    record.IdleSeconds = project.IdleSeconds;
                    record.AutoShutdown = project.AutoShutdown;
                    record.ShutdownTime = project.ShutdownTime;
                    record.HideCursor = project.HideCursor;
                    record.SPK = strSPK;
                    // Save writes through the connection opened on the copy.
                    record.Save(cn);
                }
                record = null;
                cn.Close();
            }
            catch (Exception ex)
            {
                // The error is reported here. Returning false makes CreateFolder_And_CopyFile
                // return false, so the publish-complete prompt is not shown.
                MessageBox.Show("Publish error : " + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                bResult = false;
            }

			return bResult;
        }

        /// <summary>
        /// Browse button click event
        /// </summary>
        private void CmdOutputFolder_Click(object sender, RoutedEventArgs e)
        {

            // Uses the Windows Forms folder dialog, starting at the folder chosen last.
            System.Windows.Forms.FolderBrowserDialog dlg = new System.Windows.Forms.FolderBrowserDialog();
            dlg.Description = taldeLin.Properties.Resources.PleaseSelectOutputFolder;
            dlg.SelectedPath = App.LatestOutputFolder;
            if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.Cancel) return;
            // A chosen folder is remembered in App.LatestOutputFolder for the next time the dialog
            // opens. Cancel leaves both it and the text box unchanged.
            App.LatestOutputFolder = dlg.SelectedPath;

            txtOutputFolder.Text = dlg.SelectedPath;
        }
        
        /// <summary>
        /// Log error to file
        /// </summary>
        public static void DoLog(string strLogFile, string logMessage)
        {
            // File.AppendText creates the file when it is missing and appends otherwise, so
            // entries pile up after the check lines saved earlier.
            using (StreamWriter w = File.AppendText(strLogFile))
            {
                w.Write("\r\nLog Entry : ");
                // Each entry is a header line with the long date and time, the message indented
                // two spaces, then a dashed separator.
                w.WriteLine("{0} {1}", DateTime.Now.ToLongDateString(), DateTime.Now.ToLongTimeString());
                w.WriteLine("  {0}", logMessage);
                w.WriteLine("-------------------------------");
            }
        }

        /// <summary>
        /// Create folder and copy file to output folder
        /// </summary>
        private bool CreateFolder_And_CopyFile()
        {
            // Stays true. Only the explicit early returns for folder, BackSystem and
            // database-write failures report false.
            bool bOK = true;

            // Same one-backslash trim as in CmdOK_Click. The text is known to be non-blank because
            // CmdOK_Click checked it first.
            string strOutputFolder = txtOutputFolder.Text;
            if (strOutputFolder.Substring(strOutputFolder.Length - 1) == "\\")
            {
                strOutputFolder = strOutputFolder.Substring(0, strOutputFolder.Length - 1); ;
            }
            // The subfolder takes the project file's name without extension. With project
            // "C:\Proj\Kiosk.db" and output "D:\Out", the subfolder is "D:\Out\Kiosk" and the
            // copied database becomes "D:\Out\Kiosk.exe".
            string strAppTitle = Path.GetFileNameWithoutExtension(App.ProjectFile);
            string strAppFolder = strOutputFolder + "\\" + strAppTitle;

            // Remove App folder
            if (!DeleteFolder(strAppFolder))
            {
                // DeleteFolder has already shown the reason; this adds a general message asking
                // for another folder.
                MessageBox.Show(taldeLin.Properties.Resources.CreatingOutputFolderFailPleaseTryAnotherFolder, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return false;
            }

            // Save check log
            File.WriteAllLines(strAppFolder + "\\" + strAppTitle + ".log", txtLog.Text.Split(new char[] { '\n' }));
            // The check log is saved as lines split on '\n' into the freshly created subfolder,
            // and then the on-screen log restarts with the copying heading.
            txtLog.Text = taldeLin.Properties.Resources.CopyingFilesToOutputFolder + "\r\n";

            // From here on, missing source files are appended to the same .log file that holds the
            // check results.
            m_strLogFile = strAppFolder + "\\" + strAppTitle + ".log";

            // Copy executable file
            string strSourceExe = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

            // Directory names from Path.GetDirectoryName normally lack a trailing backslash; the
            // trim only matters for a root folder.
            if (strSourceExe.Substring(strSourceExe.Length - 1) == "\\")
            {
                strSourceExe = strSourceExe.Substring(0, strSourceExe.Length - 1); ;
            }
            string strDestExe = strOutputFolder + "\\" + strAppTitle + ".exe";
            // The project database is copied next to the player under an .exe name and overwrites
            // any earlier copy. Write_Project_To_Output later updates this copy in place.
            File.Copy(App.ProjectFile, strDestExe, true);

            string strSourceFile = strSourceExe + "\\idPlayerWin.exe";
            // Runtime files are taken from the folder of the running assembly. The return value of
            // CopyFile is ignored here and below, so a missing file is only logged and publishing
            // goes on.
            CopyFile(strSourceFile, strOutputFolder);
            
            // id.ini is created or overwritten in the output folder with a fixed version line and
            // three empty directory settings.
            using (StreamWriter w = File.CreateText(strOutputFolder + "\\id.ini"))
            {
                w.Write("Version = 3.0.0.0\r\n");
                w.WriteLine("VIDEODIR=");
                w.WriteLine("PICDIR=");
                w.WriteLine("USERDIR=");
            }
            
            // Copy Dll files
            strSourceFile = strSourceExe + "\\zh-CN.xaml";
            // Each runtime file in the following list is copied flat into the output folder beside
            // the player.
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\System.AxHost.dll.config";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\settings.properties";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\System.Data.SQLite.DLL";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\System.Data.SQLite.dll.config";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\System.Windows.Interactivity.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Data.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Printing.v18.1.Core.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.Core.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.Docking.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.Grid.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.Grid.v18.1.Core.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.Printing.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\DevExpress.Xpf.PropertyGrid.v18.1.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\System.Management.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\WpfAnimatedGif.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\CefSharp.dll";
            CopyFile(strSourceFile, strOutputFolder);

            strSourceFile = strSourceExe + "\\CefSharp.Wpf.dll";
            CopyFile(strSourceFile, strOutputFolder);

            // Cefsharp
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\Cef.dll";
            // These files sit in a CefSharp\x64 subfolder of the program folder but are copied
            // flat into the output folder, not into a matching subfolder.
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\CefSharp.BrowserSubprocess.exe";
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\CefSharp.BrowserSubprocess.Core.dll";
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\CefSharp.Core.dll";
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\libcef.dll";
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\libEGL.dll";
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\libGLESv2.dll";
            CopyFile(strSourceFile, strOutputFolder);
            strSourceFile = strSourceExe + "\\CefSharp\\x64\\SHA1.DLL";
            CopyFile(strSourceFile, strOutputFolder);

            // BackSystem is created under the output folder, not under the project subfolder, and
            // is kept if it already exists.
            if (NotEmptyCreateFolder(strOutputFolder + "\\BackSystem"))
            {
                strSourceFile = strSourceExe + "\\BackSystem\\blank.dib";
                CopyFile(strSourceFile, strOutputFolder + "\\BackSystem");

                strSourceFile = strSourceExe + "\\BackSystem\\blank.png";
                CopyFile(strSourceFile, strOutputFolder + "\\BackSystem");
            }
            else
            {
                // Unlike the other copy steps, failing to create this folder stops publishing,
                // although the project subfolder and runtime files have already been written.
                MessageBox.Show("Failed to create the BackSystem folder.", App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                return false;
            }

            // Copy page resources
            string strFile;
            // Copies each page's resources. Every helper refills the shared element lists for that
            // page, replacing what the checks left there.
            for (int i1 = 0; i1 < pages.Count; i1++)
            {
                // A page background goes into Images under the same file name, with the same path
                // join as in Check_Page_Fix.
                if (pages[i1].BackMode == ElementBackModes.Picture)
                {
                    strFile = App.ResourceFolder + "\\" + pages[i1].PictureFileName;
                    CopyFile(strFile, strAppFolder + "\\Images");
                }
                // Buttons, web modules and message board modules have no files of their own beyond
                // pictures, so there are no copy steps for the web and message board modules.
                CopyButtonData(pages[i1].PageID, strAppFolder);
                Copy_Flash(pages[i1].PageID, strAppFolder);
                Copy_Gif(pages[i1].PageID, strAppFolder);
                Copy_MessageBoard(pages[i1].PageID, strAppFolder);
                Copy_Picture(pages[i1].PageID, strAppFolder);
                Copy_TextBlock(pages[i1].PageID, strAppFolder);
                Copy_Video(pages[i1].PageID, strAppFolder);
                Copy_Web(pages[i1].PageID, strAppFolder);
                Copy_PictureGalleryModule(pages[i1].PageID, strAppFolder);
                Copy_VideoGalleryModule(pages[i1].PageID, strAppFolder);
            }

            // Blacklisted offline licenses keep the existing product key
            if (App.Registered && App.OfflineActivation)
            {
                // Only registered offline activations are compared with the black list, matched on
                // both the licensed email and the license ID.
                for (int i1 = 0; i1 < MainWindow.LicenseBlackList.Count; i1++)
                {
                    if (MainWindow.LicenseBlackList[i1].email == App.LicensedEmail && MainWindow.LicenseBlackList[i1].license_id == App.LicenseID)
                    {
                        // A match returns true before Write_Project_To_Output runs, so the copied
                        // database keeps whatever SPK it had in the source project and the publish
                        // still reports success.
                        return bOK;
                    }
                }
            }

            // The key is written last, into the copied project file, after all resources have been
            // copied. A failure here (already reported by Write_Project_To_Output) returns false,
            // so the publish is not reported as complete.
            if (!Write_Project_To_Output(strDestExe)) return false;
            return bOK;
        }

        /// <summary>
        /// Delete folder and its sub folders and files
        /// </summary>
        private bool DeleteFolder(string strFolder)
        {
            // A project subfolder left from an earlier publish is removed with all its contents
            // first, so files of deleted elements do not linger in the output.
            if (Directory.Exists(strFolder))
            {
                try
                {
                    Directory.Delete(strFolder, true);
                }
                catch (Exception ex)
                {
                    // Deletion can fail, for example when a file inside is open. The error is
                    // shown and false makes the caller give up.
                    MessageBox.Show("Failed to delete folder " + strFolder + ". \r\n\r\n" + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }

            // Whether or not anything was deleted, the subfolder and its media subfolders are
            // created afresh.
            if (!CreateFolder(strFolder))
            {
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Create folder and its sub folders
        /// </summary>
        private bool CreateFolder(string strFolder)
        {
            // Creates the project subfolder first and then each media subfolder; the first failure
            // returns false.
            if (!NotEmptyCreateFolder(strFolder))
            {
                return false;
            }
            string strSubFolder;
            // The copy methods write into Images, RTF, Videos, Flashes and Gifs, and the copies
            // depend on these folders existing.
            strSubFolder = strFolder + "\\Images";
            if (!NotEmptyCreateFolder(strSubFolder))
            {
                return false;
            }
            strSubFolder = strFolder + "\\RTF";
            if (!NotEmptyCreateFolder(strSubFolder))
            {
                return false;
            }
            strSubFolder = strFolder + "\\Videos";
            if (!NotEmptyCreateFolder(strSubFolder))
            {
                return false;
            }
            strSubFolder = strFolder + "\\Flashes";
            if (!NotEmptyCreateFolder(strSubFolder))
            {
                return false;
            }
            strSubFolder = strFolder + "\\Gifs";
            if (!NotEmptyCreateFolder(strSubFolder))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Create folder only when it does not exist
        /// </summary>
        private bool NotEmptyCreateFolder(string strFolder)
        {
            // An existing folder is accepted as it is, with its contents untouched, and creation
            // is attempted only when the folder is missing.
            if (!Directory.Exists(strFolder))
            {
                try
                {
                    Directory.CreateDirectory(strFolder);
                }
                catch (Exception ex)
                {
                    // Creation errors are shown with the folder path and the exception text, and
                    // false is returned to the caller.
                    MessageBox.Show("Failed to create folder " + strFolder + ". \r\n\r\n" + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Copy a file
        /// </summary>
        private bool CopyFile(string strSource, string strDestFolder)
        {
            // Returns false only when the source is missing. The destination folder must already
            // exist, which the folder methods above take care of.
            bool bFileCopied = true;

            // Make sure source files exist
            if (File.Exists(strSource))
            {
                // The destination keeps the source's file name, so two sources with the same name
                // overwrite each other in one folder.
                string FileName = System.IO.Path.GetFileName(strSource);
                DoUpdateLog("Copying file : " + strSource);
                // The final true argument lets an existing file at the destination be overwritten.
                File.Copy(strSource, strDestFolder + "\\" + FileName, true);
            }
            else
            {
                // A missing source is recorded in the .log file, not on screen, and is not counted
                // as a failure by any caller here.
                DoLog(m_strLogFile, "Cannot find source file : " + strSource);
                bFileCopied = false;
            }

            return bFileCopied;
        }

        /// <summary>
        /// Copy button pictures to the output folder
        /// </summary>
        private void CopyButtonData(int PageID, string strPath)
        {
            // Reloads this page's buttons into the shared list; only picture backgrounds need
            // copying.
            buttons.Clear();

            ButtonRecord record = new ButtonRecord();
            record.QueryByPage(PageID);
            while (record.LoadFromReader())
            {
                buttons.Add(new ButtonData
                {
                    ButtonID = record.ButtonID,
                    ButtonName = record.ButtonName,
                    LinkToPageID = record.LinkToPageID,
                    ButtonType = (ButtonTypes)record.ButtonType,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < buttons.Count; i2++)
            {
                // Button pictures go into Images, using the same "\\" path join as
                // Check_Button_Fix.
                if (buttons[i2].BackMode == ElementBackModes.Picture)
                {
                    string strSourcePicture = App.ResourceFolder + "\\" + buttons[i2].PictureFileName;
                    CopyFile(strSourcePicture, strPath + "\\Images");
                }
            }
        }

        /// <summary>
        /// Copy flash stuff to the output folder
        /// </summary>
        private void Copy_Flash(int intPageID, string strPath)
        {
            // Copies each flash file to Flashes and, for picture back modes, its picture to
            // Images.
            flashes.Clear();

            FlashPageRepository record = new FlashPageRepository();
            record.QueryByPage(intPageID);
            while (record.ReadFlashRecord())
            {
                flashes.Add(new FlashData
                {
                    FlashID = record.FlashID,
                    FlashName = record.FlashName,
                    FlashFileName = record.FlashFileName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < flashes.Count; i2++)
            {
                // The ResourceSubName join matches the one used by Check_Flash_Fix.
                string strSrc = App.ResourceFolder + App.ResourceSubName + flashes[i2].FlashFileName;
                CopyFile(strSrc, strPath + "\\Flashes");

                // Copy Picture
                if (flashes[i2].BackMode == ElementBackModes.Picture)
                {
                    strSrc = App.ResourceFolder + "\\" + flashes[i2].PictureFileName;
                    CopyFile(strSrc, strPath + "\\Images");
                }
            }
        }

        /// <summary> 
        /// Copy Gif stuff to the output folder
        /// </summary>
        private void Copy_Gif(int intPageID, string strPath)
        {
            // Copies each gif file to Gifs and, for picture back modes, its picture to Images.
            gifs.Clear();

            GifSettingsStore record = new GifSettingsStore();
            record.OpenGifReader(intPageID);
            while (record.LoadFromReader())
            {
                gifs.Add(new GifData
                {
                    GifID = record.GifId,
                    GifName = record.GifName,
                    GifFileName = record.GifFileName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < gifs.Count; i2++)
            {
                // The ResourceSubName join matches the one used by Check_Gif_Fix.
                string strSrc = App.ResourceFolder + App.ResourceSubName + gifs[i2].GifFileName;
                CopyFile(strSrc, strPath + "\\Gifs");

                // Copy Picture
                if (gifs[i2].BackMode == ElementBackModes.Picture)
                {
                    strSrc = App.ResourceFolder + "\\" + gifs[i2].PictureFileName;
                    CopyFile(strSrc, strPath + "\\Images");
                }
            }
        }

        /// <summary>
        /// Copy MessageBoard stuff to the output folder
        /// </summary>
        private void Copy_MessageBoard(int intPageID, string strPath)
        {
            // All mail settings are loaded with the boards, but only the background picture is
            // copied.
            messageBoards.Clear();

            MessageBoardSettingsStore record = new MessageBoardSettingsStore();
            record.QueryByPage(intPageID);
            while (record.LoadFromReader())
            {
                messageBoards.Add(new MessageBoardData
                {
                    MessageBoardID = record.MessageBoardID,
                    MessageBoardName = record.MessageBoardName,
                    OutputFolder = record.OutputFolder,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName,
                    SendMail = record.SendMail,
                    SmtpServer = record.SmtpServer,
                    SmtpUser = record.SmtpUser,
                    SmtpPassword = record.SmtpPassword,
                    FromAddress = record.FromAddress,
                    ToAddress = record.ToAddress,
                    Subject = record.Subject
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < messageBoards.Count; i2++)
            {
                // Copy Picture
                if (messageBoards[i2].BackMode == ElementBackModes.Picture)
                {
                    // Picture backgrounds of message boards go into Images.
                    string strSrc = App.ResourceFolder + "\\" + messageBoards[i2].PictureFileName;
                    CopyFile(strSrc, strPath + "\\Images");
                }
            }
        }

        /// <summary>
        /// Copy picture stuff to the output folder
        /// </summary>
        private void Copy_Picture(int intPageID, string strPath)
        {
            // Every picture element's file is copied to Images, whatever its settings.
            pictures.Clear();

            global::PictureData2.PictureRecord record = new global::PictureData2.PictureRecord();
            record.LoadByPage(intPageID);
            while (record.ReadRecord())
            {
                pictures.Add(new PictureData
                {
                    PictureID = record.PictureID,
                    PictureName = record.PictureName,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < pictures.Count; i2++)
            {
                // The "\\" join matches Check_Picture_Fix.
                string strSrc = App.ResourceFolder + "\\" + pictures[i2].PictureFileName;
                CopyFile(strSrc, strPath + "\\Images");
            }
        }

        /// <summary>
        /// Copy video stuff to the output folder
        /// </summary>
        private void Copy_Video(int intPageID, string strPath)
        {
            // Every video element's file is copied to Videos.
            videos.Clear();

            VideoReader record = new VideoReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                videos.Add(new VideoData
                {
                    VideoID = record.VideoID,
                    VideoName = record.VideoName,
                    VideoFileName = record.VideoFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < videos.Count; i2++)
            {
                // The ResourceSubName join matches Check_Video_Fix.
                string strSrc = App.ResourceFolder + App.ResourceSubName + videos[i2].VideoFileName;
                CopyFile(strSrc, strPath + "\\Videos");
            }
        }

        /// <summary>
        /// Copy Text Block stuff to the output folder
        /// </summary>
        private void Copy_TextBlock(int intPageID, string strPath)
        {
            // Copies each rich text file to RTF and, for picture back modes, its picture to
            // Images.
            textBlocks.Clear();

            TextBlockReader record = new TextBlockReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                textBlocks.Add(new TextBlockData
                {
                    TextBlockID = record.TextBlockID,
                    TextBlockName = record.TextBlockName,
                    RtfFileName = record.RtfFileName,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < textBlocks.Count; i2++)
            {
                // The rich text file is copied for every text block, as it is checked for every
                // one.
                string strSrc = App.ResourceFolder + App.ResourceSubName + textBlocks[i2].RtfFileName;
                CopyFile(strSrc, strPath + "\\RTF");

                // Copy Picture
                if (textBlocks[i2].BackMode == ElementBackModes.Picture)
                {
                    strSrc = App.ResourceFolder + "\\" + textBlocks[i2].PictureFileName;
                    CopyFile(strSrc, strPath + "\\Images");
                }
            }
        }

        /// <summary>
        /// Copy web stuff to the output folder
        /// </summary>
        private void Copy_Web(int intPageID, string strPath)
        {
            // Web elements have only a possible background picture to copy; the URL itself is
            // stored in the database.
            webs.Clear();

            WebReader record = new WebReader();
            record.QueryPage(intPageID);
            while (record.LoadFromReader())
            {
                webs.Add(new WebData
                {
                    WebID = record.WebID,
                    WebName = record.WebName,
                    URL = record.URL,
                    BackMode = (ElementBackModes)record.BackMode,
                    PictureFileName = record.PictureFileName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < webs.Count; i2++)
            {
                // Copy Picture
                if (webs[i2].BackMode == ElementBackModes.Picture)
                {
                    // Picture backgrounds of web elements go into Images.
                    string strSrc = App.ResourceFolder + "\\" + webs[i2].PictureFileName;
                    CopyFile(strSrc, strPath + "\\Images");
                }
            }
        }

        /// <summary>
        /// Copy pictureGalleryModule stuff to the output folder
        /// </summary>
        private void Copy_PictureGalleryModule(int intPageID, string strPath)
        {
            // Only module IDs and names are read here; the gallery's pictures come from a second
            // reader per module.
            pictureGalleryModules.Clear();
            // Collects the picture file names of all gallery modules on this page before copying
            // starts.
            List<string> strPictures = new List<string>();
            PictureGalleryModuleReader record = new PictureGalleryModuleReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                pictureGalleryModules.Add(new PictureGalleryModuleData
                {
                    PictureGalleryModuleID = record.PictureGalleryModuleID,
                    PictureGalleryModuleName = record.PictureGalleryModuleName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < pictureGalleryModules.Count; i2++)
            {
                // This gallery record type is distinct from the picture element record used in
                // Copy_Picture, and it is opened with both the module ID and the page ID.
                global::PictureGallery.PictureRecord itemRecord = new global::PictureGallery.PictureRecord();
                itemRecord.OpenByPage(pictureGalleryModules[i2].PictureGalleryModuleID, intPageID);
                while (itemRecord.ReadNext())
                {
                    strPictures.Add(itemRecord.PictureFileName);
                }
                itemRecord.CloseReader();
                itemRecord = null;
            }
            
            // A file listed by more than one gallery is copied once per listing, each copy
            // overwriting the last.
            for (int i3 = 0; i3 < strPictures.Count; i3++)
            {
                string strSrc = App.ResourceFolder + "\\" + strPictures[i3];
                CopyFile(strSrc, strPath + "\\Images");
            }
        }
                

        /// <summary>
        /// Copy VideoGalleryModule stuff to the output folder
        /// </summary>
        private void Copy_VideoGalleryModule(int intPageID, string strPath)
        {
            // Only module IDs and names are read here; the gallery's videos come from a second
            // reader per module.
            videoGalleryModules.Clear();
            // Collects the video file names of all video gallery modules on this page before
            // copying starts.
            List<string> strVideos = new List<string>();
            VideoGalleryModuleReader record = new VideoGalleryModuleReader();
            record.QueryByPageId(intPageID);
            while (record.LoadFromReader())
            {
                videoGalleryModules.Add(new VideoGalleryModuleData
                {
                    VideoGalleryModuleID = record.VideoGalleryModuleID,
                    VideoGalleryModuleName = record.VideoGalleryModuleName
                });
            }
            record.CloseReader();
            record = null;

            for (int i2 = 0; i2 < videoGalleryModules.Count; i2++)
            {
                // NameFilterTen is opened with the module ID and page ID, and each ReadNext yields
                // one VideoFileName.
                NameFilterTen itemRecord = new NameFilterTen();
                itemRecord.OpenByPage(videoGalleryModules[i2].VideoGalleryModuleID, intPageID);
                while (itemRecord.ReadNext())
                {
                    strVideos.Add(itemRecord.VideoFileName);
                }
                itemRecord.CloseReader();
                itemRecord = null;
            }

            // Gallery videos use the ResourceSubName join and go into Videos, like ordinary video
            // elements.
            for (int i3 = 0; i3 < strVideos.Count; i3++)
            {
                string strSrc = App.ResourceFolder + App.ResourceSubName + strVideos[i3];
                CopyFile(strSrc, strPath + "\\Videos");
            }
        }
    }
}
