using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the VideoGalleryFiles table: one video file of a video gallery module on
    /// a page, with its place in the gallery. It is the video counterpart of
    /// PictureGallery.PictureRecord.
    /// </summary>
    class NameFilterTen
    {
        // Fields...
        private int _VideoGalleryModuleID;
        private int _PageID;
        private string _VideoFileName = "";
        private int _VideoOrder;

        // Reader opened by OpenByPage and read by ReadNext.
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

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public string VideoFileName
        {
            get { return this._VideoFileName; }
            set { this._VideoFileName = value; }
        }

        public int VideoOrder
        {
            get { return this._VideoOrder; }
            set { this._VideoOrder = value; }
        }
        #endregion

        /// <summary>
        /// Opens a reader on the files of one module on one page, in gallery order. Read the rows
        /// with ReadNext.
        /// </summary>
        public void OpenByPage(int moduleId, int pageId)
        {
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM VideoGalleryFiles WHERE VideoGalleryModuleID = @VideoGalleryModuleID AND PageID = @PageID ORDER BY VideoOrder";
            cmd.Parameters.AddWithValue("@VideoGalleryModuleID", moduleId);
            cmd.Parameters.AddWithValue("@PageID", pageId);
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Returns how many files one module has on one page, as CountPictures does for picture
        /// galleries.
        /// </summary>
        public int Lookup(int moduleId, int pageId)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                cmd.CommandText = "SELECT COUNT(*) FROM VideoGalleryFiles WHERE VideoGalleryModuleID = @VideoGalleryModuleID AND PageID = @PageID";
                cmd.Parameters.AddWithValue("@VideoGalleryModuleID", moduleId);
                cmd.Parameters.AddWithValue("@PageID", pageId);
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Is the video file used by any video gallery? Case is ignored.
        /// </summary>
        public bool NameExists(string fileName)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                cmd.CommandText = "SELECT COUNT(*) FROM VideoGalleryFiles WHERE lower(VideoFileName) = @FileName";
                cmd.Parameters.AddWithValue("@FileName", fileName.ToLower());
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Deletes the files of every video gallery module on the page.
        /// </summary>
        public void DeleteByPage(int pageId)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                cmd.CommandText = "DELETE FROM VideoGalleryFiles WHERE PageID = @PageID";
                cmd.Parameters.AddWithValue("@PageID", pageId);
                cmd.ExecuteNonQuery();
            }
        }

        #region Reader Functions...
        /// <summary>
        /// Reads the next row of the open reader into the fields. Returns false when there are no
        /// more rows.
        /// </summary>
        public Boolean ReadNext()
        {
            int ord = 0;

            if (dr.Read())
            {
                ord = dr.GetOrdinal("VideoGalleryModuleID");
                this._VideoGalleryModuleID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoFileName");
                this._VideoFileName = dr.GetString(ord);

                ord = dr.GetOrdinal("VideoOrder");
                this._VideoOrder = dr.GetInt32(ord);

                return true;
            }

            return false;
        }
        #endregion

        /// <summary>
        /// Inserts the fields as a new row.
        /// </summary>
        public void Save()
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                cmd.CommandText = "INSERT INTO VideoGalleryFiles (VideoGalleryModuleID, PageID, VideoFileName, VideoOrder) " +
                    "VALUES (@VideoGalleryModuleID, @PageID, @VideoFileName, @VideoOrder)";

                cmd.Parameters.AddWithValue("@VideoGalleryModuleID", this._VideoGalleryModuleID);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@VideoFileName", this._VideoFileName);
                cmd.Parameters.AddWithValue("@VideoOrder", this._VideoOrder);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if OpenByPage opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
