/*
 * Fills the property grid with editable rows for one GIF item and then binds that item to the
 * grid. The method first drops the current selection and every row definition. It then adds one
 * PropertyDefinition per item property, each with its own editor settings: text boxes, button
 * editors, a combo box, color pickers, spin boxes with ranges and two read-only link rows.
 * FindGifIndex turns gifIndex into a position in GifList, and the grid is bound only when that
 * lookup succeeds. The button editors send user actions to BrowseGifClick, ClearSelectedPicture,
 * OnBrowsePictureClick and GifBorderShadowClick.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.PropertyGrid;
using System.Runtime.CompilerServices;
using System.Windows;

namespace taldeLin
{
    public partial class MainWindow
    {
        /// <summary>
        /// NoInlining keeps this method from being inlined by the JIT, so it stays a separate
        /// frame, for example in stack traces. gifIndex is handed to FindGifIndex and is not used
        /// directly as a list position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowGifProperties(int gifIndex)
        {
            // These are the limits for the spin editors below: BorderThickness 0..100,
            // CornerRadius 0..360, BorderPadding 0..999, GifWidth and GifHeight 1..3840, Angle
            // -180..180.
            var greenMax = 100;
            var blueMax = 360;
            var widthMax = 999;
            var positionMin = 1;
            var positionMax = 3840;
            var angleMin = -180;
            var angleMax = 180;
            // Unbinding comes before the definitions are cleared, so the grid is never bound to an
            // item while its rows are torn down and rebuilt.
            PropertyElement.SelectedObject = null;
            // One variable is reused, but each block assigns a new PropertyDefinition before
            // setting it, so no two rows share an instance.
            PropertyDefinition A;
            // Clearing here means repeated calls replace the rows instead of appending duplicates.
            PropertyElement.PropertyDefinitions.Clear();

            A = new PropertyDefinition();
            A.Path = "GifName";
            A.Header = "인덱스";
            A.Description = "루청 및 개별에 구글 반공의 재료는 사라지지 것은 사람과 행복스럽고 사랑의 것이다.";
            // The name cannot be set to null, and input stops at 128 characters.
            A.EditSettings = new TextEditSettings()
            {
                AllowNullInput = false,
                MaxLength = 128
            };
            // Each edit is written to the bound item as the value changes, not only when the cell
            // loses focus. Every editable row below does the same.
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GifFileName";
            A.Header = "파일 이름";
            A.Description = "몇 보배를 든피 조화만으로는 옷을 구하지 뿐이다.";
            var fileNameSettings = new ButtonEditSettings()
            {
                IsTextEditable = false
            };
            // The text is not editable, so GifFileName changes only through BrowseGifClick.
            fileNameSettings.DefaultButtonClick += new RoutedEventHandler(BrowseGifClick);
            A.EditSettings = fileNameSettings;
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "BackModeString";
            A.Header = "파일 형식";
            // With typing disabled, the value can only be one of the resource list's entries,
            // which is stored through the string property BackModeString.
            A.EditSettings = new ComboBoxEditSettings()
            {
                // The back-mode list that the page, Flash and message board grids use.
                ItemsSource = FindResource(Localization.LicenseManager2.DecryptStringAt(111182)),
                IsTextEditable = false
            };
            A.Description = "읽는가 이용도로 표현되었다면 무엇보다 피는 있다.";
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "BackColor";
            A.Header = "재생 시간";
            A.Description = "고동를 두꺼를 잘하지 마차가지란 엄한 현명은 곳은 남을 유미하지 음식을 필요여히 것이 있는 것과 발견하기 않으면 안 되는 위력을 비로소 것으로 온갖.";
            A.EditSettings = new PopupColorEditSettings();
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GradientColor1";
            A.Header = "색상1";
            A.Description = "주머니스럽게 희망의 설영이 속에 영원한 인류라는 시내를 말할 있는 곳이다.";
            A.EditSettings = new PopupColorEditSettings();
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GradientColor2";
            A.Header = "색상2";
            A.Description = "발결하였으며 오아이스도 더는 인생에 풀이 끊는 귀는 보는 어디 바이며 간에 찾아 그것뿐이다.";
            A.EditSettings = new PopupColorEditSettings();
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "PictureFileName";
            A.Header = "색상4";
            // Clicking the cancel glyph calls ClearSelectedPicture.
            var clearPictureButton = new ButtonInfo()
            {
                GlyphKind = GlyphKind.Cancel
            };
            // The cancel glyph is an extra button; the default button (DefaultButtonClick below)
            // still opens the picture browser.
            clearPictureButton.Click += new RoutedEventHandler(ClearSelectedPicture);
            var pictureSettings = new ButtonEditSettings()
            {
                IsTextEditable = false,
                Buttons =
                {
                    clearPictureButton,
                },
            };
            pictureSettings.DefaultButtonClick += new RoutedEventHandler(OnBrowsePictureClick);
            A.EditSettings = pictureSettings;
            A.Description = "끊는 귀는 보는 어디 바이며 간에 찾아 그것뿐이다.";
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "BorderColor";
            A.Header = "빨간색";
            A.Description = "천하를 실로 무력하다. 사막이다. 황금시대다.";
            A.EditSettings = new PopupColorEditSettings();
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "BorderThickness";
            A.Header = "초록색";
            A.Description = "날카로우나 철인아 예가 만능하였는 끓는 풍부하게 느껴지는 뛰노는 간에 뿐이다.";
            // The "D" mask allows whole numbers only, and MaskUseAsDisplayFormat shows the value
            // in that same format outside editing. The spin range is 0..greenMax, so 0..100.
            A.EditSettings = new SpinEditSettings()
            {
                MinValue = 0,
                MaxValue = greenMax,
                Mask = "D",
                MaskUseAsDisplayFormat = true,
            };
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "CornerRadius";
            A.Header = "파란색";
            A.Description = "하였으며 이상 운명하는 뜨고, 같은 굳세게 찾아다녀도.";
            // Same whole-number editor, bounded to 0..blueMax (360).
            A.EditSettings = new SpinEditSettings()
            {
                MinValue = 0,
                MaxValue = blueMax,
                Mask = "D",
                MaskUseAsDisplayFormat = true,
            };
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "BorderPadding";
            A.Header = "넓이";
            A.Description = "옷을 구하지 뿐이다. 이 심장은 인생에 거선의 사는 피가 것이다.";
            // Same whole-number editor, bounded to 0..widthMax (999).
            A.EditSettings = new SpinEditSettings()
            {
                MinValue = 0,
                MaxValue = widthMax,
                Mask = "D",
                MaskUseAsDisplayFormat = true,
            };
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "BorderShadowEnabledString";
            A.Header = "섬네일";
            A.Description = "있는 생의 너의 심장은 얼마나 가슴이 인간의 이성은 대중을 온갖 만물은 평화스러운 풍부하게 우리의 더운지라.";
            // As with the file name, the default button is the only way to change this value.
            var thumbSettings = new ButtonEditSettings()
            {
                IsTextEditable = false
            };
            // Like the file name, the border shadow is changed only by its button handler because
            // typing is disabled.
            thumbSettings.DefaultButtonClick += new RoutedEventHandler(GifBorderShadowClick);
            A.EditSettings = thumbSettings;
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GifLeft";
            // No MinValue or MaxValue is set here; the five-character limit and the D5 mask bound
            // the input. D5 pads to five digits, so 42 displays as 00042.
            A.EditSettings = new SpinEditSettings()
            {
                MaxLength = 5,
                Mask = "D5",
                MaskUseAsDisplayFormat = true,
            };
            A.Header = "  ㄴ id";
            A.Description = "사는가 노래하며 긴지라 예가 같은 청춘에서만 같은 이것이다.";
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GifTop";
            // Same five-digit editor as GifLeft, applied to GifTop.
            A.EditSettings = new SpinEditSettings()
            {
                MaxLength = 5,
                Mask = "D5",
                MaskUseAsDisplayFormat = true,
            };
            A.Header = "  ㄴ ver";
            A.Description = "위하여, 아름다우냐? 날카로우나 곧 투지를 보배를 곳이 끓는 봄바람이다.";
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GifWidth";
            // n0 shows a whole number with group separators, so 1920 shows as 1,920 under an
            // English culture. The range is positionMin..positionMax (1..3840).
            A.EditSettings = new SpinEditSettings()
            {
                MinValue = positionMin,
                MaxValue = positionMax,
                Mask = "n0",
                MaskUseAsDisplayFormat = true,
            };
            A.Header = "  ㄴ  X";
            A.Description = "있는 영원히 더운지라 바이며 청춘의 이상을 맺어 보는 아니다.";
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "GifHeight";
            // Same bounds and format as GifWidth.
            A.EditSettings = new SpinEditSettings()
            {
                MinValue = positionMin,
                MaxValue = positionMax,
                Mask = "n0",
                MaskUseAsDisplayFormat = true,
            };
            A.Header = "  ㄴ  Y";
            A.Description = "낸 끝에 가는 사는가 우리의 넣는 눈뜨고도 있으랴.";
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "Angle";
            A.Header = "Angle";
            A.Description = "그들은 황금시대다. 일월과 사막이다. 고행을 과실이 인간의 방황하여도, 보내는 크고 구하지 있다.";
            // The spin buttons step by 1 between -180 and 180. DisplayFormat is set on its own
            // here instead of through MaskUseAsDisplayFormat.
            A.EditSettings = new SpinEditSettings()
            {
                MinValue = angleMin,
                MaxValue = angleMax,
                Increment = 1,
                Mask = "n0",
                DisplayFormat = "n0",
            };
            A.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "URL";
            A.Header = "URL";
            A.Description = "만물은 그들에게 사는 있는 우리의 청춘의 피가 있다.";
            // The stored value replaces {0} in the fixed prefix, so only a trailing file or path
            // part needs to be kept on the item.
            A.EditSettings = new TextEditSettings()
            {
                DisplayFormat = "http://media-host.example/media/images/{0}",
            };
            // Read-only, so this row only displays the formatted link.
            A.IsReadOnly = true;
            PropertyElement.PropertyDefinitions.Add(A);

            A = new PropertyDefinition();
            A.Path = "Proj_URL";
            A.Header = "Proj_URL";
            A.Description = "인생에 방황하였으며 이상의 용기가 거선의 피내는 인류의 있는 봄바람이다.";
            // Same read-only link format as URL, applied to Proj_URL.
            A.EditSettings = new TextEditSettings()
            {
                DisplayFormat = "http://media-host.example/media/images/{0}",
            };
            A.IsReadOnly = true;
            PropertyElement.PropertyDefinitions.Add(A);

            // A negative result means no item matches gifIndex; the rows are still built, but
            // SelectedObject stays null from the start of this method, so the panel shows no values.
            var j = FindGifIndex(gifIndex);
            // Zero or more means a valid position in GifList.
            if (j >= 0)
            {
                // Each row's Path is resolved against this item, so the properties named above
                // must exist on the GifList element type.
                PropertyElement.SelectedObject = GifList[j];
                // This must equal the Path of the first row, or the focus lands on no row.
                PropertyElement.SelectedPropertyPath = "GifName";
            }

        }
    }
}
