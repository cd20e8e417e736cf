/*
 * Describes one folder page as a bindable data object: two string keys, a page type, a number, a
 * display name and a sort order. Of these, only FolderPageName raises PropertyChanged when set;
 * the other setters just store the value, and Dispose does nothing.
 */
using System;

namespace taldeLin.DataClass
{
    //----------------------------------------------------------------------------------------------------
    //フォルダページ情報クラス
    //----------------------------------------------------------------------------------------------------
    //フォルダページ情報
    public class FolderPageData:IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        //メンバー変数-----------------------------------------------------------
        private string _folderPageName = "";            //フォルダページ名
        /// <summary>
        /// Both key strings have no initializer and stay null until assigned, whereas the page name
        /// starts as an empty string.
        /// </summary>
        private string _keyID;                          //キーID
        private string _parentID;                       //親ID
        /// <summary>
        /// Holds the enum's zero value until FolderPageType is set.
        /// </summary>
        private FolderPageTypes _folderPageType;        //フォルダページの種類
        /// <summary>
        /// Number and order are separate ints, both 0 until set, so changing FolderPageOrder leaves
        /// FolderPageID as it was.
        /// </summary>
        private int _folderPageID;                      //フォルダページ番号
        private int _folderPageOrder;                   //フォルダページ順

        //デストラクタ-----------------------------------------------------------
        public void Dispose()
        { }                                                                     //デストラクタ

        //プロパティ-------------------------------------------------------------
        public string KeyID
        {
            get { return _keyID; }
            set { this._keyID = value; }
        }                           //キーID
        public string ParentID
        {
            get { return _parentID; }
            set { this._parentID = value; }
        }                        //親ID
        public FolderPageTypes FolderPageType
        {
            get { return _folderPageType; }
            set { this._folderPageType = value; }
        }           //フォルダページの種類
        public int FolderPageID
        {
            get { return _folderPageID; }
            set { this._folderPageID = value; }
        }                       //フォルダページ番号
        public string FolderPageName
        {
            get { return _folderPageName; }
            set 
            {
                this._folderPageName = value;
                // Skipping the raise when no handler is attached avoids a NullReferenceException;
                // the name is stored first, so handlers that read FolderPageName see the new
                // value.
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(FolderPageName)));
            }
        }                 //フォルダページ名
        public int FolderPageOrder
        {
            get { return _folderPageOrder; }
            set { this._folderPageOrder = value; }
        }                    //フォルダページ順

        //プロパティ変更イベント
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
