/*
 * Maps rows of the Videos table to and from a mutable object. Each row describes one video
 * element's file, border, shadow, position, size, rotation, looping and transition. Reading takes
 * two steps: QueryByPageId, LoadByPageId or QueryByVideoAndPage opens a SQLiteDataReader kept in
 * the instance, then each LoadFromReader or ReadRecord call copies the next row into the fields.
 * Save inserts the fields as one new row and DeleteByPage removes a page's rows. NameExists counts
 * rows by file name with its own command and leaves the stored reader alone. All commands run on
 * the shared App.Connection, and the two flags travel as integers in both directions.
 */
using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the Videos table. Open rows with a query method and read them with
    /// LoadFromReader, or fill the properties and Save. Colours are "#AARRGGBB" strings, flags
    /// are stored as 1 or 0.
    /// </summary>
    class VideoReader
    {
        // Fields...
        private int _VideoID;
        /// <summary>
        /// Text fields start as empty strings so their properties are never null before a row is
        /// loaded.
        /// </summary>
        private string _VideoName = "";
        private int _PageID;
        /// <summary>
        /// Holds a file name, not the video data; NameExists compares against this column without
        /// regard to case.
        /// </summary>
        private string _VideoFileName = "";
        /// <summary>
        /// Colour strings are stored and read back exactly as given; this class does no parsing or
        /// format check on them.
        /// </summary>
        private string _BorderColor = "";
        private int _BorderThickness;
        /// <summary>
        /// CornerRadius, the shadow values and Angle are doubles read with GetDouble, while
        /// thickness, position and size are whole numbers read with GetInt32.
        /// </summary>
        private double _CornerRadius;
        /// <summary>
        /// Kept as bool here but stored as an integer: LoadFromReader turns only 1 into true, and
        /// Save writes 1 or 0.
        /// </summary>
        private bool _BorderShadowEnabled;
        private double _BorderShadowDepth;
        private double _BorderShadowDirection;
        private string _BorderShadowColor = "";
        private double _BorderShadowOpacity;
        private double _BorderShadowBlurRadius;
        private int _VideoLeft;
        private int _VideoTop;
        private int _VideoWidth;
        private int _VideoHeight;
        private double _Angle;
        private bool _LoopPlay;
        /// <summary>
        /// Read and written like the other integers; its meaning is not interpreted in this class.
        /// </summary>
        private int _TransitionID;

        // Reader opened by the query methods and read by LoadFromReader.
        private SQLiteDataReader dr;

        #region Properties
        public void SetIsNew(bool value)
        {
            // Save always inserts: every caller deletes the page's rows first.
        }

        public int VideoID
        {
            get { return this._VideoID; }
            set { this._VideoID = value; }
        }

        public string VideoName
        {
            get { return this._VideoName; }
            set { this._VideoName = value; }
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

        public string BorderColor
        {
            get { return this._BorderColor; }
            set { this._BorderColor = value; }
        }

        public int BorderThickness
        {
            get { return this._BorderThickness; }
            set { this._BorderThickness = value; }
        }

        public double CornerRadius
        {
            get { return this._CornerRadius; }
            set { this._CornerRadius = value; }
        }

        public bool BorderShadowEnabled
        {
            get { return this._BorderShadowEnabled; }
            set { this._BorderShadowEnabled = value; }
        }

        public double BorderShadowDepth
        {
            get { return this._BorderShadowDepth; }
            set { this._BorderShadowDepth = value; }
        }

        public double BorderShadowDirection
        {
            get { return this._BorderShadowDirection; }
            set { this._BorderShadowDirection = value; }
        }

        public string BorderShadowColor
        {
            get { return this._BorderShadowColor; }
            set { this._BorderShadowColor = value; }
        }

        public double BorderShadowOpacity
        {
            get { return this._BorderShadowOpacity; }
            set { this._BorderShadowOpacity = value; }
        }

        public double BorderShadowBlurRadius
        {
            get { return this._BorderShadowBlurRadius; }
            set { this._BorderShadowBlurRadius = value; }
        }

        public int VideoLeft
        {
            get { return this._VideoLeft; }
            set { this._VideoLeft = value; }
        }

        public int VideoTop
        {
            get { return this._VideoTop; }
            set { this._VideoTop = value; }
        }

        public int VideoWidth
        {
            get { return this._VideoWidth; }
            set { this._VideoWidth = value; }
        }

        public int VideoHeight
        {
            get { return this._VideoHeight; }
            set { this._VideoHeight = value; }
        }

        public double Angle
        {
            get { return this._Angle; }
            set { this._Angle = value; }
        }

        public bool LoopPlay
        {
            get { return this._LoopPlay; }
            set { this._LoopPlay = value; }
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
            // The command uses the shared connection, which must already be open; the parameter
            // keeps pageId out of the SQL text.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM Videos WHERE PageID = @PageID";
            cmd.Parameters.AddWithValue("@PageID", pageId);
            // The reader goes into dr instead of being returned, so it replaces any reader an
            // earlier query stored and stays open until CloseReader.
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
        /// Opens a reader on the row with the given VideoID on the given page.
        /// </summary>
        public void QueryByVideoAndPage(int videoId, int pageId)
        {
            // Both IDs must match. If no row has the pair, the first LoadFromReader returns false;
            // if several rows share it, LoadFromReader reads them in turn.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM Videos WHERE VideoID = @VideoID AND PageID = @PageID";
            cmd.Parameters.AddWithValue("@VideoID", videoId);
            cmd.Parameters.AddWithValue("@PageID", pageId);
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Is the video file used by any video element? Case is ignored.
        /// </summary>
        public bool NameExists(string fileName)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // lower() on the column and ToLower on the argument put both sides in lower case,
                // so "Intro.MP4" matches a stored "intro.mp4"; fileName must not be null, since
                // ToLower is called on it.
                cmd.CommandText = "SELECT COUNT(*) FROM Videos WHERE lower(VideoFileName) = @FileName";
                cmd.Parameters.AddWithValue("@FileName", fileName.ToLower());
                // COUNT(*) returns a boxed integer that Convert.ToInt64 unwraps. The search is not
                // limited by PageID, so a match on any page counts as in use.
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Deletes every row of the page.
        /// </summary>
        public void DeleteByPage(int pageId)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // One statement removes all of the page's rows; a page with no rows affects none
                // and raises no error.
                cmd.CommandText = "DELETE FROM Videos WHERE PageID = @PageID";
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
            // Every column is looked up by name, so column order in the table does not matter, but
            // a renamed column makes the read throw.
            int ord = 0;

            // A query method must have run first; otherwise dr is null and this line throws.
            if (dr.Read())
            {
                ord = dr.GetOrdinal("VideoID");
                this._VideoID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoName");
                this._VideoName = dr.GetString(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoFileName");
                this._VideoFileName = dr.GetString(ord);

                ord = dr.GetOrdinal("BorderColor");
                this._BorderColor = dr.GetString(ord);

                ord = dr.GetOrdinal("BorderThickness");
                this._BorderThickness = dr.GetInt32(ord);

                ord = dr.GetOrdinal("CornerRadius");
                this._CornerRadius = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BorderShadowEnabled");
                // Only a stored 1 gives true. A 0, or any other number such as 2, reads back as
                // false.
                this._BorderShadowEnabled = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("BorderShadowDepth");
                this._BorderShadowDepth = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BorderShadowDirection");
                this._BorderShadowDirection = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BorderShadowColor");
                this._BorderShadowColor = dr.GetString(ord);

                ord = dr.GetOrdinal("BorderShadowOpacity");
                this._BorderShadowOpacity = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BorderShadowBlurRadius");
                this._BorderShadowBlurRadius = dr.GetDouble(ord);

                ord = dr.GetOrdinal("VideoLeft");
                this._VideoLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoTop");
                this._VideoTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoWidth");
                this._VideoWidth = dr.GetInt32(ord);

                ord = dr.GetOrdinal("VideoHeight");
                this._VideoHeight = dr.GetInt32(ord);

                ord = dr.GetOrdinal("Angle");
                this._Angle = dr.GetDouble(ord);

                ord = dr.GetOrdinal("LoopPlay");
                // Same rule as the shadow flag: only 1 turns looping on.
                this._LoopPlay = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("TransitionID");
                this._TransitionID = dr.GetInt32(ord);

                return true;
            }

            // Nothing is assigned here, so after the last row the properties keep that row's
            // values, or the defaults if nothing matched.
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
                // All 20 columns are supplied, including VideoID, so the new row carries whatever
                // ID the caller set or loaded; each call inserts one more row.
                cmd.CommandText = "INSERT INTO Videos (VideoID, VideoName, PageID, VideoFileName, BorderColor, BorderThickness, " +
                    "CornerRadius, BorderShadowEnabled, BorderShadowDepth, BorderShadowDirection, BorderShadowColor, " +
                    "BorderShadowOpacity, BorderShadowBlurRadius, VideoLeft, VideoTop, VideoWidth, VideoHeight, Angle, " +
                    "LoopPlay, TransitionID) " +
                    "VALUES (@VideoID, @VideoName, @PageID, @VideoFileName, @BorderColor, @BorderThickness, " +
                    "@CornerRadius, @BorderShadowEnabled, @BorderShadowDepth, @BorderShadowDirection, " +
                    "@BorderShadowColor, @BorderShadowOpacity, @BorderShadowBlurRadius, @VideoLeft, @VideoTop, " +
                    "@VideoWidth, @VideoHeight, @Angle, @LoopPlay, @TransitionID)";

                // Parameters are bound one-for-one with the placeholders; a new column needs
                // changes in the column list, the VALUES list and here.
                cmd.Parameters.AddWithValue("@VideoID", this._VideoID);
                cmd.Parameters.AddWithValue("@VideoName", this._VideoName);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@VideoFileName", this._VideoFileName);
                cmd.Parameters.AddWithValue("@BorderColor", this._BorderColor);
                cmd.Parameters.AddWithValue("@BorderThickness", this._BorderThickness);
                cmd.Parameters.AddWithValue("@CornerRadius", this._CornerRadius);
                // true becomes 1 and false 0, which matches the == 1 test in LoadFromReader, so a
                // flag survives a save and reload.
                cmd.Parameters.AddWithValue("@BorderShadowEnabled", this._BorderShadowEnabled ? 1 : 0);
                cmd.Parameters.AddWithValue("@BorderShadowDepth", this._BorderShadowDepth);
                cmd.Parameters.AddWithValue("@BorderShadowDirection", this._BorderShadowDirection);
                cmd.Parameters.AddWithValue("@BorderShadowColor", this._BorderShadowColor);
                cmd.Parameters.AddWithValue("@BorderShadowOpacity", this._BorderShadowOpacity);
                cmd.Parameters.AddWithValue("@BorderShadowBlurRadius", this._BorderShadowBlurRadius);
                cmd.Parameters.AddWithValue("@VideoLeft", this._VideoLeft);
                cmd.Parameters.AddWithValue("@VideoTop", this._VideoTop);
                cmd.Parameters.AddWithValue("@VideoWidth", this._VideoWidth);
                cmd.Parameters.AddWithValue("@VideoHeight", this._VideoHeight);
                cmd.Parameters.AddWithValue("@Angle", this._Angle);
                // Encoded the same way as the shadow flag so that looping round-trips through
                // LoadFromReader.
                cmd.Parameters.AddWithValue("@LoopPlay", this._LoopPlay ? 1 : 0);
                cmd.Parameters.AddWithValue("@TransitionID", this._TransitionID);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if a query opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            // The null check covers an instance on which no query ran, and the IsClosed check
            // makes repeated calls harmless.
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
