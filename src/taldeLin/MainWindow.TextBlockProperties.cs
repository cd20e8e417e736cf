/*
 * Rebuilds the property grid for one text block each time it is called. It first detaches the
 * current object and clears every definition, then adds one definition per editable property in a
 * fixed order. Each row gets a text, button, spin, combo or color editor, and the button rows send
 * their clicks to separate handlers instead of accepting typed input. The spin limits come from
 * local bounds that are also written into the description text. Last, it looks up the block for e
 * and, if one is found, binds it and focuses the name row.
 */
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.PropertyGrid;
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Forms;
using System.Windows.Controls;
using System.Windows.Resources;
using System.Windows.Threading;
using System.ComponentModel.Design;
using DevExpress.Xpf.Core;
using DevExpress.Xpf.Docking;
using System.Data.SQLite;
using CefSharp;
using System.Management;
namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml 的交互逻辑
    /// </summary>
    public partial class MainWindow : System.Windows.Window
    {
        /// <summary>
        /// NoInlining keeps the JIT from inlining this method into its callers, so it always runs
        /// as its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ShowTextBlockProperties(int e)
        {
            // These bounds feed both the spin editors and the range text shown in the
            // descriptions, so changing one value updates the editor limit and its help text
            // together. Line height and the two size fields share min and max of 1 to 3840.
            int min = 1;
            int max = 3840;
            // max1 limits BorderThickness, max2 CornerRadius and max3 BorderPadding. min1 and max4
            // bound Angle, and min1 is the only negative bound here.
            int max1 = 100;
            int max2 = 360;
            int max3 = 999;
            int min1 = -180;
            int max4 = 180;
            // Clearing the selected object before the definitions are rebuilt means the grid shows
            // nothing bound if the lookup at the end finds no block for e.
            PropertyElement.SelectedObject = null;
            // One variable is reused for every row. Each new definition is assigned to it only
            // after the previous one has been added, so no row that is already in the collection
            // is changed later.
            PropertyDefinition PropertyDefinition_Text = null;
            // Definitions from the previous call are dropped, so rows never pile up across calls.
            // The Add calls below set the order in which rows are registered.
            PropertyElement.PropertyDefinitions.Clear();
            // The text row rejects null and caps input at 128 characters. PostOnEditValueChanged,
            // set here and on almost every row, writes each change to the bound object as the
            // value changes.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "TextBlockName",
                Header = "Text",
                Description = "标签文本",
                EditSettings = new TextEditSettings
                {
                    AllowNullInput = false,
                    MaxLength = 128,
                },
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // The RTF file can only be changed through its buttons, not typed. The extra button
            // opens the file and watches it; the default button browses for an RTF file.
            ButtonEditSettings NameEditSettings = new ButtonEditSettings
            {
                IsTextEditable = false,
            };
            // A ButtonInfo added to Buttons is a second button beside the default one. Its Click
            // event is wired on its own, separately from DefaultButtonClick.
            ButtonInfo NameButton = new ButtonInfo
            {
                GlyphKind = (GlyphKind)(0x15),
            };
            NameButton.Click += OpenFileAndWatch;
            NameEditSettings.Buttons.Add(NameButton);
            NameEditSettings.DefaultButtonClick += OnBrowseRtfClick;
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "RtfFileName",
                Header = "标签名称",
                Description = "标签名称不可为空，在删除空标签的功能里会用到此参数，如要保存标签名称请把类型修改为\"**\"",
                EditSettings = NameEditSettings,
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // The description is built from the same bounds as the editor. With min 1 and max 3840
            // it ends with the localized range label followed by "1 <=> 3840". The F0 mask both
            // edits and displays whole numbers.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "LineHeight",
                EditSettings = new SpinEditSettings
                {
                    MinValue = min,
                    MaxValue = max,
                    Mask = "F0",
                    MaskUseAsDisplayFormat = true
                },
                Header = "字体大小",
                Description = "单位为像素，" + Lang.language["acceptable_range"] + min + " <=> " + max,
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // FindResource throws if no resource with this key is reachable from the window, so
            // the font list resource must be defined before this method runs. Typing is turned
            // off, so only listed items can be picked.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "BackModeString",
                Header = "字体类型",
                EditSettings = new ComboBoxEditSettings
                {
                    ItemsSource = this.FindResource("AllFontsName"),
                    IsTextEditable = false,
                },
                Description = "目前只能选择系统字体",
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // GradientColor1, BackColor, BorderColor and GradientColor2 all use a
            // PopupColorEditSettings with no options set and share the same description text.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "GradientColor1",
                Header = "字体颜色",
                Description = "系统支持RGB和ARGB格式，如果是ARGB格式请注意Alpha通道不为255会影响操作，你可以双击弹出颜色选择框",
                EditSettings = new PopupColorEditSettings
                {
                },
                PostOnEditValueChanged = true
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "BackColor",
                Header = "背景颜色",
                Description = "系统支持RGB和ARGB格式，如果是ARGB格式请注意Alpha通道不为255会影响操作，你可以双击弹出颜色选择框",
                EditSettings = new PopupColorEditSettings
                {
                },
                PostOnEditValueChanged = true
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "BorderColor",
                Header = "边框颜色",
                Description = "系统支持RGB和ARGB格式，如果是ARGB格式请注意Alpha通道不为255会影响操作，你可以双击弹出颜色选择框",
                EditSettings = new PopupColorEditSettings
                {
                },
                PostOnEditValueChanged = true
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // The background picture: the extra button clears the selected picture and the
            // default button browses for one, and typing is disabled.
            ButtonEditSettings BorderSizeEditSettings = new ButtonEditSettings
            {
                IsTextEditable = false,
            };
            ButtonInfo BorderSizeButton = new ButtonInfo
            {
                GlyphKind = (GlyphKind)(0x9),
            };
            BorderSizeButton.Click += ClearSelectedPicture;
            BorderSizeEditSettings.Buttons.Add(BorderSizeButton);
            BorderSizeEditSettings.DefaultButtonClick += OnBrowsePictureClick;
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "PictureFileName",
                Header = "边框大小",
                Description = "单位为像素",
                EditSettings = BorderSizeEditSettings,
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "GradientColor2",
                Header = "填充颜色",
                Description = "系统支持RGB和ARGB格式，如果是ARGB格式请注意Alpha通道不为255会影响操作，你可以双击弹出颜色选择框",
                EditSettings = new PopupColorEditSettings
                {
                },
                PostOnEditValueChanged = true
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // Border thickness accepts 0 to 100 (the rotation is the last row). The description
            // builds its range from the same max1, so both stay in step.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "BorderThickness",
                EditSettings = new SpinEditSettings
                {
                    MinValue = 0,
                    MaxValue = max1,
                    Mask = "G",
                    MaskUseAsDisplayFormat = true
                },
                Header = "出切角度",
                Description = "单位为角度，" + Lang.language["acceptable_range"] + "0 <=> " + max1 + "（出切图片的倾斜角度）",
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // Corner radius accepts 0 to 360; border padding accepts 0 to 999. Both allow zero,
            // unlike the line height, which starts at 1.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "CornerRadius",
                EditSettings = new SpinEditSettings
                {
                    MinValue = 0,
                    MaxValue = max2,
                    Mask = "G",
                    MaskUseAsDisplayFormat = true
                },
                Header = "盖章高度",
                Description = "单位为像素，" + Lang.language["acceptable_range"] + "0 <=> " + max2,
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "BorderPadding",
                EditSettings = new SpinEditSettings
                {
                    MinValue = 0,
                    MaxValue = max3,
                    Mask = "G",
                    MaskUseAsDisplayFormat = true
                },
                Header = "盖章次数",
                Description = "单位为处，" + Lang.language["acceptable_range"] + "0 <=> " + max3,
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // The border shadow is edited only through a button that opens the border shadow
            // handler. The field itself cannot be typed into.
            ButtonEditSettings OffsetEditSettings = new ButtonEditSettings
            {
                IsTextEditable = false,
            };
            // No extra ButtonInfo is added, so the default button is the only one, and its click
            // goes straight to the border shadow handler.
            OffsetEditSettings.DefaultButtonClick += TextBlockBorderShadowClick;
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "BorderShadowEnabledString",
                EditSettings = OffsetEditSettings,
                Header = "盖章距离",
                Description = "单位为像素",
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // The text shadow row follows the border shadow pattern with TextBlockTextShadowClick.
            // Unlike the other rows it does not set PostOnEditValueChanged, so it keeps the
            // definition's default posting behaviour.
            ButtonEditSettings TextShadowEditSettings = new ButtonEditSettings
            {
                IsTextEditable = false,
            };
            TextShadowEditSettings.DefaultButtonClick += TextBlockTextShadowClick;
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = Localization.LicenseManager2.DecryptStringAt(115216),
                Header = Localization.LicenseManager2.DecryptStringAt(115266),
                Description = Localization.LicenseManager2.DecryptStringAt(118838),
                EditSettings = TextShadowEditSettings,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // The left and top positions have no MinValue or MaxValue. MaxLength 5 alone caps the
            // typed characters, so the spin editor itself does not clamp the range.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "TextBlockLeft",
                EditSettings = new SpinEditSettings
                {
                    MaxLength = 5,
                    Mask = Localization.LicenseManager2.DecryptStringAt(109798),
                    MaskUseAsDisplayFormat = true
                },
                Header = "标签横坐标",
                Description = "单位为像素",
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "TextBlockTop",
                EditSettings = new SpinEditSettings
                {
                    MaxLength = 5,
                    Mask = Localization.LicenseManager2.DecryptStringAt(109798),
                    MaskUseAsDisplayFormat = true
                },
                Header = "标签纵坐标",
                Description = "单位为像素",
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // These two sizes share the 1 to 3840 range and the F0 whole number mask used for the
            // line height.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = Localization.LicenseManager2.DecryptStringAt(39158),
                EditSettings = new SpinEditSettings
                {
                    MinValue = min,
                    MaxValue = max,
                    Mask = "F0",
                    MaskUseAsDisplayFormat = true
                },
                Header = Localization.LicenseManager2.DecryptStringAt(109700),
                Description = Localization.LicenseManager2.DecryptStringAt(119118),
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = Localization.LicenseManager2.DecryptStringAt(39190),
                EditSettings = new SpinEditSettings
                {
                    MinValue = min,
                    MaxValue = max,
                    Mask = "F0",
                    MaskUseAsDisplayFormat = true
                },
                Header = Localization.LicenseManager2.DecryptStringAt(109900),
                Description = Localization.LicenseManager2.DecryptStringAt(119194),
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // Angle runs from -180 to 180 in steps of 1. Both Mask and DisplayFormat are F0, so,
            // for example, 45.6 is shown as a whole number. Unlike the other spin rows, its
            // description does not include the range.
            PropertyDefinition_Text = new PropertyDefinition
            {
                Path = "Angle",
                EditSettings = new SpinEditSettings
                {
                    MinValue = min1,
                    MaxValue = max4,
                    Increment = 1,
                    Mask = "F0",
                    DisplayFormat = "F0",
                },
                Header = "Rotation",
                Description = "单位为角度",
                PostOnEditValueChanged = true,
            };
            PropertyElement.PropertyDefinitions.Add(PropertyDefinition_Text);
            // A negative result leaves the grid with its freshly built definitions but no selected
            // object. A non-negative result is used directly as an index into TextBlockList.
            int index = FindTextBlockIndex(e);
            if (index >= 0)
            {
                // The object is assigned only after every definition has been added, so the grid
                // binds all rows against the complete definition set at once.
                PropertyElement.SelectedObject = TextBlockList[index];
                // Focus goes to the name row so the name can be edited straight away after
                // selection.
                PropertyElement.SelectedPropertyPath = "TextBlockName";
            }
        }
    }
}
