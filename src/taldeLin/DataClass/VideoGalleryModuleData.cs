/*
 * Holds the settings of one video gallery module: its name, its left and top position, the ids of
 * its page, transition, video and four navigation buttons, and its gallery files as both a list
 * and a string. Callers read and write the fields through properties. Only the name and the two
 * position setters raise PropertyChanged, so handlers bound to any other property are not told
 * when it changes. The constructor starts the name as an empty string and the file list as an
 * empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace taldeLin.DataClass {
	public class VideoGalleryModuleData : IDisposable, INotifyPropertyChanged {
		#region IDisposable

		/// <summary>
		/// The body is empty, so Dispose releases nothing, and the object stays usable after it is
		/// called.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose() { }
		#endregion

		#region Private Fields
		string videoGalleryModuleName;
		double videoGalleryModuleLeft;
		double videoGalleryModuleTop;
		/// <summary>
		/// This list and the galleryFiles string are stored separately, and no code here keeps them
		/// in step, so setting one leaves the other unchanged.
		/// </summary>
		List<GalleryFileData> galleryFileList;
		int videoGalleryModuleID;
		int pageID;
		string galleryFiles;
		int transitionID;
		int videoID;
		int firstButtonID;
		int previousButtonID;
		int nextButtonID;
		int lastButtonID;
		#endregion

		#region Public Properties

		[Category]
		public int VideoGalleryModuleID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return videoGalleryModuleID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				videoGalleryModuleID = value;
			}
		}
		[Category]
		public string VideoGalleryModuleName {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return videoGalleryModuleName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				videoGalleryModuleName = value;
				// The event is raised after the field is written, so a handler that reads the
				// property gets the new value. It is raised even when the new value equals the old
				// one.
				if (PropertyChanged != null) {
					PropertyChanged(this, new PropertyChangedEventArgs(nameof(VideoGalleryModuleName)));
				}
			}
		}
		[Category]
		public int PageID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return pageID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				pageID = value;
			}
		}
		[Category]
		public string GalleryFiles {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return galleryFiles;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				galleryFiles = value;

			}
		}
		/// <summary>
		/// The setter stores whatever it is given, including null, which replaces the empty list
		/// made by the constructor.
		/// </summary>
		[Category]
		public List<GalleryFileData> GalleryFileList {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return galleryFileList;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				galleryFileList = value;

			}
		}
		[Category]
		public int TransitionID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return transitionID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				transitionID = value;
			}
		}
		[Category("Component")]
		public int VideoID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return videoID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				videoID = value;
			}
		}
		[Category("Component")]
		public int FirstButtonID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return firstButtonID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				firstButtonID = value;
			}
		}
		[Category("Component")]
		public int PreviousButtonID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return previousButtonID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				previousButtonID = value;
			}
		}
		[Category("Component")]
		public int NextButtonID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return nextButtonID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				nextButtonID = value;
			}
		}
		[Category("Component")]
		public int LastButtonID {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return lastButtonID;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				lastButtonID = value;
			}
		}

		/// <summary>
		/// Left and Top raise PropertyChanged, so a view bound to them hears when the module is
		/// moved.
		/// </summary>
		[Category("Position")]
		public double VideoGalleryModuleLeft {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return videoGalleryModuleLeft;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				videoGalleryModuleLeft = value;
				if (PropertyChanged != null) {
					PropertyChanged(this, new PropertyChangedEventArgs(nameof(VideoGalleryModuleLeft)));
				}
			}
		}
		[Category("Position")]
		public double VideoGalleryModuleTop {
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return videoGalleryModuleTop;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {
				videoGalleryModuleTop = value;
				if (PropertyChanged != null) {
					PropertyChanged(this, new PropertyChangedEventArgs(nameof(VideoGalleryModuleTop)));
				}
			}
		}

		#endregion
		/// <summary>
		/// Raised only by the VideoGalleryModuleName, VideoGalleryModuleLeft and
		/// VideoGalleryModuleTop setters.
		/// </summary>
		public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
		#region Constructor
		[MethodImpl(MethodImplOptions.NoInlining)]
		public VideoGalleryModuleData() {
			// Starts as an empty string rather than null, so callers can read the name before it
			// is ever set.
			this.videoGalleryModuleName = "";
			// A new, empty list, so callers can add files without first checking for null.
			this.galleryFileList = new List<GalleryFileData>();
		}
		#endregion
	}
}
