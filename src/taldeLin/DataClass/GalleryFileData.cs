/*
 * Holds a gallery file's name, its position in the sequence and a ViewFile string. Unlike the
 * folder classes it implements no INotifyPropertyChanged, so setting a property sends no
 * notification to bound views, and Dispose is empty.
 */
using System;

namespace taldeLin.DataClass
{
    //----------------------------------------------------------------------------------------------------
    //ギャラリーファイル情報クラス
    //----------------------------------------------------------------------------------------------------
    public class GalleryFileData : IDisposable
    {
        //メンバー変数-----------------------------------------------------------
        private string _fileName;                                           //ファイル名
        /// <summary>
        /// _fileOrder starts at 0, while _fileName above and _viewFile below have no initializer
        /// and read as null until set.
        /// </summary>
        private int _fileOrder;                                             //ファイル順
        private string _viewFile;

        //デストラクタ-----------------------------------------------------------
        public void Dispose()
        { }                                                                     //デストラクタ

        //プロパティ-------------------------------------------------------------
        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }                 //ファイル名
        public int FileOrder
        {
            get { return _fileOrder; }
            set { _fileOrder = value; }
        }                    //ファイル順

        /// <summary>
        /// Plain get and set with no checks; any string, null included, is stored as given.
        /// </summary>
        public string ViewFile
        {
            get { return _viewFile; }
            set { _viewFile = value; }
        }
    }
}
