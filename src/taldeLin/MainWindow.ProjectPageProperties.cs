/*
 * Builds the property-grid rows for the main window's two editing modes: one set for the project
 * as a whole, and one for the current page. Each method clears PropertyElement's definitions, adds
 * one PropertyDefinition per editable member, and then points SelectedObject at the object to
 * edit. Each row's path, header and description are strings fetched by index from
 * LicenseManager2.DecryptStringAt. Some rows bind their read-only state, or their button's
 * visibility, to a named element, so whether they can be edited follows that element's value.
 * Button rows pass their value changes on to click handlers of this window.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using DevExpress.Xpf.Bars;
using CefSharp;
using CefSharp.Wpf;
using DevExpress.Xpf.Core;
using Localization;

namespace taldeLin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
		/// <summary>
		/// Replaces the grid's rows with the project-level set and selects projectData. Every call
		/// first clears PropertyElement.PropertyDefinitions, so calling it again rebuilds the same
		/// rows rather than adding more.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowProjectProperties()
		{
			// One local is reused for every row. Each block assigns a new instance before setting
			// it up, so no two rows share a definition object.
			DevExpress.Xpf.PropertyGrid.PropertyDefinition propertyDefinition = null;
			// Without this clear, rows left from a previous call or from ShowPageProperties would
			// stay alongside the new ones.
			this.PropertyElement.PropertyDefinitions.Clear();
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(109098);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(109126);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(109148));
			// With IsTextEditable false, the user can't type a value into this row. It can change
			// only through OnSelectProjectHomePageClick, raised by the editor's default button.
			// This row does not set PostOnEditValueChanged.
			DevExpress.Xpf.Editors.Settings.ButtonEditSettings buttonEditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
			buttonEditSettings.IsTextEditable = new bool?(false);
			buttonEditSettings.DefaultButtonClick += this.OnSelectProjectHomePageClick;
			propertyDefinition.EditSettings = buttonEditSettings;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73268);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(109202);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(109228));
			// With PostOnEditValueChanged set, the grid writes the edited value back to the
			// selected object as the value changes, not only when the editor loses focus.
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73292);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(109320);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(109358));
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73106);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(109630);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(109656));
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73006);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(109700);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(109714));
			// The value can't be spun below 1, and typed input is limited to five characters, so
			// the largest value that can be entered is 99999. The mask at index 109798 is also
			// used as the display format.
			DevExpress.Xpf.Editors.Settings.SpinEditSettings spinEditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
			spinEditSettings.MinValue = new decimal?(1);
			spinEditSettings.MaxLength = 5;
			spinEditSettings.Mask = LicenseManager2.DecryptStringAt(109798);
			spinEditSettings.MaskUseAsDisplayFormat = true;
			// IsReadOnly is bound without a converter to a path on the element named by index
			// 109866. The row is read-only while that value is true. The next three spin rows use
			// the same binding.
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(109812))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866))
			});
			propertyDefinition.EditSettings = spinEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73032);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(109900);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(109916));
			// A new SpinEditSettings is created rather than reusing the previous one, so each row
			// owns its own editor settings.
			spinEditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
			spinEditSettings.MinValue = new decimal?(1);
			spinEditSettings.MaxLength = 5;
			spinEditSettings.Mask = LicenseManager2.DecryptStringAt(109798);
			spinEditSettings.MaskUseAsDisplayFormat = true;
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(109812))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866))
			});
			propertyDefinition.EditSettings = spinEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73060);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110002);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110014));
			// Unlike the two spin rows above, this one sets no MinValue, so the spinner has no
			// lower bound of 1. It keeps the same five-character limit and mask.
			spinEditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
			spinEditSettings.MaxLength = 5;
			spinEditSettings.Mask = LicenseManager2.DecryptStringAt(109798);
			spinEditSettings.MaskUseAsDisplayFormat = true;
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(109812))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866))
			});
			propertyDefinition.EditSettings = spinEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73084);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110128);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110138));
			// Same settings as the previous row: no minimum, five characters, the shared mask.
			spinEditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
			spinEditSettings.MaxLength = 5;
			spinEditSettings.Mask = LicenseManager2.DecryptStringAt(109798);
			spinEditSettings.MaskUseAsDisplayFormat = true;
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(109812))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866))
			});
			propertyDefinition.EditSettings = spinEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73130);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110250);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110290));
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73158);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110356);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110386));
			// A DateTime mask type, so the mask at index 110438 is read as a date/time pattern and
			// also used for display.
			DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
			textEditSettings.MaskType = DevExpress.Xpf.Editors.MaskType.DateTime;
			textEditSettings.Mask = LicenseManager2.DecryptStringAt(110438);
			textEditSettings.MaskUseAsDisplayFormat = true;
			// This binding uses a different path from the spin rows and goes through
			// InverseBooleanConverter. The row is read-only while the bound value is false and
			// editable while it is true.
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(110458))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866)),
				Converter = new InverseBooleanConverter()
			});
			propertyDefinition.EditSettings = textEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73186);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110516);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110538));
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(110666);
			// The header index is the same as the previous row's, so both rows show the same
			// header text. Only their paths and descriptions differ.
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110516);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110694));
			// A fresh ButtonEditSettings with text editing off. The value is chosen through
			// OnSelectProjectIdlePageClick.
			buttonEditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
			buttonEditSettings.IsTextEditable = new bool?(false);
			buttonEditSettings.DefaultButtonClick += this.OnSelectProjectIdlePageClick;
			// Two bindings read the same path on the same element. AllowDefaultButton takes the
			// value directly, while IsReadOnly takes its inverse. True gives an editable row with
			// a visible button; false hides the button and makes the row read-only.
			buttonEditSettings.SetBinding(DevExpress.Xpf.Editors.Settings.ButtonEditSettings.AllowDefaultButtonProperty, new Binding(LicenseManager2.DecryptStringAt(110836))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866))
			});
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(110836))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866)),
				Converter = new InverseBooleanConverter()
			});
			propertyDefinition.EditSettings = buttonEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(73218);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(110898);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(110920));
			// A spin row with no minimum and the shared five-character mask. Its read-only state
			// follows the same inverted binding as the idle-page row above, so the two are enabled
			// together.
			spinEditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
			spinEditSettings.MaxLength = 5;
			spinEditSettings.Mask = LicenseManager2.DecryptStringAt(109798);
			spinEditSettings.MaskUseAsDisplayFormat = true;
			propertyDefinition.SetBinding(DevExpress.Xpf.PropertyGrid.PropertyDefinitionBase.IsReadOnlyProperty, new Binding(LicenseManager2.DecryptStringAt(110836))
			{
				ElementName = (LicenseManager2.DecryptStringAt(109866)),
				Converter = new InverseBooleanConverter()
			});
			propertyDefinition.EditSettings = spinEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			// SelectedObject is set only after every definition is added, so the grid builds its
			// rows from the full set against projectData.
			this.PropertyElement.SelectedObject = this.projectData;
			// Index 109098 is the path of the first row, the home-page selector, so that row is
			// focused when the grid opens.
			this.PropertyElement.SelectedPropertyPath = LicenseManager2.DecryptStringAt(109098);
		}

		/// <summary>
		/// Replaces the grid's rows with the page-level set and selects currentPage. The initdata
		/// argument is not read anywhere in the body.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowPageProperties(int initdata)
		{
			// Detaches the grid from whatever object it was showing before its definitions are
			// cleared and rebuilt. SelectedObject is set again at the end.
			this.PropertyElement.SelectedObject = null;
			DevExpress.Xpf.PropertyGrid.PropertyDefinition propertyDefinition = null;
			this.PropertyElement.PropertyDefinitions.Clear();
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(71630);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(111066);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(111078));
			// AllowNullInput false stops the editor from committing a null value for this row.
			// MaxLength caps typed input at 128 characters.
			DevExpress.Xpf.Editors.Settings.TextEditSettings textEditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
			textEditSettings.AllowNullInput = false;
			textEditSettings.MaxLength = 128;
			propertyDefinition.EditSettings = textEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(111116);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(111148);
			// The combo box lists items taken from a window resource looked up by key.
			// FindResource throws if no resource with that key can be found, so the whole rebuild
			// depends on that resource being defined. Typing is disabled, so only listed items can
			// be chosen.
			DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings comboBoxEditSettings = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
			comboBoxEditSettings.ItemsSource = FindResource(LicenseManager2.DecryptStringAt(111182));
			comboBoxEditSettings.IsTextEditable = new bool?(false);
			propertyDefinition.EditSettings = comboBoxEditSettings;
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(111218));
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(1018);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(75538);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(111332));
			// A popup color picker. The two rows after it each create their own
			// PopupColorEditSettings in the same way.
			DevExpress.Xpf.Editors.Settings.PopupColorEditSettings popupColorEditSettings = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
			propertyDefinition.EditSettings = popupColorEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(1040);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(111470);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(111506));
			popupColorEditSettings = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
			propertyDefinition.EditSettings = popupColorEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(1072);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(111658);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(111694));
			popupColorEditSettings = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
			propertyDefinition.EditSettings = popupColorEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			propertyDefinition = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
			propertyDefinition.Path = LicenseManager2.DecryptStringAt(1104);
			propertyDefinition.Header = LicenseManager2.DecryptStringAt(111844);
			propertyDefinition.Description = (LicenseManager2.DecryptStringAt(111872));
			// Picture row: the text can't be typed, the default button runs OnBrowsePictureClick,
			// and an extra button with a minus glyph runs ClearSelectedPicture.
			DevExpress.Xpf.Editors.Settings.ButtonEditSettings buttonEditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
			buttonEditSettings.IsTextEditable = new bool?(false);
			DevExpress.Xpf.Editors.ButtonInfo clearButton = new DevExpress.Xpf.Editors.ButtonInfo();
			clearButton.GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Minus;
			clearButton.Click += this.ClearSelectedPicture;
			// The clear button is added to Buttons alongside the default button, so the row shows
			// both.
			buttonEditSettings.Buttons.Add(clearButton);
			buttonEditSettings.DefaultButtonClick += this.OnBrowsePictureClick;
			propertyDefinition.EditSettings = buttonEditSettings;
			propertyDefinition.PostOnEditValueChanged = true;
			this.PropertyElement.PropertyDefinitions.Add(propertyDefinition);
			// Attaches currentPage only after all rows exist.
			this.PropertyElement.SelectedObject = this.currentPage;
			// Focuses the row at path index 71630, the same path as the first definition above.
			this.PropertyElement.SelectedPropertyPath = LicenseManager2.DecryptStringAt(71630);
		}
	}
}
