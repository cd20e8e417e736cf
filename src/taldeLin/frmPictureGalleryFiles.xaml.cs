/*
 * Lets the user edit the picture files of one gallery module in a working list, then hands that
 * list back to the owning MainWindow when the window closes. The caller fills the list through
 * DoSetGalleryFiles and sets the module index before the window loads, and Window_Loaded binds the
 * grid to the list. Adding copies each chosen picture into the resource folder and appends it.
 * Delete and move operations change the list and then renumber it through FixFilesOrder. The
 * command CanExecute handlers read the selected row's FileOrder, so every entry's FileOrder must
 * stay equal to its 1-based position.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using taldeLin.DataClass;

namespace taldeLin
{
	public partial class frmPictureGalleryFiles : Window
	{
		/// <summary>
		/// Identifies the gallery module being edited; it is passed back unchanged to the owner in
		/// Window_Closing.
		/// </summary>
		public int mintPictureGalleryModuleIndex;

		/// <summary>
		/// The grid's ItemsSource; entry at index i must carry FileOrder i+1, because the move
		/// handlers turn FileOrder back into list indexes.
		/// </summary>
		private List<GalleryFileData> mTempFileList = new List<GalleryFileData>();
		public static RoutedCommand DeleteCmd = new RoutedCommand();
		public static RoutedCommand MoveUpCmd = new RoutedCommand();
		public static RoutedCommand MoveDownCmd = new RoutedCommand();
		/// <summary>
		/// Set by add, delete and move; only when true does closing write the list back to the
		/// owner.
		/// </summary>
		private bool blnChanged;

		//-----------------------------------------------------------------------------
		public frmPictureGalleryFiles()
		{
			InitializeComponent();
		}
		//-----------------------------------------------------------------------------
		private void DeleteCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e )
		{
			e.CanExecute = (gridGalleryFiles.SelectedItem != null);
		}
		private void MoveUpCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e )
		{
			if (gridGalleryFiles.SelectedItem == null)
			{
				e.CanExecute = false;
				return;
			}
			GalleryFileData S = (gridGalleryFiles.SelectedItem) as GalleryFileData;
			// The first row has FileOrder 1, so it cannot move up.
			e.CanExecute = (S.FileOrder > 1);
		}
		private void MoveDownCmd_CanExecute(object sender, CanExecuteRoutedEventArgs e )
		{
			if (gridGalleryFiles.SelectedItem == null)
			{
				e.CanExecute = false;
				return;
			}
			GalleryFileData S = (gridGalleryFiles.SelectedItem) as GalleryFileData;
			// With three files the last one has FileOrder 3, which equals Count, so it cannot move
			// down.
			e.CanExecute = (S.FileOrder < mTempFileList.Count);
		}

		//-----------------------------------------------------------------------------
		private void cmdOK_Click(object sender, RoutedEventArgs e )
		{
			Close();
		}
		private void cmdAdd_Click(object sender, RoutedEventArgs e )
		{
			string strFileName = "";
			string strSourceFullName = "";
			//------------------------------------------
			OpenFileDialog dlgOpenFile = new OpenFileDialog();
			dlgOpenFile.Title = "Add Gallery File";
			dlgOpenFile.InitialDirectory= App.LatestPictureFolder;
			dlgOpenFile.DefaultExt = ".jpg";
			dlgOpenFile.Filter = "Picture Files (.jpg,.png)|*.jpg;*.png";
			dlgOpenFile.Multiselect = true;
			if (dlgOpenFile.ShowDialog() == false)
			{
				return;
			}
			// FileName holds the first selected file, so its folder is remembered as the next
			// starting folder.
			App.LatestPictureFolder = Path.GetDirectoryName(dlgOpenFile.FileName);
			//------------------------------------------
			Mouse.OverrideCursor = Cursors.Wait;

			foreach (string S in dlgOpenFile.FileNames)
			{
				try
				{
				strSourceFullName = S;
				strFileName = Path.GetFileName(strSourceFullName);
				var GalleryPicture = new System.Windows.Media.Imaging.BitmapImage();
				GalleryPicture.BeginInit();
				// OnLoad decodes the whole picture during EndInit, so PixelWidth and PixelHeight
				// are ready for the size check and the source file is not held open.
				GalleryPicture.CacheOption = System.Windows.Media.Imaging.BitmapCacheOption.OnLoad;
				GalleryPicture.CreateOptions = System.Windows.Media.Imaging.BitmapCreateOptions.IgnoreImageCache;
				GalleryPicture.UriSource = new Uri(strSourceFullName, UriKind.Absolute);
				GalleryPicture.EndInit();
				//------------------------------------------
				if (GalleryPicture.PixelWidth > 3840 || GalleryPicture.PixelHeight > 3840)
				{
					// Each side is limited to 3840 pixels; a 4000 x 2000 picture is skipped
					// because its width is too large.
					MessageBox.Show("The image '" + strSourceFullName + "' is too big - the picture must be smaller then 3840 x 3840\nPiture width x height is:\n" + GalleryPicture.PixelWidth.ToString() + " x " + GalleryPicture.PixelHeight.ToString(), App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
					continue;
				}
				//------------------------------------------
				string strDestFullName;
				// The destination depends only on the file name, so two source pictures with the
				// same name map to the same resource file.
				strDestFullName = App.ResourceFolder + "\\" + strFileName;
				if (!File.Exists(strDestFullName))
				{
					File.Copy(strSourceFullName, strDestFullName);
				}
				else
				{
					// If App.IsSameFile reports that the source and destination are the same,
					// nothing is copied and nobody is asked.
					if (App.IsSameFile(strSourceFullName, strDestFullName))
					{
						// using the same file again -> don't ask and don't copy
						strSourceFullName = strDestFullName;
					}
					else
					{
						MessageBoxResult rc;
						rc = MessageBox.Show("The file '" + strFileName + "' already exists in the project resource folder.\n" + "Do you want to overwrite the existing file?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question);
						if (rc == MessageBoxResult.Yes)
						{
							File.Copy(strSourceFullName, strDestFullName, true);
						}
						// A YesNo box returns only Yes or No; on Yes the file is overwritten and
						// the loop goes on to add it.
						if (rc == MessageBoxResult.No)
						{
							continue;
						}
					}
				}
				// Count+1 keeps the numbering consecutive; a list with two files gives the new
				// entry FileOrder 3.
				mTempFileList.Add(new GalleryFileData { FileName = strFileName, FileOrder = mTempFileList.Count + 1, ViewFile = App.DialogButtonText_View });
				}
				catch (Exception ex)
				{
					// A failing file is reported and skipped, and the loop goes on with the
					// remaining selections.
					MessageBox.Show("The file '" + S + "' could not be added:\n" + ex.Message, App.Title, MessageBoxButton.OK, MessageBoxImage.Exclamation);
				}
			}

			// The grid is refreshed once after every selected file has been handled.
			gridGalleryFiles.RefreshData();
			Mouse.OverrideCursor = null;

			blnChanged = true;
		}
		//-----------------------------------------------------------------------------
		public void DoSetGalleryFiles(List<GalleryFileData> FileList)
		{
			int N;
			mTempFileList.Clear();
			for (N = 0; N<=FileList.Count-1; N++)  
			{  
				// The list stores the caller's objects rather than copies, so setting ViewFile
				// also changes the items in FileList.
				mTempFileList.Add(FileList[N]);
				mTempFileList[N].ViewFile = App.DialogButtonText_View;
			}

		}
		//-----------------------------------------------------------------------------
		private void FixFilesOrder()
		{
			int N;
			for (N = 0; N<=mTempFileList.Count-1; N++)  
			{  
				// Renumbers from 1 after each removal or reorder so that FileOrder matches the
				// position again.
				mTempFileList[N].FileOrder = N + 1;
			}
			gridGalleryFiles.RefreshData();
		}

		//-----------------------------------------------------------------------------
		private void cmdDelete_Click(object sender, RoutedEventArgs e )
		{
			if (gridGalleryFiles.SelectedItem == null)
			{
				MessageBox.Show("You have to select a file to delete first", App.Title, MessageBoxButton.OK, MessageBoxImage.Information);
				return;
			}

			if (MessageBox.Show("Are you sure?", App.Title, MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.No)
			{
				return;
			}

			// The view's focused row handle is used as the list index of the row to remove.
			mTempFileList.RemoveAt(tvGalleryFiles.FocusedRowHandle);
			
			FixFilesOrder();
			
			blnChanged = true;
		}
		//-----------------------------------------------------------------------------
		private void hlnkView(object sender, DevExpress.Xpf.Editors.HyperlinkEditRequestNavigationEventArgs e )
		{
			if (gridGalleryFiles.SelectedItem == null)
			{
				return;
			}
			GalleryFileData S = (gridGalleryFiles.SelectedItem) as GalleryFileData;
			string strFileName;
			strFileName = App.ResourceFolder + "\\" + S.FileName;
			if (File.Exists(strFileName))
			{
				System.Diagnostics.Process.Start(strFileName);
			}
		}
		//-----------------------------------------------------------------------------
		private void cmdMoveUp_Click(object sender, RoutedEventArgs e )
		{
			if (gridGalleryFiles.SelectedItem == null)
			{
				return;
			}
			GalleryFileData S;
			S = (gridGalleryFiles.SelectedItem) as GalleryFileData;
			// For FileOrder 3, the item is removed from index 2 and reinserted at index 1. Focus
			// moves to row 1, and renumbering gives the item FileOrder 2.
			mTempFileList.RemoveAt(S.FileOrder - 1);
			mTempFileList.Insert(S.FileOrder - 2, S);
			tvGalleryFiles.FocusedRowHandle = S.FileOrder - 2;
			FixFilesOrder();
			blnChanged = true;
		}

		//-----------------------------------------------------------------------------
		private void cmdMoveDown_Click(object sender, RoutedEventArgs e )
		{
			if (gridGalleryFiles.SelectedItem == null)
			{
				return;
			}
			GalleryFileData S;
			S = (gridGalleryFiles.SelectedItem) as GalleryFileData;
			// For FileOrder 2 in four files, the item is removed from index 1 and inserted at
			// index 2. Renumbering then gives it FileOrder 3.
			mTempFileList.RemoveAt(S.FileOrder - 1);
			mTempFileList.Insert(S.FileOrder, S);
			tvGalleryFiles.FocusedRowHandle = S.FileOrder;
			FixFilesOrder();
			blnChanged = true;
		}
		//-----------------------------------------------------------------------------
		private void tvGalleryFiles_ShowGridMenu(object sender, DevExpress.Xpf.Grid.GridMenuEventArgs e )
		{
			// Marks the event as handled, which suppresses the grid view's built-in context menu.
			e.Handled = true;
		}
		//-----------------------------------------------------------------------------
		private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e )
		{
			// The Owner must be a MainWindow, or the cast throws; unchanged lists are not sent
			// back.
			if (blnChanged)
			{
				// redirect to the Owner (MainWindow)
				((MainWindow)Owner).DoSetPictureGalleryFiles(mintPictureGalleryModuleIndex, mTempFileList);
			}
		}
		//-----------------------------------------------------------------------------
		private void Window_Loaded(object sender, RoutedEventArgs e )
		{
			// The list is bound on Loaded, so entries supplied earlier through DoSetGalleryFiles
			// appear when the window first shows.
			gridGalleryFiles.ItemsSource = mTempFileList;
		}
	}
}
