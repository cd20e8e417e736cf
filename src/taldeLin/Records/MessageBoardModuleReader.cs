/*
 * Copies rows of the MessageBoardModules table, through App.Connection, into fields and back
 * again. Reading happens in a fixed order: QueryByPageId (or LoadByPageId) opens a reader kept in
 * dr, then LoadFromReader (or ReadRecord) is called in a loop, and each call overwrites the fields
 * with the next row; CloseReader ends the reading. Writing is delete-then-insert: DeleteModules
 * removes all of a page's rows, then Save inserts one row from the current fields for each module
 * the page should keep. No method here updates a row in place.
 */
using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the MessageBoardModules table: a message board and the buttons that drive
    /// it.
    /// </summary>
    class MessageBoardModuleReader
    {
        // Fields...
        private int _MessageBoardModuleID;
        /// <summary>
        /// Starts as an empty string, so Save binds a string even when no name was ever assigned.
        /// </summary>
        private string _MessageBoardModuleName = "";
        /// <summary>
        /// The page key: the query and the delete both filter on it, so it decides which rows one
        /// page owns.
        /// </summary>
        private int _PageID;
        private int _MessageBoardModuleLeft;
        private int _MessageBoardModuleTop;
        /// <summary>
        /// The ID of the message board element that this module wraps, stored as a plain int with
        /// no check that it exists.
        /// </summary>
        private int _MessageBoardID;
        /// <summary>
        /// This field and the four after it hold the IDs of the buttons that drive the board, one
        /// column each.
        /// </summary>
        private int _UndoButtonID;
        private int _RedoButtonID;
        private int _ClearButtonID;
        private int _SaveButtonID;
        private int _ColorButtonID;
        private int _TransitionID;

        // Reader opened by the query methods and read by LoadFromReader.
        private SQLiteDataReader dr;

        #region Properties
        /// <summary>
        /// The argument is ignored, so calling it with either value changes nothing about what Save
        /// does.
        /// </summary>
        public void SetIsNew(bool value)
        {
            // Save always inserts: every caller deletes the page's rows first.
        }

        public int MessageBoardModuleID
        {
            get { return this._MessageBoardModuleID; }
            set { this._MessageBoardModuleID = value; }
        }

        public string MessageBoardModuleName
        {
            get { return this._MessageBoardModuleName; }
            set { this._MessageBoardModuleName = value; }
        }

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public int MessageBoardModuleLeft
        {
            get { return this._MessageBoardModuleLeft; }
            set { this._MessageBoardModuleLeft = value; }
        }

        public int MessageBoardModuleTop
        {
            get { return this._MessageBoardModuleTop; }
            set { this._MessageBoardModuleTop = value; }
        }

        public int MessageBoardID
        {
            get { return this._MessageBoardID; }
            set { this._MessageBoardID = value; }
        }

        public int UndoButtonID
        {
            get { return this._UndoButtonID; }
            set { this._UndoButtonID = value; }
        }

        public int RedoButtonID
        {
            get { return this._RedoButtonID; }
            set { this._RedoButtonID = value; }
        }

        public int ClearButtonID
        {
            get { return this._ClearButtonID; }
            set { this._ClearButtonID = value; }
        }

        public int SaveButtonID
        {
            get { return this._SaveButtonID; }
            set { this._SaveButtonID = value; }
        }

        public int ColorButtonID
        {
            get { return this._ColorButtonID; }
            set { this._ColorButtonID = value; }
        }

        public int TransitionID
        {
            get { return this._TransitionID; }
            set { this._TransitionID = value; }
        }
        #endregion

        /// <summary>
        /// Opens a reader on every row of the page. Read the rows with LoadFromReader.
        /// </summary>
        public void QueryByPageId(int pageId)
        {
            // The command is not put in a using block, because the reader it returns must stay
            // open after this method returns; dr holds that reader until CloseReader.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM MessageBoardModules WHERE PageID = @PageID";
            cmd.Parameters.AddWithValue("@PageID", pageId);
            // ExecuteReader leaves the reader before the first row, so the fields still hold their
            // old values until LoadFromReader is called.
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Same as QueryByPageId; both names are called.
        /// </summary>
        public void LoadByPageId(int pageId)
        {
            QueryByPageId(pageId);
        }

        /// <summary>
        /// Deletes every row of the page.
        /// </summary>
        public void DeleteModules(int pageId)
        {
            // This command is disposed at once, because no reader outlives the call.
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // The delete is not limited to one module: every row with this PageID is removed,
                // so the caller must then Save each module again, or those modules are lost.
                cmd.CommandText = "DELETE FROM MessageBoardModules WHERE PageID = @PageID";
                cmd.Parameters.AddWithValue("@PageID", pageId);
                cmd.ExecuteNonQuery();
            }
        }

        #region Reader Functions...
        /// <summary>
        /// Reads the next row of the open reader into the fields. Returns false when there are no
        /// more rows.
        /// </summary>
        public Boolean LoadFromReader()
        {
            // A single ord variable is reused to look up each column's position by name.
            int ord = 0;

            // A query must have run first; if it has not, dr is null and this call throws. Read
            // moves to the next row and returns false once the rows run out.
            if (dr.Read())
            {
                // Columns are found by name, so their order in the table does not matter, but each
                // named column must exist or GetOrdinal throws.
                ord = dr.GetOrdinal("MessageBoardModuleID");
                this._MessageBoardModuleID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("MessageBoardModuleName");
                // GetString and GetInt32 need a non-NULL value of the matching type in each
                // column; a row that breaks this cannot be loaded.
                this._MessageBoardModuleName = dr.GetString(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("MessageBoardModuleLeft");
                this._MessageBoardModuleLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("MessageBoardModuleTop");
                this._MessageBoardModuleTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("MessageBoardID");
                this._MessageBoardID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("UndoButtonID");
                this._UndoButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("RedoButtonID");
                this._RedoButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ClearButtonID");
                this._ClearButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("SaveButtonID");
                this._SaveButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ColorButtonID");
                this._ColorButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TransitionID");
                this._TransitionID = dr.GetInt32(ord);

                // True means that every field now holds this row.
                return true;
            }

            // Past the last row the fields keep the previous row's values, and the reader stays
            // open until CloseReader is called.
            return false;
        }

        /// <summary>
        /// Same as LoadFromReader; both names are called.
        /// </summary>
        public Boolean ReadRecord()
        {
            return LoadFromReader();
        }
        #endregion

        /// <summary>
        /// Inserts the fields as a new row.
        /// </summary>
        public void Save()
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // The ID is written from the field and not generated, so the stored ID is whatever
                // the caller set, or the last row read if nothing was set since.
                cmd.CommandText = "INSERT INTO MessageBoardModules (MessageBoardModuleID, MessageBoardModuleName, PageID, " +
                    "MessageBoardModuleLeft, MessageBoardModuleTop, MessageBoardID, UndoButtonID, RedoButtonID, " +
                    "ClearButtonID, SaveButtonID, ColorButtonID, TransitionID) " +
                    "VALUES (@MessageBoardModuleID, @MessageBoardModuleName, @PageID, @MessageBoardModuleLeft, " +
                    "@MessageBoardModuleTop, @MessageBoardID, @UndoButtonID, @RedoButtonID, @ClearButtonID, " +
                    "@SaveButtonID, @ColorButtonID, @TransitionID)";

                // Parameters are matched by name, so each @name in the INSERT text needs a
                // matching AddWithValue, or the insert fails.
                cmd.Parameters.AddWithValue("@MessageBoardModuleID", this._MessageBoardModuleID);
                cmd.Parameters.AddWithValue("@MessageBoardModuleName", this._MessageBoardModuleName);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@MessageBoardModuleLeft", this._MessageBoardModuleLeft);
                cmd.Parameters.AddWithValue("@MessageBoardModuleTop", this._MessageBoardModuleTop);
                cmd.Parameters.AddWithValue("@MessageBoardID", this._MessageBoardID);
                cmd.Parameters.AddWithValue("@UndoButtonID", this._UndoButtonID);
                cmd.Parameters.AddWithValue("@RedoButtonID", this._RedoButtonID);
                cmd.Parameters.AddWithValue("@ClearButtonID", this._ClearButtonID);
                cmd.Parameters.AddWithValue("@SaveButtonID", this._SaveButtonID);
                cmd.Parameters.AddWithValue("@ColorButtonID", this._ColorButtonID);
                cmd.Parameters.AddWithValue("@TransitionID", this._TransitionID);
                // Each call inserts exactly one row; to save several modules, set the fields and
                // call Save once for each.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if a query opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            // The check makes a second call, or a call with no query made, do nothing. Only the
            // reader is closed; the command that made it is never disposed.
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
