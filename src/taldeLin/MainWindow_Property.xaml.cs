/*
 * Rebuilds the property grid so that it edits one message board. The grid's selected object is
 * detached, its whole definition list is replaced with a fixed set of rows, and only then is the
 * board looked up by e and attached. Every row's path, header, description, mask and resource key
 * comes from Localization.LicenseManager2.DecryptStringAt by numeric index, so no text appears
 * literally in this code. DevExpress edit settings bound each row's input, and a few rows take
 * values only through button handlers defined elsewhere in MainWindow. Two groups of rows switch
 * to read-only through bindings to a named element, and every row posts edits as the editor value
 * changes.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Controls;
using System.ComponentModel;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Bars;
using System.Windows.Threading;
using System.Runtime.CompilerServices;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.Primitives;
using System.Timers;
using Microsoft.Win32;
using System.IO;
using System.Security;
using System.Security.Cryptography;
using System.Windows.Media.TextFormatting;
using DevExpress.Xpf.Docking;
using System.Windows.Media.Media3D;
using System.Reflection.Emit;
using CefSharp;
using DevExpress.Xpf.Core;

namespace taldeLin {
    public partial class MainWindow : Window {

        #region 属性表格(Property PropertyTable)

        /// <summary>
        /// Takes a message board identifier e and rebuilds every definition on each call. The
        /// previous rows, their edit settings and the click subscriptions made on those settings
        /// are dropped from the grid each time. NoInlining keeps this method as its own frame in
        /// calls and stack traces.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowMessageBoardProperties(int e) {
            // Detaching the object first means the grid has nothing bound while
            // PropertyDefinitions is cleared and refilled. The board is reattached only after all
            // 36 rows exist. If no board matches e, the grid stays with no object.
            PropertyElement.SelectedObject = null;
            // One variable is reused for every row. Each block creates a new PropertyDefinition,
            // fills it and adds it, so every new block must start with the new PropertyDefinition
            // line. Otherwise it would change the row already added to the collection.
            PropertyDefinition pd;
            PropertyElement.PropertyDefinitions.Clear();
            pd = new PropertyDefinition();
            // The same index 24166 is used again at the end as SelectedPropertyPath, so a change
            // to this path has to be matched there.
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24166);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(111066);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(125940);
            // Text row that rejects null and stops input at 128 characters.
            pd.EditSettings = new TextEditSettings { AllowNullInput = false, MaxLength = 128 };
            // Posting on each value change writes every keystroke or spin step straight into the
            // selected board instead of waiting for the edit to be committed. Every row in this
            // method sets this.
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24202);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(125994);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126022);
            // Typing is off, so this value changes only through BrowseOutputFolderClick, which the
            // editor's default button runs.
            var outputFolderSettings = new ButtonEditSettings { IsTextEditable = false };
            outputFolderSettings.DefaultButtonClick += BrowseOutputFolderClick;
            pd.EditSettings = outputFolderSettings;
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24840);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(126110);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126132);
            // Color row edited through a popup color picker rather than typed text.
            pd.EditSettings = new PopupColorEditSettings { };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24860);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(126186);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126208);
            // Spin range is 1 to 100. The mask at index 114246 is also used by the 0 to 100, 0 to
            // 360 and 0 to 999 rows below. MaskUseAsDisplayFormat shows the value through that
            // same mask when it is not being edited.
            pd.EditSettings = new SpinEditSettings {
                MinValue = 1,
                MaxValue = 100,
                Mask = Localization.LicenseManager2.DecryptStringAt(114246),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(111116);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(111148);
            // The choices come from a window resource looked up by key. WPF's FindResource throws
            // when the key is missing, so that resource must be reachable from this window before
            // the method runs. With text entry off, only listed items can be picked.
            pd.EditSettings = new ComboBoxEditSettings { ItemsSource = FindResource(Localization.LicenseManager2.DecryptStringAt(111182)), IsTextEditable = false };
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126278);
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1018);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(75538);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126408);
            pd.EditSettings = new PopupColorEditSettings { };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1040);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(111470);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126562);
            pd.EditSettings = new PopupColorEditSettings { };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1072);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(111658);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126730);
            pd.EditSettings = new PopupColorEditSettings { };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1104);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(111844);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(126896);
            // The extra button's Click runs ClearSelectedPicture, and the default button runs
            // OnBrowsePictureClick. With typing off, these two handlers are the only ways this
            // value changes from the grid.
            var clearPictureButton = new ButtonInfo { GlyphKind = GlyphKind.Search };
            clearPictureButton.Click += ClearSelectedPicture;
            var pictureSettings = new ButtonEditSettings {
                IsTextEditable = false,
                Buttons = {
                    clearPictureButton
                 }
            };
            pictureSettings.DefaultButtonClick += OnBrowsePictureClick;
            pd.EditSettings = pictureSettings;
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1138);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(114026);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127044);
            pd.EditSettings = new PopupColorEditSettings { };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1164);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(114120);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127122);
            // Range is 0 to 100, unlike the earlier 1 to 100 row, so zero is accepted here.
            pd.EditSettings = new SpinEditSettings {
                MinValue = 0,
                MaxValue = 100,
                Mask = Localization.LicenseManager2.DecryptStringAt(114246),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1198);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(114256);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127224);
            // Range is 0 to 360, under the shared mask at index 114246.
            pd.EditSettings = new SpinEditSettings {
                MinValue = 0,
                MaxValue = 360,
                Mask = Localization.LicenseManager2.DecryptStringAt(114246),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(9266);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(118610);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127334);
            // Range is 0 to 999, under the same shared mask.
            pd.EditSettings = new SpinEditSettings {
                MinValue = 0,
                MaxValue = 999,
                Mask = Localization.LicenseManager2.DecryptStringAt(114246),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(114384);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(114438);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127438);
            // Like the output-folder row, this value cannot be typed;
            // MessageBoardBorderShadowClick, run by the default button, supplies it.
            var borderShadowSettings = new ButtonEditSettings { IsTextEditable = false };
            borderShadowSettings.DefaultButtonClick += MessageBoardBorderShadowClick;
            pd.EditSettings = borderShadowSettings;
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24230);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(110002);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127538);
            // No MinValue or MaxValue is set, so no range is given to this spin editor. MaxLength
            // 5 caps the typed text at five characters, and the mask at index 109798 shapes it.
            pd.EditSettings = new SpinEditSettings {
                MaxLength = 5,
                Mask = Localization.LicenseManager2.DecryptStringAt(109798),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24266);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(110128);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127648);
            // Same settings as the previous row: five characters at most and the mask at index
            // 109798, with no range.
            pd.EditSettings = new SpinEditSettings {
                MaxLength = 5,
                Mask = Localization.LicenseManager2.DecryptStringAt(109798),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24300);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(109700);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127756);
            // This row and the next both allow 1 to 3840 under the mask at index 115562.
            pd.EditSettings = new SpinEditSettings {
                MinValue = 1,
                MaxValue = 3840,
                Mask = Localization.LicenseManager2.DecryptStringAt(115562),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24338);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(109900);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127836);
            pd.EditSettings = new SpinEditSettings {
                MinValue = 1,
                MaxValue = 3840,
                Mask = Localization.LicenseManager2.DecryptStringAt(115562),
                MaskUseAsDisplayFormat = true
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            // Path and Header read the same index, so this row's header text is the same string as
            // its property path.
            pd.Path = Localization.LicenseManager2.DecryptStringAt(1928);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(1928);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(127918);
            // Range is -180 to 180, stepping by 1 per spin. Unlike the other spin rows,
            // DisplayFormat is set explicitly, from the same index as the mask, instead of using
            // MaskUseAsDisplayFormat.
            pd.EditSettings = new SpinEditSettings {
                MinValue = -180,
                MaxValue = 180,
                Mask = Localization.LicenseManager2.DecryptStringAt(115712),
                Increment = 1,
                DisplayFormat = Localization.LicenseManager2.DecryptStringAt(115712)
            };
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // No EditSettings, so the grid picks its default editor from the bound property's
            // type. Two later rows do the same.
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24378);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(127982);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128014);
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24416);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128094);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128118);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            // IsReadOnly is bound to the property at path index 128168 on the element named by
            // index 109866, passed through InverseBooleanConverter before it sets read-only. The
            // four consecutive rows starting here all carry this same binding, each with its own
            // Binding instance.
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128168)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24438);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128236);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128262);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128168)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24468);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128382);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128410);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128168)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24486);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128490);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128518);
            // Password editor, so typed characters are hidden. It carries the same read-only
            // binding as the three rows above.
            pd.EditSettings = new PasswordBoxEditSettings { };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128168)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // This row has neither EditSettings nor a read-only binding. Its editor comes from the
            // property type, and the named element's state does not change whether it is editable.
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24512);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128598);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128624);
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24532);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128736);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128762);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            // From here to the end, eleven rows bind IsReadOnly to a different path, index 128814,
            // on the same named element. Their editability therefore follows a separate source
            // from the four rows before.
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24556);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(128864);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(128886);
            // Range is 1 to 65535, stepping by 1, with the mask and display format both from index
            // 117230.
            pd.EditSettings = new SpinEditSettings {
                MinValue = 1,
                MaxValue = 65535,
                Mask = Localization.LicenseManager2.DecryptStringAt(117230),
                Increment = 1,
                DisplayFormat = Localization.LicenseManager2.DecryptStringAt(117230)
            };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24576);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129016);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129068);
            // Default editor from the property type, as at the row with no settings earlier, but
            // still under the second group's read-only binding.
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24632);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129164);
            // Another resource-backed combo with typing off. FindResource throws if the key at
            // index 129220 is not found. Here Description is set after the binding, which does not
            // change the result because each property is set independently.
            pd.EditSettings = new ComboBoxEditSettings { ItemsSource = FindResource(Localization.LicenseManager2.DecryptStringAt(129220)), IsTextEditable = false };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129280);
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24690);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129400);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129430);
            // The text rows in this later group share the 128-character cap and the read-only
            // binding through path index 128814.
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24710);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129512);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129542);
            // Second password editor; this one is controlled by the later group's read-only
            // binding.
            pd.EditSettings = new PasswordBoxEditSettings { };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24738);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129624);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129652);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24764);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129728);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129750);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24784);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(129800);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(129824);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24806);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(130000);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(130018);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            pd = new PropertyDefinition();
            pd.Path = Localization.LicenseManager2.DecryptStringAt(24822);
            pd.Header = Localization.LicenseManager2.DecryptStringAt(130074);
            pd.Description = Localization.LicenseManager2.DecryptStringAt(130108);
            pd.EditSettings = new TextEditSettings { MaxLength = 128 };
            pd.SetBinding(PropertyDefinitionBase.IsReadOnlyProperty, new Binding(Localization.LicenseManager2.DecryptStringAt(128814)) {
                ElementName = Localization.LicenseManager2.DecryptStringAt(109866),
                Converter = new InverseBooleanConverter()
            });
            pd.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(pd);
            // The result is used as an index into MessageBoardList. Any negative value leaves the
            // grid showing the new rows with no object selected and no row focused.
            int i = FindMessageBoardIndex(e);
            if (i >= 0) {
                // Attaching the board only after every definition is added means the grid builds
                // its rows against the finished set.
                PropertyElement.SelectedObject = MessageBoardList[i];
                // Focuses the first defined row, using the same index as that row's Path.
                PropertyElement.SelectedPropertyPath = Localization.LicenseManager2.DecryptStringAt(24166);
            }
        }

        #endregion

    }
}
