/*
 * Rebuilds the property grid for one flash item identified by e. It unbinds the grid, replaces all
 * of its property definitions with a fixed set of seventeen editors, and then binds the matching
 * entry of FlashList if one is found. Every path, header, description and mask text is fetched at
 * run time from LicenseManager2.DecryptStringAt by a numeric offset. Button editors send their
 * clicks to handlers elsewhere in MainWindow, and every definition posts each edit as the value
 * changes.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using DevExpress.Xpf.Core;
using System.Windows.Controls.Primitives;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using taldeLin.DataClass;
using Forms = System.Windows.Forms;
using System.Data.SQLite;
using System.Management;
using System.Diagnostics.SymbolStore;
using System.Security.Cryptography;
using Localization;


namespace taldeLin
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// e is an identifier passed to FindFlashIndex, not a position in FlashList. The method
        /// rebuilds the grid from scratch on each call, so nothing needs to be cleared before
        /// calling it.
        /// </summary>
        private void ShowFlashProperties(int e)
        {
            // Unbinding first means the definitions below are swapped while no object is attached.
            // If the lookup at the end fails, the grid is left empty instead of still showing the
            // previous item.
            PropertyElement.SelectedObject=null;
            PropertyElement.PropertyDefinitions.Clear();
            // The one variable Pro is reused: each block assigns it a fresh PropertyDefinition
            // before setting it up, so definitions already added are not altered.
            PropertyDefinition Pro=new PropertyDefinition();
            // Path names the property of the bound FlashList element that this row reads and
            // writes; Header and Description are the label and help text the grid shows for it.
            Pro.Path = LicenseManager2.DecryptStringAt(9214);
            Pro.Header = LicenseManager2.DecryptStringAt(111066);
            Pro.Description = LicenseManager2.DecryptStringAt(122332);
            // Null input is rejected and text is capped at 128 characters.
            Pro.EditSettings = new TextEditSettings()
            {
                AllowNullInput=false, MaxLength=128
            };
            // With PostOnEditValueChanged the value is written to the bound object on each change
            // rather than when the editor loses focus; every definition here sets it.
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(9236);
            Pro.Header = LicenseManager2.DecryptStringAt(122372);
            Pro.Description = LicenseManager2.DecryptStringAt(122392);
            // The text is read-only, so this value changes only through BrowseFlashClick, which
            // the editor's default button raises.
            Pro.EditSettings = new ButtonEditSettings()
            {
                IsTextEditable = false
            };
            ((ButtonEditSettings)Pro.EditSettings).DefaultButtonClick += new RoutedEventHandler(BrowseFlashClick);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(111116);
            Pro.Header = LicenseManager2.DecryptStringAt(111148);
            // FindResource throws if the decrypted key is not a resource in scope, so the list
            // must exist in the window or application resources. Typing is disabled, so only
            // listed items can be chosen.
            Pro.EditSettings = new ComboBoxEditSettings()
            {
                ItemsSource = FindResource(LicenseManager2.DecryptStringAt(111182)),IsTextEditable=false
            };
            Pro.Description = LicenseManager2.DecryptStringAt(122424);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1018);
            Pro.Header = LicenseManager2.DecryptStringAt(75538);
            Pro.Description = LicenseManager2.DecryptStringAt(122540);
            // Default popup color editor; the same settings recur in three more definitions below.
            Pro.EditSettings = new PopupColorEditSettings { };
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1040);
            Pro.Header = LicenseManager2.DecryptStringAt(111470);
            Pro.Description = LicenseManager2.DecryptStringAt(122680);
            Pro.EditSettings = new PopupColorEditSettings { };
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1072);
            Pro.Header = LicenseManager2.DecryptStringAt(111658);
            Pro.Description = LicenseManager2.DecryptStringAt(122834);
            Pro.EditSettings = new PopupColorEditSettings { };
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1104);
            Pro.Header = LicenseManager2.DecryptStringAt(111844);
            Pro.Description = LicenseManager2.DecryptStringAt(122986);
            // Read-only like the editor above, but with two buttons: the default button calls
            // OnBrowsePictureClick and the added Plus-glyph button calls ClearSelectedPicture.
            Pro.EditSettings = new ButtonEditSettings()
            {
                IsTextEditable = false
            };
            ButtonInfo Set = new ButtonInfo() { GlyphKind = DevExpress.Xpf.Editors.GlyphKind.Plus };
            Set.Click += new RoutedEventHandler(ClearSelectedPicture);
            ((ButtonEditSettings)Pro.EditSettings).Buttons.Add(Set);
            ((ButtonEditSettings)Pro.EditSettings).DefaultButtonClick += new RoutedEventHandler(OnBrowsePictureClick);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1138);
            Pro.Header = LicenseManager2.DecryptStringAt(114026);
            Pro.Description = LicenseManager2.DecryptStringAt(123120);
            Pro.EditSettings = new PopupColorEditSettings { };
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1164);
            Pro.Header = LicenseManager2.DecryptStringAt(114120);
            Pro.Description = LicenseManager2.DecryptStringAt(123184);
            // Range 0 to 100. The mask at offset 114246 is also used as the display format and is
            // shared with the next two spin editors, which differ only in their ranges, 0 to 360
            // and 0 to 999.
            Pro.EditSettings = new SpinEditSettings() { MinValue = 0M, MaxValue = 100M,Mask= LicenseManager2.DecryptStringAt(114246), MaskUseAsDisplayFormat =true};
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1198);
            Pro.EditSettings = new SpinEditSettings() { MinValue = 0M, MaxValue = 360M, Mask = LicenseManager2.DecryptStringAt(114246), MaskUseAsDisplayFormat = true };
            Pro.Header = LicenseManager2.DecryptStringAt(114256);
            Pro.Description = LicenseManager2.DecryptStringAt(123272);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(9266);
            Pro.EditSettings = new SpinEditSettings() { MinValue = 0M, MaxValue = 999M, Mask = LicenseManager2.DecryptStringAt(114246), MaskUseAsDisplayFormat = true };
            Pro.Header = LicenseManager2.DecryptStringAt(118610);
            Pro.Description = LicenseManager2.DecryptStringAt(123368);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(114384);
            Pro.Header = LicenseManager2.DecryptStringAt(114438);
            Pro.Description = LicenseManager2.DecryptStringAt(123458);
            // Read-only text, so the value is changed only through FlashBorderShadowClick, raised
            // by the default button.
            Pro.EditSettings = new ButtonEditSettings()
            {
                IsTextEditable = false
            };
            ((ButtonEditSettings)Pro.EditSettings).DefaultButtonClick += new RoutedEventHandler(FlashBorderShadowClick);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(9296);
            // No MinValue or MaxValue is set here. Input is limited only by MaxLength 5 and the
            // mask at offset 109798, and the next definition shares both.
            Pro.EditSettings = new SpinEditSettings() { MaxLength = 5, Mask = LicenseManager2.DecryptStringAt(109798), MaskUseAsDisplayFormat = true };
            Pro.Header = LicenseManager2.DecryptStringAt(110002);
            Pro.Description = LicenseManager2.DecryptStringAt(123544);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(9318);
            Pro.EditSettings = new SpinEditSettings() { MaxLength=5, Mask = LicenseManager2.DecryptStringAt(109798), MaskUseAsDisplayFormat = true };
            Pro.Header = LicenseManager2.DecryptStringAt(110128);
            Pro.Description = LicenseManager2.DecryptStringAt(123640);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(9338);
            // This editor and the next both accept 1 to 3840 with the mask at offset 115562, so a
            // typed 0 or 4000 falls outside the allowed range.
            Pro.EditSettings = new SpinEditSettings() { MinValue=1,MaxValue=3840,Mask = LicenseManager2.DecryptStringAt(115562), MaskUseAsDisplayFormat = true };
            Pro.Header = LicenseManager2.DecryptStringAt(109700);
            Pro.Description = LicenseManager2.DecryptStringAt(123734);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(9362);
            Pro.EditSettings = new SpinEditSettings() { MinValue = 1, MaxValue = 3840, Mask = LicenseManager2.DecryptStringAt(115562), MaskUseAsDisplayFormat = true };
            Pro.Header = LicenseManager2.DecryptStringAt(109900);
            Pro.Description = LicenseManager2.DecryptStringAt(123800);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            Pro = new PropertyDefinition();
            Pro.Path = LicenseManager2.DecryptStringAt(1928);
            // Range −180 to 180 in steps of 1. The same decrypted string is set as both Mask and
            // DisplayFormat, and MaskUseAsDisplayFormat is left unset, unlike the other spin
            // editors. The header uses the same offset as the path.
            Pro.EditSettings = new SpinEditSettings() { MinValue=-180,MaxValue=180,Increment=1,Mask= LicenseManager2.DecryptStringAt(115712), DisplayFormat= LicenseManager2.DecryptStringAt(115712)  };
            Pro.Header = LicenseManager2.DecryptStringAt(1928);
            Pro.Description = LicenseManager2.DecryptStringAt(123868);
            Pro.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(Pro);

            // Only a non-negative result counts as a match. Otherwise the method returns with the
            // definitions in place and SelectedObject still null.
            int Index = FindFlashIndex(e);
            if (Index >= 0)
            {
                PropertyElement.SelectedObject = FlashList[Index];
                // Uses the same offset as the first definition's Path, so the 128-character text
                // row is the one that gets focus.
                PropertyElement.SelectedPropertyPath = LicenseManager2.DecryptStringAt(9214);
            }
        }
    }
}
