/*
 * Rebuilds the property grid so it edits one video gallery module. It clears the grid, adds one
 * definition per editable member with its own editor settings, and only then binds the module
 * found by index. Each Path string must match a property on the items of VideoGalleryModuleList,
 * because rows bind by path. The video and button drop-downs read the VideoList and ButtonList
 * fields. Their buttons call EditVideoGalleryClick and ResetEditValue, which are defined elsewhere
 * in the window class.
 */
using System.Windows;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace taldeLin
{
    public partial class MainWindow: Window
    {
        /// <summary>
        /// The index is not used to read the list directly. It goes through
        /// FindVideoGalleryModuleIndex, and the list is read only at the position that returns.
        /// </summary>
        private void ShowVideoGalleryModuleProperties(int index)
        {
            // The old selection is dropped before the rows change, so the previous object is never
            // shown against the new rows. If no module is found later, it stays null and the grid
            // shows rows with no values.
            PropertyElement.SelectedObject = null;
            // Clearing first means repeated calls replace the rows instead of adding a second set.
            PropertyElement.PropertyDefinitions.Clear();
            // One variable is reused for every row, so each block must assign a new
            // PropertyDefinition before setting its Path. Otherwise it would change the row
            // already added.
            PropertyDefinition property;
            property = new PropertyDefinition();
            property.Path = "VideoGalleryModuleName";
            property.Header = "ID";
            property.Description = "Note : PellaTro default video id = @myvideo ; InnoDSの計画を教えて下さい。";
            TextEditSettings TextEditConfig = new TextEditSettings();
            // A null name is rejected, and the name is limited to 64 characters.
            TextEditConfig.AllowNullInput = false;
            TextEditConfig.MaxLength = 64;
            property.EditSettings = TextEditConfig;
            // Each change is written to the bound module as the value changes, not when the editor
            // commits.
            property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            property = new PropertyDefinition();
            property.Path = "GalleryFiles";
            property.Header = "背景ビデオ";
            property.Description = "ボタン一覧画面で移動しているっぱなビデオファイルの場合は、デフォルトビデオにして下さい。";
            // The text can't be typed, so the default button is the only way to change
            // GalleryFiles. It runs EditVideoGalleryClick. This row does not set
            // PostOnEditValueChanged.
            ButtonEditSettings backgroundVideoSettings = new ButtonEditSettings();
            backgroundVideoSettings.IsTextEditable = false;
            backgroundVideoSettings.DefaultButtonClick += new RoutedEventHandler(EditVideoGalleryClick);
            property.EditSettings = backgroundVideoSettings;
            PropertyElement.PropertyDefinitions.Add(property);
            property = new PropertyDefinition();
            property.Path = "VideoID";
            property.Header = "ビデオファイル";
            ComboBoxEditSettings backgroundVideoComboBoxSettings = new ComboBoxEditSettings();
            // The value stored is the item's VideoID, while VideoName is what the user sees. Both
            // member names must match the properties of the items in VideoList.
            backgroundVideoComboBoxSettings.ItemsSource = VideoList;
            backgroundVideoComboBoxSettings.DisplayMember = "VideoName";
            backgroundVideoComboBoxSettings.ValueMember = "VideoID";
            // Blocking typed text limits the value to entries in VideoList.
            backgroundVideoComboBoxSettings.IsTextEditable = false;
            property.EditSettings = backgroundVideoComboBoxSettings;
            property.Description = "ビデオ一覧で登録したビデオファイルを設定して下さい。";
            property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            property = new PropertyDefinition();
            property.Path = "FirstButtonID";
            property.Header = "メインボタン";
            // A new settings object is made for each button row, so the rows share only
            // ButtonList, not their buttons or state.
            backgroundVideoComboBoxSettings = new ComboBoxEditSettings();
            backgroundVideoComboBoxSettings.ItemsSource = ButtonList;
            backgroundVideoComboBoxSettings.DisplayMember = "ButtonName";
            backgroundVideoComboBoxSettings.ValueMember = "ButtonID";
            backgroundVideoComboBoxSettings.IsTextEditable = false;
            // Typing is disabled, so this cancel-glyph button is the way to empty the choice. Its
            // click runs ResetEditValue. The same setup is repeated for each of the four button
            // rows.
            ButtonInfo Eject = new ButtonInfo();
            Eject.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
            Eject.Click += new RoutedEventHandler(ResetEditValue);
            backgroundVideoComboBoxSettings.Buttons.Add(Eject);
            property.EditSettings = backgroundVideoComboBoxSettings;
            property.Description = "ボタン一覧で登録したボタンを設定して下さい。"; ;
            property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            // The same pattern as the main button row, bound to PreviousButtonID.
            property = new PropertyDefinition();
            property.Path = "PreviousButtonID";
            property.Header = "次右ボタン";
            backgroundVideoComboBoxSettings = new ComboBoxEditSettings();
            backgroundVideoComboBoxSettings.ItemsSource = ButtonList;
            backgroundVideoComboBoxSettings.DisplayMember = "ButtonName";
            backgroundVideoComboBoxSettings.ValueMember = "ButtonID";
            backgroundVideoComboBoxSettings.IsTextEditable = false;
            Eject = new ButtonInfo();
            Eject.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
            Eject.Click += new RoutedEventHandler(ResetEditValue);
            backgroundVideoComboBoxSettings.Buttons.Add(Eject);
            property.EditSettings = backgroundVideoComboBoxSettings;
            property.Description = "ボタン一覧で登録したボタンを設定して下さい。";
            property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            // The same pattern again, bound to NextButtonID.
            property = new PropertyDefinition();
            property.Path = "NextButtonID";
            property.Header = "次左ボタン";
            backgroundVideoComboBoxSettings = new ComboBoxEditSettings();
            backgroundVideoComboBoxSettings.ItemsSource = ButtonList;
            backgroundVideoComboBoxSettings.DisplayMember = "ButtonName";
            backgroundVideoComboBoxSettings.ValueMember = "ButtonID";
            backgroundVideoComboBoxSettings.IsTextEditable = false;
             Eject = new ButtonInfo();
            Eject.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
            Eject.Click += new RoutedEventHandler(ResetEditValue);
            backgroundVideoComboBoxSettings.Buttons.Add(Eject);
            property.EditSettings = backgroundVideoComboBoxSettings;
            property.Description = "ボタン一覧で登録したボタンを設定して下さい。"; property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            // The same pattern again, bound to LastButtonID.
            property = new PropertyDefinition();
            property.Path = "LastButtonID";
            property.Header = "次戻るボタン";
            backgroundVideoComboBoxSettings = new ComboBoxEditSettings();
            backgroundVideoComboBoxSettings.ItemsSource = ButtonList;
            backgroundVideoComboBoxSettings.DisplayMember = "ButtonName";
            backgroundVideoComboBoxSettings.ValueMember = "ButtonID";
            backgroundVideoComboBoxSettings.IsTextEditable = false;
            Eject = new ButtonInfo();
            Eject.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Cancel;
            Eject.Click += new RoutedEventHandler(ResetEditValue);
            backgroundVideoComboBoxSettings.Buttons.Add(Eject);
            property.EditSettings = backgroundVideoComboBoxSettings;
            property.Description = "ボタン一覧で登録したボタンを設定して下さい。"; property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            property = new PropertyDefinition();
            property.Path = "VideoGalleryModuleLeft";
            // A spin editor holds the X coordinate. MaxLength 5 caps the typed characters, so
            // "-1234" uses all five.
            SpinEditSettings backgroundVideoSpinSettings = new SpinEditSettings();
            backgroundVideoSpinSettings.MaxLength = 5;
            backgroundVideoSpinSettings.Mask = "[-]###0";
            // The mask also formats the value when the editor is not being edited.
            backgroundVideoSpinSettings.MaskUseAsDisplayFormat = true;
            property.EditSettings = backgroundVideoSpinSettings;
            property.Header = "X位置";
            property.Description = "ビデオを表示する位置です。\r-を指定すると左にビデオが配置されます。";
            property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            property = new PropertyDefinition();
            property.Path = "VideoGalleryModuleTop";
            // Y gets its own SpinEditSettings with the same limits as X, rather than sharing X's
            // instance.
            backgroundVideoSpinSettings = new SpinEditSettings();
            backgroundVideoSpinSettings.MaxLength = 5;
            backgroundVideoSpinSettings.Mask = "[-]###0";
            backgroundVideoSpinSettings.MaskUseAsDisplayFormat = true;
            property.EditSettings = backgroundVideoSpinSettings;
            property.Header = "Y位置";
            property.Description = "ビデオを表示する位置です。"; property.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(property);
            // A negative result means no module matched. The grid then keeps its new rows but has
            // no object to edit.
            int processingIndex = FindVideoGalleryModuleIndex(index);
            if (processingIndex >= 0)
            {
                // Binding happens only after every definition exists, so each row resolves its
                // Path against this module.
                PropertyElement.SelectedObject = VideoGalleryModuleList[processingIndex];
                // Focus starts on the name row, which is the first definition added above.
                PropertyElement.SelectedPropertyPath = "VideoGalleryModuleName";
            }
        }
    }
}
