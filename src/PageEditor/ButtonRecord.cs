/*
 * Maps one row of the SQLite Buttons table onto private fields exposed through plain properties,
 * and holds the reader that the query methods open. Callers first open a query: by button id, by
 * page, by page and button, or by page and transition. They then call LoadFromReader repeatedly to
 * copy each row into the fields, and finally call CloseReader or Dispose to release the shared
 * reader. Save works the other way: it fills a DataSet with the table, writes the fields into
 * either a new row or the table's first row depending on the flag set through SetIsNew, and lets a
 * data adapter send the change with its INSERT or UPDATE command. Helper queries count names, find
 * the largest ButtonID and delete rows, each on the connection held by taldeLin.App.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SQLite;
using taldeLin;

namespace PageEditor 
{
    // The class taldeLin.App, which the global namespace App would hide here.
    using App = taldeLin.App;

    /// <summary>
    /// One instance is both a row buffer and a cursor. The fields hold the last row loaded or the
    /// values to save, and dr holds whichever reader the last query opened. Opening a second query
    /// replaces the first reader, which can then no longer be stepped through this instance.
    /// </summary>
    class ButtonRecord : IDisposable
    {
        /// <summary>
        /// Marks the record as new. GetIsNew and SetIsNew read and write it, and Save adds a new
        /// row when it is true and edits an existing row when it is false. False is the starting
        /// value.
        /// </summary>
        private bool fLoading = false;

        // Fields...
        private int _ButtonID;
        /// <summary>
        /// String fields start as empty text, so an unset property reaches Save as empty text
        /// rather than null.
        /// </summary>
        private string _ButtonName = "";
        private int _ButtonType;
        private int _PageID;
        private int _LinkToPageID;
        private int _BackMode;
        private string _BackColor = "";
        private string _GradientColor1 = "";
        private string _GradientColor2 = "";
        private string _PictureFileName = "";
        private string _BorderColor = "";
        private int _BorderThickness;
        private double _CornerRadius;
        private bool _BorderShadowEnabled;
        private double _BorderShadowDepth;
        private double _BorderShadowDirection;
        private string _BorderShadowColor = "";
        private double _BorderShadowOpacity;
        private double _BorderShadowBlurRadius;
        private string _Text = "";
        private string _TextColor = "";
        /// <summary>
        /// These are the font values a record keeps if it is saved without being loaded and without
        /// these properties being set: Tahoma at size 12.
        /// </summary>
        private string _FontName = "Tahoma";
        private double _FontSize = 12.0;
        private bool _FontBold;
        private bool _FontItalic;
        private bool _TextShadowEnabled;
        private double _TextShadowDepth;
        private double _TextShadowDirection;
        private string _TextShadowColor = "";
        private double _TextShadowOpacity;
        private double _TextShadowBlurRadius;
        private int _ButtonLeft;
        private int _ButtonTop;
        private int _ButtonWidth;
        private int _ButtonHeight;
        private double _Angle;
        /// <summary>
        /// Starts at -1 until a caller sets it or LoadFromReader copies a row. Together with
        /// ButtonID it forms the pair that UpdateByPageAndButton and the UPDATE in Save match on.
        /// </summary>
        private int _TransitionID = -1;

        // Private Readers.
        private SQLiteDataReader dr;

        /// <summary>
        /// Destructor...
        /// </summary>
        public void Dispose()
        {
            // The null guard lets Dispose run before any query has been opened, and makes a second
            // call do nothing because dr is cleared after the first.
            if (dr != null)
            {
                dr.Dispose();
                dr = null;
            }
        }

        #region Properties
        /// <summary>
        /// Reports the flag that Save checks to choose between adding a row and editing one.
        /// </summary>
        public bool GetIsNew()
        {
            return this.fLoading;
        }

        /// <summary>
        /// Set this to true before Save for a button that is not yet in the table; leaving it false
        /// makes Save edit an existing row instead.
        /// </summary>
        public void SetIsNew(bool value)
        {
            this.fLoading = value;
        }

        public int ButtonID
        {
            get { return this._ButtonID; }
            set { this._ButtonID = value; }
        }

        /// <summary>
        /// ExistsByName compares names like this one against every saved button, ignoring case.
        /// </summary>
        public String ButtonName
        {
            get { return this._ButtonName; }
            set { this._ButtonName = value; }
        }

        public int ButtonType
        {
            get { return this._ButtonType; }
            set { this._ButtonType = value; }
        }

        public int PageID
        {
            get { return this._PageID; }
            set { this._PageID = value; }
        }

        public int LinkToPageID
        {
            get { return this._LinkToPageID; }
            set { this._LinkToPageID = value; }
        }

        public int BackMode
        {
            get { return this._BackMode; }
            set { this._BackMode = value; }
        }

        public String BackColor
        {
            get { return this._BackColor; }
            set { this._BackColor = value; }
        }

        public String GradientColor1
        {
            get { return this._GradientColor1; }
            set { this._GradientColor1 = value; }
        }

        public String GradientColor2
        {
            get { return this._GradientColor2; }
            set { this._GradientColor2 = value; }
        }

        public String PictureFileName
        {
            get { return this._PictureFileName; }
            set { this._PictureFileName = value; }
        }

        public String BorderColor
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

        /// <summary>
        /// Stored in the table as an integer; LoadFromReader treats only 1 as true.
        /// </summary>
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

        public String BorderShadowColor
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

        public String Text
        {
            get { return this._Text; }
            set { this._Text = value; }
        }

        public String TextColor
        {
            get { return this._TextColor; }
            set { this._TextColor = value; }
        }

        public String FontName
        {
            get { return this._FontName; }
            set { this._FontName = value; }
        }

        public double FontSize
        {
            get { return this._FontSize; }
            set { this._FontSize = value; }
        }

        public bool FontBold
        {
            get { return this._FontBold; }
            set { this._FontBold = value; }
        }

        public bool FontItalic
        {
            get { return this._FontItalic; }
            set { this._FontItalic = value; }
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

        public String TextShadowColor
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

        /// <summary>
        /// Position and size are whole numbers read and written as Int32, unlike the shadow, corner
        /// and angle settings, which are doubles.
        /// </summary>
        public int ButtonLeft
        {
            get { return this._ButtonLeft; }
            set { this._ButtonLeft = value; }
        }

        public int ButtonTop
        {
            get { return this._ButtonTop; }
            set { this._ButtonTop = value; }
        }

        public int ButtonWidth
        {
            get { return this._ButtonWidth; }
            set { this._ButtonWidth = value; }
        }

        public int ButtonHeight
        {
            get { return this._ButtonHeight; }
            set { this._ButtonHeight = value; }
        }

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
        /// Opens a select by local ID
        /// </summary>
        public void QueryByPageId(int ButtonID)
        {
            // Filters on ButtonID only. The integer is written directly into the SQL text, and the
            // matching rows are left open in dr for LoadFromReader.
            string S = "SELECT * FROM Buttons WHERE ButtonID = " + ButtonID.ToString();
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = S;
            // The new reader replaces whatever dr held before. No row has been read yet, so the
            // caller must call LoadFromReader to get the first one.
            dr = cmd.ExecuteReader();
            return;
        }

        /// <summary>
        /// Opens the buttons of one page; read them one at a time with LoadFromReader.
        /// </summary>
        public void QueryByPage(int pageId)
        {
            // Binds the page id as a parameter instead of building the text. Every button of the
            // page is returned, in whatever order SQLite produces, since the query has no ORDER
            // BY.
            var cmd = new SQLiteCommand("SELECT * FROM Buttons WHERE PageID = @PageID", App.Connection);
            cmd.Parameters.AddWithValue("@PageID", pageId);
            // To visit each button, loop on LoadFromReader until it returns false, then call
            // CloseReader.
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Opens one button of one page (paste from another page); read it with LoadFromReader.
        /// </summary>
        public void QueryByPageAndButtonId(int pageId, int buttonId)
        {
            // Both conditions must match, so a button id that exists only on another page yields
            // no row and the first LoadFromReader call returns false.
            var cmd = new SQLiteCommand("SELECT * FROM Buttons WHERE PageID = @PageID AND ButtonID = @ButtonID", App.Connection);
            cmd.Parameters.AddWithValue("@PageID", pageId);
            cmd.Parameters.AddWithValue("@ButtonID", buttonId);
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Select records by Page and Transition...
        /// </summary>
        public void QueryByPageAndButton(int PageID, int TransitionID)
        {
            // The second filter is TransitionID, so this returns every button on the page that
            // carries the given transition; both integers are written directly into the SQL text.
            string S = "SELECT * FROM Buttons WHERE PageID = " + PageID.ToString() + " AND TransitionID = " + TransitionID.ToString();
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = S;
            dr = cmd.ExecuteReader();
            return;
        }

        /// <summary>
        /// Is there a button with the same name already defined in the script?
        /// </summary>
        public Boolean ExistsByName(string BtnName)
        {
            // Declared as long but filled through GetInt32, which covers any count up to
            // 2,147,483,647.
            long Cnt = 0;
            int ord = 0;
            // Both sides are lowered, so the comparison ignores case: with a stored name "Next",
            // asking for "NEXT" compares "next" with "next" and counts 1. The count covers every
            // row in Buttons, whatever its page.
            string S = "SELECT COUNT(*) AS Cnt FROM Buttons WHERE lower(ButtonName) = @ButtonName";
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = S;
            // A null BtnName throws here at ToLower, before any SQL runs.
            cmd.Parameters.AddWithValue("@ButtonName", BtnName.ToLower());
            dr = cmd.ExecuteReader();
            // COUNT(*) yields one row even when nothing matches, and that row then gives 0.
            if (dr.Read())
            {
                ord = dr.GetOrdinal("Cnt");
                if (!dr.IsDBNull(ord))
                    Cnt = dr.GetInt32(ord);
            }
            // Closed before returning so dr does not stay open. Any reader an earlier query left
            // in dr was already replaced at ExecuteReader above, so this call ends such an
            // iteration.
            dr.Close();

            // Any count above zero means the name is taken, including when several rows already
            // share it.
            if (Cnt > 0)
                return true;

            return false;
        }

        /// <summary>
        /// Delete the specified button...
        /// </summary>
        public int UpdateByPageAndButton(int ButtonID, int TransitionID)
        {
            // Removes the rows whose ButtonID and TransitionID both match, on any page, and
            // returns how many were removed, which is 0 when none matched.
            string S = "DELETE FROM Buttons WHERE ButtonID = " + ButtonID.ToString() + " AND TransitionID = " + TransitionID.ToString();
            var cmd = App.Connection.CreateCommand();
            cmd.CommandText = S;
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Delete all records for the specified page...
        /// </summary>
        public int DelPageRecords(int PageID)
        {
            // Removes every button of the page at once. The return value is the number of rows
            // deleted, which is 0 for a page with no buttons.
            string S = "DELETE FROM Buttons WHERE PageID = " + PageID.ToString();
            var cmd = App.Connection.CreateCommand();
            cmd.CommandText = S;
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Get a new button ID...
        /// </summary>
        public Int32 GetMaxId()
        {
            // Stays 0 when the table is empty, because MAX over no rows yields NULL and the
            // IsDBNull check then skips the read.
            long Id = 0;
            int ord = 0;
            // Returns the largest existing id, not a new one: with ButtonIDs 3, 5 and 9 the result
            // is 9, and an empty table gives 0.
            string S = "SELECT MAX(ButtonID) FROM Buttons";
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = S;
            dr = cmd.ExecuteReader();
            if (dr.Read())
            {
                // The query has no alias, so the column is looked up by the text SQLite gives an
                // unaliased expression column, which is the expression itself. Changing the SELECT
                // means changing this name too.
                ord = dr.GetOrdinal("MAX(ButtonID)");
                if (!dr.IsDBNull(ord))
                    Id = dr.GetInt32(ord);
            }
            // Closed before returning, as in ExistsByName; as there, a reader an earlier query
            // left in dr was already replaced at ExecuteReader.
            dr.Close();
            return (Int32)Id;
        }

        #region Reader Functions...
        /// <summary>
        /// Read the next record...
        /// </summary>
        public Boolean LoadFromReader()
        {
            int ord = 0;

            // Each call advances the open reader by one row. Once the rows run out it returns
            // false and leaves the fields holding the last row loaded. A query method must be
            // called first, because dr is null until then.
            if (dr.Read())
            {
                // Columns are found by name, so their order in the table does not matter here,
                // unlike for the positional INSERT in Save. No column is checked for NULL, so each
                // one is read straight with the getter for its type.
                ord = dr.GetOrdinal("ButtonID");
                this._ButtonID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ButtonName");
                this._ButtonName = dr.GetString(ord);

                ord = dr.GetOrdinal("ButtonType");
                this._ButtonType = dr.GetInt32(ord);

                ord = dr.GetOrdinal("PageID");
                this._PageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("LinkToPageID");
                this._LinkToPageID = dr.GetInt32(ord);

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

                ord = dr.GetOrdinal("BorderShadowEnabled");
                // Booleans are stored as integers: only 1 becomes true, so 0 or any other number
                // reads as false.
                this._BorderShadowEnabled = dr.GetInt32(ord) == 1 ? true : false;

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

                ord = dr.GetOrdinal("Text");
                this._Text = dr.GetString(ord);

                ord = dr.GetOrdinal("TextColor");
                this._TextColor = dr.GetString(ord);

                ord = dr.GetOrdinal("FontName");
                // This replaces the Tahoma default with whatever name the row stores.
                this._FontName = dr.GetString(ord);

                ord = dr.GetOrdinal("FontSize");
                this._FontSize = dr.GetDouble(ord);

                ord = dr.GetOrdinal("FontBold");
                this._FontBold = dr.GetInt32(ord) == 1 ? true : false;

                ord = dr.GetOrdinal("FontItalic");
                this._FontItalic = dr.GetInt32(ord) == 1 ? true : false;

                ord = dr.GetOrdinal("TextShadowEnabled");
                this._TextShadowEnabled = dr.GetInt32(ord) == 1 ? true : false;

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

                ord = dr.GetOrdinal("ButtonLeft");
                this._ButtonLeft = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ButtonTop");
                this._ButtonTop = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ButtonWidth");
                this._ButtonWidth = dr.GetInt32(ord);

                ord = dr.GetOrdinal("ButtonHeight");
                this._ButtonHeight = dr.GetInt32(ord);

                ord = dr.GetOrdinal("Angle");
                this._Angle = dr.GetDouble(ord);

                ord = dr.GetOrdinal("TransitionID");
                this._TransitionID = dr.GetInt32(ord);

                // True tells a calling loop to continue; the fields are only overwritten when a
                // row was actually read.
                return true;
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Save a button record...
        /// </summary>
        public Boolean Save()
        {
            // The adapter's select reads the entire Buttons table, not just this button, so the
            // DataSet built below holds every row.
            var cmd = new SQLiteCommand(App.Connection);
            cmd.CommandText = "SELECT * FROM Buttons";
            SQLiteDataAdapter dataadapter = new SQLiteDataAdapter(cmd);

            #region Set up the Commands...
            // VALUES without a column list binds by position, so the parameters must stay in the
            // same order as the columns of the Buttons table. If a column is added or the columns
            // are reordered, the values no longer line up.
            dataadapter.InsertCommand = new SQLiteCommand(



                "INSERT INTO Buttons VALUES(" +
                "@ButtonID, " +
                "@ButtonName, " +
                "@ButtonType, " +
                "@PageID, " +
                "@LinkToPageID, " +
                "@BackMode, " +
                "@BackColor, " +
                "@GradientColor1, " +
                "@GradientColor2, " +
                "@PictureFileName, " +
                "@BorderColor, " +
                "@BorderThickness, " +
                "@CornerRadius, " +
                "@BorderShadowEnabled, " +
                "@BorderShadowDepth, " +
                "@BorderShadowDirection, " +
                "@BorderShadowColor, " +
                "@BorderShadowOpacity, " +
                "@BorderShadowBlurRadius, " +
                "@Text, " +
                "@TextColor, " +
                "@FontName, " +
                "@FontSize, " +
                "@FontBold, " +
                "@FontItalic, " +
                "@TextShadowEnabled, " +
                "@TextShadowDepth, " +
                "@TextShadowDirection, " +
                "@TextShadowColor, " +
                "@TextShadowOpacity, " +
                "@TextShadowBlurRadius, " +
                "@ButtonLeft, " +
                "@ButtonTop, " +
                "@ButtonWidth, " +
                "@ButtonHeight, " +
                "@Angle, " +
                "@TransitionID " +
                ")", App.Connection);

            // Each parameter names a source column of the DataTable, so during Update the adapter
            // copies that column of each added row into the parameter. The size arguments of 4, 8,
            // 16 and 255 set each parameter's declared size.
            dataadapter.InsertCommand.Parameters.Add("@ButtonID", System.Data.DbType.Int32, 4, "ButtonID");
            dataadapter.InsertCommand.Parameters.Add("@ButtonName", System.Data.DbType.String, 255, "ButtonName");
            dataadapter.InsertCommand.Parameters.Add("@ButtonType", System.Data.DbType.Int32, 4, "ButtonType");
            dataadapter.InsertCommand.Parameters.Add("@PageID", System.Data.DbType.Int32, 4, "PageID");
            dataadapter.InsertCommand.Parameters.Add("@LinkToPageID", System.Data.DbType.Int32, 4, "LinkToPageID");
            dataadapter.InsertCommand.Parameters.Add("@BackMode", System.Data.DbType.Int32, 4, "BackMode");
            dataadapter.InsertCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");
            dataadapter.InsertCommand.Parameters.Add("@GradientColor1", System.Data.DbType.String, 16, "GradientColor1");
            dataadapter.InsertCommand.Parameters.Add("@GradientColor2", System.Data.DbType.String, 16, "GradientColor2");
            dataadapter.InsertCommand.Parameters.Add("@PictureFileName", System.Data.DbType.String, 255, "PictureFileName");
            dataadapter.InsertCommand.Parameters.Add("@BorderColor", System.Data.DbType.String, 16, "BorderColor");
            dataadapter.InsertCommand.Parameters.Add("@BorderThickness", System.Data.DbType.Int32, 4, "BorderThickness");
            dataadapter.InsertCommand.Parameters.Add("@CornerRadius", System.Data.DbType.Double, 8, "CornerRadius");
            // Boolean fields travel as Int32 parameters, matching the integer columns that
            // LoadFromReader reads back.
            dataadapter.InsertCommand.Parameters.Add("@BorderShadowEnabled", System.Data.DbType.Int32, 4, "BorderShadowEnabled");
            dataadapter.InsertCommand.Parameters.Add("@BorderShadowDepth", System.Data.DbType.Double, 8, "BorderShadowDepth");
            dataadapter.InsertCommand.Parameters.Add("@BorderShadowDirection", System.Data.DbType.Double, 8, "BorderShadowDirection");
            dataadapter.InsertCommand.Parameters.Add("@BorderShadowColor", System.Data.DbType.String, 16, "BorderShadowColor");
            dataadapter.InsertCommand.Parameters.Add("@BorderShadowOpacity", System.Data.DbType.Double, 8, "BorderShadowOpacity");
            dataadapter.InsertCommand.Parameters.Add("@BorderShadowBlurRadius", System.Data.DbType.Double, 8, "BorderShadowBlurRadius");
            dataadapter.InsertCommand.Parameters.Add("@Text", System.Data.DbType.String, 255, "Text");
            dataadapter.InsertCommand.Parameters.Add("@TextColor", System.Data.DbType.String, 16, "TextColor");
            dataadapter.InsertCommand.Parameters.Add("@FontName", System.Data.DbType.String, 255, "FontName");
            dataadapter.InsertCommand.Parameters.Add("@FontSize", System.Data.DbType.Double, 8, "FontSize");
            dataadapter.InsertCommand.Parameters.Add("@FontBold", System.Data.DbType.Int32, 4, "FontBold");
            dataadapter.InsertCommand.Parameters.Add("@FontItalic", System.Data.DbType.Int32, 4, "FontItalic");
            dataadapter.InsertCommand.Parameters.Add("@TextShadowEnabled", System.Data.DbType.Int32, 4, "TextShadowEnabled");
            dataadapter.InsertCommand.Parameters.Add("@TextShadowDepth", System.Data.DbType.Double, 8, "TextShadowDepth");
            dataadapter.InsertCommand.Parameters.Add("@TextShadowDirection", System.Data.DbType.Double, 8, "TextShadowDirection");
            dataadapter.InsertCommand.Parameters.Add("@TextShadowColor", System.Data.DbType.String, 16, "TextShadowColor");
            dataadapter.InsertCommand.Parameters.Add("@TextShadowOpacity", System.Data.DbType.Double, 8, "TextShadowOpacity");
            dataadapter.InsertCommand.Parameters.Add("@TextShadowBlurRadius", System.Data.DbType.Double, 8, "TextShadowBlurRadius");
            dataadapter.InsertCommand.Parameters.Add("@ButtonLeft", System.Data.DbType.Int32, 4, "ButtonLeft");
            dataadapter.InsertCommand.Parameters.Add("@ButtonTop", System.Data.DbType.Int32, 4, "ButtonTop");
            dataadapter.InsertCommand.Parameters.Add("@ButtonWidth", System.Data.DbType.Int32, 4, "ButtonWidth");
            dataadapter.InsertCommand.Parameters.Add("@ButtonHeight", System.Data.DbType.Int32, 4, "ButtonHeight");
            dataadapter.InsertCommand.Parameters.Add("@Angle", System.Data.DbType.Double, 8, "Angle");
            dataadapter.InsertCommand.Parameters.Add("@TransitionID", System.Data.DbType.Int32, 4, "TransitionID");

            // Next, create an UPDATE command with parameters to connect to the database when the time comes to push any changes to the database
            dataadapter.UpdateCommand = new SQLiteCommand(


                "UPDATE Buttons SET " +
                "ButtonID=@ButtonID, " +
                "ButtonName=@ButtonName, " +
                "ButtonType=@ButtonType, " +
                "PageID=@PageID, " +
                "LinkToPageID=@LinkToPageID, " +
                "BackMode=@BackMode, " +
                "BackColor=@BackColor, " +
                "GradientColor1=@GradientColor1, " +
                "GradientColor2=@GradientColor2, " +
                "PictureFileName=@PictureFileName, " +
                "BorderColor=@BorderColor, " +
                "BorderThickness=@BorderThickness, " +
                "CornerRadius=@CornerRadius, " +
                "BorderShadowEnabled=@BorderShadowEnabled, " +
                "BorderShadowDepth=@BorderShadowDepth, " +
                "BorderShadowDirection=@BorderShadowDirection, " +
                "BorderShadowColor=@BorderShadowColor, " +
                "BorderShadowOpacity=@BorderShadowOpacity, " +
                "BorderShadowBlurRadius=@BorderShadowBlurRadius, " +
                "Text=@Text, " +
                "TextColor=@TextColor, " +
                "FontName=@FontName, " +
                "FontSize=@FontSize, " +
                "FontBold=@FontBold, " +
                "FontItalic=@FontItalic, " +
                "TextShadowEnabled=@TextShadowEnabled, " +
                "TextShadowDepth=@TextShadowDepth, " +
                "TextShadowDirection=@TextShadowDirection, " +
                "TextShadowColor=@TextShadowColor, " +
                "TextShadowOpacity=@TextShadowOpacity, " +
                "TextShadowBlurRadius=@TextShadowBlurRadius, " +
                "ButtonLeft=@ButtonLeft, " +
                "ButtonTop=@ButtonTop, " +
                "ButtonWidth=@ButtonWidth, " +
                "ButtonHeight=@ButtonHeight, " +
                "Angle=@Angle, " +
                "TransitionID=@TransitionID" +
                " WHERE ButtonID=@ButtonID AND TransitionID=@TransitionID", App.Connection);

            // Add these same parameters to the update command... 
            dataadapter.UpdateCommand.Parameters.Add("@ButtonID", System.Data.DbType.Int32, 4, "ButtonID");
            // The WHERE clause reuses @ButtonID and @TransitionID, which are bound from the row's
            // current values, the same ones the SET writes. One parameter for each name serves
            // both places in the statement.
            dataadapter.UpdateCommand.Parameters.Add("@ButtonName", System.Data.DbType.String, 255, "ButtonName");
            dataadapter.UpdateCommand.Parameters.Add("@ButtonType", System.Data.DbType.Int32, 4, "ButtonType");
            dataadapter.UpdateCommand.Parameters.Add("@PageID", System.Data.DbType.Int32, 4, "PageID");
            dataadapter.UpdateCommand.Parameters.Add("@LinkToPageID", System.Data.DbType.Int32, 4, "LinkToPageID");
            dataadapter.UpdateCommand.Parameters.Add("@BackMode", System.Data.DbType.Int32, 4, "BackMode");
            dataadapter.UpdateCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");
            dataadapter.UpdateCommand.Parameters.Add("@GradientColor1", System.Data.DbType.String, 16, "GradientColor1");
            dataadapter.UpdateCommand.Parameters.Add("@GradientColor2", System.Data.DbType.String, 16, "GradientColor2");
            dataadapter.UpdateCommand.Parameters.Add("@PictureFileName", System.Data.DbType.String, 255, "PictureFileName");
            dataadapter.UpdateCommand.Parameters.Add("@BorderColor", System.Data.DbType.String, 16, "BorderColor");
            dataadapter.UpdateCommand.Parameters.Add("@BorderThickness", System.Data.DbType.Int32, 4, "BorderThickness");
            dataadapter.UpdateCommand.Parameters.Add("@CornerRadius", System.Data.DbType.Double, 8, "CornerRadius");
            dataadapter.UpdateCommand.Parameters.Add("@BorderShadowEnabled", System.Data.DbType.Int32, 4, "BorderShadowEnabled");
            dataadapter.UpdateCommand.Parameters.Add("@BorderShadowDepth", System.Data.DbType.Double, 8, "BorderShadowDepth");
            dataadapter.UpdateCommand.Parameters.Add("@BorderShadowDirection", System.Data.DbType.Double, 8, "BorderShadowDirection");
            dataadapter.UpdateCommand.Parameters.Add("@BorderShadowColor", System.Data.DbType.String, 16, "BorderShadowColor");
            dataadapter.UpdateCommand.Parameters.Add("@BorderShadowOpacity", System.Data.DbType.Double, 8, "BorderShadowOpacity");
            dataadapter.UpdateCommand.Parameters.Add("@BorderShadowBlurRadius", System.Data.DbType.Double, 8, "BorderShadowBlurRadius");
            dataadapter.UpdateCommand.Parameters.Add("@Text", System.Data.DbType.String, 255, "Text");
            dataadapter.UpdateCommand.Parameters.Add("@TextColor", System.Data.DbType.String, 16, "TextColor");
            dataadapter.UpdateCommand.Parameters.Add("@FontName", System.Data.DbType.String, 255, "FontName");
            dataadapter.UpdateCommand.Parameters.Add("@FontSize", System.Data.DbType.Double, 8, "FontSize");
            dataadapter.UpdateCommand.Parameters.Add("@FontBold", System.Data.DbType.Int32, 4, "FontBold");
            dataadapter.UpdateCommand.Parameters.Add("@FontItalic", System.Data.DbType.Int32, 4, "FontItalic");
            dataadapter.UpdateCommand.Parameters.Add("@TextShadowEnabled", System.Data.DbType.Int32, 4, "TextShadowEnabled");
            dataadapter.UpdateCommand.Parameters.Add("@TextShadowDepth", System.Data.DbType.Double, 8, "TextShadowDepth");
            dataadapter.UpdateCommand.Parameters.Add("@TextShadowDirection", System.Data.DbType.Double, 8, "TextShadowDirection");
            dataadapter.UpdateCommand.Parameters.Add("@TextShadowColor", System.Data.DbType.String, 16, "TextShadowColor");
            dataadapter.UpdateCommand.Parameters.Add("@TextShadowOpacity", System.Data.DbType.Double, 8, "TextShadowOpacity");
            dataadapter.UpdateCommand.Parameters.Add("@TextShadowBlurRadius", System.Data.DbType.Double, 8, "TextShadowBlurRadius");
            dataadapter.UpdateCommand.Parameters.Add("@ButtonLeft", System.Data.DbType.Int32, 4, "ButtonLeft");
            dataadapter.UpdateCommand.Parameters.Add("@ButtonTop", System.Data.DbType.Int32, 4, "ButtonTop");
            dataadapter.UpdateCommand.Parameters.Add("@ButtonWidth", System.Data.DbType.Int32, 4, "ButtonWidth");
            dataadapter.UpdateCommand.Parameters.Add("@ButtonHeight", System.Data.DbType.Int32, 4, "ButtonHeight");
            dataadapter.UpdateCommand.Parameters.Add("@Angle", System.Data.DbType.Double, 8, "Angle");
            // Unlike the INSERT, this statement names each column, so the order of its parameters
            // does not affect which column gets which value.
            dataadapter.UpdateCommand.Parameters.Add("@TransitionID", System.Data.DbType.Int32, 4, "TransitionID");
            #endregion Commands...

            // The DataSet's name has no effect on the query; Fill places the selected rows in its
            // first table.
            DataSet ds = new DataSet("Location");                // Next, create a new dataset object and fill it up in the MY database object:

            // Fill reads every button row into memory on each Save, so the work grows with the
            // size of the whole table.
            dataadapter.Fill(ds);
            DataTable dTable = ds.Tables[0];                    // Now set up a table to hold our new record
            DataRow dRow;

            // The flag decides which adapter command runs. A row added here is in the Added state
            // and goes out through the INSERT, while an edited existing row is Modified and goes
            // out through the UPDATE.
            if (this.fLoading)
            {
                dRow = dTable.NewRow(); // set up the new DataRow to save to the database

                // The row joins the table before its values are set; the values are still sent,
                // since Update runs after all the assignments.
                dTable.Rows.Add(dRow);
            }
            else
            {
                // Takes row 0 of the filled table; an empty Buttons table makes this index throw.
                dRow = dTable.Rows[0]; // No, so get the row to use for adding info to the database.
            }

            // Update the info...
            dRow["ButtonID"] = this._ButtonID;
            // Every one of the 37 columns is written, not only the changed ones, so the UPDATE
            // sets them all from these fields.
            dRow["ButtonName"] = this._ButtonName;
            dRow["ButtonType"] = this._ButtonType;
            dRow["PageID"] = this._PageID;
            dRow["LinkToPageID"] = this._LinkToPageID;
            dRow["BackMode"] = this._BackMode;
            dRow["BackColor"] = this._BackColor;
            dRow["GradientColor1"] = this._GradientColor1;
            dRow["GradientColor2"] = this._GradientColor2;
            dRow["PictureFileName"] = this._PictureFileName;
            dRow["BorderColor"] = this._BorderColor;
            dRow["BorderThickness"] = this._BorderThickness;
            dRow["CornerRadius"] = this._CornerRadius;
            // Boolean fields go into the row as bool values, and the Int32-typed parameters carry
            // them to the integer columns.
            dRow["BorderShadowEnabled"] = this._BorderShadowEnabled;
            dRow["BorderShadowDepth"] = this._BorderShadowDepth;
            dRow["BorderShadowDirection"] = this._BorderShadowDirection;
            dRow["BorderShadowColor"] = this._BorderShadowColor;
            dRow["BorderShadowOpacity"] = this._BorderShadowOpacity;
            dRow["BorderShadowBlurRadius"] = this._BorderShadowBlurRadius;
            dRow["Text"] = this._Text;
            dRow["TextColor"] = this._TextColor;
            dRow["FontName"] = this._FontName;
            dRow["FontSize"] = this._FontSize;
            dRow["FontBold"] = this._FontBold;
            dRow["FontItalic"] = this._FontItalic;
            dRow["TextShadowEnabled"] = this._TextShadowEnabled;
            dRow["TextShadowDepth"] = this._TextShadowDepth;
            dRow["TextShadowDirection"] = this._TextShadowDirection;
            dRow["TextShadowColor"] = this._TextShadowColor;
            dRow["TextShadowOpacity"] = this._TextShadowOpacity;
            dRow["TextShadowBlurRadius"] = this._TextShadowBlurRadius;
            dRow["ButtonLeft"] = this._ButtonLeft;
            dRow["ButtonTop"] = this._ButtonTop;
            dRow["ButtonWidth"] = this._ButtonWidth;
            dRow["ButtonHeight"] = this._ButtonHeight;
            dRow["Angle"] = this._Angle;
            dRow["TransitionID"] = this._TransitionID;

            // Update sends only rows whose state changed since Fill, here the one added or edited
            // row, each through the matching command.
            dataadapter.Update(ds);

            // Always returns true; a failed statement shows up as an exception from Fill or
            // Update, not as false.
            return true;
        }

        /// <summary>
        /// Close the reader reader...
        /// </summary>
        public void CloseReader()
        {
            // dr must have been opened by a query first, since it is null until then and after
            // Dispose. The IsClosed test lets CloseReader run twice, or after ExistsByName or
            // GetMaxId has already closed the reader.
            if (!dr.IsClosed)
                dr.Close();
        }

    }
}
