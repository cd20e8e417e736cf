// Stand-in for the DevExpress bar controls (see Core.cs): a bar manager is a docking panel
// that holds the window's menus and tool bars, and a bar item is a button that raises
// ItemClick.
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DevExpress.Xpf.Bars
{
    public class ItemClickEventArgs : RoutedEventArgs
    {
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItem : Button
    {
        public event ItemClickEventHandler ItemClick;

        // Unlike UIElement.IsVisible, a bar item's IsVisible can be set.
        public new bool IsVisible
        {
            get { return Visibility == Visibility.Visible; }
            set { Visibility = value ? Visibility.Visible : Visibility.Collapsed; }
        }

        protected override void OnClick()
        {
            // An item of a pop-up menu closes the menu when clicked.
            ContextMenu menu = Parent as ContextMenu;
            if (menu != null)
            {
                menu.IsOpen = false;
            }
            base.OnClick();
            ItemClick?.Invoke(this, new ItemClickEventArgs());
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarManager : DockPanel
    {
        // Items that are not placed in a bar (the window's own shortcuts).
        public Collection<BarItem> Items { get; } = new Collection<BarItem>();
    }

    // A pop-up menu of bar items, shown as a context menu.
    [ContentProperty("Items")]
    public class PopupMenu : ContextMenu
    {
    }
}

namespace DevExpress.Xpf.Bars
{
    public static class PopupMenuManager
    {
        public static void ClosePopup(PopupMenu popup, bool closeChildren, object reason)
        {
            if (popup != null)
            {
                popup.IsOpen = false;
            }
        }
    }
}
