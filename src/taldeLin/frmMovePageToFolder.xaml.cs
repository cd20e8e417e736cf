using System.Collections.Generic;
using System.Windows;
using DevExpress.Xpf.Grid;

namespace taldeLin
{
    public partial class frmMovePageToFolder : Window
    {
        /// <summary>
        /// The list is bound in the constructor and filled on Loaded, so RefreshData is needed for
        /// the tree to show the rows.
        /// </summary>
        private List<DataClass.FolderPageData> mdatFolder = new List<DataClass.FolderPageData>();

        public frmMovePageToFolder()
        {
            InitializeComponent();
            treePage.ItemsSource = mdatFolder;
        }

        private void cmdCancel_Click(object e, RoutedEventArgs o)
        {
            Close();
        }

        private void cmdOK_Click(object e, RoutedEventArgs o)
        {
            if (treePage.SelectedItem == null)
            {
                MessageBox.Show("请选择目录！", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            var selectedTHFData = treePage.SelectedItem as DataClass.FolderPageData;

            var ownerindex = (MainWindow)Owner;
            // The selected folder's KeyID is passed back; choosing the root row passes "T000",
            // the main tree's project root, so the page leaves any folder.
            ownerindex.DoMovePageToFolder(selectedTHFData.KeyID);
            Close();
        }

        private void Window_Loaded(object e, RoutedEventArgs o)
        {
            // The root row has the main tree's root KeyID "T000", and every folder below is
            // parented to it, so the tree is exactly two levels deep.
            mdatFolder.Add(new DataClass.FolderPageData
            {
                KeyID = "T000",
                ParentID = "",
                FolderPageType = FolderPageTypes.Folder,
                FolderPageName = "全部页面",
                FolderPageID = 0
            });

            int intCount = MainWindow.FolderPageList.Count;
            for (int j = 0; j < intCount; j++)
                if (MainWindow.FolderPageList[j].FolderPageType == FolderPageTypes.Folder)
                    mdatFolder.Add(new DataClass.FolderPageData
                    {
                        KeyID = MainWindow.FolderPageList[j].KeyID,
                        ParentID = "T000",
                        FolderPageType = FolderPageTypes.Folder,
                        FolderPageName = MainWindow.FolderPageList[j].FolderPageName,
                        FolderPageID = MainWindow.FolderPageList[j].FolderPageID
                    });

            treePage.RefreshData();
            treeviewPage.ExpandAllNodes();
            // Focusing row 0 preselects the root, so OK works without the user clicking first.
            treeviewPage.FocusedRowHandle = 0;
        }
    }
}
