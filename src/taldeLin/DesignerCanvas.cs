using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;

namespace taldeLin
{
    /// <summary>
    /// The page design canvas: it holds the page's DesignerItems and knows which are selected.
    /// </summary>
    public class DesignerCanvas : Canvas
    {
        public IEnumerable<DesignerItem> SelectedItems
        {
            get { return Children.OfType<DesignerItem>().Where(item => item.IsSelected).ToList(); }
        }

        public void DeselectAll()
        {
            foreach (DesignerItem item in SelectedItems)
            {
                item.IsSelected = false;
            }
        }
    }
}
