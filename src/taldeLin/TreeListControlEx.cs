using DevExpress.Xpf.Grid;

namespace taldeLin
{
    /// <summary>
    /// The folder and page tree of the dialogs.
    /// </summary>
    public class TreeListControlEx : TreeListControl
    {
    }
}
