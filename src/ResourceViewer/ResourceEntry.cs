/*
 * Holds a resource's file name, its resource type and two more strings as plain settable
 * properties. There are no checks and no behavior, so every value stays null until a caller
 * assigns it.
 */
using System.Data.SQLite;
using System.Windows;
using System.Windows.Controls;

namespace ResourceViewer
{
    #region ResourceEntry Class

    internal class ResourceEntry
    {
        #region Constructors

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public ResourceEntry() { }

        #endregion
        #region Finaliser

        #endregion

        #region Public Properties

        public string FileName { get; set; }
        public string ResourceType { get; set; }
        public string ViewFile {get; set; }
        public string DeleteFile { get; set; }

        #endregion
    }

    #endregion
}
