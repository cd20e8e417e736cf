/*
 * Moves rows of the PictureGalleryModules table, through App.Connection, between the database and
 * a set of fields. To load, QueryByPageId or LoadByPageId opens a reader held in dr; each
 * LoadFromReader or ReadRecord call then copies the next row into the fields, and CloseReader
 * releases the reader. To save, DeleteByPage clears the page's gallery rows, then Save inserts the
 * current fields as a new row, once for each gallery. There is no update path, so a gallery left
 * out of the re-insert disappears.
 */
using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the PictureGalleryModules table: a gallery, the picture element it shows
    /// in and its four navigation buttons. Its files are kept by PictureGallery.PictureRecord.
    /// </summary>
    class PictureGalleryModuleReader
    {
        // Fields...
        private int _PictureGalleryModuleID;
        /// <summary>
        /// Initialised to an empty string so that Save always has a string to bind.
        /// </summary>
        private string _PictureGalleryModuleName = "";
        /// <summary>
        /// Every query and delete here is scoped by this page key.
        /// </summary>
        private int _PageID;
        private int _PictureGalleryModuleLeft;
        private int _PictureGalleryModuleTop;
        /// <summary>
        /// The ID of the picture element that the gallery shows its files in.
        /// </summary>
        private int _PictureID;
        /// <summary>
        /// This field and the three after it hold the IDs of the first, previous, next and last
        /// navigation buttons, in that column order.
        /// </summary>
        private int _FirstButtonID;
        private int _PreviousButtonID;
        private int _NextButtonID;
        private int _LastButtonID;
        private int _TransitionID;

        // Reader opened by the query methods and read by LoadFromReader.
        private SQLiteDataReader dr;

        #region Properties
        /// <summary>
        /// The value passed in is ignored, and Save inserts whatever it is.
        /// </summary>
        public void SetIsNew(bool value)
        {
            // Save always inserts: every caller deletes the page's rows first.
        }

        public int PictureGalleryModuleID
        {
            get { return this._PictureGalleryModuleID; }
            set { this._PictureGalleryModuleID = value; }
        }

        public string PictureGalleryModuleName
        {
            get { return this._PictureGalleryModuleName; }
            set { this._PictureGalleryModuleName = value; }
        }

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public int PictureGalleryModuleLeft
        {
            get { return this._PictureGalleryModuleLeft; }
            set { this._PictureGalleryModuleLeft = value; }
        }

        public int PictureGalleryModuleTop
        {
            get { return this._PictureGalleryModuleTop; }
            set { this._PictureGalleryModuleTop = value; }
        }

        public int PictureID
        {
            get { return this._PictureID; }
            set { this._PictureID = value; }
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
            // The command stays undisposed because its reader must outlive this method; dr keeps
            // that reader until CloseReader closes it.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM PictureGalleryModules WHERE PageID = @PageID";
            cmd.Parameters.AddWithValue("@PageID", pageId);
            // The reader starts before the first row, so no field changes until LoadFromReader
            // reads one.
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Same as QueryByPageId; both names are called.
        /// </summary>
        public void LoadByPageId(int pageId)
        {
            // This only forwards to QueryByPageId, so both open the same reader in dr.
            QueryByPageId(pageId);
        }

        /// <summary>
        /// Deletes every row of the page.
        /// </summary>
        public void DeleteByPage(int pageId)
        {
            // The command is disposed at the end of the block, since no reader is kept.
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // This removes every gallery on the page, not one gallery, so Save must then
                // re-insert each gallery the page still has.
                cmd.CommandText = "DELETE FROM PictureGalleryModules WHERE PageID = @PageID";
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
            // ord is reused to look up each column's position by name.
            int ord = 0;

            // It needs an earlier query: with none, dr is null and the call throws. Read returns
            // false once no rows are left.
            if (dr.Read())
            {
                // The lookup is by column name, so the table's column order does not matter, but a
                // missing column makes GetOrdinal throw.
                ord = dr.GetOrdinal("PictureGalleryModuleID");
                this._PictureGalleryModuleID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PictureGalleryModuleName");
                // Every column read here must hold a non-NULL value of the type read, or the typed
                // getter throws.
                this._PictureGalleryModuleName = dr.GetString(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PictureGalleryModuleLeft");
                this._PictureGalleryModuleLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PictureGalleryModuleTop");
                this._PictureGalleryModuleTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PictureID");
                this._PictureID = dr.GetInt32(ord);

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

                // The fields now describe this gallery row.
                return true;
            }

            // When the rows are used up the fields are left as they were, and the reader stays
            // open until CloseReader.
            return false;
        }

        /// <summary>
        /// Same as LoadFromReader; both names are called.
        /// </summary>
        public Boolean ReadRecord()
        {
            // A second name for LoadFromReader, with the same result.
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
                // The module ID is written from the field rather than generated, so the caller
                // must set it, or the last row read is reused.
                cmd.CommandText = "INSERT INTO PictureGalleryModules (PictureGalleryModuleID, PictureGalleryModuleName, PageID, " +
                    "PictureGalleryModuleLeft, PictureGalleryModuleTop, PictureID, FirstButtonID, PreviousButtonID, " +
                    "NextButtonID, LastButtonID, TransitionID) " +
                    "VALUES (@PictureGalleryModuleID, @PictureGalleryModuleName, @PageID, @PictureGalleryModuleLeft, " +
                    "@PictureGalleryModuleTop, @PictureID, @FirstButtonID, @PreviousButtonID, @NextButtonID, " +
                    "@LastButtonID, @TransitionID)";

                // Each @name in the INSERT text is filled by name from one field; a placeholder
                // with no matching parameter makes the insert fail.
                cmd.Parameters.AddWithValue("@PictureGalleryModuleID", this._PictureGalleryModuleID);
                cmd.Parameters.AddWithValue("@PictureGalleryModuleName", this._PictureGalleryModuleName);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@PictureGalleryModuleLeft", this._PictureGalleryModuleLeft);
                cmd.Parameters.AddWithValue("@PictureGalleryModuleTop", this._PictureGalleryModuleTop);
                cmd.Parameters.AddWithValue("@PictureID", this._PictureID);
                cmd.Parameters.AddWithValue("@FirstButtonID", this._FirstButtonID);
                cmd.Parameters.AddWithValue("@PreviousButtonID", this._PreviousButtonID);
                cmd.Parameters.AddWithValue("@NextButtonID", this._NextButtonID);
                cmd.Parameters.AddWithValue("@LastButtonID", this._LastButtonID);
                cmd.Parameters.AddWithValue("@TransitionID", this._TransitionID);
                // One call writes one row, so to store several galleries, set the fields and call
                // Save once per gallery.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if a query opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            // Because of this check, calling it again, or before any query, does nothing. The
            // command that produced the reader is not disposed here.
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
