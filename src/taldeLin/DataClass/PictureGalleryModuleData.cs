/*
 * Holds the settings of one picture gallery module as a bindable data object. It stores
 * identifiers for the module's page, transition and picture, and for its first, previous, next and
 * last button components, along with its file data and its position. Only the name and the two
 * position properties raise PropertyChanged when set, so a listener hears about changes to those
 * three alone. CategoryAttribute values group the properties for display in a property grid.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace taldeLin.DataClass
{
    public class PictureGalleryModuleData : IDisposable, INotifyPropertyChanged
    {
        private string _PictureGalleryModuleName;
        private int _PictureGalleryModuleID;
        private double _PictureGalleryModuleLeft;
        private double _PictureGalleryModuleTop;
        private List<GalleryFileData> _GalleryFileList;
        private int _PageID;
        private int _TransitionID;
        private string _GalleryFiles;
        private int _PictureID;
        private int _FirstButtonID;
        private int _PreviousButtonID;
        private int _NextButtonID;
        private int _LastButtonID;
        /// <summary>
        /// Raised only by the setters of PictureGalleryModuleName, PictureGalleryModuleLeft and
        /// PictureGalleryModuleTop, on every assignment, even when the new value equals the old
        /// one.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        #region IDisposable Members

        /// <summary>
        /// Releases nothing, so calling Dispose has no effect and the object stays usable
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
        /// <summary>
        /// The parameterless Category attribute puts the property in the default category rather
        /// than a named one.
        /// </summary>
        [Category]
        public int PictureGalleryModuleID
        {
            get { return _PictureGalleryModuleID; }
            set { _PictureGalleryModuleID = value; }
        }
        [Category]
        public string PictureGalleryModuleName
        {
            get
            {
                return _PictureGalleryModuleName;
            }
            set
            {
                _PictureGalleryModuleName = value;
                // The field is already updated before this check, so with no handler attached the
                // new value is kept silently.
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PictureGalleryModuleName"));
            }
        }
        [Category]
        public int PageID
        {
            get { return _PageID; }
            set { _PageID = value; }
        }
        /// <summary>
        /// GalleryFiles and GalleryFileList are separate fields, and setting one does not change
        /// the other.
        /// </summary>
        [Category]
        public string GalleryFiles
        {
            get { return _GalleryFiles; }
            set { _GalleryFiles = value; }
        }
        [Category]
        public List<GalleryFileData> GalleryFileList
        {
            get { return _GalleryFileList; }
            // The setter accepts null, which replaces the empty list the constructor creates.
            set { _GalleryFileList = value; }
        }
        [Category]
        public int TransitionID
        {
            get { return _TransitionID; }
            set { _TransitionID = value; }
        }
        /// <summary>
        /// These identifiers are plain integers with no validation, and each reads zero until it is
        /// assigned.
        /// </summary>
        [Category("Component")]
        public int PictureID
        {
            get { return _PictureID; }
            set { _PictureID = value; }
        }
        [Category("Component")]
        public int FirstButtonID
        {
            get { return _FirstButtonID; }
            set { _FirstButtonID = value; }
        }
        [Category("Component")]
        public int PreviousButtonID
        {
            get { return _PreviousButtonID; }
            set { _PreviousButtonID = value; }
        }
        [Category("Component")]
        public int NextButtonID
        {
            get { return _NextButtonID; }
            set { _NextButtonID = value; }
        }
        [Category("Component")]
        public int LastButtonID
        {
            get { return _LastButtonID; }
            set { _LastButtonID = value; }
        }
        [Category("Position")]
        public double PictureGalleryModuleLeft
        {
            get { return _PictureGalleryModuleLeft; }
            // Each position setter raises PropertyChanged naming only its own property, so Left
            // and Top changes arrive as separate notifications.
            set 
            {
                _PictureGalleryModuleLeft = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PictureGalleryModuleLeft"));

            }
        }
        [Category("Position")]
        public double PictureGalleryModuleTop
        {
            get { return _PictureGalleryModuleTop; }
            set 
            { 
                _PictureGalleryModuleTop = value;
                if (this.PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs("PictureGalleryModuleTop"));

            }
        }
        /// <summary>
        /// The name starts as an empty string and the file list as an empty list, so neither reads
        /// as null before assignment, while GalleryFiles does start as null.
        /// </summary>
        public PictureGalleryModuleData()
        {
            _PictureGalleryModuleName = "";
            _GalleryFileList = new List<GalleryFileData>();
        }

    }
}
