/*
 * Rebuilds the shared DevExpress property grid, PropertyElement, so that it edits one picture
 * gallery module. It first detaches any selected object and clears the old definitions. It then
 * adds eight rows in a fixed order: a length-limited name, a background changed only through a
 * button handler, a picture chosen from PictureList, four script choices from ButtonList, and
 * masked X and Y spin editors. Paths, headers, descriptions, member names and the mask are all
 * fetched by numeric index from Localization.LicenseManager2.DecryptStringAt. The module returned
 * by FindPictureGalleryModuleIndex is bound only after every definition is in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Reflection;
using System.Xml.Linq;
using System.Linq.Expressions;

using DevExpress.Xpf.PropertyGrid;

using taldeLin.DataClass;

namespace taldeLin
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The attribute stops the JIT from inlining this method into its callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPictureGalleryModuleProperties(Int32 e)
        {
            // Detaching the object first means the grid holds nothing while its definitions are
            // cleared and rebuilt; if no module is found at the end, the grid stays detached.
            PropertyElement.SelectedObject = null;

            // One local serves every row, and each region assigns it a new PropertyDefinition
            // before filling it in.
            PropertyDefinition propertyDefinition = null;
            // Each call adds eight definitions, so without this Clear they would pile up on top of
            // whatever an earlier call left in the grid.
            PropertyElement.PropertyDefinitions.Clear();

            #region Module Name

            propertyDefinition = new PropertyDefinition();
            // The path index 20940 is reused at the end as the selected property path, so this row
            // is the one focused when a module is bound.
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(20940);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(111066);
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(130166);
            DevExpress.Xpf.Editors.Settings.TextEditSettings moduleNameTextEditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
            // The name editor refuses null input and caps typed text at 64 characters, so a 65th
            // character cannot be entered.
            moduleNameTextEditSettings.AllowNullInput = false;
            moduleNameTextEditSettings.MaxLength = 64;
            propertyDefinition.EditSettings = moduleNameTextEditSettings;
            // Posting on each value change writes edits to the bound module as they happen instead
            // of when the editor loses focus; most rows below set the same flag.
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // Background
            #region Background

            propertyDefinition = new PropertyDefinition();
            // Background row: unlike the other rows, it does not set PostOnEditValueChanged, so it
            // keeps the grid's default posting behaviour.
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(130264);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(130292);
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(130322);
			DevExpress.Xpf.Editors.Settings.ButtonEditSettings backgroundImageButtonEditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            // Because the text cannot be typed, the value can change only through the default
            // button, which runs EditPictureGalleryClick.
            backgroundImageButtonEditSettings.IsTextEditable = false;
            backgroundImageButtonEditSettings.DefaultButtonClick += new RoutedEventHandler(EditPictureGalleryClick);
			propertyDefinition.EditSettings = backgroundImageButtonEditSettings;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6c. Picture in Image Button
            #region Picture in Image Button

            propertyDefinition = new PropertyDefinition();
            // The path and the combo's ValueMember share index 21094, so the property written and
            // the value member read from each PictureList item have the same name.
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(21094);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(68724);
			DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings comboBoxEditSettings_PictureInImageButton = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
            // The combo lists PictureList entries, shows their DisplayMember and posts their
            // ValueMember; with text editing off, only values from the list can be chosen.
            comboBoxEditSettings_PictureInImageButton.ItemsSource = PictureList;
            comboBoxEditSettings_PictureInImageButton.DisplayMember = Localization.LicenseManager2.DecryptStringAt(34624);
            comboBoxEditSettings_PictureInImageButton.ValueMember = Localization.LicenseManager2.DecryptStringAt(21094);
            comboBoxEditSettings_PictureInImageButton.IsTextEditable = false;
            propertyDefinition.EditSettings = comboBoxEditSettings_PictureInImageButton;
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(130390);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6d. Button Script Combo Box
            #region Button Script Combo Box

            propertyDefinition = new PropertyDefinition();
            // This row and the three script rows after it are built the same way from ButtonList
            // and differ only in their path, header and description indices.
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(21116);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(82408);
			DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings comboBoxEditSettings_ButtonScriptCombo = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
            comboBoxEditSettings_ButtonScriptCombo.ItemsSource = ButtonList;
            // Indices 906 for the display member and 886 for the value member are shared by all
            // four script combos.
            comboBoxEditSettings_ButtonScriptCombo.DisplayMember = Localization.LicenseManager2.DecryptStringAt(906);
            comboBoxEditSettings_ButtonScriptCombo.ValueMember = Localization.LicenseManager2.DecryptStringAt(886);
            comboBoxEditSettings_ButtonScriptCombo.IsTextEditable = false;

            // An extra button with the Redo glyph sits beside the drop-down and is wired to
            // ResetEditValue.
            DevExpress.Xpf.Editors.ButtonInfo buttonInfo = new DevExpress.Xpf.Editors.ButtonInfo();
            buttonInfo.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Redo;
            buttonInfo.Click += new RoutedEventHandler(ResetEditValue);
            comboBoxEditSettings_ButtonScriptCombo.Buttons.Add(buttonInfo);

            propertyDefinition.EditSettings = comboBoxEditSettings_ButtonScriptCombo;
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(130540);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6e. Mouse Left Click Script Combo Box
            #region Mouse Left Click Script Combo Box

            propertyDefinition = new PropertyDefinition();
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(21174);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(82436);
			// A new settings object and a new ButtonInfo are made for this row; only the variables
			// are reused, not the previous row's instances.
			comboBoxEditSettings_ButtonScriptCombo = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
            comboBoxEditSettings_ButtonScriptCombo.ItemsSource = ButtonList;
            comboBoxEditSettings_ButtonScriptCombo.DisplayMember = Localization.LicenseManager2.DecryptStringAt(906);
            comboBoxEditSettings_ButtonScriptCombo.ValueMember = Localization.LicenseManager2.DecryptStringAt(886);
            comboBoxEditSettings_ButtonScriptCombo.IsTextEditable = false;

            buttonInfo = new DevExpress.Xpf.Editors.ButtonInfo();
            buttonInfo.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Redo;
            buttonInfo.Click += new RoutedEventHandler(ResetEditValue);
            comboBoxEditSettings_ButtonScriptCombo.Buttons.Add(buttonInfo);

            propertyDefinition.EditSettings = comboBoxEditSettings_ButtonScriptCombo;
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(130714);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6f. Mouse Left Hold Script Combo Box
            #region Mouse Left Hold Script Combo Box

            propertyDefinition = new PropertyDefinition();
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(21146);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(82470);
			// Same construction as the two script rows above, with this row's own path, header and
			// description.
			comboBoxEditSettings_ButtonScriptCombo = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
            comboBoxEditSettings_ButtonScriptCombo.ItemsSource = ButtonList;
            comboBoxEditSettings_ButtonScriptCombo.DisplayMember = Localization.LicenseManager2.DecryptStringAt(906);
            comboBoxEditSettings_ButtonScriptCombo.ValueMember = Localization.LicenseManager2.DecryptStringAt(886);
            comboBoxEditSettings_ButtonScriptCombo.IsTextEditable = false;

            buttonInfo = new DevExpress.Xpf.Editors.ButtonInfo();
            buttonInfo.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Redo;
            buttonInfo.Click += new RoutedEventHandler(ResetEditValue);
            comboBoxEditSettings_ButtonScriptCombo.Buttons.Add(buttonInfo);

            propertyDefinition.EditSettings = comboBoxEditSettings_ButtonScriptCombo;
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(130894);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6g. Mouse Left Release Script Combo Box
            #region Mouse Left Release Script Combo Box

            propertyDefinition = new PropertyDefinition();
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(21210);
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(82496);
			// Fourth script row, again built with fresh settings and a fresh Redo button.
			comboBoxEditSettings_ButtonScriptCombo = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
            comboBoxEditSettings_ButtonScriptCombo.ItemsSource = ButtonList;
            comboBoxEditSettings_ButtonScriptCombo.DisplayMember = Localization.LicenseManager2.DecryptStringAt(906);
            comboBoxEditSettings_ButtonScriptCombo.ValueMember = Localization.LicenseManager2.DecryptStringAt(886);
            comboBoxEditSettings_ButtonScriptCombo.IsTextEditable = false;

            buttonInfo = new DevExpress.Xpf.Editors.ButtonInfo();
            buttonInfo.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Redo;
            buttonInfo.Click += new RoutedEventHandler(ResetEditValue);
            comboBoxEditSettings_ButtonScriptCombo.Buttons.Add(buttonInfo);

            propertyDefinition.EditSettings = comboBoxEditSettings_ButtonScriptCombo;
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(131066);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6h. X Position
            #region X Position

            propertyDefinition = new PropertyDefinition();
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(20992);
			// The X spin editor limits input to five characters, so 12345 fits but a sixth digit
			// is refused.
			DevExpress.Xpf.Editors.Settings.SpinEditSettings spinEditSettingsXPosition = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            spinEditSettingsXPosition.MaxLength = 5;
            // Mask index 109798 is shared with the Y editor, and MaskUseAsDisplayFormat makes the
            // shown value use that same mask.
            spinEditSettingsXPosition.Mask = Localization.LicenseManager2.DecryptStringAt(109798);
            spinEditSettingsXPosition.MaskUseAsDisplayFormat = true;

            propertyDefinition.EditSettings = spinEditSettingsXPosition;
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(110002);
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(131238);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // 6i. Y Position
            #region Y Position

            propertyDefinition = new PropertyDefinition();
            propertyDefinition.Path = Localization.LicenseManager2.DecryptStringAt(21044);
			// The Y editor mirrors the X editor, with the same five-character limit and shared
			// mask, and differs only in path, header and description.
			DevExpress.Xpf.Editors.Settings.SpinEditSettings spinEditSettingsYPosition = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            spinEditSettingsYPosition.MaxLength = 5;
            spinEditSettingsYPosition.Mask = Localization.LicenseManager2.DecryptStringAt(109798);
            spinEditSettingsYPosition.MaskUseAsDisplayFormat = true;

            propertyDefinition.EditSettings = spinEditSettingsYPosition;
            propertyDefinition.Header = Localization.LicenseManager2.DecryptStringAt(110128);
            propertyDefinition.Description = Localization.LicenseManager2.DecryptStringAt(131392);
            propertyDefinition.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propertyDefinition);

            #endregion

            // The lookup turns e into a position in PictureGalleryModuleList; a negative result
            // means no match, so the object is left null and the grid shows the rows without
            // values.
            Int32 so = FindPictureGalleryModuleIndex(e);
            if (so >= 0)
			{
                // The grid reads and writes each definition's Path on this list entry, which is
                // why every path must name a member of the module type.
                PropertyElement.SelectedObject = PictureGalleryModuleList[so];
                PropertyElement.SelectedPropertyPath = Localization.LicenseManager2.DecryptStringAt(20940); // Module Name - This is the default property selected in the Property Grid.
            }
		}
    }
}
