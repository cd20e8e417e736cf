/*
 * Wires the property grid and the clear and edit buttons inside its editors to the window's page
 * and element data. InitializePropertyGrid shows one editable row for the current folder.
 * ClearSelectedPicture removes a background picture from whichever object the grid is showing,
 * both in its data list and on the canvas. OpenFileAndWatch opens a resource file in Notepad and
 * watches it, and OnFileChanged sends the first later write to ApplyRtfFile on the UI thread. That
 * first write clears the isCanvasReady flag, which this file never sets back.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.PropertyGrid;
using Localization;
namespace taldeLin
{
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        #region ////////// 初始化组件及外部界面成员 ////////////////////

        /// <summary>
        /// Clears every earlier row definition, so the grid shows only the one FolderName row
        /// defined here, bound to currentFolder.
        /// </summary>
        private void InitializePropertyGrid()
        {
            PropertyElement.PropertyDefinitions.Clear();
            PropertyDefinition ndata;
            ndata = new PropertyDefinition();
            ndata.Path = "FolderName";
            ndata.Header = "容器名称";
            ndata.Description = "标记容器的名称";
            // The row's text editor refuses null input and caps the folder name at 128 characters.
            DevExpress.Xpf.Editors.Settings.TextEditSettings TextFolderName = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
            TextFolderName.AllowNullInput = false;
            TextFolderName.MaxLength = 128;
            ndata.EditSettings = TextFolderName;
            // The edited value is written to the folder object as it changes, not only when the
            // editor loses focus.
            ndata.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(ndata);
            // The object is set after its row is defined, and the FolderName row is then made the
            // selected row.
            PropertyElement.SelectedObject = currentFolder;
            PropertyElement.SelectedPropertyPath = "FolderName";   
        }


        
        #endregion 

        #region /////// 菜单与按钮命令响应 ////////

        // 背景图像的清空按钮
        private void ClearSelectedPicture(object sender, RoutedEventArgs e)
        {
            // The clear button sits inside a DevExpress editor; GetOwnerEdit finds that editor
            // from the button, and the handler does nothing when there is none.
            DevExpress.Xpf.Editors.BaseEdit owner = DevExpress.Xpf.Editors.BaseEdit.GetOwnerEdit((DependencyObject)sender);
            if (owner == null) { return; }

            // Emptying the editor first makes the grid show no picture before the stored file
            // names are cleared below.
            owner.EditValue = "";
            // For a page, no Border is looked up; the canvas falls back to a solid brush of the
            // page's BackColor.
            if (PropertyElement.SelectedObject is PageData)
            {
                currentPage.PictureFileName = "";
                // 背景将由大背景颜色定义
                cvPage.Background = new System.Windows.Media.SolidColorBrush(currentPage.BackColor);
            }

            if (PropertyElement.SelectedObject is DataClass.ButtonData)
            {
                // Each element branch finds its list entry by the ID of the item selected in
                // cmbElement, so the combo box must still be showing the element the grid is
                // editing.
                int i = FindButtonIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                ButtonList[i].PictureFileName = "";
                // The canvas is repainted only while the element's background mode is Picture; in
                // other modes the stored file name is cleared but the visible background is left
                // as it is.
                if (ButtonList[i].BackMode == ElementBackModes.Picture)
                {
                    // Canvas controls are registered by name as a type prefix plus the element's
                    // ID; the border prefixes are those the builders and Unregister*Names use.
                    string PropName = LicenseManager2.DecryptStringAt(79612) + ButtonList[i].ButtonID.ToString();
                    object element = this.FindName(PropName);
                    // FindName returns null when nothing is registered under that name, and the is
                    // check then skips the repaint.
                    if (element is Border)
                    {
                        (element as Border).Background = System.Windows.Media.Brushes.White;
                    }
                }
            }

            if (PropertyElement.SelectedObject is TextBlockData)
            {
                int i = FindTextBlockIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                TextBlockList[i].PictureFileName = "";
                if (TextBlockList[i].BackMode == ElementBackModes.Picture)
                {
                    string PropName = LicenseManager2.DecryptStringAt(79918) + TextBlockList[i].TextBlockID.ToString();
                    object element = this.FindName(PropName);
                    if (element is Border)
                    {
                        (element as Border).Background = System.Windows.Media.Brushes.White;
                    }
                }
            }

            if (PropertyElement.SelectedObject is DataClass.WebData)
            {
                int i = FindWebIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                WebList[i].PictureFileName = "";
                if (WebList[i].BackMode == ElementBackModes.Picture)
                {
                    string PropName = LicenseManager2.DecryptStringAt(80124) + WebList[i].WebID.ToString();
                    object element = this.FindName(PropName);
                    if (element is Border)
                    {
                        (element as Border).Background = System.Windows.Media.Brushes.White;
                    }
                }
            }

            if (PropertyElement.SelectedObject is DataClass.FlashData)
            {
                int i = FindFlashIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                FlashList[i].PictureFileName = "";
                if (FlashList[i].BackMode == ElementBackModes.Picture)
                {
                    string PropName = LicenseManager2.DecryptStringAt(80240) + FlashList[i].FlashID.ToString();
                    object element = this.FindName(PropName);
                    if (element is Border)
                    {
                        (element as Border).Background = System.Windows.Media.Brushes.White;
                    }
                }
            }


            if (PropertyElement.SelectedObject is DataClass.GifData)
            {
                int i = FindGifIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                GifList[i].PictureFileName = "";
                if (GifList[i].BackMode == ElementBackModes.Picture)
                {
                    string PropName = LicenseManager2.DecryptStringAt(80596) + GifList[i].GifID.ToString();
                    object element = this.FindName(PropName);
                    if (element is Border)
                    {
                        (element as Border).Background = System.Windows.Media.Brushes.White;
                    }
                }
            }

            

            if (PropertyElement.SelectedObject is DataClass.MessageBoardData)
            {
                int i = FindMessageBoardIndex(ElementList[cmbElement.SelectedIndex].ElementID);
                MessageBoardList[i].PictureFileName = "";
                if (MessageBoardList[i].BackMode == ElementBackModes.Picture)
                {
                    string PropName = LicenseManager2.DecryptStringAt(80356) + MessageBoardList[i].MessageBoardID.ToString();
                    object element = this.FindName(PropName);
                    if (element is Border)
                    {
                        (element as Border).Background = System.Windows.Media.Brushes.White;
                    }
                }
            }
       
        }

        // 插图选择框右边的清空按钮
        private void ResetEditValue(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.BaseEdit owner = DevExpress.Xpf.Editors.BaseEdit.GetOwnerEdit((DependencyObject)sender);
            if (owner == null) { return; }
            // This editor is cleared to -1 rather than an empty string.
            owner.EditValue = -1;
        }

        // 背景图选择框左右站的记事本按钮
        // 打开记事本
        // 文件夹数据监控器。 当打开记事本后，在里面修改了rtf文本时，自动刷新容器里面的文本。
        public delegate void ProcessUpdateTextBlockRtf(string FileName);

        /// <summary>
        /// The editor's value is a file name under the resource folder; Notepad edits that file,
        /// and a watcher reports its writes back to the window.
        /// </summary>
        private void OpenFileAndWatch(object sender, RoutedEventArgs e)
        {
            DevExpress.Xpf.Editors.BaseEdit owner = DevExpress.Xpf.Editors.BaseEdit.GetOwnerEdit((DependencyObject)sender);
            if (owner == null) { return; }
            string fn = owner.EditValue.ToString();

            // The full path is App.ResourceFolder, then the string returned by
            // DecryptStringAt(62438), then the edited name.
            fn = App.ResourceFolder + Localization.LicenseManager2.DecryptStringAt(62438) + fn;

            // The watcher covers one file: the directory of the built path, filtered to its exact
            // file name, and only last-write changes.
            var fileWatcher = new System.IO.FileSystemWatcher
            {
                Path = System.IO.Path.GetDirectoryName(fn),
                Filter = System.IO.Path.GetFileName(fn),
                NotifyFilter = System.IO.NotifyFilters.LastWrite
            };
            fileWatcher.Changed += OnFileChanged;
            // Watching starts before Notepad starts, so the first save is already caught.
            fileWatcher.EnableRaisingEvents = true;

            System.Diagnostics.Process p = new System.Diagnostics.Process();
            p.EnableRaisingEvents = false;
            p.StartInfo.FileName = "notepad.exe";
            p.StartInfo.Arguments = " " + fn;
            // The window does not wait for Notepad or track it; only the watcher links the edit
            // back.
            p.Start();
        }

        // 当修改Rich text文件时的响应函数。多次修改之后只处理一次。
        private void OnFileChanged(object sender, System.IO.FileSystemEventArgs e)
        {
            // FileSystemWatcher raises Changed on a worker thread, and one save can raise it
            // several times; the flag lets only the first call through.
            if (isCanvasReady)
            {
                // The flag is cleared before dispatching, so events that come in while
                // ApplyRtfFile runs are dropped.
                isCanvasReady = false;
                ProcessUpdateTextBlockRtf p = ApplyRtfFile;
                // Invoke blocks this worker thread until ApplyRtfFile has run on the UI thread at
                // Background priority; e.Name is the file name relative to the watched directory.
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, p, e.Name);
            }
        }
        #endregion
    }
}
