/*
 * Builds the property grid that edits one area, an entry of ButtonList, in this window.
 * ShowButtonProperties detaches the grid from its object and discards every row definition. It
 * then adds the rows again in display order, each pairing a property path of the button with a
 * header, a description and an editor setting. Some rows pass their button clicks to handlers of
 * this window for choosing a linked page, browsing or clearing a picture, and the two shadow
 * settings. Only after all rows exist does it look the button up, adjust a non-module button and
 * make it the grid's selected object.
 */
using System;
using System.Windows;
using System.Windows.Data;
using DevExpress.Xpf.PropertyGrid;
using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Core;

namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow : Window
    {


        /// <summary>
        /// Takes a button number e, not a list position; FindButtonIndex turns it into a position
        /// in ButtonList. Every call creates new definitions and new editor settings, so each click
        /// handler is attached once, to a settings object made in this call. The bounds declared
        /// first feed the spinners below: maxmp4mb the video capacity row, angleFull the
        /// CornerRadius row, xmin and xmax the width and height, and angleMin and angleMax the
        /// Angle row.
        /// </summary>
        void ShowButtonProperties(int e)
        {
            //동영상최대파일크기
            int maxmp4mb = 100;
            int angleFull = 360;

            
            // Width and height may run from 1 to 3840, so a size of zero or below is outside the
            // spinner range.
            int xmin = 1;
            int xmax = 3840;
            int angleMin = -180;
            int angleMax = 180;




            // The old button is detached before the rows are rebuilt. If no button is found at the
            // end, the grid keeps the new rows but no object, rather than still showing the
            // previous button.
            PropertyElement.SelectedObject = null;
            // One variable serves every row. Each block assigns a new PropertyDefinition before
            // setting it, so no setting carries over from one row to the next.
            PropertyDefinition propdef = null;
            PropertyElement.PropertyDefinitions.Clear();



            // Path names the property of the selected button that the row edits. Header and
            // Description are only the text the grid shows, so changing a header does not change
            // what the row binds to.
            propdef = new PropertyDefinition();
            propdef.Path = "ButtonName";
            propdef.Header = "영역 ID";
            propdef.Description = "편집화면에서 보여지는 문자입니다.\r\n(${URL})과 같이 변수와 HTML코드를 추가하시면 조건문으로서 기능 합니다.\r\n메뉴설정의 문자변수 기능과 함께 동작하며, \r\n1. 현재 사용자의 정보를 바탕으로 해당하는 단위 영역을\r\n전체 또는 특정 사용자 별로 적용할 수 있습니다.\r\n2.쇼핑몰의 아이디와 장바구니 금액에 따라 \r\n차등적인 문구 및 상품을 노출 할 수 있습니다.";

            TextEditSettings shape_ID_ES = new TextEditSettings();
            shape_ID_ES.NullText = "";
            shape_ID_ES.MaxLength = 128;

            propdef.EditSettings = shape_ID_ES;
            // PostOnEditValueChanged writes each change into the button as soon as the editor
            // value changes, instead of when the editor is left. Rows that do not set it keep the
            // grid's default posting.
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            propdef = new PropertyDefinition();
            propdef.Path = "ButtonTypeString";
            propdef.Header = "노출 시간 설정";
            propdef.Description = "영역의 노출 제한시간을 표시합니다.";
            // The grid shows this value but offers no way to change it here.
            propdef.IsReadOnly = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "LinkToPageName";
            propdef.Header = "노출시간 설정";
            propdef.Description = "";

            ButtonEditSettings shape_timeSetting_ES = new ButtonEditSettings();
            shape_timeSetting_ES.IsTextEditable = false;
            // The cell text cannot be typed, so the page link changes from this row only through
            // the default button, handled by OnSelectButtonLinkPageClick.
            shape_timeSetting_ES.DefaultButtonClick += OnSelectButtonLinkPageClick;  //이벤트핸들러 연결
            // This binding turns the row read-only while the selected button's
            // IsLinkToPageNameReadOnly is true (any type but Link). The next binding feeds the
            // same value through the inverting converter into AllowDefaultButton. Both depend on
            // the selected object, which this method clears first and assigns last.
            propdef.SetBinding(PropertyDefinition.IsReadOnlyProperty, new Binding { Path = new PropertyPath(nameof(PropertyElement.SelectedObject) + ".IsLinkToPageNameReadOnly"), ElementName = nameof(PropertyElement) });
            shape_timeSetting_ES.SetBinding(ButtonEditSettings.AllowDefaultButtonProperty, new Binding { Path = new PropertyPath(nameof(PropertyElement.SelectedObject) + ".IsLinkToPageNameReadOnly"), ElementName = nameof(PropertyElement), Converter = new InverseBooleanConverter() });
            propdef.EditSettings = shape_timeSetting_ES;
            PropertyElement.PropertyDefinitions.Add(propdef);


            propdef = new PropertyDefinition();
            propdef.Path = "ModuleName";
            propdef.Header = "노출 차단 상태";
            propdef.Description = "영역이 다른 설정에 의해 현재 편집화면에서 노출차단된 상태입니다.";
            // Shown but not editable. For a non-module button it is emptied at the end of this
            // method, before the grid shows it.
            propdef.IsReadOnly = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "BackModeString";
            propdef.Header = "반응형 화면 타입";
            ComboBoxEditSettings gubun_cbESBlock = new ComboBoxEditSettings();
            // The choices are the back-mode list that the page, Flash and message board grids use.
            // FindResource throws if that key cannot be found from this window.
            gubun_cbESBlock.ItemsSource = FindResource(Localization.LicenseManager2.DecryptStringAt(111182));
            // With typing off, the value must be picked from that list.
            gubun_cbESBlock.IsTextEditable = false;
            propdef.EditSettings = gubun_cbESBlock;
            propdef.Description = "대상 단말기를 설정합니다. \r\n영역간 간섭 현상을 막기 위해 화면 외의 영역에\r\n배치할 경우 해당 사항을 권장합니다. 일부 반응형이 적용될 수\r\n있으므로 간섭 현상 여부에 주의하시기 바랍니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "BackColor";
            propdef.Header = "배경 색상";
            propdef.Description = "영역을 배경을 표시합니다.";
            // A popup color picker edits the value, and each pick is posted at once.
            PopupColorEditSettings BackColor_PCES = new PopupColorEditSettings();
            propdef.EditSettings = BackColor_PCES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "GradientColor1";
            propdef.Header = "외곽선 색";
            propdef.Description = "영역의 외곽선 색을 표시합니다.";
            PopupColorEditSettings BorderColor_PCES = new PopupColorEditSettings();
            propdef.EditSettings = BorderColor_PCES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "GradientColor2";
            propdef.Header = "툴팁 배경색";
            propdef.Description = "툴팁 창 배경색을 표시합니다.";
            PopupColorEditSettings BackColorT_PCES = new PopupColorEditSettings();
            propdef.EditSettings = BackColorT_PCES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "PictureFileName";
            propdef.Header = "동영상 파일크기(MB 단위입력)";
            propdef.Description = "해당영역 또는 사용중인 템플릿에 \r\n동영상이 파일 최대 사이즈를 표시합니다.";

            // The ellipsis button clears the picture. The default button opens the browse handler.
            ButtonEditSettings shapeVideoChoice_ES = new ButtonEditSettings();
            // Typing is off, so from this row the file name changes only through its two buttons.
            shapeVideoChoice_ES.IsTextEditable = false;
            ButtonInfo button2 = new ButtonInfo();
            button2.GlyphKind = GlyphKind.Ellipsis;
            button2.Click += ClearSelectedPicture;
            shapeVideoChoice_ES.Buttons.Add(button2);

            shapeVideoChoice_ES.DefaultButtonClick += OnBrowsePictureClick;

            propdef.EditSettings = shapeVideoChoice_ES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);


            
            propdef = new PropertyDefinition();
            propdef.Path = "BorderColor";
            propdef.Header = "글자색";
            propdef.Description = "영역에 표시되는 이미지, 동영상, ID의 \r\n가림막 색을 표시합니다.";
            PopupColorEditSettings FontColor_PCES = new PopupColorEditSettings();
            propdef.EditSettings = FontColor_PCES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "BorderThickness";
            // Whole numbers from 0 to maxmp4mb, which is 100; the "0" mask keeps both entry and
            // display free of decimals.
            SpinEditSettings FontSizeT_SES = new SpinEditSettings()
            {
                MinValue = 0,
                MaxValue = maxmp4mb,
                Mask = "0",
                MaskUseAsDisplayFormat = true
            };
            propdef.EditSettings = FontSizeT_SES;
            propdef.Header = "동영상 최대 용량";
            propdef.Description = "동영상의 최대용량을 설정합니다. \r\n이전에 동영상이 등록되어 있다면 변경되지 않습니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "CornerRadius";
            // The allowed range is 0 to angleFull, which is 0 to 360. The Angle row below uses
            // angleMin and angleMax instead, which give -180 to 180.
            SpinEditSettings angleValue_SES = new SpinEditSettings();
            angleValue_SES.MinValue = 0;
            angleValue_SES.MaxValue = angleFull;
            angleValue_SES.Mask = "0";
            angleValue_SES.MaskUseAsDisplayFormat = true;
            propdef.EditSettings = angleValue_SES; propdef.Header = "각도";
            propdef.Description = "영역의 회전 각도를 표시합니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "BorderShadowEnabledString";
            propdef.Header = "글자 외곽선색";
            propdef.Description = "일부 글자의 가독성확보를 위해 \r\n글자주변에 마치 가려지는듯 한 효과를 표시합니다.";
            ButtonEditSettings FontColorDark_BES = new ButtonEditSettings();
            FontColorDark_BES.IsTextEditable = false;
            // Typing is off, so from this row the value changes only through the default button,
            // handled by RefreshBorderShadowText.
            FontColorDark_BES.DefaultButtonClick += RefreshBorderShadowText;
            propdef.EditSettings = FontColorDark_BES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "Text";
            propdef.Header = "URL";
            TextEditSettings xPos_TES = new TextEditSettings();
            // AllowNullInput is false, so the editor does not accept a null text. MaxLength caps
            // the text at 128 characters, the same limit as the name.
            xPos_TES.AllowNullInput = false;
            xPos_TES.MaxLength = 128;
            propdef.EditSettings = xPos_TES;
            propdef.Description = "연결할 링크를 입력합니다. URL이 입력된 이후 BlankTarget을 기본으로, 링크 클릭시 현재 페이지가 대체됩니다. 하지만 이 제어는 문자변수(메뉴설정) 기능과 병행하여 사용할 수 있습니다. 영역을 선택하면 모든 링크를 검색할 수 있습니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);


            
            propdef = new PropertyDefinition();
            propdef.Path = "TextColor";
            propdef.Header = "차단 표시 색";
            propdef.Description = "문자변수에 따라 차단영역이 표시될 경우, \r\n차단 여부를 나타내는 표시(X)의 색을 표시합니다.";
            PopupColorEditSettings FontColorBlock_PCES = new PopupColorEditSettings();
            propdef.EditSettings = FontColorBlock_PCES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "FontFamilyName";
            propdef.Header = "글꼴";
            // A font family list edits the name, and with typing off a family must be picked
            // rather than entered.
            FontEditSettings FontType_FES = new FontEditSettings();
            FontType_FES.IsTextEditable = false;
            propdef.Description = "ID또는 상단의 버튼으로 표시되는 \r\n글꼴 종류를 지정합니다.";
            propdef.EditSettings = FontType_FES;
            propdef.PostOnEditValueChanged = true;
            propdef.UpdateLayout();
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "Align";
            propdef.Header = "수평 정렬";
            ComboBoxEditSettings fontAlign_cbES = new ComboBoxEditSettings();
            // Items come from the resource keyed Align. The regular-expression mask admits only
            // the whole words Left, Center or Right, so typed text other than those three cannot
            // be entered.
            fontAlign_cbES.ItemsSource = FindResource("Align");
            fontAlign_cbES.MaskType = MaskType.RegEx;
            fontAlign_cbES.Mask = @"(\bLeft\b)|(\bCenter\b)|(\bRight\b)";
            propdef.Description = "ID또는 상단의 버튼으로 표시되는 \r\n글자 수평정렬을 설정합니다.";
            propdef.EditSettings = fontAlign_cbES;
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            // No EditSettings is given, so the grid chooses the editor from the type of the
            // property.
            propdef.Path = "FontItalic";
            propdef.Header = "전체 영역 노출여부";
            propdef.Description = "개발에 확인한 후 웹사이트에 영역을 노출시킬 수 있습니다. 현재 영역에 대하여 웹사이트에 노출이 가능하면 true를 불가능하면 false를 표시합니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            // As with the row above, the editor follows the property's type.
            propdef.Path = "FontBold";
            propdef.Header = "현재 노출여부";
            propdef.Description = "개발되지 않은 영역이 있다면 영역을 선택한 후 SHIFT+N 키보드 누를 경우 추가됩니다.\r\n선택되지 않은 영역의 노출여부를 일괄적으로 적용하게 할 수 있습니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "TextShadowEnabledString";
            propdef.Header = "툴팁 위치설정";
            propdef.Description = "";
            // Typing is off and PostOnEditValueChanged is not set. From this row the value changes
            // only through the default button, handled by ButtonTextShadowClick.
            ButtonEditSettings shape_TooltipPosition_ES = new ButtonEditSettings();
            shape_TooltipPosition_ES.IsTextEditable = false;
            shape_TooltipPosition_ES.DefaultButtonClick += ButtonTextShadowClick;
            propdef.EditSettings = shape_TooltipPosition_ES;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "ButtonLeft";
            // No MinValue or MaxValue is set. The \d+ mask admits digits only and MaxLength allows
            // five of them, so 0 to 99999 can be typed and a minus sign cannot. The Y row below is
            // set up the same way.
            SpinEditSettings shiftX_SES = new SpinEditSettings();
            shiftX_SES.MaxLength = 5;
            shiftX_SES.Mask = @"\d+";
            shiftX_SES.MaskUseAsDisplayFormat = true;
            propdef.EditSettings = shiftX_SES;
            propdef.Header = "시프트X";
            propdef.Description = "영역을 선택한 후 CTRL+shift 누른 상태에서\r\n방향키를 누를 경우 값을 증감시킬 수 있습니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "ButtonTop";
            SpinEditSettings shiftY_SES = new SpinEditSettings();
            shiftY_SES.MaxLength = 5;
            shiftY_SES.Mask = @"\d+";
            shiftY_SES.MaskUseAsDisplayFormat = true;
            propdef.EditSettings = shiftY_SES;
            propdef.Header = "시프트Y";
            propdef.Description = "영역을 선택한 후 CTRL+shift 누른 상태에서\r\n방향키를 누를 경우 값을 증감시킬 수 있습니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "ButtonWidth";
            propdef.Header = "넓이";

            SpinEditSettings widthValue_SES = new SpinEditSettings();
            // Uses the shared bounds: for example, a width of 0 is under MinValue 1, and 4000 is
            // over MaxValue 3840.
            widthValue_SES.MinValue = xmin;
            widthValue_SES.MaxValue = xmax;
            widthValue_SES.Mask = @"\d+";
            widthValue_SES.MaskUseAsDisplayFormat = true;
            propdef.EditSettings = widthValue_SES;
            propdef.Description = "영역의 넓이를 표시합니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "ButtonHeight";
            propdef.Header = "높이";
            SpinEditSettings heightValue_SES = new SpinEditSettings();
            heightValue_SES.MinValue = xmin;
            heightValue_SES.MaxValue = xmax;
            heightValue_SES.Mask = @"\d+";
            heightValue_SES.MaskUseAsDisplayFormat = true;
            propdef.EditSettings = heightValue_SES;
            propdef.Description = "영역의 높이를 표시합니다.";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            
            propdef = new PropertyDefinition();
            propdef.Path = "Angle";
            propdef.Header = "shiftXY";
            SpinEditSettings shiftXY_SES = new SpinEditSettings();
            // The range is angleMin to angleMax, -180 to 180, and each spin step changes the value
            // by 1. The mask and display format are both \d+.
            shiftXY_SES.MinValue = angleMin;
            shiftXY_SES.MaxValue = angleMax;
            shiftXY_SES.Increment = 1;
            shiftXY_SES.Mask = @"\d+";
            shiftXY_SES.DisplayFormat = @"\d+";
            propdef.EditSettings = shiftXY_SES;
            propdef.Description = "";
            propdef.PostOnEditValueChanged = true;
            PropertyElement.PropertyDefinitions.Add(propdef);

            // A negative result means no button matched e. The rows are then left without a
            // selected object, and no button data is touched.
            int Picker = FindButtonIndex(e);
            if (Picker >= 0)
            {
                // A button that is not a module button is changed in ButtonList itself, not only
                // in the grid: its type becomes Link and its module name is emptied. Because this
                // happens before the button is assigned, the read-only bindings of the link row
                // first read the Link type.
                if (IsModuleButton(e) == false)
                {
                    ButtonList[Picker].ButtonType = ButtonTypes.Link;
                    ButtonList[Picker].ModuleName = "";
                }

                PropertyElement.SelectedObject = ButtonList[Picker];
                // Focus goes to the name row, so a newly picked button opens ready to edit its
                // name.
                PropertyElement.SelectedPropertyPath = "ButtonName";
            }
        }


    }
}
