/*
 * Holds the editable state of one web module: its name, its on-screen position and the integer IDs
 * of the page, transition, web view and navigation buttons tied to it. Only the name and the two
 * position properties raise PropertyChanged, so a bound view or property grid refreshes on those
 * edits alone. The Category attributes group the properties as a property grid shows them. Dispose
 * releases nothing.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;


namespace taldeLin.DataClass
{
    public class WebModuleData : System.IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        #region Variables
        #region WebModule
        /// <summary>
        /// Backing fields for the module's own identity and placement; left and top are doubles so
        /// positions can be fractional.
        /// </summary>
        private string _webModuleName;
        private double _webModuleLeft;
        private double _webModuleTop;
        private int _webModuleID;
        #endregion
        #region WebElements
        /// <summary>
        /// IDs of linked components; each stays 0 until a caller assigns it, and nothing here
        /// checks that an ID matches an existing component.
        /// </summary>
        private int _pageID;
        private int _transitionID;
        private int _webID;
        private int _homeButtonID;
        private int _goForwardButtonID;
        private int _goBackButtonID;
        private int _refreshButtonID;
        private int _scrollUpButtonID;
        private int _scrollDownButtonID;
        private int _keyboardButtonID;
        #endregion
        #endregion

        /// <summary>
        /// Sets the name to a non-null string so readers of WebModuleName never see null before the
        /// first assignment; every other field starts at 0.
        /// </summary>
        public WebModuleData()
        {
            _webModuleName = "";
        }

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            
        }
        #endregion

        #region Properties
        #region WebModule
        /// <summary>
        /// Assigning this ID raises no notification, so bound views keep showing the old value
        /// until they re-read it.
        /// </summary>
        [System.ComponentModel.Category]
        public int WebModuleID
        {
            get { return _webModuleID; }
            set { _webModuleID = value; }
        }
        /// <summary>
        /// A parameterless Category places the property in the default category rather than in a
        /// named group.
        /// </summary>
        [System.ComponentModel.Category]
        public string WebModuleName
        {
            get { return _webModuleName; }
            set
            {
                _webModuleName = value;

                // Raised on every assignment, even when the value is unchanged; the event argument
                // string must match the property name exactly, or listeners bound to WebModuleName
                // will not update.
                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("WebModuleName"));
                }
            }
        }
        /// <summary>
        /// WebModuleLeft and WebModuleTop share the Position group, so a grid shows them together.
        /// </summary>
        [System.ComponentModel.Category("Position")]
        public double WebModuleLeft
        {
            get { return _webModuleLeft; }
            set
            {
                _webModuleLeft = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("WebModuleLeft"));
                }
            }
        }
        [System.ComponentModel.Category("Position")]
        public double WebModuleTop
        {
            get { return _webModuleTop; }
            set
            {
                _webModuleTop = value;

                if (this.PropertyChanged != null)
                {
                    this.PropertyChanged(this, new PropertyChangedEventArgs("WebModuleTop"));
                }
            }
        }
        #endregion
        #region ComponentID
        /// <summary>
        /// None of the component ID setters raise PropertyChanged; code that changes them must
        /// refresh any bound display itself.
        /// </summary>
        [System.ComponentModel.Category]
        public int PageID
        {
            get { return _pageID; }
            set { _pageID = value; }
        }
        [System.ComponentModel.Category]
        public int TransitionID
        {
            get { return _transitionID; }
            set { _transitionID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int WebID
        {
            get { return _webID; }
            set { _webID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int HomeButtonID
        {
            get { return _homeButtonID; }
            set { _homeButtonID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int GoBackButtonID
        {
            get { return _goBackButtonID; }
            set { _goBackButtonID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int GoForwardButtonID
        {
            get { return _goForwardButtonID; }
            set { _goForwardButtonID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int RefreshButtonID
        {
            get { return _refreshButtonID; }
            set { _refreshButtonID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int ScrollUpButtonID
        {
            get { return _scrollUpButtonID; }
            set { _scrollUpButtonID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int ScrollDownButtonID
        {
            get { return _scrollDownButtonID; }
            set { _scrollDownButtonID = value; }
        }
        [System.ComponentModel.Category("Component")]
        public int KeyboardButtonID
        {
            get { return _keyboardButtonID; }
            set { _keyboardButtonID = value; }
        }
        #endregion
        #region Event
        /// <summary>
        /// Only the WebModuleName, WebModuleLeft and WebModuleTop setters raise this event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion
        #endregion

    }
}
