/*
 * Rebuilds the property grid for a video item whenever one is shown. It first detaches the current
 * object and clears every row. It then adds a fixed sequence of editable and read-only rows, and
 * binds the grid to the entry in VideoList that FindVideoIndex matches to the given id. Two of the
 * rows use button editors whose values change only through the BrowseVideoClick and
 * VideoBorderShadowClick handlers. The grid shows rows in the order they are added, so the order
 * of the steps sets the row order.
 */
using System.Runtime.CompilerServices;

namespace taldeLin
{
    public partial class MainWindow : System.Windows.Window, System.Windows.Markup.IComponentConnector
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own call frame.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ShowVideoProperties(int e)
        {

            // These limits feed the spin editors below. A value outside a range is capped at that
            // editor's MinValue or MaxValue.
            int nMaxLoop = 100;
            int nMaxPosX = 360;

            int nMinscale = 1;
            int nMaxScale = 3840;
            int nDefPosX = -180;
            int nMaxPosY = 180;

            // Detaching the object before clearing keeps the old item from being shown against
            // rows that are being torn down and rebuilt.
            PropertyElement.SelectedObject = null;
            DevExpress.Xpf.PropertyGrid.PropertyDefinition property = null;
            PropertyElement.PropertyDefinitions.Clear();
            // The first row is a text editor that refuses a null value and accepts at most 128
            // characters. Its path is also used at the end to focus this row.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(44444), Header = Localization.LicenseManager2.DecryptStringAt(111066), Description = Localization.LicenseManager2.DecryptStringAt(119332), EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings() { AllowNullInput = false, MaxLength = 128 }, PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // The text cannot be typed, so this value changes only through BrowseVideoClick when
            // the editor button is pressed.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(15890), Header = Localization.LicenseManager2.DecryptStringAt(119372), Description = Localization.LicenseManager2.DecryptStringAt(119396), EditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings() { IsTextEditable = false }, PostOnEditValueChanged = true };
            (property.EditSettings as DevExpress.Xpf.Editors.Settings.ButtonEditSettings).DefaultButtonClick += BrowseVideoClick;
            PropertyElement.PropertyDefinitions.Add(property);

            // A check box row. Like every editable row here, PostOnEditValueChanged writes each
            // change to the bound object as soon as it is made, not when the editor loses focus.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(44558), Header = Localization.LicenseManager2.DecryptStringAt(119432), Description = Localization.LicenseManager2.DecryptStringAt(119448), EditSettings = new DevExpress.Xpf.Editors.Settings.CheckEditSettings() { }, PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);


            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(1138), Header = Localization.LicenseManager2.DecryptStringAt(114026), Description = Localization.LicenseManager2.DecryptStringAt(119512), EditSettings = new DevExpress.Xpf.Editors.Settings.PopupColorEditSettings() { }, PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // Spin range is 0 to nMaxLoop, which is 0 to 100.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(1164), Header = Localization.LicenseManager2.DecryptStringAt(114120), Description = Localization.LicenseManager2.DecryptStringAt(119576), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MinValue = 0, MaxValue = nMaxLoop, Mask = Localization.LicenseManager2.DecryptStringAt(114246), MaskUseAsDisplayFormat = true }, PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // Spin range is 0 to nMaxPosX, which is 0 to 360, and the mask also sets how the value
            // is displayed.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(1198), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MinValue = 0, MaxValue = nMaxPosX, Mask = Localization.LicenseManager2.DecryptStringAt(114246), MaskUseAsDisplayFormat = true }, Header = Localization.LicenseManager2.DecryptStringAt(114256), Description = Localization.LicenseManager2.DecryptStringAt(119664), PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // The text is not editable. The value is set through VideoBorderShadowClick.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(114384), Header = Localization.LicenseManager2.DecryptStringAt(114438), Description = Localization.LicenseManager2.DecryptStringAt(119760), EditSettings = new DevExpress.Xpf.Editors.Settings.ButtonEditSettings() { IsTextEditable = false }, PostOnEditValueChanged = true };
            (property.EditSettings as DevExpress.Xpf.Editors.Settings.ButtonEditSettings).DefaultButtonClick += VideoBorderShadowClick;
            PropertyElement.PropertyDefinitions.Add(property);

            // This row and the next have no MinValue or MaxValue. Input is limited only by the
            // mask and by MaxLength, which is 5 characters.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(44466), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MaxLength = 5, Mask = Localization.LicenseManager2.DecryptStringAt(109798), MaskUseAsDisplayFormat = true }, Header = Localization.LicenseManager2.DecryptStringAt(110002), Description = Localization.LicenseManager2.DecryptStringAt(119846), PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(44488), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MaxLength = 5, Mask = Localization.LicenseManager2.DecryptStringAt(109798), MaskUseAsDisplayFormat = true }, Header = Localization.LicenseManager2.DecryptStringAt(110128), Description = Localization.LicenseManager2.DecryptStringAt(119942), PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // This row and the next share a range of nMinscale to nMaxScale, which is 1 to 3840.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(44508), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MinValue = nMinscale, MaxValue = nMaxScale, Mask = Localization.LicenseManager2.DecryptStringAt(115562), MaskUseAsDisplayFormat = true }, Header = Localization.LicenseManager2.DecryptStringAt(109700), Description = Localization.LicenseManager2.DecryptStringAt(120036), PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(44532), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MinValue = nMinscale, MaxValue = nMaxScale, Mask = Localization.LicenseManager2.DecryptStringAt(115562), MaskUseAsDisplayFormat = true }, Header = Localization.LicenseManager2.DecryptStringAt(109900), Description = Localization.LicenseManager2.DecryptStringAt(120102), PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // The range runs from nDefPosX to nMaxPosY, which is -180 to 180, in steps of 1. The
            // same string index is used for Path and Header. Mask and DisplayFormat are set
            // separately to the same string instead of using MaskUseAsDisplayFormat.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(1928), EditSettings = new DevExpress.Xpf.Editors.Settings.SpinEditSettings() { MinValue = nDefPosX, MaxValue = nMaxPosY, Increment = 1, Mask = Localization.LicenseManager2.DecryptStringAt(115712), DisplayFormat = Localization.LicenseManager2.DecryptStringAt(115712) }, Header = Localization.LicenseManager2.DecryptStringAt(1928), Description = Localization.LicenseManager2.DecryptStringAt(120170), PostOnEditValueChanged = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // This read-only row and the next share one display format. They omit
            // PostOnEditValueChanged because the user cannot edit them.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(75624), Header = Localization.LicenseManager2.DecryptStringAt(117100), Description = Localization.LicenseManager2.DecryptStringAt(120220), EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings() { DisplayFormat = Localization.LicenseManager2.DecryptStringAt(117230) }, IsReadOnly = true };
            PropertyElement.PropertyDefinitions.Add(property);

            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(75654), Header = Localization.LicenseManager2.DecryptStringAt(117244), Description = Localization.LicenseManager2.DecryptStringAt(120314), EditSettings = new DevExpress.Xpf.Editors.Settings.TextEditSettings() { DisplayFormat = Localization.LicenseManager2.DecryptStringAt(117230) }, IsReadOnly = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // This read-only row has no EditSettings, so the grid picks its default editor for the
            // property's type.
            property = new DevExpress.Xpf.PropertyGrid.PropertyDefinition() { Path = Localization.LicenseManager2.DecryptStringAt(120410), Header = Localization.LicenseManager2.DecryptStringAt(120458), Description = Localization.LicenseManager2.DecryptStringAt(120474), IsReadOnly = true };
            PropertyElement.PropertyDefinitions.Add(property);

            // A negative index means no video matches e. The grid then keeps all of its rows but
            // stays bound to null, as set above.
            int nIndex = FindVideoIndex(e);
            if (nIndex >= 0)
            {
                // The object has to be bound before a property path can be selected in it.
                PropertyElement.SelectedObject = VideoList[nIndex];
                // Focuses the first row, whose path comes from the same string index as the
                // definition added first.
                PropertyElement.SelectedPropertyPath = Localization.LicenseManager2.DecryptStringAt(44444);
            }
        }
    }
}
