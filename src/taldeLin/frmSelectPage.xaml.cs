/*
 * A page picker that shows the owning MainWindow's page tree and reports the chosen page back to
 * it. Before showing it, the caller sets one or more of the three blnSelect flags, plus mintPageID
 * for button links. OK accepts only a page row, not a folder, calls the owner's setter for each
 * flag that is true, and closes with DialogResult true. Cancel closes with DialogResult false.
 */
using System.Windows;
using DevExpress.Xpf.Grid;

namespace taldeLin
{
    /// <summary>
    /// frmSelectPage.xaml 的交互逻辑
    /// </summary>
    public partial class frmSelectPage : Window
    {
        /// <summary>
        /// Each of the three flags sends the OK result to its own owner method. Several can be true
        /// at once, and each matching setter is then called in turn.
        /// </summary>
        public bool blnSelectButtonLinkPage;

        public bool blnSelectProjectHomePage;

        public bool blnSelectProjectIdlePage;

        //忽略选择的页面，即不允许按钮关联的页面等于ignorepageid
        public int mintPageID;

        public frmSelectPage()
        {
            // With the default of -1, a button-link choice is refused only when the chosen page's
            // FolderPageID equals this value.
            mintPageID = -1;
            InitializeComponent();
        }

        private void cmdCancel_Click(object e, RoutedEventArgs o)
        {
            DialogResult = false;
            Close();
        }

        private void cmdOK_Click(object e, RoutedEventArgs o)
        {
            if (treePage.SelectedItem == null)
            {
                MessageBox.Show("请选择页面！", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            var dFolderPageData = treePage.SelectedItem as DataClass.FolderPageData;
            // This repeats the page check in treePage_SelectedItemChanged, so a folder row never
            // reaches the owner's setters.
            if (dFolderPageData.FolderPageType != FolderPageTypes.Page)
            {
                MessageBox.Show("请选择页面！", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }

            var ownerindex = (MainWindow)Owner;
            if (blnSelectButtonLinkPage)
            {
                // For example, with mintPageID = 5, choosing page 5 shows a warning and leaves the
                // dialog open.
                if (dFolderPageData.FolderPageID == mintPageID)
                {
                    MessageBox.Show("该页面是当前按钮，请选择别的页面！", App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                ownerindex.DoSetButtonLinkToPage(dFolderPageData.FolderPageID, dFolderPageData.FolderPageName);
            }

            if (blnSelectProjectHomePage)
                ownerindex.DoSetProjectHomePage(dFolderPageData.FolderPageID, dFolderPageData.FolderPageName);

            if (blnSelectProjectIdlePage)
                ownerindex.DoSetProjectIdlePage(dFolderPageData.FolderPageID, dFolderPageData.FolderPageName);

            DialogResult = true;
            Close();
        }

        /// <summary>
        /// Wired to the tree's SelectedItemChanged in the XAML: OK is enabled only while a page is
        /// selected.
        /// </summary>
        private void treePage_SelectedItemChanged(object sender, SelectedItemChangedEventArgs e)
        {
            if (treePage.SelectedItem == null)
                return;

            var dFolderPageData = treePage.SelectedItem as DataClass.FolderPageData;
            if (dFolderPageData.FolderPageType == FolderPageTypes.Page)
                cmdOK.IsEnabled = true;
            else
                cmdOK.IsEnabled = false;
        }

        private void Window_Loaded(object e, RoutedEventArgs o)
        {
            var ownerindex = (MainWindow)Owner;
            // The picker binds to the same items source as the owner's treePage, so it lists the
            // same folders and pages. Owner must be set before the window loads.
            treePage.ItemsSource = ownerindex.treePage.ItemsSource;
        }
    }
}
