/*
 * Maps rows of the WebModules table to and from a mutable object. Each row ties a web element, by
 * WebID, to a position on a page, a transition and seven button IDs. Reading takes two steps:
 * QueryByPageId or LoadByPageId opens a SQLiteDataReader kept in the instance, then each
 * LoadFromReader or ReadRecord call copies the next row into the fields behind the properties.
 * Save inserts the fields as one row and DeleteModules removes a page's rows, all on the shared
 * App.Connection.
 */
using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the WebModules table: a web element and the buttons that drive it.
    /// </summary>
    class WebModuleReader
    {
        // Fields...
        private int _WebModuleID;
        /// <summary>
        /// Starts as an empty string so the property never returns null before a row is loaded.
        /// </summary>
        private string _WebModuleName = "";
        /// <summary>
        /// The page this module belongs to; the page query and DeleteModules both select rows by
        /// this column.
        /// </summary>
        private int _PageID;
        private int _WebModuleLeft;
        private int _WebModuleTop;
        private int _WebID;
        /// <summary>
        /// The seven button IDs are stored as plain integers, and nothing in this class checks that
        /// they refer to existing rows.
        /// </summary>
        private int _HomeButtonID;
        private int _GoBackButtonID;
        private int _GoForwardButtonID;
        private int _RefreshButtonID;
        private int _ScrollUpButtonID;
        private int _ScrollDownButtonID;
        private int _KeyboardButtonID;
        private int _TransitionID;

        // Reader opened by the query methods and read by LoadFromReader.
        private SQLiteDataReader dr;

        #region Properties
        public void SetIsNew(bool value)
        {
            // Save always inserts: every caller deletes the page's rows first.
        }

        public int WebModuleID
        {
            get { return this._WebModuleID; }
            set { this._WebModuleID = value; }
        }

        public string WebModuleName
        {
            get { return this._WebModuleName; }
            set { this._WebModuleName = value; }
        }

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public int WebModuleLeft
        {
            get { return this._WebModuleLeft; }
            set { this._WebModuleLeft = value; }
        }

        public int WebModuleTop
        {
            get { return this._WebModuleTop; }
            set { this._WebModuleTop = value; }
        }

        public int WebID
        {
            get { return this._WebID; }
            set { this._WebID = value; }
        }

        public int HomeButtonID
        {
            get { return this._HomeButtonID; }
            set { this._HomeButtonID = value; }
        }

        public int GoBackButtonID
        {
            get { return this._GoBackButtonID; }
            set { this._GoBackButtonID = value; }
        }

        public int GoForwardButtonID
        {
            get { return this._GoForwardButtonID; }
            set { this._GoForwardButtonID = value; }
        }

        public int RefreshButtonID
        {
            get { return this._RefreshButtonID; }
            set { this._RefreshButtonID = value; }
        }

        public int ScrollUpButtonID
        {
            get { return this._ScrollUpButtonID; }
            set { this._ScrollUpButtonID = value; }
        }

        public int ScrollDownButtonID
        {
            get { return this._ScrollDownButtonID; }
            set { this._ScrollDownButtonID = value; }
        }

        public int KeyboardButtonID
        {
            get { return this._KeyboardButtonID; }
            set { this._KeyboardButtonID = value; }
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
            // The command runs on the shared connection, which must already be open; the parameter
            // keeps pageId out of the SQL text.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM WebModules WHERE PageID = @PageID";
            cmd.Parameters.AddWithValue("@PageID", pageId);
            // The reader is kept in dr and replaces any reader an earlier query stored there; it
            // stays open until CloseReader.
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
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // Removes all of the page's rows in one statement; a page with no rows is not an
                // error.
                cmd.CommandText = "DELETE FROM WebModules WHERE PageID = @PageID";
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
            // Columns are found by name with GetOrdinal, so their order in the table does not
            // matter, but a renamed column makes the read throw.
            int ord = 0;

            // A query method must have opened dr before this call, otherwise dr is null and Read
            // throws.
            if (dr.Read())
            {
                ord = dr.GetOrdinal("WebModuleID");
                this._WebModuleID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("WebModuleName");
                this._WebModuleName = dr.GetString(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("WebModuleLeft");
                this._WebModuleLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("WebModuleTop");
                this._WebModuleTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("WebID");
                this._WebID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("HomeButtonID");
                this._HomeButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("GoBackButtonID");
                this._GoBackButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("GoForwardButtonID");
                this._GoForwardButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("RefreshButtonID");
                this._RefreshButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ScrollUpButtonID");
                this._ScrollUpButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ScrollDownButtonID");
                this._ScrollDownButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("KeyboardButtonID");
                this._KeyboardButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TransitionID");
                this._TransitionID = dr.GetInt32(ord);

                return true;
            }

            // No field changes on this path, so the properties keep the last row's values, or the
            // defaults if the query matched nothing.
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
                // All 14 columns are supplied, including WebModuleID, so the new row carries
                // whatever ID the caller set or loaded; each call adds one row.
                cmd.CommandText = "INSERT INTO WebModules (WebModuleID, WebModuleName, PageID, WebModuleLeft, WebModuleTop, WebID, " +
                    "HomeButtonID, GoBackButtonID, GoForwardButtonID, RefreshButtonID, ScrollUpButtonID, " +
                    "ScrollDownButtonID, KeyboardButtonID, TransitionID) " +
                    "VALUES (@WebModuleID, @WebModuleName, @PageID, @WebModuleLeft, @WebModuleTop, @WebID, " +
                    "@HomeButtonID, @GoBackButtonID, @GoForwardButtonID, @RefreshButtonID, @ScrollUpButtonID, " +
                    "@ScrollDownButtonID, @KeyboardButtonID, @TransitionID)";

                // Each placeholder is bound once from its field; adding a column means editing the
                // column list, the VALUES list and these lines together.
                cmd.Parameters.AddWithValue("@WebModuleID", this._WebModuleID);
                cmd.Parameters.AddWithValue("@WebModuleName", this._WebModuleName);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@WebModuleLeft", this._WebModuleLeft);
                cmd.Parameters.AddWithValue("@WebModuleTop", this._WebModuleTop);
                cmd.Parameters.AddWithValue("@WebID", this._WebID);
                cmd.Parameters.AddWithValue("@HomeButtonID", this._HomeButtonID);
                cmd.Parameters.AddWithValue("@GoBackButtonID", this._GoBackButtonID);
                cmd.Parameters.AddWithValue("@GoForwardButtonID", this._GoForwardButtonID);
                cmd.Parameters.AddWithValue("@RefreshButtonID", this._RefreshButtonID);
                cmd.Parameters.AddWithValue("@ScrollUpButtonID", this._ScrollUpButtonID);
                cmd.Parameters.AddWithValue("@ScrollDownButtonID", this._ScrollDownButtonID);
                cmd.Parameters.AddWithValue("@KeyboardButtonID", this._KeyboardButtonID);
                cmd.Parameters.AddWithValue("@TransitionID", this._TransitionID);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if a query opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            // The null check covers an instance on which no query ran, and the IsClosed check lets
            // this be called repeatedly.
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
