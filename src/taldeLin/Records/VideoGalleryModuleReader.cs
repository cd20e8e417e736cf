/*
 * Maps rows of the VideoGalleryModules table to and from a mutable object, running every command
 * on the shared App.Connection. Reading takes two steps. QueryByPageId or LoadByPageId opens a
 * SQLiteDataReader and keeps it in the instance, then each LoadFromReader or ReadRecord call
 * copies the next row into the private fields behind the properties. Writing goes the other way:
 * the caller sets the properties and Save inserts them as one row, while DeleteModules removes a
 * whole page's rows. The stored reader is state shared by the query, read and close calls, so one
 * instance walks one result set at a time.
 */
using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the VideoGalleryModules table: a gallery, the video element it plays in
    /// and its four navigation buttons. Its files are kept by NameFilterTen.
    /// </summary>
    class VideoGalleryModuleReader
    {
        // Fields...
        private int _VideoGalleryModuleID;
        /// <summary>
        /// Starts as an empty string, so the property never returns null before a row is loaded.
        /// </summary>
        private string _VideoGalleryModuleName = "";
        /// <summary>
        /// The page this module sits on; the page query and DeleteModules both select rows by this
        /// column.
        /// </summary>
        private int _PageID;
        private int _VideoGalleryModuleLeft;
        private int _VideoGalleryModuleTop;
        private int _VideoID;
        /// <summary>
        /// The four button IDs and the VideoID are plain integers here, and nothing in this class
        /// checks that they point at existing rows.
        /// </summary>
        private int _FirstButtonID;
        private int _PreviousButtonID;
        private int _NextButtonID;
        private int _LastButtonID;
        private int _TransitionID;

        // Reader opened by the query methods and read by LoadFromReader.
        private SQLiteDataReader dr;

        #region Properties
        public void SetIsNew(bool value)
        {
            // Save always inserts: every caller deletes the page's rows first.
        }

        public int VideoGalleryModuleID
        {
            get { return this._VideoGalleryModuleID; }
            set { this._VideoGalleryModuleID = value; }
        }

        public string VideoGalleryModuleName
        {
            get { return this._VideoGalleryModuleName; }
            set { this._VideoGalleryModuleName = value; }
        }

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public int VideoGalleryModuleLeft
        {
            get { return this._VideoGalleryModuleLeft; }
            set { this._VideoGalleryModuleLeft = value; }
        }

        public int VideoGalleryModuleTop
        {
            get { return this._VideoGalleryModuleTop; }
            set { this._VideoGalleryModuleTop = value; }
        }

        public int VideoID
        {
            get { return this._VideoID; }
            set { this._VideoID = value; }
        }

        public int FirstButtonID
        {
            get { return this._FirstButtonID; }
            set { this._FirstButtonID = value; }
        }

        public int PreviousButtonID
        {
            get { return this._PreviousButtonID; }
            set { this._PreviousButtonID = value; }
        }

        public int NextButtonID
        {
            get { return this._NextButtonID; }
            set { this._NextButtonID = value; }
        }

        public int LastButtonID
        {
            get { return this._LastButtonID; }
            set { this._LastButtonID = value; }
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
            // The command uses the application's shared connection, which must already be open for
            // ExecuteReader to run; the parameter keeps pageId out of the SQL text.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM VideoGalleryModules WHERE PageID = @PageID";
            cmd.Parameters.AddWithValue("@PageID", pageId);
            // The reader is stored in dr rather than returned, so it replaces whatever an earlier
            // query left there and stays open until CloseReader; rows are fetched one at a time by
            // LoadFromReader.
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
                // One statement removes all of the page's rows; a page with no rows is not an
                // error, and ExecuteNonQuery simply affects none.
                cmd.CommandText = "DELETE FROM VideoGalleryModules WHERE PageID = @PageID";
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
            // Each column is looked up by name with GetOrdinal, so the table's column order does
            // not matter, but a renamed column makes the read throw.
            int ord = 0;

            // Read advances to the next row; a query method must have run first, because dr is
            // null otherwise and this line throws.
            if (dr.Read())
            {
                ord = dr.GetOrdinal("VideoGalleryModuleID");
                this._VideoGalleryModuleID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoGalleryModuleName");
                this._VideoGalleryModuleName = dr.GetString(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoGalleryModuleLeft");
                this._VideoGalleryModuleLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoGalleryModuleTop");
                this._VideoGalleryModuleTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoID");
                this._VideoID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("FirstButtonID");
                this._FirstButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PreviousButtonID");
                this._PreviousButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("NextButtonID");
                this._NextButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("LastButtonID");
                this._LastButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TransitionID");
                this._TransitionID = dr.GetInt32(ord);

                return true;
            }

            // No field is assigned on this path, so after the last row the properties still hold
            // that row's values, or the defaults if the query matched nothing.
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
                // All 11 columns are supplied, including VideoGalleryModuleID, so the new row
                // carries whatever ID the caller set or loaded.
                cmd.CommandText = "INSERT INTO VideoGalleryModules (VideoGalleryModuleID, VideoGalleryModuleName, PageID, " +
                    "VideoGalleryModuleLeft, VideoGalleryModuleTop, VideoID, FirstButtonID, PreviousButtonID, " +
                    "NextButtonID, LastButtonID, TransitionID) " +
                    "VALUES (@VideoGalleryModuleID, @VideoGalleryModuleName, @PageID, @VideoGalleryModuleLeft, " +
                    "@VideoGalleryModuleTop, @VideoID, @FirstButtonID, @PreviousButtonID, @NextButtonID, @LastButtonID, " +
                    "@TransitionID)";

                // Each placeholder in the statement is bound once from its field; a new column
                // needs changes in the column list, the VALUES list and here.
                cmd.Parameters.AddWithValue("@VideoGalleryModuleID", this._VideoGalleryModuleID);
                cmd.Parameters.AddWithValue("@VideoGalleryModuleName", this._VideoGalleryModuleName);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@VideoGalleryModuleLeft", this._VideoGalleryModuleLeft);
                cmd.Parameters.AddWithValue("@VideoGalleryModuleTop", this._VideoGalleryModuleTop);
                cmd.Parameters.AddWithValue("@VideoID", this._VideoID);
                cmd.Parameters.AddWithValue("@FirstButtonID", this._FirstButtonID);
                cmd.Parameters.AddWithValue("@PreviousButtonID", this._PreviousButtonID);
                cmd.Parameters.AddWithValue("@NextButtonID", this._NextButtonID);
                cmd.Parameters.AddWithValue("@LastButtonID", this._LastButtonID);
                cmd.Parameters.AddWithValue("@TransitionID", this._TransitionID);
                // Each call inserts one row, so calling Save twice with the same fields tries to
                // insert the same values twice.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if a query opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            // The null check covers an instance on which no query ran, and the IsClosed check lets
            // this be called more than once.
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
