/*
 * Rebuilds the property grid so it edits one picture entry: old definitions are dropped, and one
 * definition per editable or read-only field is added, each with its own DevExpress editor
 * settings, ranges and masks. Two button editors forward their clicks to the window's browse and
 * border/shadow handlers, and two spinners take their read-only state from the cbTransparent check
 * box. After the grid is rebuilt, the picture found for the given id (if any) becomes the selected
 * object, with the name row focused.
 */
using System;
using System.ComponentModel;
using System.Data.SQLite;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Binding = System.Windows.Data.Binding;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowPictureProperties(int e)
        {
            // Limits as evaluated: PictureHeight is 100, PictureWidth 360, positions reach at most
            // 3840, and the display-time spinner spans -180 to 180.
            int PictureHeight = 99 + 1;
            int PictureWidth = 359 + 1;
            int MinimalDisplayTime = 1;
            int MaximalPosXY = 3840;
            int LowerBound = -180;
            int UpperBound = 180;
            int MaximalDisplayTime = 5000;

            // The selection is cleared before the definitions are replaced; if no picture matches
            // below, the grid is left with nothing selected.
            PropertyElement.SelectedObject = null;
            DevExpress.Xpf.PropertyGrid.PropertyDefinition pd = null;

            // Clearing first keeps repeated calls from stacking a second copy of every row onto
            // the grid.
            PropertyElement.PropertyDefinitions.Clear();
            // MaxLength 128 caps the name's length, and AllowNullInput false refuses an empty
            // value.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = "PictureName", Header = "表示名称", Description = "表示名称を入力してください。", EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings
                {
                    AllowNullInput = false, MaxLength = 128
                }, PostOnEditValueChanged = true
            };
            // PostOnEditValueChanged, set on every definition except the two read-only ones,
            // pushes each change to the bound object as the value changes rather than when the
            // editor loses focus.
            PropertyElement.PropertyDefinitions.Add(pd);
            // The text box is not editable, so the button is the editor's only way to change the
            // image; a fresh settings object per call means the click handler never attaches twice
            // to the same editor.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.SelectedImagePath, Header = "表示画像", Description = "表示画像を選択してください。", EditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings
                {
                    IsTextEditable = false
                }, PostOnEditValueChanged = true
            };
            ((DevExpress.Xpf.Editors.Settings.ButtonEditSettings) pd.EditSettings).DefaultButtonClick +=
                OnBrowsePictureClick;
            PropertyElement.PropertyDefinitions.Add(pd);
            // The empty initializer keeps the popup color editor's defaults.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.SelectedColorPath, Header = "表示色", Description = "表示色を指定します。", EditSettings = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings
                {
                }, PostOnEditValueChanged = true
            };
            PropertyElement.PropertyDefinitions.Add(pd);
            // The vertical offset spinner accepts 0 through 100 pixels.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.OffsetYPath, EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
                {
                    MinValue = 0, MaxValue = PictureHeight
                }
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "f0";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            // The cast to TextEditSettings works because SpinEditSettings inherits from it; the
            // "f0" mask shows whole numbers with no decimals, also when not editing.
            pd.Header = "高さ調整(Top)";
            pd.Description = "Y軸方向に表示位置を調整（配置位置にかかるピクセル数）";
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // The horizontal offset accepts 0 through 360 pixels, with the same whole-number mask.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition {Path = Core.OffsetXPath};
            pd.EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
            {
                MinValue = 0, MaxValue = PictureWidth
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "f0";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            pd.Header = "幅調整(Left)";
            pd.Description = "X軸方向に表示位置を調整（配置位置にかかるピクセル数）";
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // Like the image row, this row shows a string and is changed only through its button,
            // whose click opens the border and shadow handling.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = "BorderShadowEnabledString", Header = "枠線・影", Description = "枠線と影を設定します。", EditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings
                {
                    IsTextEditable = false
                }, PostOnEditValueChanged = true
            };
            ((DevExpress.Xpf.Editors.Settings.ButtonEditSettings) pd.EditSettings).DefaultButtonClick +=
                PictureBorderShadowClick;
            PropertyElement.PropertyDefinitions.Add(pd);

            // The scale spinners take at most 5 typed characters, and the "R" mask shows the value
            // in round-trip form, so the stored number is not shortened on display.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.ScaleXPath, Header = "表示調整倍率(X)",
                EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
                {
                    MaxLength = 5
                }, Description = "画像表示の際、横の倍率調整を総合的に行います。", PostOnEditValueChanged = true
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "R";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.ScaleYPath,
                EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
                {
                    MaxLength = 5
                }, Header = "表示調整倍率(Y)", Description = "画像表示の際、縦の倍率調整を総合的に行います。",
                PostOnEditValueChanged = true
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "R";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // Position X and Y accept 1 through 3840 pixels and use the "d" integer mask, so 12.7
            // cannot be typed.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.PositionXPath,
                EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings {
                    MinValue = MinimalDisplayTime, MaxValue = MaximalPosXY
                }
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "d";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            pd.Header = "横座標";
            pd.Description = "画像表示位置となる横座標を指定します(単位:ピクセル)。";
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.PositionYPath,
                EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings {
                    MinValue = MinimalDisplayTime, MaxValue = MaximalPosXY
                }
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "d";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            pd.Header = "縦座標";
            pd.Description = "画像表示位置となる縦座標を指定します(単位:ピクセル)。";
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // The display time uses Increment 1, so each spin step changes it by exactly one unit.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            pd.Path = Core.DisplayTimePath;
            pd.EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
            {
                MinValue = LowerBound, MaxValue = UpperBound, Increment = 1
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "d";
            // Here the display format is set directly to "d" instead of reusing the mask as the
            // display format.
            pd.EditSettings.DisplayFormat = "d";
            pd.Header = Core.DisplayTimePath;
            pd.Description = "静止画を表示する時間を指定します(単位:1/1000秒)。";
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // Without EditSettings, the grid picks the editor from the bound property's type.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = "EnlargeEnabled", Header = "常時表示", Description = "常時表示にする。",
                PostOnEditValueChanged = true
            };
            PropertyElement.PropertyDefinitions.Add(pd);
            // The effect id spinner accepts 1 through 100 in whole steps.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.UpperEffectIDPath, EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
                {
                    MinValue = MinimalDisplayTime, MaxValue = PictureHeight, Increment = 1
                }, Header = "表示完了後のエフェクトID",
                Description = "表示完了後に次のIDのエフェクトを発動させます（現在使われていません）。",
                PostOnEditValueChanged = true
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "f0";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            // The row's read-only flag follows the IsChecked value of the element named
            // cbTransparent, passed through InverseBooleanConverter, so toggling the check box
            // changes whether the row can be edited without rebuilding the grid.
            var bind = new Binding();
            bind.Path = new PropertyPath("IsChecked");
            bind.ElementName = "cbTransparent";
            bind.Converter = new InverseBooleanConverter();
            pd.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, bind);

            PropertyElement.PropertyDefinitions.Add(pd);
            // The resize wait spinner accepts 1 through 5000 and allows 4 typed characters, so the
            // largest value that can be typed is 9999, which the 5000 limit then cuts back.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.ResizeTimePath,
                EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings
                {
                    MinValue = MinimalDisplayTime, MaxValue = MaximalDisplayTime, Increment = 1, MaxLength = 4
                }, Header = "倍率調整完了待機時間①【1/1000秒】",
                Description = "倍率調整完了までに待機する時間を指定します(単位:1/1000秒)。"
            };
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).Mask = "d";
            ((DevExpress.Xpf.Editors.Settings.TextEditSettings) pd.EditSettings).MaskUseAsDisplayFormat = true;
            // The second read-only binding is a new Binding instance wired the same way as the
            // first, with its own converter.
            bind = new Binding();
            bind.Path = new PropertyPath("IsChecked");
            bind.ElementName = "cbTransparent";
            bind.Converter = new InverseBooleanConverter();
            pd.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, bind);
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // IsReadOnly shows the bound value without allowing edits, and the DisplayFormat
            // replaces how the value is shown.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = "OriginalWidth", Header = "メモ(非表示データ)", Description = "製作者へのメモを記述できます。エフェクトには保存されません。",
                EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings()
                {
                    DisplayFormat = "The Memo"
                }, IsReadOnly = true
            };

            PropertyElement.PropertyDefinitions.Add(pd);
            // The creation time is shown in the same read-only way.
            pd = new DevExpress.Xpf.PropertyGrid.PropertyDefinition
            {
                Path = Core.CreationTimePath, Header = "生成時間", Description = "このデータが生成された日時です。",
                EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings()
                {
                    DisplayFormat = "The Memo"
                }, IsReadOnly = true
            };

            PropertyElement.PropertyDefinitions.Add(pd);

            // FindPictureIndex maps the given id to a position in PictureList; a negative result
            // means no match, and then no object is selected.
            int n = FindPictureIndex(e);
            if (n >= 0)
            {
                // The object is assigned only after all definitions exist, so the grid shows it
                // with the new rows, and SelectedPropertyPath then puts the focus on the name row.
                PropertyElement.SelectedObject = PictureList[n];
                PropertyElement.SelectedPropertyPath = "PictureName";
            }
        }
    }
}
