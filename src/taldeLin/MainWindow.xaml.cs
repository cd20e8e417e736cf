/*
 * Hosts the designer's main window. It declares the routed commands that menus and shortcuts bind
 * to, and the binding lists that feed the page tree, the element combo box and the per-type
 * element collections. It also holds the project, page and clipboard state those commands act on.
 * Construction loads the license and sets the registered state from the product ID, the activation
 * code and a hardware ID comparison, and it may start a background worker that asks a license
 * server for a status and warns on some codes. The CanExecute handlers enable commands from the
 * project file path, the tree selection, the combo selection and the clipboard flag, and the File
 * handlers confirm unsaved changes before closing one project and opening another.
 */
using System;
using System.IO;
using System.Net;
using System.Management;
using System.Reflection;
using System.Data.SQLite;
using System.ComponentModel;
using System.Collections.Generic;

using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Controls;
using Microsoft.Win32;
using WpfAnimatedGif;

using CefSharp;
using CefSharp.Wpf;

using DevExpress.Xpf.Core;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Editors;

using App.Editor;
using taldeLin.DataClass;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : Window
    {
        #region 定义路由命令

        /// <summary>
        /// Routed commands carry no behaviour of their own; what runs and whether it is enabled
        /// comes from the CommandBindings attached to them.
        /// </summary>
        public static RoutedCommand PublishCmd = new RoutedCommand();

        public static RoutedCommand SaveCmd = new RoutedCommand();
        public static RoutedCommand SetPasswordCmd = new RoutedCommand();

        public static RoutedCommand FolderAddCmd = new RoutedCommand();
        public static RoutedCommand PageAddCmd = new RoutedCommand();

        public static RoutedCommand FolderPageDeleteCmd = new RoutedCommand();
        public static RoutedCommand FolderPageRenameCmd = new RoutedCommand();
        public static RoutedCommand FolderPageUpCmd = new RoutedCommand();
        public static RoutedCommand FolderPageDownCmd = new RoutedCommand();
        public static RoutedCommand FolderPageMoveToFolderCmd = new RoutedCommand();
        public static RoutedCommand FolderPageCloneCmd = new RoutedCommand();

        public static RoutedCommand ProjectPropertiesCmd = new RoutedCommand();

        public static RoutedCommand ElementAddCmd = new RoutedCommand();

        public static RoutedCommand ElementCopyCmd = new RoutedCommand();
        public static RoutedCommand ElementPasteCmd = new RoutedCommand();
        public static RoutedCommand ElementDeleteCmd = new RoutedCommand();
        public static RoutedCommand ElementBringFrontCmd = new RoutedCommand();
        public static RoutedCommand ElementBringForwardCmd = new RoutedCommand();
        public static RoutedCommand ElementSendBackwardCmd = new RoutedCommand();
        public static RoutedCommand ElementSendBackCmd = new RoutedCommand();

        #endregion

        /// <summary>
        /// Static, so one list, bound to treePage in the constructor, is shared by every MainWindow
        /// instance; folders, pages and the project root all live here and are told apart by
        /// FolderPageType.
        /// </summary>
        public static BindingList<FolderPageData> FolderPageList = new BindingList<FolderPageData>();
        /// <summary>
        /// Bound to cmbElement in the constructor, and the element CanExecute handlers index it
        /// with cmbElement.SelectedIndex, so the list and the combo items must stay in the same
        /// order.
        /// </summary>
        public BindingList<ElementData> ElementList = new BindingList<ElementData>();

        public BindingList<ButtonData> ButtonList = new BindingList<ButtonData>();
        public BindingList<PictureData> PictureList = new BindingList<PictureData>();
        public BindingList<TextBlockData> TextBlockList = new BindingList<TextBlockData>();

        public BindingList<VideoData> VideoList = new BindingList<VideoData>();
        public BindingList<WebData> WebList = new BindingList<WebData>();
        public BindingList<FlashData> FlashList = new BindingList<FlashData>();
        public BindingList<GifData> GifList = new BindingList<GifData>();

        public BindingList<MessageBoardData> MessageBoardList = new BindingList<MessageBoardData>();
        public BindingList<PictureGalleryModuleData> PictureGalleryModuleList = new BindingList<PictureGalleryModuleData>();
        public BindingList<VideoGalleryModuleData> VideoGalleryModuleList = new BindingList<VideoGalleryModuleData>();
        public BindingList<WebModuleData> WebModuleList = new BindingList<WebModuleData>();
        public BindingList<MessageBoardModuleData> MessageBoardModuleList = new BindingList<MessageBoardModuleData>();

        public static BindingList<LicenseData> LicenseBlackList = new BindingList<LicenseData>();

        public List<string> TempFileList = new List<string>();

        private PageData currentPage = new PageData();
        private FolderData currentFolder = new FolderData();
        private ProjectData projectData = new ProjectData();
        /// <summary>
        /// Its z-order is set to -1 in the constructor, before anything has been copied.
        /// </summary>
        private ElementRef clipboardState = new ElementRef();

        public MyDataBinding oMyDataBinding = new MyDataBinding();

        /// <summary>
        /// Either flag being true enables commands guarded by CanExecuteWhenProjectChanged.
        /// </summary>
        public bool mblnProjectDataChanged = false;
        public bool mblnPageDataChanged = false;

        /// <summary>
        /// While this is 0 or negative, CanExecuteWhenSelectionNotEmpty reports false.
        /// </summary>
        private int currentPageId = 0;

        private bool HasUnsavedChanges = false;
        private bool isElementListOpen = false;
        private bool isStartupReady = true;
        private bool elementSyncPending = true;
        private bool isCanvasReady = true;
        private bool isMenuReady = true;

        /// <summary>
        /// 后台验证序列号相关的代码
        /// </summary>
        private BackgroundWorker licenseWorker;

        public MainWindow()
        {
            InitializeComponent();

            // The worker's handlers are attached here, before any path below can call
            // RunWorkerAsync on it.
            InitializeLicenseWorker();

            string folder = System.Reflection.Assembly.GetExecutingAssembly().Location;
            folder = Path.GetDirectoryName(folder);
            // GetDirectoryName keeps a trailing backslash only for a drive root, so "C:\" becomes
            // "C:" here and the "\locales" suffix below yields "C:\locales" rather than a doubled
            // separator.
            if (folder.Substring(folder.Length - 1) == "\\")
            {
                folder = folder.Substring(0, folder.Length - 1);
            }

            // CEF is initialized with en-US locales from the locales folder beside the executable,
            // only when that locale pack is present there.
            if (File.Exists(folder + @"\locales\en-US.pak"))
            {
                Cef.Initialize(new CefSettings()
                {
                    LocalesDirPath = folder + @"\locales",
                    Locale = "en-US",
                });
            }

            ApplicationThemeHelper.ApplicationThemeName = "DeepBlue";

            barManager.DataContext = oMyDataBinding;
            treePage.ItemsSource = FolderPageList;
            cmbElement.ItemsSource = ElementList;
            cmbElement.DisplayMember = "ElementItemString";

            clipboardState.SetZOrder(-1);

            // Fills the App license fields read below, so it must run before the registration
            // checks.
            App.DoLoadLicense();

            // The online branch registers only a matching product ID with an activation code of at
            // least 16 characters, and only then starts the server check.
            if (!App.OfflineActivation)
            {
                if (App.LicenseProductID == "taldeLinDesigner_B")
                {
                    App.Registered = true;
                }
                else
                {
                    App.Registered = false;
                }

                if (App.ActivationCode.Length < 16)
                {
                    App.Registered = false;
                }

                if (App.Registered)
                {
                    licenseWorker.RunWorkerAsync();
                }
            }

            // This comparison runs after the online branch and overwrites App.Registered in both
            // directions, so a hardware ID match alone decides the final state.
            if (App.LicenseHardwareID == License.Status.GetHardwareID(true, true, false, false))
            {
                App.Registered = true;
            }
            else
            {
                App.Registered = false;

                if (App.OfflineActivation)
                {
                    // Only offline activations reach this call on a hardware mismatch; online ones
                    // just end up unregistered.
                    License.Status.OutputLocalCode(false);
                }
            }

            if (App.Registered)
            {
                // The activation menu item is shown only while the window is unregistered.
                bHelpActivate.IsVisible = false;
            }
            else
            {
                bHelpActivate.IsVisible = true;
            }
        }

        private void InitializeLicenseWorker()
        {
            licenseWorker = new BackgroundWorker();
            licenseWorker.DoWork += CheckLicenseOnline;
            licenseWorker.RunWorkerCompleted += OnLicenseCheckCompleted;
        }

        #region 在后台中线程中验证序列号是否合法

        /// <summary>
        /// Runs on a thread pool thread via BackgroundWorker; any exception from the request
        /// surfaces as e.Error in OnLicenseCheckCompleted instead of reaching the UI.
        /// </summary>
        void CheckLicenseOnline(object sender, DoWorkEventArgs e)
        {
            // The current tick count is appended to the query, so each request URL differs.
            string curTimeTicks = DateTime.Now.Ticks.ToString();

            string licenseLocalHardwareID = License.Status.GetHardwareID(true, true, false, false);
            string productVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
            productVersion = productVersion.Substring(0, productVersion.Length - 2);

            string url = App.LicenseCheckWebURL + "?activation-code=" + App.ActivationCode + "&local-hardware-id=" + licenseLocalHardwareID + "&product-version=" + productVersion + "&time-ticks=" + curTimeTicks;

            // The full query built above is appended, as is, as the value of a parameter on the
            // same base URL.
            WebRequest request = WebRequest.Create(App.LicenseCheckWebURL + "?_GW_SCJ_=" + url);
            request.Proxy = null;//解决访问https网页慢的问题
            request.Credentials = CredentialCache.DefaultCredentials;
            HttpWebResponse response = (HttpWebResponse)request.GetResponse();
            Stream dataStream = response.GetResponseStream();
            StreamReader reader = new StreamReader(dataStream);
            string responseFromServer = reader.ReadToEnd();

            reader.Close();
            dataStream.Close();
            response.Close();

            // The raw response body becomes e.Result and is parsed on the UI thread in
            // OnLicenseCheckCompleted.
            e.Result = responseFromServer;
        }

        /// <summary>
        /// Raised on the thread that started the worker, so showing a MessageBox here is allowed.
        /// </summary>
        void OnLicenseCheckCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A failed request or a cancelled run is dropped silently, leaving the registered
            // state from the constructor unchanged.
            if (e.Error != null)
            {
                return;
            }

            if (e.Cancelled)
            {
                return;
            }

            string responseFromServer = e.Result as string;

            string responseValue = "";
            // Both indexes come from the last occurrence of each tag; if neither tag is present
            // both are -1 and responseValue stays empty.
            int nLength1 = responseFromServer.LastIndexOf("<body>");
            int nLength2 = responseFromServer.LastIndexOf("</body>");
            if (nLength2 > nLength1)
            {
                // Starts 9 characters past the start of "<body>" and ends just before "</body>":
                // with "<body>" at 10 and "</body>" at 40, the substring starts at 19 and spans 21
                // characters.
                responseValue = responseFromServer.Substring(nLength1 + 9, nLength2 - nLength1 - 9);
            }

            if (responseValue.Contains("|"))
            {
                // The first four characters are the status code; the message shown below starts at
                // index 5, skipping the code and one separator character.
                string licenseStatusCode = responseValue.Substring(0, 4);

                if (licenseStatusCode == "R305")
                {
                    // R305 removes the stored online license and then shows the message, R303 only
                    // shows it, and any other code is ignored.
                    App.DoDeleteOnlineLicense();
                }

                if (licenseStatusCode == "R305" || licenseStatusCode == "R303")
                {
                    MessageBox.Show(responseValue.Substring(5), App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
                }
            }
        }

        #endregion

        #region 控制菜单按钮或者快捷键的CanExecute属性

        private void CanExecuteWhenProjectLoaded(object sender, CanExecuteRoutedEventArgs e)
        {
            // Any path longer than four characters counts as loaded: ".ids" alone fails, "a.ids"
            // passes, and an empty path keeps the command disabled.
            e.CanExecute = App.ProjectFile.Length > 4;
        }

        private void CanExecuteWhenProjectChanged(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = mblnProjectDataChanged || mblnPageDataChanged;
        }

        private void CanExecuteWhenProjectFileSet(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ProjectFile.Length > 4;
        }

        private void CanExecuteWhenProjectOpen(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ProjectFile.Length > 4;
        }

        private void CanExecuteWhenProjectExists(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ProjectFile.Length > 4;
        }

        private void CanExecuteWhenProjectAvailable(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = App.ProjectFile.Length > 4;
        }

        /// <summary>
        /// Enabled for any folder or page node but not for the project root or when nothing is
        /// selected; the three handlers that follow apply the same rule.
        /// </summary>
        private void CanExecuteWhenFolderPageSelected(object sender, CanExecuteRoutedEventArgs e)
        {
            if (treePage.SelectedItem == null)
            {
                e.CanExecute = false;
                return;
            }
            if ((treePage.SelectedItem as FolderPageData).FolderPageType == FolderPageTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        private void CanExecuteWhenFolderPageChosen(object sender, CanExecuteRoutedEventArgs e)
        {
            if (treePage.SelectedItem == null)
            {
                e.CanExecute = false;
                return;
            }
            if ((treePage.SelectedItem as FolderPageData).FolderPageType == FolderPageTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        private void CanExecuteWhenFolderPagePicked(object sender, CanExecuteRoutedEventArgs e)
        {
            if (treePage.SelectedItem == null)
            {
                e.CanExecute = false;
                return;
            }
            if ((treePage.SelectedItem as FolderPageData).FolderPageType == FolderPageTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        private void CanExecuteWhenFolderPageHighlighted(object sender, CanExecuteRoutedEventArgs e)
        {
            if (treePage.SelectedItem == null)
            {
                e.CanExecute = false;
                return;
            }
            if ((treePage.SelectedItem as FolderPageData).FolderPageType == FolderPageTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        /// <summary>
        /// Enabled only when the selected tree node is a page; folders, the project root and an
        /// empty selection disable it.
        /// </summary>
        private void CanExecuteWhenPageSelected(object sender, CanExecuteRoutedEventArgs e)
        {
            if (treePage.SelectedItem == null)
            {
                e.CanExecute = false;
                return;
            }
            if ((treePage.SelectedItem as FolderPageData).FolderPageType == FolderPageTypes.Page)
            {
                e.CanExecute = true;
                return;
            }
            e.CanExecute = false;
        }

        private void CanExecuteWhenPageChosen(object sender, CanExecuteRoutedEventArgs e)
        {
            if (treePage.SelectedItem == null)
            {
                e.CanExecute = false;
                return;
            }
            if ((treePage.SelectedItem as FolderPageData).FolderPageType == FolderPageTypes.Page)
            {
                e.CanExecute = true;
                return;
            }
            e.CanExecute = false;
        }

        /// <summary>
        /// Depends only on currentPageId, not on any control's selection.
        /// </summary>
        private void CanExecuteWhenSelectionNotEmpty(object sender, CanExecuteRoutedEventArgs e)
        {
            if (currentPageId > 0)
            {
                e.CanExecute = true;
                return;
            }
            e.CanExecute = false;
        }

        #endregion

        #region 控制工具栏按钮的CanExecute属性

        /// <summary>
        /// cmbElement.SelectedIndex indexes ElementList directly because the combo is bound to that
        /// list in the constructor.
        /// </summary>
        private void CanExecuteWhenElementSelected(object sender, CanExecuteRoutedEventArgs e)
        {
            if (cmbElement.SelectedIndex < 0)
            {
                e.CanExecute = false;
                return;
            }

            ElementTypes elementType = ElementList[cmbElement.SelectedIndex].ElementType;

            // Only real page elements qualify; the None, Folder, Page and Project entries in the
            // list are excluded.
            if (elementType == ElementTypes.None || elementType == ElementTypes.Folder || elementType == ElementTypes.Page || elementType == ElementTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        /// <summary>
        /// A page counts as open when ElementList holds an entry of type Page; only then does the
        /// clipboard flag decide.
        /// </summary>
        private void CanExecuteWhenPastePossible(object sender, CanExecuteRoutedEventArgs e)
        {
            bool blnPageOpen = false;

            for (int i = 0; i < this.ElementList.Count; i++)
            {
                if (ElementList[i].ElementType == ElementTypes.Page)
                {
                    blnPageOpen = true;
                    break;
                }
            }

            if (!blnPageOpen)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = this.oMyDataBinding.IsClipboardHasData;
        }

        /// <summary>
        /// Unlike CanExecuteWhenElementSelected, this check leaves Project entries enabled and
        /// excludes only None, Folder and Page; CanExecuteWhenElementArrangeable and
        /// CanExecuteWhenElementMovable follow the same rule.
        /// </summary>
        private void CanExecuteWhenElementCopyable(object sender, CanExecuteRoutedEventArgs e)
        {
            if (cmbElement.SelectedIndex < 0)
            {
                e.CanExecute = false;
                return;
            }

            ElementTypes elementType = ElementList[cmbElement.SelectedIndex].ElementType;

            if (elementType == ElementTypes.None || elementType == ElementTypes.Folder || elementType == ElementTypes.Page)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        private void CanExecuteWhenElementDeletable(object sender, CanExecuteRoutedEventArgs e)
        {
            if (cmbElement.SelectedIndex < 0)
            {
                e.CanExecute = false;
                return;
            }

            ElementTypes elementType = ElementList[cmbElement.SelectedIndex].ElementType;

            if (elementType == ElementTypes.None || elementType == ElementTypes.Folder || elementType == ElementTypes.Page || elementType == ElementTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        private void CanExecuteWhenElementArrangeable(object sender, CanExecuteRoutedEventArgs e)
        {
            if (cmbElement.SelectedIndex < 0)
            {
                e.CanExecute = false;
                return;
            }

            ElementTypes elementType = ElementList[cmbElement.SelectedIndex].ElementType;

            if (elementType == ElementTypes.None || elementType == ElementTypes.Folder || elementType == ElementTypes.Page)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        private void CanExecuteWhenElementMovable(object sender, CanExecuteRoutedEventArgs e)
        {
            if (cmbElement.SelectedIndex < 0)
            {
                e.CanExecute = false;
                return;
            }

            ElementTypes elementType = ElementList[cmbElement.SelectedIndex].ElementType;

            if (elementType == ElementTypes.None || elementType == ElementTypes.Folder || elementType == ElementTypes.Page)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        /// <summary>
        /// Uses the same exclusions as CanExecuteWhenElementSelected and
        /// CanExecuteWhenElementDeletable, with Project included.
        /// </summary>
        private void CanExecuteWhenElementSendable(object sender, CanExecuteRoutedEventArgs e)
        {
            if (cmbElement.SelectedIndex < 0)
            {
                e.CanExecute = false;
                return;
            }

            ElementTypes elementType = ElementList[cmbElement.SelectedIndex].ElementType;

            if (elementType == ElementTypes.None || elementType == ElementTypes.Folder || elementType == ElementTypes.Page || elementType == ElementTypes.Project)
            {
                e.CanExecute = false;
                return;
            }

            e.CanExecute = true;
        }

        #endregion

        #region MainMenu->File

        private void bFileExit_ItemClick(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            this.Close();
        }

        private void OnOpenProjectClicked(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // The docking layout and the IsProjectOpened flag change only when CreateNewProject
            // returns true.
            if (CreateNewProject())
            {
                dockLayoutManager.Visibility = Visibility.Visible;
                oMyDataBinding.IsProjectOpened = true;
            }
        }

        private void OnOpenFileClicked(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Choosing Cancel in the save prompt aborts before the file dialog opens, so the
            // current project stays untouched.
            if (ConfirmSaveChanges() == MessageBoxResult.Cancel)
            {
                return;
            }

            string strFileName = "";

            OpenFileDialog openFileDialog1 = new OpenFileDialog();
            openFileDialog1.Title = "请选择一个taldeLinDesigner项目文件...";
            openFileDialog1.InitialDirectory = App.LatestProjectFolder;
            openFileDialog1.DefaultExt = ".ids";
            openFileDialog1.Filter = "taldeLinDesigner项目文件(*.ids)|*.ids|所有文件(*.*)|*.*";
            // ShowDialog returns bool?, and comparing with false returns early on Cancel while
            // leaving the open project as it is.
            if (openFileDialog1.ShowDialog() == false)
            {
                return;
            }
            strFileName = openFileDialog1.FileName;

            // The current project is closed only after a file has been chosen, and before the new
            // one is opened, so the two never overlap.
            DoCloseProject();

            DoOpenProject(strFileName);
        }

        #endregion

        private void OnStartPageClicked(object sender, DevExpress.Xpf.Bars.ItemClickEventArgs e)
        {
            // Only saves pending changes; nothing else in this handler acts on a start page.
            SaveChanges();
        }
    }
}
