/*
 * Holds the columns of one row of the SQLite Pictures table and moves them between the database
 * and the private fields, using the shared connection App.Connection. Reading takes two steps. A
 * Load method opens a data reader kept in _reader, and each ReadRecord call then advances it and
 * copies the next row into the properties until it returns false. NameExists and CountPictures run
 * single-value queries through the same _reader and close it, and the two delete methods run their
 * commands directly. Save writes the properties back, inserting or updating according to the flag
 * set through SetIsNew, and CloseReader or Dispose ends a read that was left open.
 */
using taldeLin;
using System;
using System.Data;
using System.Linq;
using System.Text;

namespace PictureData2
{
    // The class taldeLin.App, which the global namespace App would hide here.
    using App = taldeLin.App;

    class PictureRecord : IDisposable
    {
       /// <summary>
       /// Reader of the last query this instance ran. It is null until a query runs and again after
       /// Dispose. ReadRecord and CloseReader use it without a null check, so a query must run
       /// first.
       /// </summary>
       private System.Data.SQLite.SQLiteDataReader _reader;
        /// <summary>
        /// Chooses the branch in Save: true adds a new row that the adapter inserts, and false
        /// edits a row already in the table. It starts as false, so Save updates unless
        /// SetIsNew(true) is called first.
        /// </summary>
        private Boolean _isNewRecord;
        private int _PictureID;
        private string _PictureName;
        private int _PageID;
        private string _PictureFileName;
        private string _BorderColor;
        private int _BorderThickness;
        private double _CornerRadius;
        private Boolean _BorderShadowEnabled;
        private double _BorderShadowDepth;
        private double _BorderShadowDirection;
        private string _BorderShadowColor;
        private double _BorderShadowOpacity;
        private double _BorderShadowBlurRadius;
        private double _PictureWidth;
        private double _PictureHeight;
        private double _PictureLeft;
        private double _PictureTop;
        private double _Angle;
        private Boolean _EnlargeEnabled;
        private double _EnlargeScale;
        private int _EnlargeAnimationDuration;
        private int _TransitionID;

        /// <summary>
        /// Disposes the reader and clears the reference, so a second call, or a call before any
        /// query, does nothing.
        /// </summary>
        public void Dispose()
        {
            if (_reader != null)
            {
                 _reader.Dispose();
                 _reader = null;
            }
        }
    
        public Boolean GetIsNew()
        {
            return _isNewRecord;
        }

        public void SetIsNew(Boolean value)
        {
            _isNewRecord = value;
        }

        public int PictureID
        {
            get { return _PictureID; }
            set {_PictureID = value;}
        }

        public string PictureName
        {
            get { return _PictureName; }
            set { _PictureName = value; }
        }

        public int PageID
        {
            get
            {
                return _PageID;
            }
            set
            {
                _PageID = value;
            }
        }

        public string PictureFileName
        {
            get { return _PictureFileName; }
            set { _PictureFileName = value; }
        }

        public string BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        public int BorderThickness
        {
            get
            {
                return _BorderThickness;
            }
            set
            {
                _BorderThickness = value;
            }
        }

        public double CornerRadius
        {
            get { return _CornerRadius; }
            set { _CornerRadius = value; }
        }

        /// <summary>
        /// Stored as an integer column; ReadRecord maps only 1 to true.
        /// </summary>
        public Boolean BorderShadowEnabled
        {
            get { return _BorderShadowEnabled; }
            set { _BorderShadowEnabled = value; }
        }

        public double BorderShadowDepth
        {
            get { return _BorderShadowDepth; }
            set { _BorderShadowDepth = value; }
        }

        public double BorderShadowDirection
        {
            get { return _BorderShadowDirection; }
            set { _BorderShadowDirection = value; }
        }

        public string BorderShadowColor
        {
            get { return _BorderShadowColor; }
            set { _BorderShadowColor = value; }
        }

        public double BorderShadowOpacity
        {
            get { return _BorderShadowOpacity; }
            set { _BorderShadowOpacity = value; }
        }

        public double BorderShadowBlurRadius
        {
            get { return _BorderShadowBlurRadius; }
            set { _BorderShadowBlurRadius = value; }
        }

        /// <summary>
        /// Width, height, left and top are doubles here, but ReadRecord reads them with GetInt32
        /// and Save binds them as Int32 parameters, so they travel to and from the database as
        /// whole numbers.
        /// </summary>
        public double PictureWidth
        {
            get { return _PictureWidth; }
            set { _PictureWidth = value; }
        }

        public double PictureHeight
        {
            get { return _PictureHeight; }
            set { _PictureHeight = value; }
        }

        public double PictureLeft
        {
            get { return _PictureLeft; }
            set { _PictureLeft = value; }
        }

        public double PictureTop
        {
            get { return _PictureTop; }
            set { _PictureTop = value; }
        }

        public double Angle
        {
            get { return _Angle; }
            set { _Angle = value; }
        }

        public Boolean EnlargeEnabled
        {
            get { return _EnlargeEnabled; }
            set { _EnlargeEnabled = value; }
        }

        public double EnlargeScale
        {
            get { return _EnlargeScale; }
            set { _EnlargeScale = value; }
        }

        public int EnlargeAnimationDuration
        {
            get { return _EnlargeAnimationDuration; }
            set { _EnlargeAnimationDuration = value; }
        }

        public int TransitionID
        {
            get { return _TransitionID; }
            set { _TransitionID = value; }
        }

        /// <summary>
        /// Opens a reader over the rows whose PictureID equals pDetailID; because the id is an int,
        /// the concatenated SQL holds only a number. Nothing is read yet: ReadRecord copies the row
        /// into the properties, and a false result means there is no such picture.
        /// </summary>
        public void LoadByPictureId(int pDetailID)
        {
            string SQLCommand = "select * from Pictures where PictureID=" + pDetailID.ToString();
        System.Data.SQLite.SQLiteCommand myCommand = new System.Data.SQLite.SQLiteCommand(App.Connection);
            myCommand.CommandText = SQLCommand;
            _reader = myCommand.ExecuteReader();
        }

        /// <summary>
        /// Opens the pictures of one page; read them with ReadRecord.
        /// </summary>
        public void LoadByPage(int pageId)
        {
            var myCommand = new System.Data.SQLite.SQLiteCommand("select * from Pictures where PageID = @PageID", App.Connection);
            myCommand.Parameters.AddWithValue("@PageID", pageId);
            // Each ReadRecord call then yields one picture of the page. The reader stays open
            // until CloseReader or Dispose.
            _reader = myCommand.ExecuteReader();
        }

        /// <summary>
        /// Opens a reader restricted to both a page and a picture id, so ReadRecord returns false
        /// at once when that picture belongs to another page.
        /// </summary>
        public void LoadByPageAndPicture(int pPageID, int pPictureID)
        {
        string SQLCommand = "select * from Pictures where PageID=" + pPageID.ToString() + " and PictureID=" + pPictureID.ToString();
            System.Data.SQLite.SQLiteCommand myCommand = new System.Data.SQLite.SQLiteCommand(App.Connection);
            myCommand.CommandText = SQLCommand;
            _reader = myCommand.ExecuteReader();
        }

        /// <summary>
        /// Counts the rows whose PictureName, trimmed and lower-cased in SQL, equals the
        /// lower-cased argument. The argument itself is not trimmed, so "Sunset" matches a stored "
        /// sunset ", but " Sunset" with a leading space matches nothing. A null argument throws at
        /// ToLower before any query runs.
        /// </summary>
        public bool NameExists(string pPictureName)
        {
            int n = 0;
            int colIdx = 0;

            string SQLCommand = "select count(*) as counted from Pictures where lower(trim(PictureName))=@PictureName";
            System.Data.SQLite.SQLiteCommand myCommand = new System.Data.SQLite.SQLiteCommand(App.Connection);
            myCommand.CommandText = SQLCommand;
            myCommand.Parameters.AddWithValue("@PictureName", pPictureName.ToLower());
            // Assigning to _reader replaces a reader opened by a Load method, and ReadRecord
            // afterwards works on this reader, which is closed below.
            _reader = myCommand.ExecuteReader();
            if (_reader.Read())
            {
                colIdx = _reader.GetOrdinal("counted");
                if (!_reader.IsDBNull(colIdx))
                {
                    n = _reader.GetInt32(colIdx);
                }
            }
            _reader.Close();

            // Any count above zero reports the name as taken, including several stored names that
            // differ only by case or outer spaces.
            if (n <= 0)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Deletes the rows that match both the page id and the picture id, and returns how many
        /// were removed as ExecuteNonQuery reports it; 0 means no such pair existed. It changes no
        /// other column and inserts nothing.
        /// </summary>
        public int UpdatePageLink(int pPageID, int pPictureID)
        {
            string commandText = "DELETE FROM Pictures where PageID=" + pPageID.ToString() + " and PictureID=" + pPictureID.ToString();
            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand(App.Connection);
            cmd.CommandText = commandText;
            return cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// Removes every picture on page pPageID, whatever its PictureID, and returns the number of
        /// deleted rows; for a page holding pictures 4, 9 and 12 the result is 3.
        /// </summary>
        public int DeleteByPictureId(int pPageID)
        {
            string commandText = "DELETE FROM Pictures where PageID=" + pPageID.ToString();
            System.Data.Common.DbCommand cmd = new System.Data.SQLite.SQLiteCommand(App.Connection);
            cmd.CommandText = commandText;
            return cmd.ExecuteNonQuery();

        }

        /// <summary>
        /// Returns one more than the largest PictureID rather than a row count. With ids 2, 5 and 9
        /// it returns 10, and on an empty table ifnull turns the NULL max into 0, so it returns 1.
        /// Gaps left by deleted ids do not lower the result.
        /// </summary>
        public int CountPictures()
        {
            int n = 0;
            int colIdx = 0;

            string SQLCommand = "select ifnull(max(PictureID),0)+1 as maxcode from Pictures";
            System.Data.SQLite.SQLiteCommand myCommand = new System.Data.SQLite.SQLiteCommand(App.Connection);
            myCommand.CommandText = SQLCommand;
            // As in NameExists, this replaces any reader a Load method opened.
            _reader = myCommand.ExecuteReader();
            if (_reader.Read())
            {
                colIdx = _reader.GetOrdinal("maxcode");
                if (!_reader.IsDBNull(colIdx))
                {
                    n = _reader.GetInt32(colIdx);
                }
            }
            _reader.Close();

            return n;
        }

        /// <summary>
        /// Advances the reader opened by a Load method and copies every column of the current row
        /// into the properties. It returns false once the rows run out, and the properties then
        /// keep the last row read. Columns are found by name with GetOrdinal, so their order in the
        /// table does not matter, but each named column must exist. Unlike NameExists and
        /// CountPictures, no column is checked for NULL here.
        /// </summary>
        public Boolean ReadRecord()
        {
            int colIdx = 0;

            // Fails if no query has run, because _reader is then null, and after NameExists or
            // CountPictures, because their reader is already closed.
            if (_reader.Read())
            {
                colIdx = _reader.GetOrdinal("PictureID");
                PictureID = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("PictureName");
                PictureName = _reader.GetString(colIdx);

                colIdx = _reader.GetOrdinal("PageID");
                PageID = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("PictureFileName");
                PictureFileName = _reader.GetString(colIdx);

                colIdx = _reader.GetOrdinal("BorderColor");
                BorderColor = _reader.GetString(colIdx);

                colIdx = _reader.GetOrdinal("BorderThickness");
                BorderThickness = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("CornerRadius");
                CornerRadius = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("BorderShadowEnabled");
                // Only a stored 1 gives true; 0, 2 and -1 all give false.
                BorderShadowEnabled = (_reader.GetInt32(colIdx) == 1) ? true : false;

                colIdx = _reader.GetOrdinal("BorderShadowDepth");
                BorderShadowDepth = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("BorderShadowDirection");
                BorderShadowDirection = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("BorderShadowColor");
                BorderShadowColor = _reader.GetString(colIdx);

                colIdx = _reader.GetOrdinal("BorderShadowOpacity");
                BorderShadowOpacity = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("BorderShadowBlurRadius");
                BorderShadowBlurRadius = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("PictureLeft");
                // The four position and size values are read as integers and widened into the
                // double properties.
                PictureLeft = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("PictureTop");
                PictureTop = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("PictureWidth");
                PictureWidth = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("PictureHeight");
                PictureHeight = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("Angle");
                Angle = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("EnlargeEnabled");
                // Read the same way as BorderShadowEnabled: only 1 counts as true.
                EnlargeEnabled = (_reader.GetInt32(colIdx) == 1) ? true : false;

                colIdx = _reader.GetOrdinal("EnlargeScale");
                EnlargeScale = _reader.GetDouble(colIdx);

                colIdx = _reader.GetOrdinal("EnlargeAnimationDuration");
                EnlargeAnimationDuration = _reader.GetInt32(colIdx);

                colIdx = _reader.GetOrdinal("TransitionID");
                TransitionID = _reader.GetInt32(colIdx);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Loads the whole Pictures table into a DataSet, puts the property values into one row,
        /// and lets the adapter write that row back with the insert or update command built here.
        /// Each parameter names its column as the source column, so the adapter fills it from the
        /// row being written.
        /// </summary>
        public Boolean Save()
        {
            string sql = "select * from Pictures";

            System.Data.SQLite.SQLiteDataAdapter da = new System.Data.SQLite.SQLiteDataAdapter(new System.Data.SQLite.SQLiteCommand(sql, App.Connection));

            // create an insert command for the sqlite database
            da.InsertCommand = new System.Data.SQLite.SQLiteCommand("insert into Pictures (PictureID,PictureName,PageID,PictureFileName,BorderColor,BorderThickness,CornerRadius,BorderShadowEnabled,BorderShadowDepth,BorderShadowDirection,BorderShadowColor,BorderShadowOpacity,BorderShadowBlurRadius,PictureLeft,PictureTop,PictureWidth,PictureHeight,Angle,EnlargeEnabled,EnlargeScale,EnlargeAnimationDuration,TransitionID) values (@PictureID,@PictureName,@PageID,@PictureFileName,@BorderColor,@BorderThickness,@CornerRadius,@BorderShadowEnabled,@BorderShadowDepth,@BorderShadowDirection,@BorderShadowColor,@BorderShadowOpacity,@BorderShadowBlurRadius,@PictureLeft,@PictureTop,@PictureWidth,@PictureHeight,@Angle,@EnlargeEnabled,@EnlargeScale,@EnlargeAnimationDuration,@TransitionID)", App.Connection);

            da.InsertCommand.Parameters.Add("@PictureID", DbType.Int32, 4, "PictureID");
            da.InsertCommand.Parameters.Add("@PictureName", DbType.String, 255, "PictureName");
            da.InsertCommand.Parameters.Add("@PageID", DbType.Int32, 4, "PageID");
            da.InsertCommand.Parameters.Add("@PictureFileName", DbType.String, 255, "PictureFileName");
            da.InsertCommand.Parameters.Add("@BorderColor", DbType.String, 16, "BorderColor");
            da.InsertCommand.Parameters.Add("@BorderThickness", DbType.Int32, 4, "BorderThickness");
            da.InsertCommand.Parameters.Add("@CornerRadius", DbType.Double, 8, "CornerRadius");
            // Both boolean flags are bound as Int32, which matches the integer reading in
            // ReadRecord.
            da.InsertCommand.Parameters.Add("@BorderShadowEnabled", DbType.Int32, 4, "BorderShadowEnabled");
            da.InsertCommand.Parameters.Add("@BorderShadowDepth", DbType.Double, 8, "BorderShadowDepth");
            da.InsertCommand.Parameters.Add("@BorderShadowDirection", DbType.Double, 8, "BorderShadowDirection");
            da.InsertCommand.Parameters.Add("@BorderShadowColor", DbType.String, 16, "BorderShadowColor");
            da.InsertCommand.Parameters.Add("@BorderShadowOpacity", DbType.Double, 8, "BorderShadowOpacity");
            da.InsertCommand.Parameters.Add("@BorderShadowBlurRadius", DbType.Double, 8, "BorderShadowBlurRadius");
            da.InsertCommand.Parameters.Add("@PictureLeft", DbType.Int32, 4, "PictureLeft");
            da.InsertCommand.Parameters.Add("@PictureTop", DbType.Int32, 4, "PictureTop");
            da.InsertCommand.Parameters.Add("@PictureWidth", DbType.Int32, 4, "PictureWidth");
            da.InsertCommand.Parameters.Add("@PictureHeight", DbType.Int32, 4, "PictureHeight");
            da.InsertCommand.Parameters.Add("@Angle", DbType.Double, 8, "Angle");
            da.InsertCommand.Parameters.Add("@EnlargeEnabled", DbType.Int32, 4, "EnlargeEnabled");
            da.InsertCommand.Parameters.Add("@EnlargeScale", DbType.Double, 8, "EnlargeScale");
            da.InsertCommand.Parameters.Add("@EnlargeAnimationDuration", DbType.Int32, 4, "EnlargeAnimationDuration");
            da.InsertCommand.Parameters.Add("@TransitionID", DbType.Int32, 4, "TransitionID");

            // create the update command
            da.UpdateCommand = new System.Data.SQLite.SQLiteCommand("update Pictures set PictureID=@PictureID,PictureName=@PictureName,PageID=@PageID,PictureFileName=@PictureFileName,BorderColor=@BorderColor,BorderThickness=@BorderThickness,CornerRadius=@CornerRadius,BorderShadowEnabled=@BorderShadowEnabled,BorderShadowDepth=@BorderShadowDepth,BorderShadowDirection=@BorderShadowDirection,BorderShadowColor=@BorderShadowColor,BorderShadowOpacity=@BorderShadowOpacity,BorderShadowBlurRadius=@BorderShadowBlurRadius,PictureLeft=@PictureLeft,PictureTop=@PictureTop,PictureWidth=@PictureWidth,PictureHeight=@PictureHeight,Angle=@Angle,EnlargeEnabled=@EnlargeEnabled,EnlargeScale=@EnlargeScale,EnlargeAnimationDuration=@EnlargeAnimationDuration,TransitionID=@TransitionID where PictureID=@PictureID", App.Connection);

            // set the parameters
            da.UpdateCommand.Parameters.Add("@PictureID", DbType.Int32, 4, "PictureID");
            // @PictureID serves both the set list and the where clause. With the default current
            // row version, both take the PictureID written into the row below.
            da.UpdateCommand.Parameters.Add("@PictureName", DbType.String, 255, "PictureName");
            da.UpdateCommand.Parameters.Add("@PageID", DbType.Int32, 4, "PageID");
            da.UpdateCommand.Parameters.Add("@PictureFileName", DbType.String, 255, "PictureFileName");
            da.UpdateCommand.Parameters.Add("@BorderColor", DbType.String, 16, "BorderColor");
            da.UpdateCommand.Parameters.Add("@BorderThickness", DbType.Int32, 4, "BorderThickness");
            da.UpdateCommand.Parameters.Add("@CornerRadius", DbType.Double, 8, "CornerRadius");
            da.UpdateCommand.Parameters.Add("@BorderShadowEnabled", DbType.Int32, 4, "BorderShadowEnabled");
            da.UpdateCommand.Parameters.Add("@BorderShadowDepth", DbType.Double, 8, "BorderShadowDepth");
            da.UpdateCommand.Parameters.Add("@BorderShadowDirection", DbType.Double, 8, "BorderShadowDirection");
            da.UpdateCommand.Parameters.Add("@BorderShadowColor", DbType.String, 16, "BorderShadowColor");
            da.UpdateCommand.Parameters.Add("@BorderShadowOpacity", DbType.Double, 8, "BorderShadowOpacity");
            da.UpdateCommand.Parameters.Add("@BorderShadowBlurRadius", DbType.Double, 8, "BorderShadowBlurRadius");
            da.UpdateCommand.Parameters.Add("@PictureLeft", DbType.Int32, 4, "PictureLeft");
            da.UpdateCommand.Parameters.Add("@PictureTop", DbType.Int32, 4, "PictureTop");
            da.UpdateCommand.Parameters.Add("@PictureWidth", DbType.Int32, 4, "PictureWidth");
            da.UpdateCommand.Parameters.Add("@PictureHeight", DbType.Int32, 4, "PictureHeight");
            da.UpdateCommand.Parameters.Add("@Angle", DbType.Double, 8, "Angle");
            da.UpdateCommand.Parameters.Add("@EnlargeEnabled", DbType.Int32, 4, "EnlargeEnabled");
            da.UpdateCommand.Parameters.Add("@EnlargeScale", DbType.Double, 8, "EnlargeScale");
            da.UpdateCommand.Parameters.Add("@EnlargeAnimationDuration", DbType.Int32, 4, "EnlargeAnimationDuration");
            da.UpdateCommand.Parameters.Add("@TransitionID", DbType.Int32, 4, "TransitionID");

            System.Data.DataSet ds = new System.Data.DataSet("NORTHWINDDataSet");
            // Fill reads every row of Pictures into ds.Tables[0], with columns named after the
            // table's columns, which the field assignments below rely on.
            da.Fill(ds);
            System.Data.DataTable t = ds.Tables[0];

            // check whether we are modifying an existing row or creating a new row
            DataRow r;
            // The branch decides the row state that Update acts on: a row added with Rows.Add is
            // inserted through InsertCommand, and an existing row whose fields change is written
            // through UpdateCommand. When the flag is false, the row edited is t.Rows[0], the
            // first row the select returned, and an empty table makes that index throw.
            if (GetIsNew())
            {
                // create a new row and add it to the table
                r = t.NewRow();
                // Adding the row before its fields are set still leaves it in the Added state, so
                // Update inserts it with the final values.
                t.Rows.Add(r);
            }
            else
            {
                // reuse an existing row
                r = t.Rows[0];
            }

            // set the fields
            r["PictureID"] = PictureID;
            // Setting these fields marks a reused row as Modified, which is what makes Update
            // choose UpdateCommand for it.
            r["PictureName"] = PictureName;
            r["PageID"] = PageID;
            r["PictureFileName"] = PictureFileName;
            r["BorderColor"] = BorderColor;
            r["BorderThickness"] = BorderThickness;
            r["CornerRadius"] = CornerRadius;
            r["BorderShadowEnabled"] = BorderShadowEnabled;
            r["BorderShadowDepth"] = BorderShadowDepth;
            r["BorderShadowDirection"] = BorderShadowDirection;
            r["BorderShadowColor"] = BorderShadowColor;
            r["BorderShadowOpacity"] = BorderShadowOpacity;
            r["BorderShadowBlurRadius"] = BorderShadowBlurRadius;
            r["PictureLeft"] = PictureLeft;
            r["PictureTop"] = PictureTop;
            r["PictureWidth"] = PictureWidth;
            r["PictureHeight"] = PictureHeight;
            r["Angle"] = Angle;
            r["EnlargeEnabled"] = EnlargeEnabled;
            r["EnlargeScale"] = EnlargeScale;
            r["EnlargeAnimationDuration"] = EnlargeAnimationDuration;
            r["TransitionID"] = TransitionID;

            // Update issues commands only for rows whose state changed, and only the row handled
            // above differs from what Fill read.
            da.Update(ds);

            // The result is true whenever Update returns; a failing command throws from Update
            // instead.
            return true;
        }

        /// <summary>
        /// Closes the reader left open by a Load method and leaves an already closed reader, such
        /// as the one from NameExists or CountPictures, as it is. Unlike Dispose it does not check
        /// for null, so a query must have run first. It also keeps the reference, so Dispose still
        /// disposes the reader afterwards.
        /// </summary>
        public void CloseReader()
        {
            if (!_reader.IsClosed)
                _reader.Close();
            }

    }
}
