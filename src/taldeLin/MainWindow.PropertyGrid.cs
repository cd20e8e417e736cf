/*
 * Rebuilds the property grid for one web control each time it is called. It clears the grid's
 * bound object and definitions, then adds a definition per bound property, each with its own new
 * editor settings object and limits taken from the local constants. Once the definitions are in
 * place, it looks up the control through FindWebIndex and binds the grid to the matching WebList
 * entry. Because the bound object is cleared before the rows are rebuilt and set only afterwards,
 * an unknown id leaves the grid showing rows but no object. Three editors route button clicks to
 * ClearSelectedPicture, OnBrowsePictureClick and WebBorderShadowClick.
 */
using DevExpress.Xpf.Docking;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Media;

namespace taldeLin
{
    public partial class MainWindow : Window
    {
        //
        // Set PropertyGridElement
        // param e = webControl's id
        // 
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowWebProperties(int e)
        {
            /// config
            /// MinimumSize
            int MIN_SIZE = 100;
            /// MaximumSize
            int MAX_SIZE = 360;
            /// MaximumElevation
            int MAX_ELEV = 999;
            /// MinimumZorder
            int MIN_ZORDER = 1;
            /// MaximumZorder
            int MAX_ZORDER = 3840;
            /// MinimumOffset
            int MIN_OFFSET = -180;
            /// MaximumOffset
            int MAX_OFFSET = 180;

            /// Remove this, When Item reset.
            PropertyElement.SelectedObject = null;
            // One variable is reused for every row, and each assignment below replaces it with a
            // fresh definition only after the previous one has been added, so the grid keeps every
            // instance.
            DevExpress.Xpf.PropertyGrid.PropertyDefinition def = null;
            // Clearing first makes each call start from an empty list, so calling this again for
            // another control replaces the rows instead of appending a second set.
            PropertyElement.PropertyDefinitions.Clear();

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "WebName";
            def.Header = "HTML";
            def.Description = "HTMLコードを指定します。";
            // AllowNullInput false keeps the editor from committing a null, and MaxLength 128 caps
            // the text at 128 characters; the URL row below repeats the same two limits.
            DevExpress.Xpf.Editors.Settings.TextEditSettings settings_0 = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
            settings_0.AllowNullInput = false;
            settings_0.MaxLength = 128;
            def.EditSettings = settings_0;
            // PostOnEditValueChanged pushes each keystroke or pick into the bound panel at once,
            // so the preview follows the editor. The URL row below does not set it, so the address
            // is committed only when its editor loses focus.
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "URL";
            def.Header = "TabName";
            def.Description = "pleace type web control's page tab caption.";
            // A new settings object is created here instead of reusing the one above, so each row
            // owns its editor settings and changing one row's limits cannot affect another.
            settings_0 = new DevExpress.Xpf.Editors.Settings.TextEditSettings();
            settings_0.AllowNullInput = false;
            settings_0.MaxLength = 128;
            def.EditSettings = settings_0;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "BackModeString";
            def.Header = "DockPosition";
            DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings settings_1 = new DevExpress.Xpf.Editors.Settings.ComboBoxEditSettings();
            // FindResource searches this window's resources and then the application's, and throws
            // if the key DockValues1 is not found, so that resource must exist before this method
            // runs.
            settings_1.ItemsSource = this.FindResource("DockValues1");
            // With IsTextEditable false, the user cannot type a value and can only pick one of the
            // items from DockValues1.
            settings_1.IsTextEditable = false;
            def.EditSettings = settings_1;
            def.Description = "pleace set Present Mode.";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "BackColor";
            def.Header = "back ground color";
            def.Description = "web control element's back ground Color.";
            // The colour rows use PopupColorEditSettings with no further options, and each of the
            // colour rows below creates its own instance in the same way.
            DevExpress.Xpf.Editors.Settings.PopupColorEditSettings settings_2 = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
            def.EditSettings = settings_2;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "GradientColor1";
            def.Header = "foreground color";
            def.Description = "web control element's front ground Color.";
            settings_2 = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
            def.EditSettings = settings_2;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "GradientColor2";
            def.Header = "RingColor";
            def.Description = "web control element's ring Color.";
            settings_2 = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
            def.EditSettings = settings_2;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "PictureFileName";
            def.Header = "PopupWindowUse";
            def.Description = "use PopupWindow or not.";
            // The user cannot type in this text box, so the value changes only through its
            // buttons: the default button runs OnBrowsePictureClick and the added button runs
            // ClearSelectedPicture.
            DevExpress.Xpf.Editors.Settings.ButtonEditSettings settings_3 = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            settings_3.IsTextEditable = false;
            DevExpress.Xpf.Editors.ButtonInfo butn_3_0 = new DevExpress.Xpf.Editors.ButtonInfo();
            butn_3_0.GlyphKind = (DevExpress.Xpf.Editors.GlyphKind)9;
            // The handlers are attached to settings objects created during this call, so
            // rebuilding the grid does not stack a second handler onto an earlier object.
            butn_3_0.Click += new RoutedEventHandler(ClearSelectedPicture);
            settings_3.Buttons.Add(butn_3_0);
            settings_3.DefaultButtonClick += new RoutedEventHandler(OnBrowsePictureClick);
            def.EditSettings = settings_3;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "BorderColor";
            def.Header = "title foreColor";
            def.Description = "pop up window's title foreground color";
            settings_2 = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings();
            def.EditSettings = settings_2;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);
            
            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "BorderThickness";
            def.Header = "AlphaChannelSupporting";
            def.Description = "pleace enable display to trancelate mode on/off.";
            // This spin editor accepts whole numbers from 0 to MIN_SIZE, that is 0 to 100, and the
            // mask "0" with MaskUseAsDisplayFormat shows the value without decimals.
            DevExpress.Xpf.Editors.Settings.SpinEditSettings settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            settings_4.MinValue = 0;
            settings_4.MaxValue = MIN_SIZE;
            settings_4.Mask = "0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "CornerRadius";
            // This row follows the same pattern with an upper bound of MAX_SIZE, so it accepts 0
            // to 360.
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            settings_4.MinValue = 0;
            settings_4.MaxValue = MAX_SIZE;
            settings_4.Mask = "0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.Header = "image";
            def.Description = "pleace enable display image.";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "BorderPadding";
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            // This row follows the same pattern with an upper bound of MAX_ELEV, so it accepts 0
            // to 999.
            settings_4.MinValue = 0;
            settings_4.MaxValue = MAX_ELEV;
            settings_4.Mask = "0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.Header = "AlphaChannel";
            def.Description = "pleace set trancelate mode on/off.";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "BorderShadowEnabledString";
            def.Header = "SelectSet";
            def.Description = "$pleace set URL.";
            // The user cannot type a value here, and the default button runs WebBorderShadowClick.
            DevExpress.Xpf.Editors.Settings.ButtonEditSettings settings_5 = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings();
            settings_5.IsTextEditable = false;
            settings_5.DefaultButtonClick += new RoutedEventHandler(WebBorderShadowClick);
            def.EditSettings = settings_5;
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "WebLeft";
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            // Left and top have no MinValue or MaxValue. MaxLength 5 limits typed input to five
            // characters, so the largest value that can be entered is 99999.
            settings_4.MaxLength = 5;
            // D0 shows the value as a whole number without padding, so 42 displays as 42 rather
            // than 00042.
            settings_4.Mask = "D0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.Header = "Width";
            def.Description = "pleace Set Size Width.";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "WebTop";
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            // This row has the same unbounded, five-character setup as the row above.
            settings_4.MaxLength = 5;
            settings_4.Mask = "D0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.Header = "Height";
            def.Description = "pleace Set Size Height.";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "WebWidth";
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            // The editor limits the width to MIN_ZORDER through MAX_ZORDER, which is 1 to 3840.
            settings_4.MinValue = MIN_ZORDER;
            settings_4.MaxValue = MAX_ZORDER;
            settings_4.Mask = "D0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.Header = "Zオーダー";
            def.Description = "pleace Set Window Z Order";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            def.Path = "WebHeight";
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            // The height uses the same bounds, so it also accepts 1 to 3840.
            settings_4.MinValue = MIN_ZORDER;
            settings_4.MaxValue = MAX_ZORDER;
            settings_4.Mask = "D0";
            settings_4.MaskUseAsDisplayFormat = true;
            def.EditSettings = settings_4;
            def.Header = "Visible";
            def.Description = "pleace Set Visible Mode.";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            def = new DevExpress.Xpf.PropertyGrid.PropertyDefinition();
            // This is the only spin row that allows negative values.
            def.Path = "Angle";
            settings_4 = new DevExpress.Xpf.Editors.Settings.SpinEditSettings();
            // The angle runs from MIN_OFFSET to MAX_OFFSET, that is -180 to 180, and with
            // Increment 1 each spin step moves by one, so one step up from 179 gives 180.
            settings_4.MinValue = MIN_OFFSET;
            settings_4.MaxValue = MAX_OFFSET;
            settings_4.Increment = 1;
            // Unlike the other spin rows, this one sets Mask and DisplayFormat separately to the
            // same "##0" pattern instead of using MaskUseAsDisplayFormat.
            settings_4.Mask = "##0";
            settings_4.DisplayFormat = "##0";
            def.EditSettings = settings_4;
            def.Header = "offsetAll";
            def.Description = "pleace Set offset All Degree";
            def.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(def);

            // FindWebIndex maps the control id to a position in WebList.
            var idx = FindWebIndex(e);
            // Only a non-negative result is used as an index, so a negative result leaves
            // SelectedObject at the null set during the reset above, with the rows present but
            // empty.
            if(idx >= 0)
            {
                // Each Path defined above is resolved against this entry, so every Path string
                // must name a property on the WebList element type for its row to show a value.
                PropertyElement.SelectedObject = this.WebList[idx];
                // This focuses the name row. The string must stay equal to the Path of the first
                // definition, or no row is selected.
                PropertyElement.SelectedPropertyPath = "WebName";
            }
        }
    }
}
