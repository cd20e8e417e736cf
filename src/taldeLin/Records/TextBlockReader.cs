/*
 * Maps one row of the TextBlocks table to fields and back, and runs every query on the shared
 * App.Connection. Reading takes steps in order: a query method opens a reader held in dr, each
 * LoadFromReader or ReadRecord call copies the next row into the fields until it returns false,
 * and CloseReader releases the reader. Writing means setting the properties and calling Save,
 * which only inserts. Because Save never updates, rewriting a page's blocks takes DeleteByPage and
 * then one Save per block. TextNameExists and FileNameExists count the rows that reference a file
 * name, ignoring case.
 */
using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds one row of the TextBlocks table. Open rows with a query method and read them with
    /// LoadFromReader, or fill the properties and Save. Colours are "#AARRGGBB" strings, flags
    /// are stored as 1 or 0.
    /// </summary>
    class TextBlockReader
    {
        // Fields...
        private int _TextBlockID;
        /// <summary>
        /// String fields start as empty strings rather than null, so a Save that never sets them
        /// writes '' to the row. Numeric fields start at 0 and bool fields at false.
        /// </summary>
        private string _TextBlockName = "";
        /// <summary>
        /// This is the page the block belongs to. Both query methods and DeleteByPage filter on it.
        /// </summary>
        private int _PageID;
        /// <summary>
        /// FileNameExists searches this column.
        /// </summary>
        private string _RtfFileName = "";
        private double _LineHeight;
        /// <summary>
        /// Kept as a plain integer. This class checks no range and does not interpret it.
        /// </summary>
        private int _BackMode;
        private string _BackColor = "";
        private string _GradientColor1 = "";
        private string _GradientColor2 = "";
        /// <summary>
        /// TextNameExists searches this column, not RtfFileName.
        /// </summary>
        private string _PictureFileName = "";
        private string _BorderColor = "";
        private int _BorderThickness;
        private double _CornerRadius;
        private double _BorderPadding;
        /// <summary>
        /// Kept here as a bool. On load, only a stored 1 reads as true.
        /// </summary>
        private bool _BorderShadowEnabled;
        private double _BorderShadowDepth;
        private double _BorderShadowDirection;
        private string _BorderShadowColor = "";
        private double _BorderShadowOpacity;
        private double _BorderShadowBlurRadius;
        private bool _TextShadowEnabled;
        private double _TextShadowDepth;
        private double _TextShadowDirection;
        private string _TextShadowColor = "";
        private double _TextShadowOpacity;
        private double _TextShadowBlurRadius;
        /// <summary>
        /// Position and size are whole numbers, stored in INTEGER columns, while Angle and the
        /// shadow values are doubles in REAL columns.
        /// </summary>
        private int _TextBlockLeft;
        private int _TextBlockTop;
        private int _TextBlockWidth;
        private int _TextBlockHeight;
        private double _Angle;
        /// <summary>
        /// Stored as a plain int. This class does not check it against any other table.
        /// </summary>
        private int _TransitionID;

        // Reader opened by the query methods and read by LoadFromReader.
        private SQLiteDataReader dr;

        #region Properties
        /// <summary>
        /// The argument is ignored and no field records it, so whatever the caller passes, Save
        /// behaves the same.
        /// </summary>
        public void SetIsNew(bool value)
        {
            // Save always inserts: every caller deletes the page's rows first.
        }

        /// <summary>
        /// Not unique in the table. Only the pair of this ID and PageID selects a block in
        /// QueryByTextBlockAndPage, and even that pair can match more than one row.
        /// </summary>
        public int TextBlockID
        {
            get { return this._TextBlockID; }
            set { this._TextBlockID = value; }
        }

        public string TextBlockName
        {
            get { return this._TextBlockName; }
            set { this._TextBlockName = value; }
        }

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public string RtfFileName
        {
            get { return this._RtfFileName; }
            set { this._RtfFileName = value; }
        }

        public double LineHeight
        {
            get { return this._LineHeight; }
            set { this._LineHeight = value; }
        }

        public int BackMode
        {
            get { return this._BackMode; }
            set { this._BackMode = value; }
        }

        /// <summary>
        /// Colour strings are stored and returned exactly as given. No format check happens in this
        /// class.
        /// </summary>
        public string BackColor
        {
            get { return this._BackColor; }
            set { this._BackColor = value; }
        }

        public string GradientColor1
        {
            get { return this._GradientColor1; }
            set { this._GradientColor1 = value; }
        }

        public string GradientColor2
        {
            get { return this._GradientColor2; }
            set { this._GradientColor2 = value; }
        }

        public string PictureFileName
        {
            get { return this._PictureFileName; }
            set { this._PictureFileName = value; }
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

        public double BorderPadding
        {
            get { return this._BorderPadding; }
            set { this._BorderPadding = value; }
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

        public bool TextShadowEnabled
        {
            get { return this._TextShadowEnabled; }
            set { this._TextShadowEnabled = value; }
        }

        public double TextShadowDepth
        {
            get { return this._TextShadowDepth; }
            set { this._TextShadowDepth = value; }
        }

        public double TextShadowDirection
        {
            get { return this._TextShadowDirection; }
            set { this._TextShadowDirection = value; }
        }

        public string TextShadowColor
        {
            get { return this._TextShadowColor; }
            set { this._TextShadowColor = value; }
        }

        public double TextShadowOpacity
        {
            get { return this._TextShadowOpacity; }
            set { this._TextShadowOpacity = value; }
        }

        public double TextShadowBlurRadius
        {
            get { return this._TextShadowBlurRadius; }
            set { this._TextShadowBlurRadius = value; }
        }

        public int TextBlockLeft
        {
            get { return this._TextBlockLeft; }
            set { this._TextBlockLeft = value; }
        }

        public int TextBlockTop
        {
            get { return this._TextBlockTop; }
            set { this._TextBlockTop = value; }
        }

        public int TextBlockWidth
        {
            get { return this._TextBlockWidth; }
            set { this._TextBlockWidth = value; }
        }

        public int TextBlockHeight
        {
            get { return this._TextBlockHeight; }
            set { this._TextBlockHeight = value; }
        }

        /// <summary>
        /// Stored as REAL with no range enforced, so any value passes through unchanged.
        /// </summary>
        public double Angle
        {
            get { return this._Angle; }
            set { this._Angle = value; }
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
            // The reader returned here is kept in dr and stays open until CloseReader closes it. A
            // later query on the same object replaces dr, and the earlier reader can then no
            // longer be closed through this object. Call CloseReader before querying again.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM TextBlocks WHERE PageID = @PageID";
            // The page ID goes in as a parameter, not as SQL text. For a page with no blocks, the
            // first LoadFromReader returns false.
            cmd.Parameters.AddWithValue("@PageID", pageId);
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
        /// Opens a reader on the row with the given TextBlockID on the given page.
        /// </summary>
        public void QueryByTextBlockAndPage(int textBlockId, int pageId)
        {
            var cmd = new SQLiteCommand(App.Connection);
            // Both columns must match. The table has no key, so several rows can match, and
            // LoadFromReader reads them one after another.
            cmd.CommandText = "SELECT * FROM TextBlocks WHERE TextBlockID = @TextBlockID AND PageID = @PageID";
            cmd.Parameters.AddWithValue("@TextBlockID", textBlockId);
            cmd.Parameters.AddWithValue("@PageID", pageId);
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Is the picture file used as the background of any text block? Case is ignored.
        /// </summary>
        public bool TextNameExists(string fileName)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // Both sides are lowercased, the column by SQLite's lower() and the argument by
                // ToLower, so "Back.PNG" finds a stored "back.png". A null fileName throws before
                // the query runs. Blocks without a picture hold '' by default, so an empty
                // fileName returns true whenever any such block exists.
                cmd.CommandText = "SELECT COUNT(*) FROM TextBlocks WHERE lower(PictureFileName) = @FileName";
                cmd.Parameters.AddWithValue("@FileName", fileName.ToLower());
                // ExecuteScalar returns the count boxed as an object, and Convert.ToInt64 unboxes
                // it. Any count above zero means the file is in use.
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// Is the RTF file used by any text block? Case is ignored.
        /// </summary>
        public bool FileNameExists(string fileName)
        {
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // Matching works as in TextNameExists but on RtfFileName. An empty argument
                // matches rows whose RtfFileName was left at its default ''.
                cmd.CommandText = "SELECT COUNT(*) FROM TextBlocks WHERE lower(RtfFileName) = @FileName";
                cmd.Parameters.AddWithValue("@FileName", fileName.ToLower());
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
                // Removes all of the page's blocks in one statement. A page with no blocks is not
                // an error. Save only inserts, so without this step re-saving a page would add a
                // second copy of each block.
                cmd.CommandText = "DELETE FROM TextBlocks WHERE PageID = @PageID";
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
            // dr must come from QueryByPageId, LoadByPageId or QueryByTextBlockAndPage. If no
            // query ran, dr is null and Read throws.
            int ord = 0;

            // Each successful Read moves to the next row. Columns are then found by name with
            // GetOrdinal, so the column order in the table and in SELECT * does not matter, but
            // each name below must exist or GetOrdinal throws.
            if (dr.Read())
            {
                ord = dr.GetOrdinal("TextBlockID");
                this._TextBlockID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TextBlockName");
                this._TextBlockName = dr.GetString(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("RtfFileName");
                this._RtfFileName = dr.GetString(ord);

                ord = dr.GetOrdinal("LineHeight");
                this._LineHeight = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BackMode");
                this._BackMode = dr.GetInt32(ord);

                ord = dr.GetOrdinal("BackColor");
                this._BackColor = dr.GetString(ord);

                ord = dr.GetOrdinal("GradientColor1");
                this._GradientColor1 = dr.GetString(ord);

                ord = dr.GetOrdinal("GradientColor2");
                this._GradientColor2 = dr.GetString(ord);

                ord = dr.GetOrdinal("PictureFileName");
                this._PictureFileName = dr.GetString(ord);

                ord = dr.GetOrdinal("BorderColor");
                this._BorderColor = dr.GetString(ord);

                ord = dr.GetOrdinal("BorderThickness");
                this._BorderThickness = dr.GetInt32(ord);

                ord = dr.GetOrdinal("CornerRadius");
                this._CornerRadius = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BorderPadding");
                this._BorderPadding = dr.GetDouble(ord);

                ord = dr.GetOrdinal("BorderShadowEnabled");
                // Any stored value other than 1, such as 0 or 2, reads as false. Save writes 1 for
                // true and 0 for false, so a flag saved by this class reads back unchanged.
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

                ord = dr.GetOrdinal("TextShadowEnabled");
                this._TextShadowEnabled = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("TextShadowDepth");
                this._TextShadowDepth = dr.GetDouble(ord);

                ord = dr.GetOrdinal("TextShadowDirection");
                this._TextShadowDirection = dr.GetDouble(ord);

                ord = dr.GetOrdinal("TextShadowColor");
                this._TextShadowColor = dr.GetString(ord);

                ord = dr.GetOrdinal("TextShadowOpacity");
                this._TextShadowOpacity = dr.GetDouble(ord);

                ord = dr.GetOrdinal("TextShadowBlurRadius");
                this._TextShadowBlurRadius = dr.GetDouble(ord);

                ord = dr.GetOrdinal("TextBlockLeft");
                this._TextBlockLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TextBlockTop");
                this._TextBlockTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TextBlockWidth");
                this._TextBlockWidth = dr.GetInt32(ord);

                ord = dr.GetOrdinal("TextBlockHeight");
                this._TextBlockHeight = dr.GetInt32(ord);

                ord = dr.GetOrdinal("Angle");
                this._Angle = dr.GetDouble(ord);

                ord = dr.GetOrdinal("TransitionID");
                this._TransitionID = dr.GetInt32(ord);

                // On true, dr stays positioned on this row, and the next call moves on to the
                // following one.
                return true;
            }

            // When no rows remain, the fields keep the values of the last row read, and dr stays
            // open until CloseReader.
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
            // Each call adds a row. Saving the same block twice leaves two rows with the same
            // TextBlockID and PageID, and QueryByTextBlockAndPage then returns both.
            using (var cmd = new SQLiteCommand(App.Connection))
            {
                // The column list and the VALUES list must keep the same order and the same 32
                // names that LoadFromReader reads. The parameters are bound by name, so the order
                // of the Add calls below does not matter.
                cmd.CommandText = "INSERT INTO TextBlocks (TextBlockID, TextBlockName, PageID, RtfFileName, LineHeight, BackMode, " +
                    "BackColor, GradientColor1, GradientColor2, PictureFileName, BorderColor, BorderThickness, " +
                    "CornerRadius, BorderPadding, BorderShadowEnabled, BorderShadowDepth, BorderShadowDirection, " +
                    "BorderShadowColor, BorderShadowOpacity, BorderShadowBlurRadius, TextShadowEnabled, TextShadowDepth, " +
                    "TextShadowDirection, TextShadowColor, TextShadowOpacity, TextShadowBlurRadius, TextBlockLeft, " +
                    "TextBlockTop, TextBlockWidth, TextBlockHeight, Angle, TransitionID) " +
                    "VALUES (@TextBlockID, @TextBlockName, @PageID, @RtfFileName, @LineHeight, @BackMode, @BackColor, " +
                    "@GradientColor1, @GradientColor2, @PictureFileName, @BorderColor, @BorderThickness, @CornerRadius, " +
                    "@BorderPadding, @BorderShadowEnabled, @BorderShadowDepth, @BorderShadowDirection, " +
                    "@BorderShadowColor, @BorderShadowOpacity, @BorderShadowBlurRadius, @TextShadowEnabled, " +
                    "@TextShadowDepth, @TextShadowDirection, @TextShadowColor, @TextShadowOpacity, " +
                    "@TextShadowBlurRadius, @TextBlockLeft, @TextBlockTop, @TextBlockWidth, @TextBlockHeight, @Angle, " +
                    "@TransitionID)";

                cmd.Parameters.AddWithValue("@TextBlockID", this._TextBlockID);
                cmd.Parameters.AddWithValue("@TextBlockName", this._TextBlockName);
                cmd.Parameters.AddWithValue("@PageID", this._PageID);
                cmd.Parameters.AddWithValue("@RtfFileName", this._RtfFileName);
                cmd.Parameters.AddWithValue("@LineHeight", this._LineHeight);
                cmd.Parameters.AddWithValue("@BackMode", this._BackMode);
                cmd.Parameters.AddWithValue("@BackColor", this._BackColor);
                cmd.Parameters.AddWithValue("@GradientColor1", this._GradientColor1);
                cmd.Parameters.AddWithValue("@GradientColor2", this._GradientColor2);
                cmd.Parameters.AddWithValue("@PictureFileName", this._PictureFileName);
                cmd.Parameters.AddWithValue("@BorderColor", this._BorderColor);
                cmd.Parameters.AddWithValue("@BorderThickness", this._BorderThickness);
                cmd.Parameters.AddWithValue("@CornerRadius", this._CornerRadius);
                cmd.Parameters.AddWithValue("@BorderPadding", this._BorderPadding);
                // Bools are written as 1 or 0, which LoadFromReader's equals-1 test turns back
                // into the same value.
                cmd.Parameters.AddWithValue("@BorderShadowEnabled", this._BorderShadowEnabled ? 1 : 0);
                cmd.Parameters.AddWithValue("@BorderShadowDepth", this._BorderShadowDepth);
                cmd.Parameters.AddWithValue("@BorderShadowDirection", this._BorderShadowDirection);
                cmd.Parameters.AddWithValue("@BorderShadowColor", this._BorderShadowColor);
                cmd.Parameters.AddWithValue("@BorderShadowOpacity", this._BorderShadowOpacity);
                cmd.Parameters.AddWithValue("@BorderShadowBlurRadius", this._BorderShadowBlurRadius);
                cmd.Parameters.AddWithValue("@TextShadowEnabled", this._TextShadowEnabled ? 1 : 0);
                cmd.Parameters.AddWithValue("@TextShadowDepth", this._TextShadowDepth);
                cmd.Parameters.AddWithValue("@TextShadowDirection", this._TextShadowDirection);
                cmd.Parameters.AddWithValue("@TextShadowColor", this._TextShadowColor);
                cmd.Parameters.AddWithValue("@TextShadowOpacity", this._TextShadowOpacity);
                cmd.Parameters.AddWithValue("@TextShadowBlurRadius", this._TextShadowBlurRadius);
                cmd.Parameters.AddWithValue("@TextBlockLeft", this._TextBlockLeft);
                cmd.Parameters.AddWithValue("@TextBlockTop", this._TextBlockTop);
                cmd.Parameters.AddWithValue("@TextBlockWidth", this._TextBlockWidth);
                cmd.Parameters.AddWithValue("@TextBlockHeight", this._TextBlockHeight);
                cmd.Parameters.AddWithValue("@Angle", this._Angle);
                cmd.Parameters.AddWithValue("@TransitionID", this._TransitionID);
                // If the insert fails, for example because the TextBlocks table is missing, the
                // exception propagates, and the using block still disposes the command.
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if a query opened one and it is still open.
        /// </summary>
        public void CloseReader()
        {
            // Because IsClosed is checked, CloseReader can run more than once, or after the reader
            // has finished, without error. If no query ran, dr is null and nothing happens.
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }
    }
}
