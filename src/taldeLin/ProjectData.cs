/*
 * Holds a project's settings: home and idle pages, window size and position, full-screen and
 * automatic-shutdown options, cursor and right-click-menu hiding, and version, password and
 * product-key text. Most properties store straight into a private field, and seven setters also
 * raise PropertyChanged. The HomePageID and IdlePageID setters go further: each opens a
 * Pages.PageRecord, looks up the page for the new ID and caches its name in the matching name
 * field. The constructor sets FullScreen to true and both page names to empty, leaves every other
 * field at its type default, and Dispose does nothing.
 */
using System;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;
using System.ComponentModel;
using ResourceViewer;

namespace taldeLin
{
    namespace DataClass
    {
        #region ProjectData Class

        /// <summary>
        /// The notifying setters are FullScreen, WindowWidth, WindowHeight, AutoShutdown,
        /// EnableIdlePage, HomePageName and IdlePageName; every other property stores silently.
        /// </summary>
        public class ProjectData : IDisposable, INotifyPropertyChanged
        {
            /// <summary>
            /// This sits outside the Private Variables region. In this class it is written only
            /// through HomePageID, whose setter also refreshes _HomePageName.
            /// </summary>
            private int _HomePageID;
            /// <summary>
            /// This is the one flag the constructor sets to true; every other bool field starts
            /// false.
            /// </summary>
            private bool _FullScreen;


            #region Private Variables

            private string _HomePageName;
            private double _WindowLeft;
            private double _WindowTop;
            private double _WindowWidth;
            private double _WindowHeight;
            private int _IdlePageID;
            private string _IdlePageName;
            private bool _AutoShutdown;
            private bool _EnableIdlePage;
            /// <summary>
            /// Starts as default(DateTime) until ShutdownTime is assigned, and nothing here checks
            /// it against AutoShutdown.
            /// </summary>
            private DateTime _ShutdownTime;
            /// <summary>
            /// A count with no range check, so zero or negative values are stored as given.
            /// </summary>
            private int _IdleSeconds;
            private bool _HideCursor;
            private bool _HideRightClickMenu;
            /// <summary>
            /// Version, Password, PasswordEntered and ProductKey are left unset by the constructor
            /// and start null, so readers must allow for null.
            /// </summary>
            private string _Version;
            private string _Password;
            private string _PasswordEntered;
            private string _ProductKey;

            #endregion

            #region Public Enums



            #endregion

            #region Constructors

            /// <summary>
            /// Sets only the fields whose defaults are not wanted: the two names become empty so
            /// readers do not see null before a page is chosen, and FullScreen becomes true. The
            /// page IDs stay 0 without a lookup, because the constructor assigns fields directly
            /// instead of going through the ID setters.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public ProjectData() { _HomePageName = "";_FullScreen = true;_IdlePageName = ""; }

            #endregion
            #region Finaliser

            #endregion

            #region Event Handler

            #region PropertyChanged Event

            /// <summary>
            /// This stays null until something subscribes, and each notifying setter checks for
            /// that before raising.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            #endregion
            #region Dispose

            /// <summary>
            /// The body is empty because the fields are only values and strings, and each
            /// PageRecord the ID setters create is closed inside that same setter.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Dispose()
            {
            }

            #endregion

            #endregion
            #region Public Properties

            /// <summary>
            /// The setter does more than store the ID: it clears the cached name and then resolves
            /// the page name for the new ID.
            /// </summary>
            [Category()]
            public int HomePageID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _HomePageID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _HomePageID = value;
                    // The name is cleared first so that a failed lookup leaves it empty rather
                    // than keeping the previous page's name. For example, switching from a page
                    // named Intro to an ID that LoadPage rejects leaves HomePageName as an empty
                    // string.
                    _HomePageName = "";

                    // A fresh PageRecord is created for each assignment and nothing is kept
                    // between calls, so setting the same ID again repeats the lookup.
                    var DbAccess = new Pages.PageRecord();

                    // The order matters: QueryByPageId runs before LoadPage, and PageName is read
                    // only when LoadPage returns true.
                    DbAccess.QueryByPageId(_HomePageID);

                    if (DbAccess.LoadPage())
                    {
                        // This assigns the field rather than the HomePageName property, so
                        // listeners get no PropertyChanged from this path.
                        _HomePageName = DbAccess.PageName;
                    }

                    // CloseReader runs whether or not a page loaded, before the reference is
                    // dropped.
                    DbAccess.CloseReader();
                    DbAccess = null;

                }
            }

            /// <summary>
            /// Setting the name directly replaces the looked-up name without touching HomePageID,
            /// so the two stay out of step until HomePageID is set again.
            /// </summary>
            [Category()]
            public string HomePageName
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _HomePageName;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _HomePageName = value;

                    if (PropertyChanged != null)
                    {
                        // The changed-property name listeners receive is the string
                        // Localization.LicenseManager2.DecryptStringAt returns for this fixed
                        // offset; each notifying setter in the class uses its own offset.
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(109098)));
                    }
                }
            }

            /// <summary>
            /// Stored without notification; the parameterless Category attribute puts it in the
            /// default category.
            /// </summary>
            [Category()]
            public bool HideCursor
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _HideCursor;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _HideCursor = value;
                }
            }

            [Category()]
            public bool HideRightClickMenu
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _HideRightClickMenu;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _HideRightClickMenu = value;
                }
            }

            /// <summary>
            /// Grouped under Player Window with the window size and position. The setter raises
            /// PropertyChanged on every assignment, even when the value is unchanged.
            /// </summary>
            [Category("Player Window")]
            public bool FullScreen
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _FullScreen;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _FullScreen = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(73106)));
                    }
                }
            }

            /// <summary>
            /// Width and height notify while WindowLeft and WindowTop below do not. As a result,
            /// listeners hear about size changes made through these properties but not about
            /// position changes.
            /// </summary>
            [Category("Player Window")]
            public double WindowWidth
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _WindowWidth;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _WindowWidth = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(73006)));
                    }
                }
            }

            [Category("Player Window")]
            public double WindowHeight
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _WindowHeight;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _WindowHeight = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(73032)));
                    }
                }
            }

            /// <summary>
            /// There is no bounds or screen check, so any double, including a negative one, is
            /// stored.
            /// </summary>
            [Category("Player Window")]
            public double WindowLeft
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _WindowLeft;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _WindowLeft = value;
                }
            }

            [Category("Player Window")]
            public double WindowTop
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _WindowTop;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _WindowTop = value;
                }
            }

            /// <summary>
            /// This flag notifies but ShutdownTime, in the same category, does not, so a listener
            /// reacting to this flag must read ShutdownTime itself.
            /// </summary>
            [Category("Automatic Shutdown")]
            public bool AutoShutdown
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _AutoShutdown;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _AutoShutdown = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(73130)));
                    }
                }
            }

            [Category("Automatic Shutdown")]
            public DateTime ShutdownTime
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _ShutdownTime;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _ShutdownTime = value;
                }
            }

            /// <summary>
            /// In this group only the enable flag and IdlePageName notify; IdlePageID and
            /// IdleSeconds store silently.
            /// </summary>
            [Category("Idle Page")]
            public bool EnableIdlePage
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _EnableIdlePage;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _EnableIdlePage = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(73186)));
                    }
                }
            }

            /// <summary>
            /// Follows the same steps as HomePageID: clear the cached idle page name, look up the
            /// new ID with a new PageRecord, and keep the name empty when LoadPage returns false.
            /// </summary>
            [Category("Idle Page")]
            public int IdlePageID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _IdlePageID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _IdlePageID = value;
                    _IdlePageName = "";

                    var DbAccess = new Pages.PageRecord();
                    DbAccess.QueryByPageId(_IdlePageID);

                    if (DbAccess.LoadPage())
                    {
                        // This assigns the field, bypassing the IdlePageName setter and its
                        // notification.
                        _IdlePageName = DbAccess.PageName;
                    }

                    // The record is closed on both the found and not-found paths before the
                    // reference is cleared.
                    DbAccess.CloseReader();
                    DbAccess = null;
                }
            }

            /// <summary>
            /// Assigning this directly overrides the looked-up name without changing IdlePageID.
            /// </summary>
            [Category("Idle Page")]
            public string IdlePageName
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _IdlePageName;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _IdlePageName = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(110666)));
                    }
                }
            }

            
            /// <summary>
            /// Stored as given; this class neither requires a positive value nor links it to
            /// EnableIdlePage.
            /// </summary>
            [Category("Idle Page")]
            public int IdleSeconds
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _IdleSeconds;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _IdleSeconds = value;
                }
            }

            /// <summary>
            /// Plain text with no format check, and null until assigned.
            /// </summary>
            [Category()]
            public string Version
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _Version;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _Version = value;
                }
            }

            /// <summary>
            /// Password and PasswordEntered are separate fields, and nothing in this class compares
            /// them.
            /// </summary>
            [Category()]
            public string Password
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _Password;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _Password = value;
                }
            }

            /// <summary>
            /// Unlike the properties above this one has no Category attribute, and it is stored
            /// without notification or any processing.
            /// </summary>
            public string PasswordEntered
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _PasswordEntered;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _PasswordEntered = value;
                }
            }

            /// <summary>
            /// Stored as given, with no Category attribute and no notification; like the other
            /// strings it starts null.
            /// </summary>
            public string ProductKey
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _ProductKey;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _ProductKey = value;
                }
            }


            #endregion
        }

        #endregion
    }
}
