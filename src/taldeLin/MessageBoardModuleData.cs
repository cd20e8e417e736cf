/*
 * Carries the settings of one message board module: its own, page and transition IDs, the IDs of
 * the board and of its undo, redo, clear, save and color buttons, and a name with left and top
 * coordinates. Each property reads and writes one private field with no validation. Only the name,
 * left and top setters raise PropertyChanged, so a bound view refreshes for those while ID changes
 * go unannounced. Dispose has an empty body, so the type can sit in a using block without side
 * effects.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using ResourceViewer;

namespace taldeLin
{
    namespace DataClass
    {
        #region MessageBoardModuleData Class

        /// <summary>
        /// Notification is done setter by setter: each notifying setter checks the event for
        /// subscribers and builds its own event args.
        /// </summary>
        public class MessageBoardModuleData : IDisposable, INotifyPropertyChanged
        {
            #region Private Variables

            /// <summary>
            /// The constructor sets this to an empty string, so the name is only null if a caller
            /// assigns null; the numeric fields keep their language defaults of 0 or 0.0.
            /// </summary>
            private string _MessageBoardModuleName;
            private double _MessageBoardModuleLeft;
            private double _MessageBoardModuleTop;
            /// <summary>
            /// Module, page and transition identifiers follow; each starts at 0, and the setters
            /// accept 0 like any other value.
            /// </summary>
            private int _MessageBoardModuleID;
            private int _PageID;
            private int _TansitionID;
            /// <summary>
            /// The component identifiers are plain ints with no range check, so negative or
            /// duplicate values are stored as given.
            /// </summary>
            private int _MessageBoardID;
            private int _UndoButtonID;
            private int _RedoButtonID;
            private int _ClearButtonID;
            private int _SaveButtonID;
            private int _ColorButtonID;

            #endregion

            #region Public Enums



            #endregion

            #region Constructors

            /// <summary>
            /// NoInlining stops the JIT from inlining this constructor, and the same attribute sits
            /// on every accessor below. Only the name field needs setting here, since the numeric
            /// fields already default to zero.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public MessageBoardModuleData() { _MessageBoardModuleName = ""; }

            #endregion
            #region Finaliser

            #endregion

            #region Event Handler

            #region PropertyChanged Event

            /// <summary>
            /// Only the name, left and top setters raise this event. It stays null until something
            /// subscribes, which is why each raise is guarded by a null check.
            /// </summary>
            public event PropertyChangedEventHandler PropertyChanged;

            #endregion
            #region Dispose

            /// <summary>
            /// The body is empty because every field is a value or a string, so there is nothing to
            /// release; calling it any number of times has no effect.
            /// </summary>
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public void Dispose()
            {
            }

            #endregion

            #endregion
            #region Public Properties

            #region MessageBoardModule Properties

            /// <summary>
            /// CategoryAttribute groups this under Module for property-grid display. The setter
            /// only stores the value and raises no PropertyChanged, so a bound view showing this ID
            /// does not refresh by itself.
            /// </summary>
            [Category("Module")]
            public int MessageBoardModuleID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _MessageBoardModuleID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _MessageBoardModuleID = value;
                }
            }

            /// <summary>
            /// The parameterless Category attribute puts this in the default category rather than
            /// under Module.
            /// </summary>
            [Category()]
            public int PageID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _PageID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _PageID = value;
                }
            }

            /// <summary>
            /// Reads and writes _TansitionID directly, with no notification.
            /// </summary>
            [Category()]
            public int TransitionID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _TansitionID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _TansitionID = value;
                }
            }

            #endregion
            #region Component Properties

            /// <summary>
            /// This is the first of six component IDs grouped under Component. Each is a stored int
            /// that a property grid can edit without raising PropertyChanged.
            /// </summary>
            [Category("Component")]
            public int MessageBoardID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _MessageBoardID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _MessageBoardID = value;
                }
            }

            [Category("Component")]
            public int UndoButtonID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _UndoButtonID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _UndoButtonID = value;
                }
            }

            [Category("Component")]
            public int RedoButtonID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _RedoButtonID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _RedoButtonID = value;
                }
            }

            [Category("Component")]
            public int ClearButtonID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _ClearButtonID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _ClearButtonID = value;
                }
            }

            [Category("Component")]
            public int SaveButtonID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _SaveButtonID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _SaveButtonID = value;
                }
            }
            
            /// <summary>
            /// This is the last of the component IDs. Like the others it raises no notification, so
            /// code that reacts to a button ID change must read the value again itself.
            /// </summary>
            [Category("Component")]
            public int ColorButtonID
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _ColorButtonID;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _ColorButtonID = value;
                }
            }
            #endregion

            #region Positional Properties

            /// <summary>
            /// The setter stores the value first and only then raises PropertyChanged, so a handler
            /// that reads the property back sees the new value.
            /// </summary>
            [Category("Position")]
            public string MessageBoardModuleName
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _MessageBoardModuleName;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _MessageBoardModuleName = value;

                    // Having no subscriber is allowed: the assignment above still takes effect and
                    // no event args are built.
                    if (PropertyChanged != null)
                    {
                        // The changed-property name that listeners receive is the string
                        // Localization.LicenseManager2.DecryptStringAt returns for this fixed
                        // offset. Each notifying setter passes its own offset, so editing an
                        // offset changes the name listeners get for that property.
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(31504)));
                    }
                }
            }

            /// <summary>
            /// There is no equality check before raising, so assigning the same left value twice
            /// raises PropertyChanged twice.
            /// </summary>
            [Category("Position")]
            public double MessageBoardModuleLeft
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _MessageBoardModuleLeft;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _MessageBoardModuleLeft = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(31552)));
                    }
                }
            }

            /// <summary>
            /// Together with MessageBoardModuleLeft this is listed under Position. Both are doubles
            /// with no bounds, so negative or NaN values are stored and announced exactly as given.
            /// </summary>
            [Category("Position")]
            public double MessageBoardModuleTop
            {
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                get
                {
                    return _MessageBoardModuleTop;
                }
                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                set
                {
                    _MessageBoardModuleTop = value;

                    if (PropertyChanged != null)
                    {
                        PropertyChanged(this, new PropertyChangedEventArgs(Localization.LicenseManager2.DecryptStringAt(31600)));
                    }
                }
            }

            #endregion

            #endregion
        }

        #endregion
    }
}
