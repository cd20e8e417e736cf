/*
 * Loads, checks, counts, deletes and saves one gif's display settings in the SQLite database
 * behind taldeLin.App.Connection, taking every query text and column name from
 * LicenseManager2.DecryptStringAt. GifSettingsStore keeps one record as plain fields, and a single
 * shared SQLiteDataReader field carries the read path: OpenGifReader or OpenGifPageReader runs a
 * query and stores the open reader, LoadFromReader copies the next row into the fields, and
 * CloseReader or Dispose ends it. HasGifName, HasPageName and ReadCountValue put their own reader
 * into that same field and close it before returning, so calling one of them between an Open call
 * and LoadFromReader leaves LoadFromReader working on a closed reader. Save goes the other way,
 * pushing the fields through a SQLiteDataAdapter either as a new row or as an edit of the first
 * fetched row, chosen by the isNew flag.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Text;
using System.Windows;

using Localization;

namespace App.Gifs
{
    /// <summary>
    /// One gif record held in memory plus the one reader its read methods share; IDisposable exists
    /// so that reader can be released.
    /// </summary>
    class GifSettingsStore : IDisposable
    {
        /// <summary>
        /// Releases a reader an Open call left open; setting the field to null makes a second
        /// Dispose do nothing.
        /// </summary>
        public void Dispose()
        {
            if (reader != null)
            {
                reader.Dispose();
                reader = null;
            }
        }

        // NEW RECORD FLAG
        bool isNew;

        /// <summary>
        /// Save reads this flag to choose between adding a row and editing the first fetched row;
        /// it starts false, so a fresh instance edits an existing row unless SetIsNew(true) is
        /// called before Save.
        /// </summary>
        public bool GetIsNew() { return isNew; }
        public void SetIsNew(bool e) { isNew = e; }

        // Gif ID
        int gifId;

        public int GifId { get { return gifId; } set { gifId = value; } }

        // Gif Name
        string gifName;

        public string GifName { get { return gifName; } set { gifName = value; } }

        // Page ID
        int pageId;

        public int PageID { get { return pageId; } set { pageId = value; } }

        // Gif File Name
        string gifFileName;

        public string GifFileName { get { return gifFileName; } set { gifFileName = value; } }

        // Back Mode
        int backMode;

        public int BackMode { get { return backMode; } set { backMode = value; } }

        // Back Color
        string backColor;

        public string BackColor { get { return backColor; } set { backColor = value; } }

        // Gradient Color1
        string gradientColor1;

        public string GradientColor1 { get { return gradientColor1; } set { gradientColor1 = value; } }

        // Gradient Color2
        string gradientColor2;

        public string GradientColor2 { get { return gradientColor2; } set { gradientColor2 = value; } }

        // PictureFileName
        string pictureFileName;

        public string PictureFileName { get { return pictureFileName; } set { pictureFileName = value; } }

        // BorderColor
        string borderColor;

        public string BorderColor { get { return borderColor; } set { borderColor = value; } }

        // BorderThickness
        int borderThickness;

        public int BorderThickness { get { return borderThickness; } set { borderThickness = value; } }

        // CornerRadius
        double cornerRadius;

        public double CornerRadius { get { return cornerRadius; } set { cornerRadius = value; } }

        // BorderPadding
        double borderPadding;

        public double BorderPadding { get { return borderPadding; } set { borderPadding = value; } }

        // BorderShadowEnable
        bool borderShadowEnabled;

        /// <summary>
        /// LoadFromReader sets this true only when the stored integer equals 1.
        /// </summary>
        public bool BorderShadowEnabled { get { return borderShadowEnabled; } set { borderShadowEnabled = value; } }

        // BorderShadowDepth
        double borderShadowDepth;

        public double BorderShadowDepth { get { return borderShadowDepth; } set { borderShadowDepth = value; } }

        // BorderShadowDirection
        double borderShadowDirection;

        public double BorderShadowDirection { get { return borderShadowDirection; } set { borderShadowDirection = value; } }

        // BorderShadowColor
        string borderShadowColor;

        public string BorderShadowColor { get { return borderShadowColor; } set { borderShadowColor = value; } }

        // BorderShadowOpacity
        double borderShadowOpacity;

        public double BorderShadowOpacity { get { return borderShadowOpacity; } set { borderShadowOpacity = value; } }

        // BorderShadowBlurRadius
        double borderShadowBlurRadius;

        public double BorderShadowBlurRadius { get { return borderShadowBlurRadius; } set { borderShadowBlurRadius = value; } }

        // GifWidth
        double gifWidth;

        /// <summary>
        /// LoadFromReader fills width, height, left and top with GetInt32, so after a load they
        /// hold whole numbers even though typed double; a stored 120 becomes 120.0.
        /// </summary>
        public double GifWidth { get { return gifWidth; } set { gifWidth = value; } }

        // GifHeight
        double gifHeight;
        
        public double GifHeight { get { return gifHeight; } set { gifHeight = value; } }

        // GifLeft
        double gifLeft;

        public double GifLeft { get { return gifLeft; } set { gifLeft = value; } }

        // GifTop
        double gifTop;

        public double GifTop { get { return gifTop; } set { gifTop = value; } }

        // Angle
        double angle;

        public double Angle { get { return angle; } set { angle = value; } }

        // TransitionID
        int transitionId;

        /// <summary>
        /// Holds -1 from the constructor until LoadFromReader or the setter replaces it.
        /// </summary>
        public int TransitionID { get { return transitionId; } set { transitionId = value; } }


        // Sql Handler
        SQLiteDataReader reader;


        /// <summary>
        /// Appends the id's decimal text to the decrypted prefix, e.g. e = 42 gives prefix + "42",
        /// and runs it; no row is read here, the caller follows with LoadFromReader.
        /// </summary>
        public void OpenGifReader(Int32 e)
        {
            string q = LicenseManager2.DecryptStringAt(16454) + e.ToString();

            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            // The reader stays open after return; LoadFromReader, CloseReader and Dispose all
            // depend on it being kept in this field.
            reader = command.ExecuteReader();

        }

        /// <summary>
        /// Joins the two integers with the text at 384, the same separator ExecuteUpdatePair uses;
        /// e = 3, o = 7 gives prefix + "3" + separator + "7". Like OpenGifReader, it only stores
        /// the open reader for LoadFromReader.
        /// </summary>
        public void OpenGifPageReader(Int32 e, Int32 o)
        {
            string q = LicenseManager2.DecryptStringAt(16526) + e.ToString() + LicenseManager2.DecryptStringAt(384) + o.ToString();

            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            reader = command.ExecuteReader();
        }


        // Gif Name Check
        public bool HasGifName(string e)
        {
            // Lowercases the name and doubles each single quote so the name stays one quoted
            // literal, e.g. "Bob's" becomes "bob''s", then reads one count column from the first
            // row; true only when that count is above 0. No row or a NULL count leaves count at 0
            // and gives false. e must not be null, since ToLower is called on it.
            int count = 0;
            int ordinal = 0;

            string q = LicenseManager2.DecryptStringAt(16596) + e.ToLower().Replace("'", "''") + LicenseManager2.DecryptStringAt(596);

            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            reader = command.ExecuteReader();

            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(602));

                if (!reader.IsDBNull(ordinal))
                {
                    count = reader.GetInt32(ordinal);
                }
            }
            // Closing here ends this query, but the closed reader stays in the shared field; a
            // later CloseReader sees IsClosed and does nothing.
            reader.Close();

            if (count <= 0)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Same steps and result as HasGifName, differing only in the prefix at 16774; the suffix
        /// and the count column name are shared.
        /// </summary>
        public bool HasPageName(string e)
        {
            int count = 0;
            int ordinal = 0;

            string q = LicenseManager2.DecryptStringAt(16774) + e.ToLower().Replace("'", "''") + LicenseManager2.DecryptStringAt(596);

            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            reader = command.ExecuteReader();

            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(602));

                if (!reader.IsDBNull(ordinal))
                {
                    count = reader.GetInt32(ordinal);
                }
            }
            reader.Close();

            if (count <= 0)
            {
                return false;
            }

            return true;
        }



        /// <summary>
        /// Runs a statement built from two integers, joined with the separator at 384 as in
        /// OpenGifPageReader, without using the shared reader, and returns the row count
        /// ExecuteNonQuery reports; 0 when nothing changed.
        /// </summary>
        public Int32 ExecuteUpdatePair(Int32 e, Int32 o)
        {
            string q = LicenseManager2.DecryptStringAt(16936)
                + e.ToString()
                + LicenseManager2.DecryptStringAt(384)
                + o.ToString();

            SQLiteCommand command
                = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            return command.ExecuteNonQuery();
        }

        // Delete GifID
        public Int32 DeleteById(Int32 e)
        {
            // Appends the id's decimal text to the prefix, runs it with ExecuteNonQuery and
            // returns the reported row count, 0 when the statement changed nothing.
            string q = LicenseManager2.DecryptStringAt(17002) + e.ToString();

            SQLiteCommand command
                = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            return command.ExecuteNonQuery();
        }


        // Recordcount
        public Int32 ReadCountValue()
        {
            // Runs the fixed query at 17070 and reads one integer column from its first row;
            // returns 0 when there is no row or the value is NULL. The reader is closed before
            // returning.
            int y = 0;
            int ordinal = 0;

            string q = LicenseManager2.DecryptStringAt(17070);

            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = q;

            reader = command.ExecuteReader();

            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(872));

                if (!reader.IsDBNull(ordinal))
                {
                    y = reader.GetInt32(ordinal);
                }
            }
            reader.Close();

            return y;
        }


        /// <summary>
        /// Needs an open reader from OpenGifReader or OpenGifPageReader. Each call advances one
        /// row, so a loop like while (LoadFromReader()) visits every row; false means no row was
        /// left and the fields are unchanged. Columns are looked up by name on each call, so their
        /// order in the query does not matter, but each named column must be present or GetOrdinal
        /// throws. Unlike the count readers there are no IsDBNull checks, so every column is
        /// expected to hold a value. If a later read throws, fields copied earlier in the same row
        /// keep their new values.
        /// </summary>
        public bool LoadFromReader()
        {
            int ordinal = 0;

            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17150));
                this.gifId = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17164));
                this.gifName = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(954));
                this.pageId = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17182));
                this.gifFileName = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(998));
                this.backMode = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1018));
                this.backColor = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1040));
                this.gradientColor1 = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1072));
                this.gradientColor2 = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1104));
                this.pictureFileName = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1138));
                this.borderColor = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1164));
                this.borderThickness = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1198));
                this.cornerRadius = reader.GetDouble(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(9266));
                this.borderPadding = reader.GetDouble(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1226));
                // Any value but 1, including 0 or 2, gives false.
                this.borderShadowEnabled = (reader.GetInt32(ordinal) == 1 ? true : false);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1268));
                this.borderShadowDepth = reader.GetDouble(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1306));
                this.borderShadowDirection = reader.GetDouble(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1352));
                this.borderShadowColor = reader.GetString(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1390));
                this.borderShadowOpacity = reader.GetDouble(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1432));
                this.borderShadowBlurRadius = reader.GetDouble(ordinal);


                // These four column names are the same ones Save binds for left, top, width and
                // height; the integers widen into the double fields.
                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17208));
                this.gifLeft = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17226));
                this.gifTop = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17242));
                this.gifWidth = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(17262));
                this.gifHeight = reader.GetInt32(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1928));
                this.angle = reader.GetDouble(ordinal);


                ordinal = reader.GetOrdinal(LicenseManager2.DecryptStringAt(1942));
                this.transitionId = reader.GetInt32(ordinal);


                // True means the fields now hold this row; calling again moves to the next one.
                return true;
            }
            return false;
        }




        // Save
        public bool Save()
        {
            // Fills a DataSet with the query at 17284, edits or adds one row, then lets
            // adapter.Update run InsertCommand for an added row or UpdateCommand for a modified
            // one. The result is always true; failures come out as exceptions from Fill or Update.
            string q = LicenseManager2.DecryptStringAt(17284);

            SQLiteDataAdapter adapter
                = new SQLiteDataAdapter(
                new SQLiteCommand(taldeLin.App.Connection) { CommandText = q });

            // The last argument of each Parameters.Add is the source column that binds the
            // parameter to a row column by name, the same names LoadFromReader reads and the row
            // assignments below write. String sizes are 16 or 255, numbers 4 or 8.
            adapter.InsertCommand
                = new SQLiteCommand(
                    LicenseManager2.DecryptStringAt(17328),
                    taldeLin.App.Connection
                    );

            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18844), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17150));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18860), DbType.String, 255, LicenseManager2.DecryptStringAt(17164));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4400), DbType.Int32, 4, LicenseManager2.DecryptStringAt(954));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18880), DbType.String, 255, LicenseManager2.DecryptStringAt(17182));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4448), DbType.Int32, 4, LicenseManager2.DecryptStringAt(998));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4470), DbType.String, 16, LicenseManager2.DecryptStringAt(1018));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4494), DbType.String, 16, LicenseManager2.DecryptStringAt(1040));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4528), DbType.String, 16, LicenseManager2.DecryptStringAt(1072));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4562), DbType.String, 255, LicenseManager2.DecryptStringAt(1104));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4598), DbType.String, 16, LicenseManager2.DecryptStringAt(1138));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4626), DbType.Int32, 4, LicenseManager2.DecryptStringAt(1164));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4662), DbType.Double, 8, LicenseManager2.DecryptStringAt(1198));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(11088), DbType.Double, 8, LicenseManager2.DecryptStringAt(9266));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4692), DbType.Int32, 4, LicenseManager2.DecryptStringAt(1226));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4736), DbType.Double, 8, LicenseManager2.DecryptStringAt(1268));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4776), DbType.Double, 8, LicenseManager2.DecryptStringAt(1306));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4824), DbType.String, 16, LicenseManager2.DecryptStringAt(1352));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4864), DbType.Double, 8, LicenseManager2.DecryptStringAt(1390));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4908), DbType.Double, 8, LicenseManager2.DecryptStringAt(1432));

            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18908), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17208));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18928), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17226));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18946), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17242));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18968), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17262));

            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(5438), DbType.Double, 8, LicenseManager2.DecryptStringAt(1928));
            adapter.InsertCommand.Parameters.Add(LicenseManager2.DecryptStringAt(5454), DbType.Int32, 4, LicenseManager2.DecryptStringAt(1942));

            // The update list puts left, top, width and height before the shadow parameters, in a
            // different order from the insert list; each list belongs with its own command text,
            // so a new column needs a matching name, type and source column in both.
            adapter.UpdateCommand
                = new SQLiteCommand(
                    LicenseManager2.DecryptStringAt(18992),
                    taldeLin.App.Connection
                    );

            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18844), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17150));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18860), DbType.String, 255, LicenseManager2.DecryptStringAt(17164));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4400), DbType.Int32, 4, LicenseManager2.DecryptStringAt(954));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18880), DbType.String, 255, LicenseManager2.DecryptStringAt(17182));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4448), DbType.Int32, 4, LicenseManager2.DecryptStringAt(998));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4470), DbType.String, 16, LicenseManager2.DecryptStringAt(1018));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4494), DbType.String, 16, LicenseManager2.DecryptStringAt(1040));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4528), DbType.String, 16, LicenseManager2.DecryptStringAt(1072));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4562), DbType.String, 255, LicenseManager2.DecryptStringAt(1104));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4598), DbType.String, 16, LicenseManager2.DecryptStringAt(1138));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4626), DbType.Int32, 4, LicenseManager2.DecryptStringAt(1164));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4662), DbType.Double, 8, LicenseManager2.DecryptStringAt(1198));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(11088), DbType.Double, 8, LicenseManager2.DecryptStringAt(9266));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18908), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17208));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18928), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17226));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18946), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17242));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(18968), DbType.Int32, 4, LicenseManager2.DecryptStringAt(17262));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4692), DbType.Int32, 4, LicenseManager2.DecryptStringAt(1226));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4736), DbType.Double, 8, LicenseManager2.DecryptStringAt(1268));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4776), DbType.Double, 8, LicenseManager2.DecryptStringAt(1306));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4824), DbType.String, 16, LicenseManager2.DecryptStringAt(1352));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4864), DbType.Double, 8, LicenseManager2.DecryptStringAt(1390));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(4908), DbType.Double, 8, LicenseManager2.DecryptStringAt(1432));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(5438), DbType.Double, 8, LicenseManager2.DecryptStringAt(1928));
            adapter.UpdateCommand.Parameters.Add(LicenseManager2.DecryptStringAt(5454), DbType.Int32, 4, LicenseManager2.DecryptStringAt(1942));

            // Fill builds Tables[0] from the select; every column name assigned into the row below
            // must exist in that table or the row indexer throws.
            DataSet y = new DataSet(LicenseManager2.DecryptStringAt(20446));
            adapter.Fill(y);

            DataTable table = y.Tables[0];
            DataRow row;

            // A new row is marked Added and goes to InsertCommand. Otherwise Rows[0] is edited and
            // goes to UpdateCommand, which needs the select to return at least one row or Rows[0]
            // throws; only that first row is changed, whatever gifId holds.
            if (this.isNew)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }
            else
            {
                row = table.Rows[0];
            }


            // Every field is written, gifId included, so an added row carries whatever gifId the
            // caller set, 0 by default.
            row[LicenseManager2.DecryptStringAt(17150)] = this.gifId;
            row[LicenseManager2.DecryptStringAt(17164)] = this.gifName;
            row[LicenseManager2.DecryptStringAt(954)] = this.pageId;
            row[LicenseManager2.DecryptStringAt(17182)] = this.gifFileName;
            row[LicenseManager2.DecryptStringAt(998)] = this.backMode;
            row[LicenseManager2.DecryptStringAt(1018)] = this.backColor;

            row[LicenseManager2.DecryptStringAt(1040)] = this.gradientColor1;
            row[LicenseManager2.DecryptStringAt(1072)] = this.gradientColor2;
            row[LicenseManager2.DecryptStringAt(1104)] = this.pictureFileName;
            row[LicenseManager2.DecryptStringAt(1138)] = this.borderColor;
            row[LicenseManager2.DecryptStringAt(1164)] = this.borderThickness;
            row[LicenseManager2.DecryptStringAt(1198)] = this.cornerRadius;
            row[LicenseManager2.DecryptStringAt(9266)] = this.borderPadding;
            // A bool goes into this column here, while LoadFromReader reads the same column back
            // as an integer compared with 1.
            row[LicenseManager2.DecryptStringAt(1226)] = this.borderShadowEnabled;
            row[LicenseManager2.DecryptStringAt(1268)] = this.borderShadowDepth;
            row[LicenseManager2.DecryptStringAt(1306)] = this.borderShadowDirection;
            row[LicenseManager2.DecryptStringAt(1352)] = this.borderShadowColor;
            row[LicenseManager2.DecryptStringAt(1390)] = this.borderShadowOpacity;
            row[LicenseManager2.DecryptStringAt(1432)] = this.borderShadowBlurRadius;

            row[LicenseManager2.DecryptStringAt(17208)] = this.gifLeft;
            row[LicenseManager2.DecryptStringAt(17226)] = this.gifTop;
            row[LicenseManager2.DecryptStringAt(17242)] = this.gifWidth;
            row[LicenseManager2.DecryptStringAt(17262)] = this.gifHeight;
            row[LicenseManager2.DecryptStringAt(1928)] = this.angle;
            row[LicenseManager2.DecryptStringAt(1942)] = this.transitionId;

            // The adapter takes each parameter's value from the row column named as its source, so
            // the assignments above must come before this call.
            adapter.Update(y);

            return true;
        }

        /// <summary>
        /// Closes the shared reader when still open. The field must already hold a reader from an
        /// earlier query and not have been cleared by Dispose, since IsClosed is read without a
        /// null check.
        /// </summary>
        public void CloseReader()
        {
            if (!reader.IsClosed)
            {
                reader.Close();
            }
        }

        /// <summary>
        /// Strings start as "" so Save writes empty text instead of null for a record never loaded;
        /// numbers start at 0, isNew at false, and transitionId at -1.
        /// </summary>
        public GifSettingsStore()
        {
            this.gifName = "";
            this.gifFileName = "";
            this.backColor = "";
            this.gradientColor1 = "";
            this.gradientColor2 = "";
            this.pictureFileName = "";
            this.borderColor = "";
            this.borderShadowColor = "";

            this.transitionId = -1;
        }
    };
}
