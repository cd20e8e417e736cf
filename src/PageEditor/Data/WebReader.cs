/*
 * Holds one record of settings (name, page, address, background, border, shadow, position, size,
 * angle, transition) in fields and moves it to and from SQLite through the shared
 * taldeLin.App.Connection. Every SQL text and column name comes from
 * LicenseManager2.DecryptStringAt. Reads run in this order: a query method opens the shared
 * reader, then each LoadFromReader call copies one row into the fields, then CloseReader or
 * Dispose releases the reader. ExistsByName and GetNextId reuse that reader field for a single
 * lookup and close it. Save writes the fields back through a data adapter and picks insert or
 * update from the isNew flag.
 */
using Localization;
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows;
using taldeLin;
using PageEditor.Data;

namespace PageEditor.Data
{
	class WebReader : IDisposable
	{
		/// <summary>
		/// Tells Save whether to add a new row (true) or overwrite the first fetched row (false).
		/// It starts false, so a fresh instance updates unless SetIsNew(true) is called first.
		/// </summary>
		private bool isNew;

		private int webId;

		private int pageId;

		private string webName;

		private string url;

		private int backMode;

		private string backColor;

		private string gradientColor1;

		private string gradientColor2;

		private string pictureFileName;

		private double webLeft;

		private double webTop;

		private double webWidth;

		private double webHeight;

		private string borderColor;

		private int borderThickness;

		private double cornerRadius;

		private double borderPadding;

		private bool borderShadowEnabled;

		private double borderShadowDepth;

		private double borderShadowDirection;

		private string borderShadowColor;

		private double borderShadowOpacity;

		private double borderShadowBlurRadius;

		private double angle;

		private int transitionId;

		/// <summary>
		/// Shared by every query method and by LoadFromReader. Each query assigns a new reader
		/// here, so LoadFromReader always reads from whichever query ran last.
		/// </summary>
		private SQLiteDataReader reader;

		/// <summary>
		/// Disposes and then nulls the reader, so a second call, or a call before any query, does
		/// nothing.
		/// </summary>
		public void Dispose ()
		{
			if (reader != null) {
				reader.Dispose ();
				reader = null;
			}
		}
		/// <summary>
		/// Exposed as a method pair rather than a property; Save reads the flag only when it runs.
		/// </summary>
		public bool GetIsNew ()
		{
			return isNew;
		}

		public void SetIsNew (bool value)
		{
			isNew = value;
		}

		public int WebID {
			get { return webId; }
			set { webId = value; }
		}
		public string WebName {
			get { return webName; }
			set { webName = value; }
		}
		public int PageID {
			get { return pageId; }
			set { pageId = value; }
		}
		public string URL {
			get { return url; }
			set { url = value; }
		}
		public int BackMode {
			get { return backMode; }
			set { backMode = value; }
		}
		public string BackColor {
			get { return backColor; }
			set { backColor = value; }
		}
		public string GradientColor1 {
			get { return gradientColor1; }
			set { gradientColor1 = value; }
		}
		public string GradientColor2 {
			get { return gradientColor2; }
			set { gradientColor2 = value; }
		}
		public string PictureFileName {
			get { return pictureFileName; }
			set { pictureFileName = value; }
		}
		public string BorderColor {
			get { return borderColor; }
			set { borderColor = value; }
		}
		public int BorderThickness {
			get { return borderThickness; }
			set { borderThickness = value; }
		}
		public double CornerRadius {
			get { return cornerRadius; }
			set { cornerRadius = value; }
		}
		public double BorderPadding {
			get { return borderPadding; }
			set { borderPadding = value; }
		}
		public bool BorderShadowEnabled {
			get { return borderShadowEnabled; }
			set { borderShadowEnabled = value; }
		}
		public double BorderShadowDepth {
			get { return borderShadowDepth; }
			set { borderShadowDepth = value; }
		}
		public double BorderShadowDirection {
			get { return borderShadowDirection; }
			set { borderShadowDirection = value; }
		}
		public string BorderShadowColor {
			get { return borderShadowColor; }
			set { borderShadowColor = value; }
		}
		public double BorderShadowOpacity {
			get { return borderShadowOpacity; }
			set { borderShadowOpacity = value; }
		}
		public double BorderShadowBlurRadius {
			get { return borderShadowBlurRadius; }
			set { borderShadowBlurRadius = value; }
		}
		public double WebWidth {
			get { return webWidth; }
			set { webWidth = value; }
		}
		public double WebHeight {
			get { return webHeight; }
			set { webHeight = value; }
		}
		public double WebLeft {
			get { return webLeft; }
			set { webLeft = value; }
		}
		public double WebTop {
			get { return webTop; }
			set { webTop = value; }
		}
		public double Angle {
			get { return angle; }
			set { angle = value; }
		}
		public int TransitionID {
			get { return transitionId; }
			set { transitionId = value; }
		}

		/// <summary>
		/// Opens a reader for LoadFromReader by appending the id as decimal text to a fixed command
		/// string. With id 42, the text ends in "42". The reader stays open until CloseReader or
		/// Dispose.
		/// </summary>
		public void QueryPage (int id)
		{
			string sql = LicenseManager2.DecryptStringAt (49826) + id.ToString ();
			SQLiteCommand command = new SQLiteCommand (taldeLin.App.Connection);
			command.CommandText = sql;
			reader = command.ExecuteReader ();
		}

		/// <summary>
		/// Builds its command as fixed text, firstId, a second fixed fragment, then secondId, and
		/// leaves the reader open for LoadFromReader. Changing the argument order changes which
		/// value lands in which position of the command.
		/// </summary>
		public void QueryPageInWeb (int firstId, int secondId)
		{
			string sql = LicenseManager2.DecryptStringAt (49898) + firstId.ToString () + LicenseManager2.DecryptStringAt (384) + secondId.ToString ();
			SQLiteCommand command = new SQLiteCommand (taldeLin.App.Connection);
			command.CommandText = sql;
			reader = command.ExecuteReader ();
		}

		/// <summary>
		/// Returns true only when the first row's count column holds a value above zero. No row, a
		/// null value or a count of zero all leave count at 0 and give false.
		/// </summary>
		public bool ExistsByName (string name)
		{
			int count = 0;
			int ordinal = 0;
			// The name is lowercased and each single quote is doubled, as SQL string literals
			// require, before it is placed between two fixed fragments. For example, "O'Hara"
			// becomes "o''hara".
			string sql = LicenseManager2.DecryptStringAt (49968) + name.ToLower ().Replace ("'", "''") + LicenseManager2.DecryptStringAt (596);
			SQLiteCommand command = new SQLiteCommand (taldeLin.App.Connection);
			command.CommandText = sql;
			reader = command.ExecuteReader ();
			if (reader.Read ()) {
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (602));
				if (!reader.IsDBNull (ordinal)) {
					count = reader.GetInt32 (ordinal);
				}
			}
			// Closed before returning, so the reader field is not left open after this lookup.
			reader.Close ();
			if (count <= 0) {
				return false;
			}
			return true;
		}

		/// <summary>
		/// Runs a non-query whose text carries both ids in the same layout as QueryPageInWeb. It
		/// returns the affected-row count that SQLite reports. No reader is touched.
		/// </summary>
		public int ExecuteForIds (int firstId, int secondId)
		{
			string sql = LicenseManager2.DecryptStringAt (50146) + firstId.ToString () + LicenseManager2.DecryptStringAt (384) + secondId.ToString ();
			SQLiteCommand command = new SQLiteCommand (taldeLin.App.Connection);
			command.CommandText = sql;
			return command.ExecuteNonQuery ();
		}

		/// <summary>
		/// Runs a non-query with the id appended to a fixed command string and returns the
		/// affected-row count.
		/// </summary>
		public int ExecuteForId (int id)
		{
			string sql = LicenseManager2.DecryptStringAt (50212) + id.ToString ();
			SQLiteCommand command = new SQLiteCommand (taldeLin.App.Connection);
			command.CommandText = sql;
			return command.ExecuteNonQuery ();
		}

		/// <summary>
		/// Reads one integer column from the first row of a fixed query and returns it as is. It
		/// returns 0 when there is no row or the value is null, so callers get 0 rather than an
		/// exception on an empty result.
		/// </summary>
		public int GetNextId ()
		{
			int nextId = 0;
			int ordinal = 0;
			string sql = LicenseManager2.DecryptStringAt (50280);
			SQLiteCommand command = new SQLiteCommand (taldeLin.App.Connection);
			command.CommandText = sql;
			reader = command.ExecuteReader ();
			if (reader.Read ()) {
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (872));
				if (!reader.IsDBNull (ordinal)) {
					nextId = reader.GetInt32 (ordinal);
				}
			}
			reader.Close ();
			return nextId;
		}

		/// <summary>
		/// Advances the open reader by one row and copies every column into the fields. It returns
		/// false without touching the fields when no row is left, so `while (LoadFromReader())`
		/// visits each row in turn, and each row overwrites the one before. A query method must
		/// have set the reader first.
		/// </summary>
		public bool LoadFromReader ()
		{
			int ordinal = 0;
			if (reader.Read ()) {
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50360));
				webId = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50374));
				webName = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (954));
				pageId = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50392));
				url = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (998));
				backMode = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1018));
				backColor = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1040));
				gradientColor1 = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1072));
				gradientColor2 = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1104));
				pictureFileName = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1138));
				borderColor = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1164));
				borderThickness = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1198));
				cornerRadius = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (9266));
				borderPadding = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1226));
				// Stored as an integer: only 1 becomes true, and 0 or any other value becomes
				// false.
				borderShadowEnabled = reader.GetInt32 (ordinal) == 1;
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1268));
				borderShadowDepth = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1306));
				borderShadowDirection = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1352));
				borderShadowColor = reader.GetString (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1390));
				borderShadowOpacity = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1432));
				borderShadowBlurRadius = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50402));
				// Position and size columns are read as integers and widened into double fields.
				webLeft = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50420));
				webTop = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50436));
				webWidth = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (50456));
				webHeight = reader.GetInt32 (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1928));
				angle = reader.GetDouble (ordinal);
				ordinal = reader.GetOrdinal (LicenseManager2.DecryptStringAt (1942));
				transitionId = reader.GetInt32 (ordinal);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Fills a DataSet from a fixed select, edits one row and lets adapter.Update send it back.
		/// Update runs InsertCommand for a row added here and UpdateCommand for a changed existing
		/// row. It returns true whenever no exception is thrown.
		/// </summary>
		public bool Save ()
		{
			// The select supplies the table schema for NewRow and, in update mode, the row to
			// change.
			string selectSql = LicenseManager2.DecryptStringAt (50478);
			SQLiteDataAdapter adapter = new SQLiteDataAdapter (new SQLiteCommand (taldeLin.App.Connection) {
				CommandText = selectSql
			});
			adapter.InsertCommand = new SQLiteCommand (LicenseManager2.DecryptStringAt (50522), taldeLin.App.Connection);
			// Each parameter's fourth argument names the source column, so at Update time its
			// value is taken from that column of the row filled below. Parameter names and source
			// columns must stay paired the same way in both commands.
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52006), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50360));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52022), DbType.String, 255, LicenseManager2.DecryptStringAt (50374));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4400), DbType.Int32, 4, LicenseManager2.DecryptStringAt (954));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52042), DbType.String, 255, LicenseManager2.DecryptStringAt (50392));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4448), DbType.Int32, 4, LicenseManager2.DecryptStringAt (998));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4470), DbType.String, 16, LicenseManager2.DecryptStringAt (1018));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4494), DbType.String, 16, LicenseManager2.DecryptStringAt (1040));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4528), DbType.String, 16, LicenseManager2.DecryptStringAt (1072));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4562), DbType.String, 255, LicenseManager2.DecryptStringAt (1104));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4598), DbType.String, 16, LicenseManager2.DecryptStringAt (1138));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4626), DbType.Int32, 4, LicenseManager2.DecryptStringAt (1164));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4662), DbType.Double, 8, LicenseManager2.DecryptStringAt (1198));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (11088), DbType.Double, 8, LicenseManager2.DecryptStringAt (9266));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4692), DbType.Int32, 4, LicenseManager2.DecryptStringAt (1226));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4736), DbType.Double, 8, LicenseManager2.DecryptStringAt (1268));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4776), DbType.Double, 8, LicenseManager2.DecryptStringAt (1306));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4824), DbType.String, 16, LicenseManager2.DecryptStringAt (1352));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4864), DbType.Double, 8, LicenseManager2.DecryptStringAt (1390));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4908), DbType.Double, 8, LicenseManager2.DecryptStringAt (1432));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52054), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50402));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52074), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50420));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52092), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50436));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52114), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50456));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (5438), DbType.Double, 8, LicenseManager2.DecryptStringAt (1928));
			adapter.InsertCommand.Parameters.Add (LicenseManager2.DecryptStringAt (5454), DbType.Int32, 4, LicenseManager2.DecryptStringAt (1942));
			// Same parameter-to-column pairs as the insert command, added in a different order;
			// each value is still found by its column name.
			adapter.UpdateCommand = new SQLiteCommand (LicenseManager2.DecryptStringAt (52138), taldeLin.App.Connection);
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52006), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50360));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52022), DbType.String, 255, LicenseManager2.DecryptStringAt (50374));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4400), DbType.Int32, 4, LicenseManager2.DecryptStringAt (954));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52042), DbType.String, 255, LicenseManager2.DecryptStringAt (50392));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4448), DbType.Int32, 4, LicenseManager2.DecryptStringAt (998));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4470), DbType.String, 16, LicenseManager2.DecryptStringAt (1018));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4494), DbType.String, 16, LicenseManager2.DecryptStringAt (1040));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4528), DbType.String, 16, LicenseManager2.DecryptStringAt (1072));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4562), DbType.String, 255, LicenseManager2.DecryptStringAt (1104));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4598), DbType.String, 16, LicenseManager2.DecryptStringAt (1138));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4626), DbType.Int32, 4, LicenseManager2.DecryptStringAt (1164));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4662), DbType.Double, 8, LicenseManager2.DecryptStringAt (1198));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (11088), DbType.Double, 8, LicenseManager2.DecryptStringAt (9266));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52054), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50402));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52074), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50420));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52092), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50436));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (52114), DbType.Int32, 4, LicenseManager2.DecryptStringAt (50456));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4692), DbType.Int32, 4, LicenseManager2.DecryptStringAt (1226));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4736), DbType.Double, 8, LicenseManager2.DecryptStringAt (1268));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4776), DbType.Double, 8, LicenseManager2.DecryptStringAt (1306));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4824), DbType.String, 16, LicenseManager2.DecryptStringAt (1352));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4864), DbType.Double, 8, LicenseManager2.DecryptStringAt (1390));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (4908), DbType.Double, 8, LicenseManager2.DecryptStringAt (1432));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (5438), DbType.Double, 8, LicenseManager2.DecryptStringAt (1928));
			adapter.UpdateCommand.Parameters.Add (LicenseManager2.DecryptStringAt (5454), DbType.Int32, 4, LicenseManager2.DecryptStringAt (1942));
			DataSet dataSet = new DataSet (LicenseManager2.DecryptStringAt (53560));
			// Fill creates Tables[0] from the select result, even when it returns no rows.
			adapter.Fill (dataSet);
			DataTable table = dataSet.Tables [0];
			DataRow row;
			// In insert mode the row is appended empty and filled below. In update mode the select
			// must return at least one row, because Rows[0] on an empty table throws.
			if (isNew) {
				row = table.NewRow ();
				table.Rows.Add (row);
			} else {
				row = table.Rows [0];
			}
			// Column names here match the parameters' source columns above; a column set here
			// without a matching parameter is not written.
			row [LicenseManager2.DecryptStringAt (50360)] = webId;
			row [LicenseManager2.DecryptStringAt (50374)] = webName;
			row [LicenseManager2.DecryptStringAt (954)] = pageId;
			row [LicenseManager2.DecryptStringAt (50392)] = url;
			row [LicenseManager2.DecryptStringAt (998)] = backMode;
			row [LicenseManager2.DecryptStringAt (1018)] = backColor;
			row [LicenseManager2.DecryptStringAt (1040)] = gradientColor1;
			row [LicenseManager2.DecryptStringAt (1072)] = gradientColor2;
			row [LicenseManager2.DecryptStringAt (1104)] = pictureFileName;
			row [LicenseManager2.DecryptStringAt (1138)] = borderColor;
			row [LicenseManager2.DecryptStringAt (1164)] = borderThickness;
			row [LicenseManager2.DecryptStringAt (1198)] = cornerRadius;
			row [LicenseManager2.DecryptStringAt (9266)] = borderPadding;
			// Written as a bool here, while LoadFromReader reads it back as an integer equal to 1.
			row [LicenseManager2.DecryptStringAt (1226)] = borderShadowEnabled;
			row [LicenseManager2.DecryptStringAt (1268)] = borderShadowDepth;
			row [LicenseManager2.DecryptStringAt (1306)] = borderShadowDirection;
			row [LicenseManager2.DecryptStringAt (1352)] = borderShadowColor;
			row [LicenseManager2.DecryptStringAt (1390)] = borderShadowOpacity;
			row [LicenseManager2.DecryptStringAt (1432)] = borderShadowBlurRadius;
			row [LicenseManager2.DecryptStringAt (50402)] = webLeft;
			row [LicenseManager2.DecryptStringAt (50420)] = webTop;
			row [LicenseManager2.DecryptStringAt (50436)] = webWidth;
			row [LicenseManager2.DecryptStringAt (50456)] = webHeight;
			row [LicenseManager2.DecryptStringAt (1928)] = angle;
			row [LicenseManager2.DecryptStringAt (1942)] = transitionId;
			// Sends only rows whose state changed; an unchanged row would issue no command.
			adapter.Update (dataSet);
			return true;
		}

		/// <summary>
		/// Closes the reader only when it is still open, so it can be called after a loop that read
		/// every row. A query method must have run first, because reader is null until then.
		/// </summary>
		public void CloseReader ()
		{
			if (!reader.IsClosed) {
				reader.Close ();
			}
		}

		/// <summary>
		/// Sets every text field to an empty string, so the properties and Save start from ""
		/// rather than null. transitionId starts at -1 instead of the default 0.
		/// </summary>
		public WebReader ()
		{
			webName = "";
			url = "";
			backColor = "";
			gradientColor1 = "";
			gradientColor2 = "";
			pictureFileName = "";
			borderColor = "";
			borderShadowColor = "";
			transitionId = -1;
		}
	}
}
