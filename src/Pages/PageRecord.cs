/*
 * Reads and writes rows of the tblPages table through the shared SQLite connection
 * taldeLin.App.Connection, holding one page's column values in private fields exposed as
 * properties. A single reader field links the calls: QueryAll, QueryById or QueryByPageId opens
 * it, LoadPage advances it one row at a time into the fields, and CloseReader or Dispose ends it.
 * Save writes the fields back through a data adapter, inserting or updating depending on the isNew
 * flag. PageNameExists and GetNextPageId also assign and close the same reader field, so calling
 * either between a Query method and LoadPage leaves LoadPage reading a closed reader.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;

namespace Pages
{
	/// <summary>
	/// One instance carries one page's values plus the open result set shared by the query and load
	/// methods; disposing it releases that result set.
	/// </summary>
	class PageRecord : IDisposable
	{
		/// <summary>
		/// Chooses in Save between adding a new row (INSERT) and changing the fetched row (UPDATE);
		/// only SetIsNew changes it, and LoadPage does not touch it.
		/// </summary>
		private bool isNew;
		private int pageId;
		private string pageName;
		private int folderId;
		private int pageOrder;
		private int backMode;
		private string backColor;
		private string gradientColor1;
		private string gradientColor2;
		private string pictureFileName;
		/// <summary>
		/// Starts at -1 from the constructor, unlike the other int fields, which start at 0.
		/// </summary>
		private int transitionId;
		/// <summary>
		/// Holds at most one result set at a time; every method that queries assigns a new reader
		/// here without closing the previous one first.
		/// </summary>
		private SQLiteDataReader reader;

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose()        {
                        if (reader != null) {
                            reader.Dispose();
                            reader = null;
                        }
                    }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool GetIsNew()      {
                            return isNew;
                        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void SetIsNew(bool e)       {
                            isNew = e;
                        }
		/// <summary>
		/// The properties below read and write the fields directly, with no checks, and change
		/// nothing in the database until Save runs.
		/// </summary>
		public int PageID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return pageId; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { pageId = value; } }
		public string PageName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return pageName; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { pageName = value; } }
		public int FolderID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return folderId; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { folderId = value; } }
		public int PageOrder { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return pageOrder; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { pageOrder = value; } }
		public int BackMode { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return backMode; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { backMode = value; } }
		public string BackColor { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return backColor; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { backColor = value; } }
		public string GradientColor1 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return gradientColor1; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { gradientColor1 = value; } }
		public string GradientColor2 { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return gradientColor2; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { gradientColor2 = value; } }
		public string PictureFileName { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return pictureFileName; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { pictureFileName = value; } }
		public int TransitionID { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return transitionId; } [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] set { transitionId = value; } }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void QueryAll()       {
			var name = "SELECT * FROM tblPages ORDER BY PageID";
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = name;
			reader = cmd.ExecuteReader();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void QueryById(int excludedPageId)       {
			var name = "SELECT * FROM tblPages WHERE PageID <> " + excludedPageId.ToString() + " ORDER BY PageID";
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = name;
			reader = cmd.ExecuteReader();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool PageNameExists(string name)       {
			var num = 0;
			var outputParam = 0;
			var sql = "SELECT Count(*) AS intResult FROM tblPages WHERE lower(PageName)=@PageName";
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.Parameters.AddWithValue("@PageName", name.ToLower());
			reader = cmd.ExecuteReader();
			if (reader.Read()) {
				outputParam = reader.GetOrdinal("intResult");
				// Leaves num at 0 if the count comes back as NULL, which then reads as not
				// existing.
				if (reader.IsDBNull (outputParam) == false) {
					num = reader.GetInt32 (outputParam);
				}
			}
			reader.Close();
			// Any count of one or more, including duplicates already stored, gives true.
			if (num <= 0) {
				return false;
			}
			return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int DeletePage(int deletedPageId)       {
			var sql = "DELETE FROM tblFolderPage WHERE PageID = " + deletedPageId.ToString();
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblTextPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblAttachmentPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblAnimationPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblVideoPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblSpecialPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblVisitorLinePage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblObjectPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblWebPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblPlayButtonPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblSequentialPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblCounterPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			sql = "DELETE FROM tblCountdownPage WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			cmd.ExecuteNonQuery();
			// Runs last, after every linked table has been cleared for this PageID.
			sql = "DELETE FROM tblPages WHERE PageID = " + deletedPageId.ToString();
			cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			return cmd.ExecuteNonQuery();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int DeletePageRow(int attachmentPageId)       {
			var sql = "DELETE FROM tblAttachmentPage WHERE AttachmentPageID = " + attachmentPageId.ToString();
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			return cmd.ExecuteNonQuery();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void QueryByPageId(int selectedPageId)       {
			var name = "SELECT * FROM tblPages WHERE PageID = " + selectedPageId.ToString();
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = name;
			reader = cmd.ExecuteReader();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int GetNextPageId()       {
			var num = 0;
			var outputParam = 0;
			var sql = "SELECT max(PageOrder)+1 AS intResult FROM tblPages";
			var cmd = new SQLiteCommand(taldeLin.App.Connection);
			cmd.CommandText = sql;
			reader = cmd.ExecuteReader();
			if (reader.Read()) {
				outputParam = reader.GetOrdinal("intResult");
				if (reader.IsDBNull (outputParam) == false) {
					num = reader.GetInt32 (outputParam);
				}
			}
			reader.Close();
			return num;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool LoadPage()
		{
			int ord = 0;
			
			if (reader.Read())
            {
				ord = reader.GetOrdinal("PageID");
				pageId = reader.GetInt32(ord);
				ord = reader.GetOrdinal("PageName");
				pageName = reader.GetString(ord);
				ord = reader.GetOrdinal("PageOrder");
				pageOrder = reader.GetInt32(ord);
				ord = reader.GetOrdinal("FolderID");
				folderId = reader.GetInt32(ord);
				ord = reader.GetOrdinal("PageOrder");
				pageOrder = reader.GetInt32(ord);
				ord = reader.GetOrdinal("BackMode");
				backMode = reader.GetInt32(ord);
				ord = reader.GetOrdinal("BackColor");
				backColor = reader.GetString(ord);
				ord = reader.GetOrdinal("GradientColor1");
				gradientColor1 = reader.GetString(ord);
				ord = reader.GetOrdinal("GradientColor2");
				gradientColor2 = reader.GetString(ord);
				ord = reader.GetOrdinal("PictureFileName");
				pictureFileName = reader.GetString(ord);
				ord = reader.GetOrdinal("TransitionID");
				transitionId = reader.GetInt32(ord);
				return true;
			}
			
			return false;}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public bool Save()
		{string sql;

			sql = "SELECT * FROM tblPages WHERE PageID = " + pageId.ToString();
			// The select supplies the table's columns for Fill; its WHERE clause limits the fetch
			// to the one row being saved.
			var adapter = new SQLiteDataAdapter(new SQLiteCommand(taldeLin.App.Connection) { CommandText = sql });
			adapter.InsertCommand = new SQLiteCommand("INSERT INTO tblPages(PageID, PageName, FolderID, PageOrder, BackMode, BackColor, GradientColor1, GradientColor2, PictureFileName, TransitionID) VALUES(@PageID, @PageName, @FolderID, @PageOrder, @BackMode, @BackColor, @GradientColor1, @GradientColor2, @PictureFileName, @TransitionID)", taldeLin.App.Connection);
			// Each parameter is bound to a source column of the same name, so the adapter takes
			// its value from the DataRow; the sizes are 4 for ints, 255 for names and file names,
			// and 16 for colours.
			adapter.InsertCommand.Parameters.Add("@PageID", System.Data.DbType.Int32, 4, "PageID");;
			adapter.InsertCommand.Parameters.Add("@PageName", System.Data.DbType.String, 255, "PageName");;
			adapter.InsertCommand.Parameters.Add("@FolderID", System.Data.DbType.Int32, 4, "FolderID");;
			adapter.InsertCommand.Parameters.Add("@PageOrder", System.Data.DbType.Int32, 4, "PageOrder");;
			adapter.InsertCommand.Parameters.Add("@BackMode", System.Data.DbType.Int32, 4, "BackMode");;
			adapter.InsertCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");;
			adapter.InsertCommand.Parameters.Add("@GradientColor1", System.Data.DbType.String, 16, "GradientColor1");;
			adapter.InsertCommand.Parameters.Add("@GradientColor2", System.Data.DbType.String, 16, "GradientColor2");;
			adapter.InsertCommand.Parameters.Add("@PictureFileName", System.Data.DbType.String, 255, "PictureFileName");;
			adapter.InsertCommand.Parameters.Add("@TransitionID", System.Data.DbType.Int32, 4, "TransitionID");;
			
			// PageID is both set and matched through the same @PageID value, taken from the row's
			// current value.
			adapter.UpdateCommand = new SQLiteCommand("UPDATE tblPages SET PageID = @PageID, PageName = @PageName, FolderID = @FolderID, PageOrder = @PageOrder, BackMode = @BackMode, BackColor = @BackColor, GradientColor1 = @GradientColor1, GradientColor2 = @GradientColor2, PictureFileName = @PictureFileName, TransitionID = @TransitionID WHERE PageID = @PageID", taldeLin.App.Connection);
			adapter.UpdateCommand.Parameters.Add("@PageID", System.Data.DbType.Int32, 4, "PageID");;
			adapter.UpdateCommand.Parameters.Add("@PageName", System.Data.DbType.String, 255, "PageName");;
			adapter.UpdateCommand.Parameters.Add("@FolderID", System.Data.DbType.Int32, 4, "FolderID");;
			adapter.UpdateCommand.Parameters.Add("@PageOrder", System.Data.DbType.Int32, 4, "PageOrder");;
			adapter.UpdateCommand.Parameters.Add("@BackMode", System.Data.DbType.Int32, 4, "BackMode");;
			adapter.UpdateCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");;
			adapter.UpdateCommand.Parameters.Add("@GradientColor1", System.Data.DbType.String, 16, "GradientColor1");;
			adapter.UpdateCommand.Parameters.Add("@GradientColor2", System.Data.DbType.String, 16, "GradientColor2");;
			adapter.UpdateCommand.Parameters.Add("@PictureFileName", System.Data.DbType.String, 255, "PictureFileName");;
			adapter.UpdateCommand.Parameters.Add("@TransitionID", System.Data.DbType.Int32, 4, "TransitionID");;
			
                            var data = new DataSet("tblPages");
                            // Fill creates the table with the selected columns, which the row
                            // indexers below need; with isNew false it also brings in the existing
                            // row.
                            adapter.Fill(data);
                            var table = data.Tables[0];
                            DataRow row;
                            // A new row is added to the table so the adapter sees it as Added;
                            // otherwise the fetched row is edited in place and marked Modified.
                            if (isNew) {
                                row = table.NewRow();
                                table.Rows.Add(row);
                            } else {
                                row = table.Rows[0];
                            }
                            row["PageID"] = pageId;
                            row["PageName"] = pageName;
                            row["FolderID"] = folderId;
                            row["PageOrder"] = pageOrder;
                            row["BackMode"] = backMode;
                            row["BackColor"] = backColor;
                            row["GradientColor1"] = gradientColor1;
                            row["GradientColor2"] = gradientColor2;
                            row["PictureFileName"] = pictureFileName;
                            row["TransitionID"] = transitionId;
                            // Sends INSERT for rows marked Added and UPDATE for rows marked
                            // Modified, using the commands set up above.
                            adapter.Update(data);
                            return true;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void CloseReader()       {
			if (!reader.IsClosed)
			{
				reader.Close();
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public PageRecord()
		{
			pageName = "";
			backColor = "";
			gradientColor1 = "";
			gradientColor2 = "";
			pictureFileName = "";
			transitionId = -1;
		}
	}
}
