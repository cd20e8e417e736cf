/*
 * Holds five window-state flags that bar items bind to. Each setter routes through Set, which
 * raises PropertyChanged only when the value really changes. Set takes the property's name from
 * its caller, so each event names the property that was set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace taldeLin
{
    /// <summary>
    /// The window state that the bar items bind to.
    /// </summary>
    public class MyDataBinding : INotifyPropertyChanged
    {
        private bool isProjectOpened;
        private bool isPageOpened;
        private bool isPageSelected;
        private bool isClipboardHasData;
        private bool elementIsVideo;

        public event PropertyChangedEventHandler PropertyChanged;

        public bool IsProjectOpened
        {
            get { return isProjectOpened; }
            set { Set(ref isProjectOpened, value); }
        }

        public bool IsPageOpened
        {
            get { return isPageOpened; }
            set { Set(ref isPageOpened, value); }
        }

        public bool IsPageSelected
        {
            get { return isPageSelected; }
            set { Set(ref isPageSelected, value); }
        }

        public bool IsClipboardHasData
        {
            get { return isClipboardHasData; }
            set { Set(ref isClipboardHasData, value); }
        }

        public bool ElementIsVideo
        {
            get { return elementIsVideo; }
            set { Set(ref elementIsVideo, value); }
        }

        /// <summary>
        /// Setting the same value again raises nothing, so bindings do not refresh for no reason.
        /// Callers must leave name to the compiler: passing another name would notify the wrong
        /// property.
        /// </summary>
        private void Set(ref bool field, bool value, [CallerMemberName] string name = null)
        {
            if (field != value)
            {
                field = value;
                // With no subscribers, PropertyChanged is null and the null-conditional call
                // raises nothing.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            }
        }
    }
}
