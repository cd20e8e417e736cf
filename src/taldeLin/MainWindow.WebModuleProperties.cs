/*
 * Rebuilds the property grid so it edits one web module. Every call clears the grid and then adds
 * rows in a fixed order: the name, the web page, eight controller-button actions, and the X and Y
 * coordinates. Only after that does it bind the grid to the module found through
 * FindWebModuleIndex. The page and button rows are drop-downs over the shared WebList and
 * ButtonList collections, so the choices on offer depend on what those lists hold when the grid is
 * built. Each button drop-down carries its own plus-glyph button whose clicks go to
 * ResetEditValue, and every row posts edits to the bound module as the value changes.
 */
using System.ComponentModel;
using System.Data.OleDb;
using System.IO;
using System.Windows;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.PropertyGrid;
using Microsoft.Win32;
using System.Security.Cryptography;

namespace taldeLin
{
    public partial class MainWindow
    {
        /// <summary>
        /// Index_ is handed to FindWebModuleIndex and is not used as a position in WebModuleList
        /// directly. The method returns nothing and only changes PropertyElement. Calling it again
        /// for another module throws away every definition built here and repeats the whole build,
        /// so the row order on screen is the order of the Add calls below.
        /// </summary>
        void ShowWebModuleProperties(int Index_)
        {
            // Unbinding first keeps the grid from holding an object while its definitions are
            // cleared and rebuilt. If the lookup at the end fails, the grid also stays empty
            // rather than still showing the module that was selected before.
            PropertyElement.SelectedObject = null;
            PropertyDefinition Property_Caption = null;
            // Each call appends a fresh set of definitions, so without this clear a second call
            // would show every row twice.
            PropertyElement.PropertyDefinitions.Clear();

            // Property_Caption is reused for every row. Each block creates a new definition,
            // configures it and adds it before the variable is overwritten, so no earlier row is
            // changed by a later block.
            Property_Caption = new PropertyDefinition() { Path = "WebModuleName", Header = "名称", Description = "name入力して下さい" };
            // The editor refuses a null value and stops typed input at 64 characters.
            Property_Caption.EditSettings = new TextEditSettings()
            {
                AllowNullInput = false,
                MaxLength = 64
            };
            // With PostOnEditValueChanged set, each change is written to the bound WebModuleName
            // as it happens rather than when the row loses focus. Every row below sets it the same
            // way.
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            Property_Caption = new PropertyDefinition() { Path = "WebID", Header = "ウェブページ" };
            // The list is not editable, so a page can only be picked from WebList. The stored
            // value is the entry's WebID, not its WebName.
            Property_Caption.EditSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = WebList,
                DisplayMember = "WebName",
                ValueMember = "WebID",
                IsTextEditable = false
            };
            Property_Caption.Description = @"ウェブページを開きます";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // Each button row stores the entry's ButtonID, while the drop-down shows its
            // ButtonName. The seven WebModuleData button slots take the first seven rows in their
            // declared order; the eighth row (R2) has no slot.
            Property_Caption = new PropertyDefinition() { Path = "HomeButtonID", Header = "L_UP[R2]" };
            // Every button row builds its own ComboBoxEditSettings and its own ButtonInfo, so no
            // settings object or glyph button is shared between rows.
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata4 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            // The plus-glyph button is an extra editor button shown beside the drop-down arrow.
            // What a click does is left entirely to ResetEditValue.
            DevExpress.Xpf.Editors.ButtonInfo buttonInfo4 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            // All eight glyph buttons subscribe this same handler. Nothing set up here tells it
            // which row was clicked beyond what the click event itself carries.
            buttonInfo4.Click += this.ResetEditValue;
            Sendata4.Buttons.Add(buttonInfo4);

            Property_Caption.EditSettings = Sendata4;
            Property_Caption.Description = @"アップボタンを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // The header is only the label; the Path decides which module property receives the
            // pick. For example, choosing a button in this row writes that entry's ButtonID into
            // GoBackButtonID.
            Property_Caption = new PropertyDefinition() { Path = "GoBackButtonID", Header = "L_DOWN[L2]" };
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata3 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo.Click += this.ResetEditValue;
            Sendata3.Buttons.Add(buttonInfo);

            Property_Caption.EditSettings = Sendata3;
            Property_Caption.Description = @"ダウンボタンを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // This row follows the pattern of the two above but is bound to GoForwardButtonID, so
            // its pick is stored separately from the up and down rows.
            Property_Caption = new PropertyDefinition() { Path = "GoForwardButtonID", Header = "R_UP[L1]" };
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata2 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo2 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo2.Click += this.ResetEditValue;
            Sendata2.Buttons.Add(buttonInfo2);

            Property_Caption.EditSettings = Sendata2;
            Property_Caption.Description = @"右アップを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // This is the fourth and last row that uses the bracketed header form.
            Property_Caption = new PropertyDefinition() { Path = "RefreshButtonID", Header = "R_DOWN[R1]" };
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata1 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo1 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo1.Click += this.ResetEditValue;
            Sendata1.Buttons.Add(buttonInfo1);

            Property_Caption.EditSettings = Sendata1;
            Property_Caption.Description = @"右ダウンを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // The L1, L2, R1 and R2 rows use the same ButtonList source and settings as the four
            // rows above. Only the path, header and description change; the R2 row names no
            // WebModuleData property and keeps its old member names.
            Property_Caption = new PropertyDefinition() { Path = "ScrollUpButtonID", Header = "L1" };
            // From here on the headers are bare control names, and each description repeats that
            // name in brackets, so the header and the description point to the same control.
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata12 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo5 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo5.Click += this.ResetEditValue;
            Sendata12.Buttons.Add(buttonInfo5);

            Property_Caption.EditSettings = Sendata12;
            Property_Caption.Description = @"[L1]Lボタンを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            Property_Caption = new PropertyDefinition() { Path = "ScrollDownButtonID", Header = "L2" };
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata13 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo3 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo3.Click += this.ResetEditValue;
            Sendata13.Buttons.Add(buttonInfo3);

            Property_Caption.EditSettings = Sendata13;
            Property_Caption.Description = @"[L2]Lトリガーを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            Property_Caption = new PropertyDefinition() { Path = "KeyboardButtonID", Header = "R1" };
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata14 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "ButtonName",
                ValueMember = "ButtonID",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo6 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo6.Click += this.ResetEditValue;
            Sendata14.Buttons.Add(buttonInfo6);

            Property_Caption.EditSettings = Sendata14;
            Property_Caption.Description = @"[R1]Rボタンを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // This is the last of the eight button rows. The number of rows here does not depend
            // on how many entries ButtonList holds.
            Property_Caption = new PropertyDefinition() { Path = "R2", Header = "R2" };
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings Sendata = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings()
            {
                ItemsSource = ButtonList,
                DisplayMember = "Value",
                ValueMember = "Caption",
                IsTextEditable = false
            };

            DevExpress.Xpf.Editors.ButtonInfo buttonInfo7 = new DevExpress.Xpf.Editors.ButtonInfo
            {
                GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus
            };
            buttonInfo7.Click += this.ResetEditValue;
            Sendata.Buttons.Add(buttonInfo7);

            Property_Caption.EditSettings = Sendata;
            Property_Caption.Description = @"[R2]Rトリガーを押したとき実行される手続きへのポインタを設定します";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // The coordinate rows are the only numeric rows. Here the header is set after
            // construction rather than in the initializer, which has the same effect.
            Property_Caption = new PropertyDefinition() { Path = "WebModuleLeft" };
            // The mask "n" limits input to a number, and MaskUseAsDisplayFormat shows the value in
            // that same numeric format when the row is not being edited. MaxLength caps the typed
            // text at five characters.
            Property_Caption.EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings()
            {
                MaxLength = 5,
                Mask = "n",
                MaskUseAsDisplayFormat = true
            };
            Property_Caption.Header = "座標X";
            Property_Caption.Description = @"座標Xを設定";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // This row uses the same spin settings as the X row and differs only in its path and
            // labels.
            Property_Caption = new PropertyDefinition() { Path = "WebModuleTop" };
            Property_Caption.EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings()
            {
                MaxLength = 5,
                Mask = "n",
                MaskUseAsDisplayFormat = true
            };
            Property_Caption.Header = "座標Y";
            Property_Caption.Description = @"座標Yを設定";
            Property_Caption.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Property_Caption);

            // FindWebModuleIndex turns the identifier into a position in WebModuleList, and any
            // negative result counts as not found. For example, a result of 3 binds
            // WebModuleList[3], while -1 leaves SelectedObject null from the first step, so the
            // rows exist but show no values.
            int Seek = FindWebModuleIndex(Index_);
            if (Seek >= 0)
            {
                PropertyElement.SelectedObject = WebModuleList[Seek];
                // After binding, the grid's selection moves to the name row, which is the first
                // row added, each time a module is shown.
                PropertyElement.SelectedPropertyPath = "WebModuleName";
            }
        }
    }
}
