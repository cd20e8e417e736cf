/*
 * Builds a small dialog in code that cannot be resized, with the program title, the running
 * assembly's version and an OK button stacked vertically. It sizes itself to this content, centres
 * on its owner and stays out of the taskbar.
 */
using System.Reflection;
using System.Windows;
using System.Windows.Controls;

namespace taldeLin
{
    /// <summary>
    /// Shows the program's name and version.
    /// </summary>
    public class AboutWindow : Window
    {
        public AboutWindow()
        {
            Title = "About " + App.Title;
            SizeToContent = SizeToContent.WidthAndHeight;
            ResizeMode = ResizeMode.NoResize;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            ShowInTaskbar = false;

            // IsDefault and IsCancel are both true, so Enter and Escape each click OK, and the
            // Click handler closes the window.
            Button ok = new Button { Content = "OK", Width = 80, IsDefault = true, IsCancel = true, HorizontalAlignment = HorizontalAlignment.Right };
            ok.Click += (s, e) => Close();
            StackPanel panel = new StackPanel { Margin = new Thickness(20) };
            panel.Children.Add(new TextBlock { Text = App.Title, FontSize = 20 });
            panel.Children.Add(new TextBlock { Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version, Margin = new Thickness(0, 5, 0, 15) });
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
