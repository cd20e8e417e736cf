// Stand-in for the DevExpress docking layout (see Core.cs): the layout is a dock panel and a
// layout panel is a captioned box.
using System.Windows.Controls;

namespace DevExpress.Xpf.Docking
{
    public class DockLayoutManager : DockPanel
    {
    }

    public class LayoutPanel : HeaderedContentControl
    {
        public object Caption
        {
            get { return Header; }
            set { Header = value; }
        }
    }
}
