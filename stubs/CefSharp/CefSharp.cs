// Stand-in for CefSharp (the Chromium browser control), which is not served here. A browser
// engine is not rebuilt: the control only shows the address it is given, so that the
// program's web and Flash elements can be placed, moved and saved. Only the members that the
// program calls are here.
using System;
using System.Windows;
using System.Windows.Controls;

namespace CefSharp
{
    public class CefSettings
    {
        public string LocalesDirPath { get; set; }
        public string Locale { get; set; }
    }

    // There is no browser process to start or stop.
    public static class Cef
    {
        public static bool Initialize(CefSettings settings)
        {
            return true;
        }

        public static void Shutdown()
        {
        }
    }

    public interface IFrame
    {
        bool IsMain { get; }
        void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine);
    }

    public interface IBrowser
    {
        IFrame MainFrame { get; }
        void CloseBrowser(bool forceClose);
    }

    public interface IWebBrowser
    {
        IBrowser GetBrowser();
    }

    public class FrameLoadEndEventArgs : EventArgs
    {
        public FrameLoadEndEventArgs(IBrowser browser, IFrame frame)
        {
            Browser = browser;
            Frame = frame;
        }

        public IBrowser Browser { get; }
        public IFrame Frame { get; }
    }
}

namespace CefSharp.Wpf
{
    public class ChromiumWebBrowser : ContentControl, IWebBrowser, IBrowser, IFrame
    {
        private string address;

        public ChromiumWebBrowser()
        {
            Content = new TextBlock { TextWrapping = TextWrapping.Wrap, Margin = new Thickness(4) };
        }

        public event EventHandler<FrameLoadEndEventArgs> FrameLoadEnd;

        public string Address
        {
            get { return address; }
            set
            {
                address = value;
                ((TextBlock)Content).Text = value;
                FrameLoadEnd?.Invoke(this, new FrameLoadEndEventArgs(this, this));
            }
        }

        public IWebBrowser WebBrowser => this;

        public IBrowser GetBrowser() => this;

        public IFrame MainFrame => this;

        public bool IsMain => true;

        public void CloseBrowser(bool forceClose)
        {
            Address = null;
        }

        public void ExecuteJavaScriptAsync(string code, string scriptUrl, int startLine)
        {
        }
    }
}
