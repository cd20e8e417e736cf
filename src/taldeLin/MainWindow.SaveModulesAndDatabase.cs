/*
 * Writes one page's video gallery, web and message board modules and its element list to storage.
 * For each kind, it first deletes the rows stored for that page ID and then re-creates a record
 * for every entry in the in-memory list, so a save replaces the page's earlier contents rather
 * than merging with them. Four conflict checks walk the picture gallery, video gallery, web and
 * message board module lists. Each stops at the first module that assigns the same resolvable
 * button to two of its action slots and warns the user with both slot labels and the module name.
 * InitializeDatabase runs a fixed sequence of SQL statements on the shared App.Connection and then
 * calls RecordTables.Create on that same connection.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Windows;
using System.Windows.Threading;
using DevExpress.Xpf.Grid;
using taldeLin.DataClass;
using ButtonModules;
using Localization;
using PageElementStore;

namespace taldeLin
{
  /// <summary>
  /// 主容器
  /// </summary>
  public partial class MainWindow : Window
  {
    /// <summary>
    /// 存檔 影片模組資料
    /// </summary>
    /// <param name="PageID">畫面編號</param>
    private void SaveVideoGalleryModules(int PageID)
    {
      // Deleting the page's stored modules before the loop means the rows written afterwards come
      // only from VideoGalleryModuleList, so an entry dropped from the list is not kept from an
      // earlier save.
      VideoGalleryModuleReader objVideoGalleryModuleReader = new VideoGalleryModuleReader();
      objVideoGalleryModuleReader.DeleteModules(PageID);
      // NameFilterTen rows for the page are cleared here, outside the loop, so this cleanup runs
      // even when VideoGalleryModuleList is empty and SaveVideoGalleryFiles is never called.
      NameFilterTen objNameFilterTen = new NameFilterTen();
      objNameFilterTen.DeleteByPage(PageID);

      // An empty list leaves the page with no video gallery modules after the deletes above.
      for (int i = 0; i < VideoGalleryModuleList.Count; i++)
      {
        VideoGalleryModuleReader objVideoGalleryModuleDgvItem = new VideoGalleryModuleReader();
        // Each row is built from a fresh object marked with SetIsNew(true), the same pattern the
        // web, message board and element saves use, because the page's earlier rows were just
        // removed.
        objVideoGalleryModuleDgvItem.SetIsNew(true);
        // The module keeps the ID it has in memory; only PageID comes from the argument, so every
        // row is stored under the page being saved.
        objVideoGalleryModuleDgvItem.VideoGalleryModuleID = VideoGalleryModuleList[i].VideoGalleryModuleID;
        objVideoGalleryModuleDgvItem.PageID = PageID;
        objVideoGalleryModuleDgvItem.VideoGalleryModuleName = VideoGalleryModuleList[i].VideoGalleryModuleName;
        // The explicit (int) cast drops any fractional part of the position; for a floating-point
        // value, 120.8 becomes 120 and -4.6 becomes -4.
        objVideoGalleryModuleDgvItem.VideoGalleryModuleLeft = (int)VideoGalleryModuleList[i].VideoGalleryModuleLeft;
        objVideoGalleryModuleDgvItem.VideoGalleryModuleTop = (int)VideoGalleryModuleList[i].VideoGalleryModuleTop;
        objVideoGalleryModuleDgvItem.VideoID = VideoGalleryModuleList[i].VideoID;
        // HasVideoGalleryButtonConflict compares these same four button IDs for duplicates.
        objVideoGalleryModuleDgvItem.FirstButtonID = VideoGalleryModuleList[i].FirstButtonID;
        objVideoGalleryModuleDgvItem.PreviousButtonID = VideoGalleryModuleList[i].PreviousButtonID;
        objVideoGalleryModuleDgvItem.NextButtonID = VideoGalleryModuleList[i].NextButtonID;
        objVideoGalleryModuleDgvItem.LastButtonID = VideoGalleryModuleList[i].LastButtonID;
        objVideoGalleryModuleDgvItem.TransitionID = VideoGalleryModuleList[i].TransitionID;
        objVideoGalleryModuleDgvItem.Save();

        // The list index i, not the module ID, is passed on, so SaveVideoGalleryFiles has to read
        // the entry at the same position in VideoGalleryModuleList. Reordering the list between
        // the two calls would pair files with the wrong module. It runs once per module, after
        // that module's Save.
        SaveVideoGalleryFiles(i, PageID);
      }
    }

    /// <summary>
    /// 存檔 網頁模組資料
    /// </summary>
    /// <param name="PageID">畫面編號</param>
    private void SaveWebModules(int PageID)
    {
      // Follows the same delete-then-reinsert pattern as the video gallery save, without a
      // per-module file step.
      WebModuleReader objWebModuleReader = new WebModuleReader();
      objWebModuleReader.DeleteModules(PageID);

      for (int i = 0; i < WebModuleList.Count; i++)
      {
        WebModuleReader objWebModuleDgvItem = new WebModuleReader();
        objWebModuleDgvItem.SetIsNew(true);
        objWebModuleDgvItem.WebModuleID = WebModuleList[i].WebModuleID;
        objWebModuleDgvItem.PageID = PageID;
        objWebModuleDgvItem.WebModuleName = WebModuleList[i].WebModuleName;
        // Left and Top are truncated to whole numbers by the cast, so 33.9 becomes 33.
        objWebModuleDgvItem.WebModuleLeft = (int)WebModuleList[i].WebModuleLeft;
        objWebModuleDgvItem.WebModuleTop = (int)WebModuleList[i].WebModuleTop;
        objWebModuleDgvItem.WebID = WebModuleList[i].WebID;
        // Seven button IDs are stored per web module, and HasWebButtonConflict compares exactly
        // these seven pairwise.
        objWebModuleDgvItem.HomeButtonID = WebModuleList[i].HomeButtonID;
        objWebModuleDgvItem.GoBackButtonID = WebModuleList[i].GoBackButtonID;
        objWebModuleDgvItem.GoForwardButtonID = WebModuleList[i].GoForwardButtonID;
        objWebModuleDgvItem.RefreshButtonID = WebModuleList[i].RefreshButtonID;
        objWebModuleDgvItem.ScrollUpButtonID = WebModuleList[i].ScrollUpButtonID;
        objWebModuleDgvItem.ScrollDownButtonID = WebModuleList[i].ScrollDownButtonID;
        objWebModuleDgvItem.KeyboardButtonID = WebModuleList[i].KeyboardButtonID;
        objWebModuleDgvItem.TransitionID = WebModuleList[i].TransitionID;
        objWebModuleDgvItem.Save();
      }
    }

    /// <summary>
    /// 存檔 留言板模組資料
    /// </summary>
    /// <param name="PageID">畫面編號</param>
    private void SaveMessageBoardModules(int PageID)
    {
      // Deletes the page's message board module rows so the loop writes the current
      // MessageBoardModuleList as the complete set.
      MessageBoardModuleReader objMessageBoardModuleReader = new MessageBoardModuleReader();
      objMessageBoardModuleReader.DeleteModules(PageID);

      for (int i = 0; i < MessageBoardModuleList.Count; i++)
      {
        MessageBoardModuleReader objMessageBoardModuleDgvItem = new MessageBoardModuleReader();
        objMessageBoardModuleDgvItem.SetIsNew(true);
        objMessageBoardModuleDgvItem.MessageBoardModuleID = MessageBoardModuleList[i].MessageBoardModuleID;
        objMessageBoardModuleDgvItem.PageID = PageID;
        objMessageBoardModuleDgvItem.MessageBoardModuleName = MessageBoardModuleList[i].MessageBoardModuleName;
        // Position values are cast to int like the other module types, discarding any fraction.
        objMessageBoardModuleDgvItem.MessageBoardModuleLeft = (int)MessageBoardModuleList[i].MessageBoardModuleLeft;
        objMessageBoardModuleDgvItem.MessageBoardModuleTop = (int)MessageBoardModuleList[i].MessageBoardModuleTop;
        objMessageBoardModuleDgvItem.MessageBoardID = MessageBoardModuleList[i].MessageBoardID;
        // HasMessageBoardButtonConflict compares the Undo, Redo, Clear and Save button IDs for
        // duplicates.
        objMessageBoardModuleDgvItem.UndoButtonID = MessageBoardModuleList[i].UndoButtonID;
        objMessageBoardModuleDgvItem.RedoButtonID = MessageBoardModuleList[i].RedoButtonID;
        objMessageBoardModuleDgvItem.ClearButtonID = MessageBoardModuleList[i].ClearButtonID;
        objMessageBoardModuleDgvItem.SaveButtonID = MessageBoardModuleList[i].SaveButtonID;
        objMessageBoardModuleDgvItem.ColorButtonID = MessageBoardModuleList[i].ColorButtonID;
        objMessageBoardModuleDgvItem.TransitionID = MessageBoardModuleList[i].TransitionID;
        objMessageBoardModuleDgvItem.Save();
      }
    }

    /// <summary>
    /// 存檔 Element Table
    /// </summary>
    /// <param name="PageID">畫面編號</param>
    private void SaveElements(int PageID)
    {
      // Element rows for the page are removed first; each entry written afterwards gets a new row
      // carrying its type, ID and z-order.
      PageElement objQueryElement = new PageElement();
      objQueryElement.DeleteElements(PageID);

      // The loop starts at index 1, so ElementList[0] is never written, and a list of 0 or 1
      // entries saves nothing after the delete. For a list of 5 entries, indices 1 to 4 produce 4
      // rows.
      for (int i = 1; i < ElementList.Count; i++)
      {
        PageElement objElementDataRow = new PageElement();
        objElementDataRow.SetIsNew(true);
        objElementDataRow.PageID = PageID;
        objElementDataRow.ElementType = ElementList[i].ElementType;
        objElementDataRow.ElementID = ElementList[i].ElementID;
        // ElementZOrder is copied unchanged, so the stored stacking order is whatever the
        // in-memory entries hold; nothing here renumbers it.
        objElementDataRow.ElementZOrder = ElementList[i].ElementZOrder;
        objElementDataRow.Save();
      }
    }

    /// <summary>
    /// 檢查圖片模組有無重複顯示的行為按鈕
    /// </summary>
    /// <returns>true:有重複的按鈕/false:沒有重複的按鈕</returns>
    private bool HasPictureGalleryButtonConflict()
    {
      // bReturn acts both as the stop flag for all three loops and as the result.
      bool bReturn = false;
      List<ButtonModuleInfo> lstButtonInfo = new List<ButtonModuleInfo>();
      // The two labels stay empty unless a conflict is found, and they are only read when bReturn
      // is true.
      string strButtonName1 = "";
      string strButtonName2 = "";
      string strModuleName = "";

      for (int i = 0; i < PictureGalleryModuleList.Count; i++)
      {
        // The list is reused for every module, so it is cleared before each module's four buttons
        // are added. Without this, buttons from earlier modules would also be compared and could
        // produce a cross-module match.
        lstButtonInfo.Clear();
        strModuleName = PictureGalleryModuleList[i].PictureGalleryModuleName;
        ButtonModuleInfo objFirstButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = PictureGalleryModuleList[i].FirstButtonID };
        // Each slot gets a display label from LicenseManager2.DecryptStringAt; the warning shows
        // these labels, not the button IDs.
        objFirstButton.SetLabel(LicenseManager2.DecryptStringAt(82408));
        lstButtonInfo.Add(objFirstButton);
        ButtonModuleInfo objPreviousButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = PictureGalleryModuleList[i].PreviousButtonID };
        objPreviousButton.SetLabel(LicenseManager2.DecryptStringAt(82436));
        lstButtonInfo.Add(objPreviousButton);
        ButtonModuleInfo objNextButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = PictureGalleryModuleList[i].NextButtonID };
        objNextButton.SetLabel(LicenseManager2.DecryptStringAt(82470));
        lstButtonInfo.Add(objNextButton);
        ButtonModuleInfo objLastButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = PictureGalleryModuleList[i].LastButtonID };
        objLastButton.SetLabel(LicenseManager2.DecryptStringAt(82496));
        lstButtonInfo.Add(objLastButton);

        // Each unordered pair is compared once. With 4 buttons, x runs 0 to 2 and y runs from x+1
        // to 3, giving 6 comparisons.
        for (int x = 0; x < lstButtonInfo.Count - 1; x++)
        {
          for (int y = x + 1; y < lstButtonInfo.Count; y++)
          {
            // Equal IDs count as a conflict only when FindButtonIndex returns 0 or more for that
            // ID; slots sharing an ID that resolves to a negative index pass. Example: First and
            // Last both 7 with FindButtonIndex(7) = 2 conflicts, but both 7 with
            // FindButtonIndex(7) = -1 does not.
            if (lstButtonInfo[x].ButtonID == lstButtonInfo[y].ButtonID && FindButtonIndex(lstButtonInfo[x].ButtonID) >= 0)
            {
              bReturn = true;
              strButtonName1 = lstButtonInfo[x].GetLabel();
              strButtonName2 = lstButtonInfo[y].GetLabel();
              // This break only leaves the y loop; the bReturn checks below exit the x loop and
              // the module loop.
              break;
            }
          }

          if (bReturn) break;
        }

        // Stopping here keeps strModuleName at the conflicting module; continuing would overwrite
        // it with a later module's name before the message is shown.
        if (bReturn) break;
      }

      if (bReturn)
      {
        // The warning joins fixed text fragments with the two slot labels and the module name, and
        // only the first conflict found is reported.
        MessageBox.Show(LicenseManager2.DecryptStringAt(596) + strButtonName1 + LicenseManager2.DecryptStringAt(82522) + strButtonName2 + LicenseManager2.DecryptStringAt(82540) + strModuleName + LicenseManager2.DecryptStringAt(82652), App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
      }

      // An empty PictureGalleryModuleList returns false without showing any message.
      return bReturn;
    }

    /// <summary>
    /// 檢查影片模組有無重複顯示的行為按鈕
    /// </summary>
    /// <returns>true:有重複的按鈕/false:沒有重複的按鈕</returns>
    private bool HasVideoGalleryButtonConflict()
    {
      // Runs the same scan as HasPictureGalleryButtonConflict, but over VideoGalleryModuleList,
      // with the same four slot labels.
      bool bReturn = false;
      List<ButtonModuleInfo> lstButtonInfo = new List<ButtonModuleInfo>();
      string strButtonName1 = "";
      string strButtonName2 = "";
      string strModuleName = "";

      for (int i = 0; i < VideoGalleryModuleList.Count; i++)
      {
        lstButtonInfo.Clear();
        strModuleName = VideoGalleryModuleList[i].VideoGalleryModuleName;
        ButtonModuleInfo objFirstButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = VideoGalleryModuleList[i].FirstButtonID };
        objFirstButton.SetLabel(LicenseManager2.DecryptStringAt(82408));
        lstButtonInfo.Add(objFirstButton);
        ButtonModuleInfo objPreviousButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = VideoGalleryModuleList[i].PreviousButtonID };
        objPreviousButton.SetLabel(LicenseManager2.DecryptStringAt(82436));
        lstButtonInfo.Add(objPreviousButton);
        ButtonModuleInfo objNextButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = VideoGalleryModuleList[i].NextButtonID };
        objNextButton.SetLabel(LicenseManager2.DecryptStringAt(82470));
        lstButtonInfo.Add(objNextButton);
        ButtonModuleInfo objLastButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = VideoGalleryModuleList[i].LastButtonID };
        objLastButton.SetLabel(LicenseManager2.DecryptStringAt(82496));
        lstButtonInfo.Add(objLastButton);

        // Four slots give six pairwise comparisons per module.
        for (int x = 0; x < lstButtonInfo.Count - 1; x++)
        {
          for (int y = x + 1; y < lstButtonInfo.Count; y++)
          {
            // As in the picture check, a shared ID is ignored when FindButtonIndex returns a
            // negative value for it.
            if (lstButtonInfo[x].ButtonID == lstButtonInfo[y].ButtonID && FindButtonIndex(lstButtonInfo[x].ButtonID) >= 0)
            {
              bReturn = true;
              strButtonName1 = lstButtonInfo[x].GetLabel();
              strButtonName2 = lstButtonInfo[y].GetLabel();
              break;
            }
          }

          if (bReturn) break;
        }

        // Breaking out keeps strModuleName pointing at the module that has the conflict.
        if (bReturn) break;
      }

      if (bReturn)
      {
        // Differs from the picture gallery warning only in the fragment placed before the module
        // name.
        MessageBox.Show(LicenseManager2.DecryptStringAt(596) + strButtonName1 + LicenseManager2.DecryptStringAt(82522) + strButtonName2 + LicenseManager2.DecryptStringAt(82718) + strModuleName + LicenseManager2.DecryptStringAt(82652), App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
      }

      return bReturn;
    }

    /// <summary>
    /// 檢查網頁模組有無重複顯示的行為按鈕
    /// </summary>
    /// <returns>true:有重複的按鈕/false:沒有重複的按鈕</returns>
    private bool HasWebButtonConflict()
    {
      bool bReturn = false;
      List<ButtonModuleInfo> lstButtonInfo = new List<ButtonModuleInfo>();
      string strButtonName1 = "";
      string strButtonName2 = "";
      string strModuleName = "";

      // Web modules have seven action slots, so each module is checked with 7 × 6 / 2 = 21
      // pairwise comparisons.
      for (int i = 0; i < WebModuleList.Count; i++)
      {
        lstButtonInfo.Clear();
        strModuleName = WebModuleList[i].WebModuleName;
        ButtonModuleInfo objHomeButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].HomeButtonID };
        objHomeButton.SetLabel(LicenseManager2.DecryptStringAt(82826));
        lstButtonInfo.Add(objHomeButton);
        ButtonModuleInfo objGoBackButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].GoBackButtonID };
        objGoBackButton.SetLabel(LicenseManager2.DecryptStringAt(82852));
        lstButtonInfo.Add(objGoBackButton);
        ButtonModuleInfo objGoForwardButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].GoForwardButtonID };
        objGoForwardButton.SetLabel(LicenseManager2.DecryptStringAt(82884));
        lstButtonInfo.Add(objGoForwardButton);
        ButtonModuleInfo objRefreshButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].RefreshButtonID };
        objRefreshButton.SetLabel(LicenseManager2.DecryptStringAt(82922));
        lstButtonInfo.Add(objRefreshButton);
        ButtonModuleInfo objScrollUpButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].ScrollUpButtonID };
        objScrollUpButton.SetLabel(LicenseManager2.DecryptStringAt(82954));
        lstButtonInfo.Add(objScrollUpButton);
        ButtonModuleInfo objScrollDownButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].ScrollDownButtonID };
        objScrollDownButton.SetLabel(LicenseManager2.DecryptStringAt(82990));
        lstButtonInfo.Add(objScrollDownButton);
        ButtonModuleInfo objKeyboardButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = WebModuleList[i].KeyboardButtonID };
        objKeyboardButton.SetLabel(LicenseManager2.DecryptStringAt(83030));
        lstButtonInfo.Add(objKeyboardButton);

        for (int x = 0; x < lstButtonInfo.Count - 1; x++)
        {
          for (int y = x + 1; y < lstButtonInfo.Count; y++)
          {
            // Only the first matching pair is reported. For example, if Home, Refresh and Keyboard
            // all share one resolvable ID, the message names Home and Refresh, because x = 0 meets
            // Refresh at y = 3 first.
            if (lstButtonInfo[x].ButtonID == lstButtonInfo[y].ButtonID && FindButtonIndex(lstButtonInfo[x].ButtonID) >= 0)
            {
              bReturn = true;
              strButtonName1 = lstButtonInfo[x].GetLabel();
              strButtonName2 = lstButtonInfo[y].GetLabel();
              break;
            }
          }

          if (bReturn) break;
        }

        if (bReturn) break;
      }

      if (bReturn)
      {
        MessageBox.Show(LicenseManager2.DecryptStringAt(596) + strButtonName1 + LicenseManager2.DecryptStringAt(82522) + strButtonName2 + LicenseManager2.DecryptStringAt(83078) + strModuleName + LicenseManager2.DecryptStringAt(82652), App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
      }

      return bReturn;
    }

    /// <summary>
    /// 檢查留言板模組有無重複顯示的行為按鈕
    /// </summary>
    /// <returns>true:有重複的按鈕/false:沒有重複的按鈕</returns>
    private bool HasMessageBoardButtonConflict()
    {
      bool bReturn = false;
      List<ButtonModuleInfo> lstButtonInfo = new List<ButtonModuleInfo>();
      string strButtonName1 = "";
      string strButtonName2 = "";
      string strModuleName = "";

      // Four message board slots are checked, giving six comparisons per module.
      for (int i = 0; i < MessageBoardModuleList.Count; i++)
      {
        lstButtonInfo.Clear();
        strModuleName = MessageBoardModuleList[i].MessageBoardModuleName;
        ButtonModuleInfo objUndoButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = MessageBoardModuleList[i].UndoButtonID };
        objUndoButton.SetLabel(LicenseManager2.DecryptStringAt(83182));
        lstButtonInfo.Add(objUndoButton);
        ButtonModuleInfo objRedoButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = MessageBoardModuleList[i].RedoButtonID };
        objRedoButton.SetLabel(LicenseManager2.DecryptStringAt(83208));
        lstButtonInfo.Add(objRedoButton);
        ButtonModuleInfo objClearButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = MessageBoardModuleList[i].ClearButtonID };
        objClearButton.SetLabel(LicenseManager2.DecryptStringAt(83234));
        lstButtonInfo.Add(objClearButton);
        ButtonModuleInfo objSaveButton = new ButtonModuleInfo() { ModuleName = strModuleName, ButtonID = MessageBoardModuleList[i].SaveButtonID };
        objSaveButton.SetLabel(LicenseManager2.DecryptStringAt(83262));
        lstButtonInfo.Add(objSaveButton);

        for (int x = 0; x < lstButtonInfo.Count - 1; x++)
        {
          for (int y = x + 1; y < lstButtonInfo.Count; y++)
          {
            // A duplicate counts only if FindButtonIndex finds the shared ID.
            if (lstButtonInfo[x].ButtonID == lstButtonInfo[y].ButtonID && FindButtonIndex(lstButtonInfo[x].ButtonID) >= 0)
            {
              bReturn = true;
              strButtonName1 = lstButtonInfo[x].GetLabel();
              strButtonName2 = lstButtonInfo[y].GetLabel();
              break;
            }
          }

          if (bReturn) break;
        }

        // Exiting here keeps strModuleName on the module that triggered the warning.
        if (bReturn) break;
      }

      if (bReturn)
      {
        // Uses the same opening and closing fragments as the other checks, with a message board
        // specific fragment before the module name.
        MessageBox.Show(LicenseManager2.DecryptStringAt(596) + strButtonName1 + LicenseManager2.DecryptStringAt(82522) + strButtonName2 + LicenseManager2.DecryptStringAt(83288) + strModuleName + LicenseManager2.DecryptStringAt(82652), App.Title, MessageBoxButton.OK, MessageBoxImage.Warning);
      }

      return bReturn;
    }

    /// <summary>
    /// 初始化資料庫
    /// </summary>
    private void InitializeDatabase()
    {
      // The statement text comes from LicenseManager2.DecryptStringAt and runs through
      // ExecuteNonQuery, so no result rows are read. App.Connection must already be open for these
      // calls to succeed.
      string strSql = LicenseManager2.DecryptStringAt(83394);
      // Each statement gets a new SQLiteCommand on the shared connection, and the statements run
      // strictly one after another in the order written.
      DbCommand objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      // No transaction is opened here. An exception from any ExecuteNonQuery ends the method,
      // leaves the statements already run in effect, and skips the remaining ones, including
      // RecordTables.Create.
      strSql = LicenseManager2.DecryptStringAt(84392);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(85060);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(85290);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(87662);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(89124);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(91260);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(92540);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(94118);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(95744);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(97338);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(100324);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(101158);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(101492);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(102302);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(102620);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(103554);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      strSql = LicenseManager2.DecryptStringAt(104432);
      objCommand = new SQLiteCommand(App.Connection);
      objCommand.CommandText = strSql;
      objCommand.ExecuteNonQuery();

      // RecordTables.Create receives the same connection and runs only after all eighteen
      // statements above complete without throwing.
      RecordTables.Create(App.Connection);
    }
  }
}
