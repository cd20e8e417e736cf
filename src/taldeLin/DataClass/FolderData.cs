/*
 * Holds one folder's numeric ID and name as a bindable data object. Only the name setter raises
 * PropertyChanged, so a bound view refreshes when the name changes, while the ID is stored without
 * notice; Dispose has an empty body and releases nothing.
 */
using System;

namespace taldeLin.DataClass
{
    //----------------------------------------------------------------------------------------------------
    //フォルダ情報クラス
    //----------------------------------------------------------------------------------------------------
    public class FolderData : IDisposable, System.ComponentModel.INotifyPropertyChanged
    {
        //メンバー変数-----------------------------------------------------------
        private string _folderName = "";                                            //フォルダ名
        /// <summary>
        /// Starts at 0 until FolderID is assigned, whereas the name starts as an empty string.
        /// </summary>
        private int _folderID;                                                      //フォルダID

        //デストラクタ-----------------------------------------------------------
        public void Dispose()
        { }                                                                     //デストラクタ

        //プロパティ-------------------------------------------------------------
        [System.ComponentModel.Category()]
        public int FolderID
        {
            get { return _folderID; }
            set { this._folderID = value; }
        }                  //フォルダID
        /// <summary>
        /// The parameterless Category attribute leaves the property in a property grid's default
        /// category.
        /// </summary>
        [System.ComponentModel.Category()]
        public string FolderName
        {
            get { return _folderName; }
            set { 
                this._folderName = value;
                // The event field is null when nobody has subscribed, so the check keeps the
                // setter from throwing; the event fires on every set, even when the new name
                // equals the old one.
                if (PropertyChanged != null)
                    PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(nameof(FolderName)));
            }   
        }                //フォルダ名

        //プロパティ変更イベント
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    }
}
