/*
 * Links the buttons in ButtonList to four kinds of module: picture gallery, video gallery, web and
 * message board, each of which holds button IDs in named slots. Each Assign method finds one
 * module by its ID, scans every button, and gives each button whose ID fills one of that module's
 * slots the module's name and the Module button type. UnlinkButtonFromModules works the other way:
 * it walks every module of every kind and writes -1 into each slot that holds the given button ID.
 * Unlinking changes only the module lists and never touches the ModuleName or ButtonType already
 * set on a button.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using static System.Windows.SystemParameters;
using taldeLin.DataClass;
using System.Windows.Media.Animation;
using System.Windows.Controls.Primitives;
using System.ComponentModel;


namespace taldeLin
{
    /// <summary>
    /// MainWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MainWindow
    {

        // 모듈이 처리하는 버튼에 모듈이름 지정
        void AssignPictureGalleryModuleName(int moduleId, string moduleName)
        {
            // The index found here points into PictureGalleryModuleList and is used for every slot
            // comparison in the loop below.
            int moduleIndex = FindPictureGalleryModuleIndex(moduleId);
            for (int t = 0; t < ButtonList.Count; t++)
            {
                // The four slots are joined with OR, so a button is tagged once even when its ID
                // fills several slots. For example, slots 3, 4, 5 and 6 with buttons 1 to 6 tag
                // only buttons 3 to 6.
                if (ButtonList[t].ButtonID == PictureGalleryModuleList[moduleIndex].FirstButtonID || ButtonList[t].ButtonID == PictureGalleryModuleList[moduleIndex].PreviousButtonID || ButtonList[t].ButtonID == PictureGalleryModuleList[moduleIndex].NextButtonID || ButtonList[t].ButtonID == PictureGalleryModuleList[moduleIndex].LastButtonID)
                {
                    // Buttons that match no slot are skipped, so a ModuleName they got earlier
                    // stays as it was.
                    ButtonList[t].ModuleName = moduleName;
                    ButtonList[t].ButtonType = ButtonTypes.Module;
                }
            }
        }

        // 모듈이 처리하는 버튼에 모듈이름 지정
        void AssignVideoGalleryModuleName(int moduleId, string moduleName)
        {
            // Same steps as the picture gallery version, but the index points into
            // VideoGalleryModuleList and is used only with that list.
            int moduleIndex = FindVideoGalleryModuleIndex(moduleId);
            for (int t = 0; t < ButtonList.Count; t++)
            {
                // The video gallery uses the same four slots (first, previous, next, last) as the
                // picture gallery.
                if (ButtonList[t].ButtonID == VideoGalleryModuleList[moduleIndex].FirstButtonID || ButtonList[t].ButtonID == VideoGalleryModuleList[moduleIndex].PreviousButtonID || ButtonList[t].ButtonID == VideoGalleryModuleList[moduleIndex].NextButtonID || ButtonList[t].ButtonID == VideoGalleryModuleList[moduleIndex].LastButtonID)
                {
                    ButtonList[t].ModuleName = moduleName;
                    ButtonList[t].ButtonType = ButtonTypes.Module;
                }
            }
        }

        // 모듈이 처리하는 버튼에 모듈이름 지정
        void AssignWebModuleName(int moduleId, string moduleName)
        {
            // The index from FindWebModuleIndex points into WebModuleList.
            int moduleIndex = FindWebModuleIndex(moduleId);
            for (int t = 0; t < ButtonList.Count; t++)
            {
                // A web module has seven slots: home, back, forward, refresh, scroll down, scroll
                // up and keyboard. A button filling any one of them is tagged.
                if (ButtonList[t].ButtonID == WebModuleList[moduleIndex].HomeButtonID || ButtonList[t].ButtonID == WebModuleList[moduleIndex].GoBackButtonID || ButtonList[t].ButtonID == WebModuleList[moduleIndex].GoForwardButtonID || ButtonList[t].ButtonID == WebModuleList[moduleIndex].RefreshButtonID || ButtonList[t].ButtonID == WebModuleList[moduleIndex].ScrollDownButtonID || ButtonList[t].ButtonID == WebModuleList[moduleIndex].ScrollUpButtonID || ButtonList[t].ButtonID == WebModuleList[moduleIndex].KeyboardButtonID)
                {
                    ButtonList[t].ModuleName = moduleName;
                    ButtonList[t].ButtonType = ButtonTypes.Module;
                }
            }
        }

        // 모듈이 처리하는 버튼에 모듈이름 지정
        void AssignMessageBoardModuleName(int moduleId, string moduleName)
        {
            // The index from FindMessageBoardModuleIndex points into MessageBoardModuleList.
            int moduleIndex = FindMessageBoardModuleIndex(moduleId);
            for (int t = 0; t < ButtonList.Count; t++)
            {
                // A message board module has five slots: undo, redo, clear, save and color.
                if (ButtonList[t].ButtonID == MessageBoardModuleList[moduleIndex].UndoButtonID || ButtonList[t].ButtonID == MessageBoardModuleList[moduleIndex].RedoButtonID || ButtonList[t].ButtonID == MessageBoardModuleList[moduleIndex].ClearButtonID || ButtonList[t].ButtonID == MessageBoardModuleList[moduleIndex].SaveButtonID || ButtonList[t].ButtonID == MessageBoardModuleList[moduleIndex].ColorButtonID)
                {
                    ButtonList[t].ModuleName = moduleName;
                    ButtonList[t].ButtonType = ButtonTypes.Module;
                }
            }
        }

        // 모든 모듈에서 버튼연결 해제
        void UnlinkButtonFromModules(int buttonId)
        {
            // Every module of every kind is checked, not only the one named on the button, so no
            // slot anywhere keeps this ID.
            for (int e = 0; e < PictureGalleryModuleList.Count; e++)
            {
                // Each slot is tested in its own if, not an else-if chain, so a button bound to
                // several slots of one module is cleared from all of them. For example, a module
                // with FirstButtonID 5 and LastButtonID 5 ends with both set to -1 after
                // UnlinkButtonFromModules(5).
                if (PictureGalleryModuleList[e].FirstButtonID == buttonId)
                {
                    PictureGalleryModuleList[e].FirstButtonID = -1;
                }
                if (PictureGalleryModuleList[e].PreviousButtonID == buttonId)
                {
                    PictureGalleryModuleList[e].PreviousButtonID = -1;
                }
                if (PictureGalleryModuleList[e].NextButtonID == buttonId)
                {
                    PictureGalleryModuleList[e].NextButtonID = -1;
                }
                if (PictureGalleryModuleList[e].LastButtonID == buttonId)
                {
                    PictureGalleryModuleList[e].LastButtonID = -1;
                }
            }

            // Video gallery modules are cleared with the same four slot checks.
            for (int t = 0; t < VideoGalleryModuleList.Count; t++)
            {
                if (VideoGalleryModuleList[t].FirstButtonID == buttonId)
                {
                    VideoGalleryModuleList[t].FirstButtonID = -1;
                }
                if (VideoGalleryModuleList[t].PreviousButtonID == buttonId)
                {
                    VideoGalleryModuleList[t].PreviousButtonID = -1;
                }
                if (VideoGalleryModuleList[t].NextButtonID == buttonId)
                {
                    VideoGalleryModuleList[t].NextButtonID = -1;
                }
                if (VideoGalleryModuleList[t].LastButtonID == buttonId)
                {
                    VideoGalleryModuleList[t].LastButtonID = -1;
                }
            }

            // The seven slots of each web module are cleared one by one in the same way.
            for (int i = 0; i < WebModuleList.Count; i++)
            {
                if (WebModuleList[i].HomeButtonID == buttonId)
                {
                    WebModuleList[i].HomeButtonID = -1;
                }
                if (WebModuleList[i].GoBackButtonID == buttonId)
                {
                    WebModuleList[i].GoBackButtonID = -1;
                }
                if (WebModuleList[i].GoForwardButtonID == buttonId)
                {
                    WebModuleList[i].GoForwardButtonID = -1;
                }
                if (WebModuleList[i].RefreshButtonID == buttonId)
                {
                    WebModuleList[i].RefreshButtonID = -1;
                }
                if (WebModuleList[i].ScrollDownButtonID == buttonId)
                {
                    WebModuleList[i].ScrollDownButtonID = -1;
                }
                if (WebModuleList[i].ScrollUpButtonID == buttonId)
                {
                    WebModuleList[i].ScrollUpButtonID = -1;
                }
                if (WebModuleList[i].KeyboardButtonID == buttonId)
                {
                    WebModuleList[i].KeyboardButtonID = -1;
                }
            }

            // The five slots of each message board module are cleared last. Slots holding any
            // other ID are left as they are.
            for (int x = 0; x < MessageBoardModuleList.Count; x++)
            {
                if (MessageBoardModuleList[x].UndoButtonID == buttonId)
                {
                    MessageBoardModuleList[x].UndoButtonID = -1;
                }
                if (MessageBoardModuleList[x].RedoButtonID == buttonId)
                {
                    MessageBoardModuleList[x].RedoButtonID = -1;
                }
                if (MessageBoardModuleList[x].ClearButtonID == buttonId)
                {
                    MessageBoardModuleList[x].ClearButtonID = -1;
                }
                if (MessageBoardModuleList[x].SaveButtonID == buttonId)
                {
                    MessageBoardModuleList[x].SaveButtonID = -1;
                }
                if (MessageBoardModuleList[x].ColorButtonID == buttonId)
                {
                    MessageBoardModuleList[x].ColorButtonID = -1;
                }
            }
        }
    }
}
