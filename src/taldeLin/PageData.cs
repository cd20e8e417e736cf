/*
 * Holds one page's settings: an ID, a name and a background that is either a single color, a
 * two-color gradient or a picture file. Each value sits in a private field behind a property, and
 * CategoryAttribute groups the background values under "Background". Each color is also offered as
 * a string that converts through WPF ColorConverter. BackMode likewise has a string form mapped to
 * and from Const labels. Only PageName raises PropertyChanged.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.ComponentModel;

namespace taldeLin
{
    public class PageData : IDisposable, INotifyPropertyChanged
    {
        public PageData()
        {
            // This assignment goes through the setter, but nothing can have subscribed yet, so no
            // event is raised. The ID and colors keep their type defaults until they are set.
            this.PageName = "";
        }

		#region IDisposable Support
		/// <summary>
		/// The class holds no resources, so Dispose has no effect and may be called any number of
		/// times.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion

		// 背景色/背景画像
		private ElementBackModes _BackMode;
        
        //　ページ名
        private string _PageName;
        //　ページＩＤ
        private int _PageID;
        //　背景色
        private Color _BackColor;
        //　グラデーション色１
        private Color _GradientColor1;
        //　グラデーション色２
        private Color _GradientColor2;
        //　背景写真
        private String _PictureFileName;

        //----------------------------------------------
        //　ページＩＤ
        //----------------------------------------------
        [Category]
        public int PageID
        {
            get { return this._PageID; }
            set { _PageID = value; }
        }
        //----------------------------------------------
        //　ページ名称
        //----------------------------------------------
        [Category]
        public string PageName
        {
            get { return this._PageName; }
            // Raises "PageName" for views bound to it, and "DisplayName" as before.
            set { _PageName = value; if (PropertyChanged != null) { PropertyChanged(this, new PropertyChangedEventArgs("PageName")); PropertyChanged(this, new PropertyChangedEventArgs("DisplayName")); } }
        }
        //----------------------------------------------
        //　背景モード
        //----------------------------------------------
        [CategoryAttribute("Background")]
        public ElementBackModes BackMode
        {
            get { return this._BackMode; }
            // Unlike PageName, this setter raises no PropertyChanged, and BackModeString is not
            // announced either.
            set { _BackMode = value; }
        }
        [CategoryAttribute("Background")]
        public string BackModeString
        {
            get
            {
                string result = "";

                // Maps the enum to its Const label; a value outside these three cases falls
                // through and the initial result is returned.
                switch (_BackMode)
                {
                    case ElementBackModes.SingleColor:
                        result = Const.SingleColor;   break;
                    case ElementBackModes.GradientColor:
                        result = Const.GradientColor; break;
                    case ElementBackModes.Picture:
                        result = Const.Picture;       break;
                }
                return result;
            }
            set
            {
                // String matching is exact and case-sensitive. Any other text, including null,
                // falls back to SingleColor instead of throwing. So after setting an unknown
                // label, reading BackModeString returns Const.SingleColor, not the text that was
                // set.
                switch (value)
                {
                    case Const.SingleColor: _BackMode = ElementBackModes.SingleColor; break;
                    case Const.GradientColor: _BackMode = ElementBackModes.GradientColor; break;
                    case Const.Picture: _BackMode = ElementBackModes.Picture; break;
                    default:
                        _BackMode = ElementBackModes.SingleColor; break;
                }
            }
        }
        //----------------------------------------------
        //　背景色
        //----------------------------------------------
        [CategoryAttribute("Background")]
        public string BackColorString
        {
            get
            {
                // WPF Color.ToString gives #AARRGGBB text, e.g. opaque red is "#FFFF0000", which
                // the setter can parse back.
                return BackColor.ToString();
            }
            set
            {
                // ColorConverter also accepts named colors such as "Red". For text it cannot parse
                // it throws before the assignment, leaving BackColor unchanged.
                BackColor = (Color)(ColorConverter.ConvertFromString(value));
            }
        }

        [CategoryAttribute("Background")]
        public Color BackColor
        {
            get { return this._BackColor; }
            set { _BackColor = value; }
        }

        //----------------------------------------------
        //　グラデーション色１
        //----------------------------------------------
        [CategoryAttribute("Background")]
        public string GradientColorString1
        {
            get
            {
                return GradientColor1.ToString();
            }
            set
            {
                // Same round trip as BackColorString, for GradientColor1.
                GradientColor1 = (Color)(ColorConverter.ConvertFromString(value));
            }
        }

        [CategoryAttribute("Background")]
        public Color GradientColor1
        {
            get { return this._GradientColor1; }
            set { _GradientColor1 = value; }
        }
        //----------------------------------------------
        //　グラデーション色２
        //----------------------------------------------
        [CategoryAttribute("Background")]
        public string GradientColorString2
        {
            get
            {
                return GradientColor2.ToString();
            }
            set
            {
                // Same round trip as BackColorString, for GradientColor2.
                GradientColor2 = (Color)(ColorConverter.ConvertFromString(value));
            }
        }

        [CategoryAttribute("Background")]
        public Color GradientColor2
        {
            get { return this._GradientColor2; }
            set { _GradientColor2 = value; }
        }

        //----------------------------------------------
        //　写真ファイル名
        //----------------------------------------------
        [CategoryAttribute("Background")]
        public String PictureFileName
        {
            get { return this._PictureFileName; }
            set { _PictureFileName = value; }
        }

        /// <summary>
        /// Only the PageName setter raises this, sending two events per assignment.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }

}
