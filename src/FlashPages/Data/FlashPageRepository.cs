/*
 * Maps rows of the TSOP_PlayerFlash table to one set of in-memory fields and back, using the
 * SQLite connection held by taldeLin.App. A Query method opens a reader on the shared reader
 * field. ReadFlashRecord then copies the next row into the fields, and CloseReader or Dispose ends
 * the read, while callers get and change the values through the properties. Save writes the fields
 * back through a data adapter: it inserts a row when the isNew flag is set and updates otherwise.
 * The name checks and GetNextId reuse and close that same reader field, so they must not run
 * between a Query call and the ReadFlashRecord calls that depend on it.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Windows;

namespace FlashPages.Data
{
/// <summary>
/// Holds one record at a time; each successful ReadFlashRecord overwrites every field it reads, and
/// the fields persist until the next read or property set.
/// </summary>
internal class FlashPageRepository : IDisposable
{

	/// <summary>
	/// Chooses Save's path: true adds a new DataRow so the adapter runs InsertCommand, false edits
	/// the fetched row so it runs UpdateCommand; it starts false.
	/// </summary>
	private bool isNew;
	private int flashId;
	private int pageId;
	private string flashName;
	private string flashFileName;
	private int backMode;
	private string backColor;
	private string gradientColor1;
	private string gradientColor2;
	private string pictureFileName;
	private double flashLeft;
	private double flashTop;
	private double flashWidth;
	private double flashHeight;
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
	/// Single cursor shared by every Query method, ReadFlashRecord, the name checks, GetNextId,
	/// CloseReader and Dispose; each new ExecuteReader replaces the reference held here.
	/// </summary>
	private SQLiteDataReader reader;
	public FlashPageRepository(){
		// Strings start empty rather than null, so a record saved before any read writes empty
		// text; transitionId starts at -1, while numeric fields keep their default 0.
		this.flashName = "";
		this.flashFileName = "";
		this.backColor = "";
		this.gradientColor1 = "";
		this.gradientColor2 = "";
		this.pictureFileName = "";
		this.borderColor = "";
		this.borderShadowColor = "";
		this.transitionId = -1;
	}/*FlashPageRepository*/

	public void QueryByFlashId(int id){
		// Selects the rows whose ID column equals id; ReadFlashRecord then copies them one at a
		// time.
		string sql = "SELECT * FROM TSOP_PlayerFlash Where ID=" + id.ToString();
		// The command uses the app-wide connection as it is, so that connection must already be
		// open before ExecuteReader runs.
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText= sql;
		this.reader = command.ExecuteReader();
	}/*QueryByFlashId*/

	/// <summary>
	/// Opens the Flash elements of one page for LoadFromReader.
	/// </summary>
	public void QueryByPage(int pageId){
		// Every row of that page comes back, and repeated ReadFlashRecord calls walk them in the
		// order SQLite returns them.
		SQLiteCommand command = new SQLiteCommand("SELECT * FROM TSOP_PlayerFlash WHERE PageID = @PageID", taldeLin.App.Connection);
		command.Parameters.AddWithValue("@PageID", pageId);
		this.reader = command.ExecuteReader();
	}

	/// <summary>
	/// Opens one Flash element of one page (paste from another page) for ReadFlashRecord.
	/// </summary>
	public void QueryByIdAndPage(int id, int pageId){
		// Both conditions must match, so an id that belongs to another page yields an empty reader
		// and the first ReadFlashRecord returns false.
		SQLiteCommand command = new SQLiteCommand("SELECT * FROM TSOP_PlayerFlash WHERE ID = @ID AND PageID = @PageID", taldeLin.App.Connection);
		command.Parameters.AddWithValue("@ID", id);
		command.Parameters.AddWithValue("@PageID", pageId);
		this.reader = command.ExecuteReader();
	}

	public void QueryByFlashAndPage(int flashId, int pageId){
		// Filters on the FlashID column rather than ID, combined with PageID.
		string sql = "SELECT * FROM TSOP_PlayerFlash Where FlashID=" + flashId.ToString() + " And PageID=" + pageId.ToString();
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText = sql;
		this.reader= command.ExecuteReader();
	}/*QueryByFlashAndPage*/

	/// <summary>
	/// Compares case-insensitively by lowering both sides, and only among rows whose PageID is -1.
	/// Example: name "Intro" with a stored "INTRO" gives "intro" on both sides, so Cnt is 1 and the
	/// result is true.
	/// </summary>
	public Boolean FlashNameExists(string name){
		int count = 0;
		int ordinal = 0;
		string sql = "SELECT COUNT(ID) As Cnt From TSOP_PlayerFlash WHERE LOWER(Name)=@Name" + " And PageID=-1";
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText = sql;
		command.Parameters.AddWithValue("@Name", name.ToLower());
		this.reader= command.ExecuteReader();
		// A COUNT without GROUP BY returns exactly one row; the Read and IsDBNull checks keep
		// count at 0 if no usable value arrives.
		if (this.reader.Read())
		{
			ordinal = this.reader.GetOrdinal("Cnt");
			if (!this.reader.IsDBNull(ordinal))
			{
				count = this.reader.GetInt32(ordinal);
			}/* if */
		}/*if this.reader.Read()*/
		// Closes the shared reader; any reader a Query method had opened is no longer reachable
		// through the field after this call.
		this.reader.Close();
		// Zero means not found and any positive count means found, so duplicates still just give
		// true.
		if (count <= 0)
		{
			return false;
		}

		return true;
	}/*FlashNameExists*/

	/// <summary>
	/// Runs the same case-insensitive count as FlashNameExists, but against
	/// TSOP_PlayerFlashTransition rows whose PageID is -1.
	/// </summary>
	public Boolean FileNameExists(string name){
		int count = 0;
		int ordinal = 0;
		string sql = "SELECT COUNT(ID) As Cnt FROM TSOP_PlayerFlashTransition WHERE LOWER(Name)=@Name" + " And PageID=-1";
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText = sql;
		command.Parameters.AddWithValue("@Name", name.ToLower());
		// Replaces the shared reader, so an unread Query result is lost here as well.
		this.reader = command.ExecuteReader();
		if (this.reader.Read())
		{
			ordinal = this.reader.GetOrdinal("Cnt");
			if (!this.reader.IsDBNull(ordinal))
			{
				count = this.reader.GetInt32(ordinal);
			} /*if */
		}/*if this.reader.Read()*/
		this.reader.Close();
		if (count <= 0)
		{
			return false;
		}
		return true;
	}/*FileNameExists*/

	public int UpdateTransitionId(int flashId, int pageId){
		string sql = "DELETE FROM TSOP_PlayerFlash Where FlashID=" + flashId.ToString() + " And PageID=" + pageId.ToString();
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText = sql;
		return command.ExecuteNonQuery();
	}/*UpdateTransitionId*/

	/// <summary>
	/// Returns the number of rows removed; 0 when no row had that ID.
	/// </summary>
	public int DeleteById(int id){
		string sql = "DELETE FROM TSOP_PlayerFlash Where ID=" + id.ToString();
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText = sql;
		return command.ExecuteNonQuery();
	}/*DeleteById*/

	/// <summary>
	/// Removes the Flash elements of one page and returns how many rows went.
	/// </summary>
	public int DeleteByPage(int pageId){
		// A page with no elements gives a count of 0, not an error.
		SQLiteCommand command = new SQLiteCommand("DELETE FROM TSOP_PlayerFlash WHERE PageID = @PageID", taldeLin.App.Connection);
		command.Parameters.AddWithValue("@PageID", pageId);
		return command.ExecuteNonQuery();
	}

	/// <summary>
	/// Returns the largest ID now in TSOP_PlayerFlash. Example: with IDs 3, 7 and 12 it returns 12.
	/// </summary>
	public int GetNextId(){
		int maxId;
		maxId = 0;
		int ordinal;
		ordinal = 0;
		// IFNULL turns the NULL that MAX gives on an empty table into 0, so an empty table yields
		// 0.
		string sql = "SELECT IFNULL(MAX(ID), 0) As MAXID FROM TSOP_PlayerFlash";
		SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
		command.CommandText = sql;
		// Replaces the shared reader; a Query reader not yet read is no longer reachable
		// afterwards.
		this.reader = command.ExecuteReader();
		if (this.reader.Read())
		{
			ordinal = this.reader.GetOrdinal("MAXID");
			if (!this.reader.IsDBNull(ordinal))
			{
				maxId = this.reader.GetInt32(ordinal);
			}/*if !this.reader.IsDBNull(ordinal) */
		} /*if */
		this.reader.Close();
		return maxId;
	}/*GetNextId*/

	/// <summary>
	/// 操作にあたって現在のFlashIDはあらかじめQueryByFlashId等の操作で作成したSqliteReaderにセットしておくこと
	/// </summary>
	public bool ReadFlashRecord(){
		// Each call advances the reader by one row, so repeated calls walk a multi-row result from
		// QueryByPage. When it returns false, the fields keep whatever values they held before.
		int ordinal = 0;
		//SqliteReaderをReadして一行目のデータにフォーカスを移す
		if (this.reader.Read())
		{
			// Ordinals are looked up by column name on every call, so the column order of SELECT *
			// does not matter.
			ordinal = this.reader.GetOrdinal("ID");
			this.flashId = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("Name");
			this.flashName = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("PageID");
			this.pageId = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("FlashFileName");
			this.flashFileName = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("BackMode");
			this.backMode = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("BackColor");
			this.backColor = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("GradientColorFrom");
			this.gradientColor1 = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("GradientColorTo");
			this.gradientColor2 = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("BackImage");
			this.pictureFileName = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("BorderColor");
			this.borderColor = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("BorderThickness");
			this.borderThickness = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("CornerRadius");
			this.cornerRadius = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("BorderPadding");
			this.borderPadding = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("BorderShadowEnabled");
			// Only the stored value 1 maps to true; 0 or any other integer gives false.
			this.borderShadowEnabled = this.reader.GetInt32(ordinal) == 1 ? true : false;

			ordinal = this.reader.GetOrdinal("BorderShadowDepth");
			this.borderShadowDepth = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("BorderShadowDirection");
			this.borderShadowDirection = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("BorderShadowColor");
			this.borderShadowColor = this.reader.GetString(ordinal);

			ordinal = this.reader.GetOrdinal("BorderShadowOpacity");
			this.borderShadowOpacity = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("BorderShadowBlurRadius");
			this.borderShadowBlurRadius = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("Left");
			// Position and size columns are read as integers and widened to double, so a stored
			// 120 becomes 120.0.
			this.flashLeft = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("Top");
			this.flashTop = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("Width");
			this.flashWidth = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("Height");
			this.flashHeight = this.reader.GetInt32(ordinal);

			ordinal = this.reader.GetOrdinal("AngleDeg");
			this.angle = this.reader.GetDouble(ordinal);

			ordinal = this.reader.GetOrdinal("TransitionID");
			// Replaces the -1 default with the stored transition id.
			this.transitionId = this.reader.GetInt32(ordinal);

			// True means the fields now hold the row just read; false means the reader had no more
			// rows.
			return true;
		}
		return false;
	}/*ReadFlashRecord*/

	/// <summary>
	/// Builds a data adapter whose SELECT gives the DataTable its columns. Insert and update
	/// commands get parameters mapped by column name, and every field is copied into one row.
	/// adapter.Update then runs whichever command matches that row's state.
	/// </summary>
	public Boolean Save(){
		string selectSql =
			"SELECT * FROM TSOP_PlayerFlash WHERE ID=1";
		SQLiteCommand selectCommand = new SQLiteCommand(taldeLin.App.Connection);
		selectCommand.CommandText = selectSql;
		SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand);

		adapter.InsertCommand = new SQLiteCommand("INSERT INTO TSOP_PlayerFlash(ID, Name, PageID, FlashFileName, BackMode, BackColor, GradientColorFrom, GradientColorTo, BackImage, BorderColor, BorderThickness, CornerRadius, BorderPadding, BorderShadowEnabled, BorderShadowDepth, BorderShadowDirection, BorderShadowColor, BorderShadowOpacity, BorderShadowBlurRadius, Left, Top, Width, Height, AngleDeg, TransitionID) VALUES(@ID, @Name, @PageID, @FlashFileName, @BackMode, @BackColor, @GradientColorFrom, @GradientColorTo, @BackImage, @BorderColor, @BorderThickness, @CornerRadius, @BorderPadding, @BorderShadowEnabled, @BorderShadowDepth, @BorderShadowDirection, @BorderShadowColor, @BorderShadowOpacity, @BorderShadowBlurRadius, @Left, @Top, @Width, @Height, @AngleDeg, @TransitionID);", taldeLin.App.Connection);
		// The last argument of each parameter is its source column, which the adapter uses to pull
		// the value from the row when it runs the command; these names must match the row keys
		// assigned below.
		adapter.InsertCommand.Parameters.Add("@ID", System.Data.DbType.Int32, 4, "ID");
		adapter.InsertCommand.Parameters.Add("@Name", System.Data.DbType.String, 255, "Name");
		adapter.InsertCommand.Parameters.Add("@PageID", System.Data.DbType.Int32, 4, "PageID");
		adapter.InsertCommand.Parameters.Add("@FlashFileName", System.Data.DbType.String, 255, "FlashFileName");
		adapter.InsertCommand.Parameters.Add("@BackMode", System.Data.DbType.Int32, 4, "BackMode");
		adapter.InsertCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");
		adapter.InsertCommand.Parameters.Add("@GradientColorFrom", System.Data.DbType.String, 16, "GradientColorFrom");
		adapter.InsertCommand.Parameters.Add("@GradientColorTo", System.Data.DbType.String, 16, "GradientColorTo");
		adapter.InsertCommand.Parameters.Add("@BackImage", System.Data.DbType.String, 255, "BackImage");
		adapter.InsertCommand.Parameters.Add("@BorderColor", System.Data.DbType.String, 16, "BorderColor");
		adapter.InsertCommand.Parameters.Add("@BorderThickness", System.Data.DbType.Int32, 4, "BorderThickness");
		adapter.InsertCommand.Parameters.Add("@CornerRadius", System.Data.DbType.Double, 8, "CornerRadius");
		adapter.InsertCommand.Parameters.Add("@BorderPadding", System.Data.DbType.Double, 8, "BorderPadding");
		adapter.InsertCommand.Parameters.Add("@BorderShadowEnabled", System.Data.DbType.Int32, 4, "BorderShadowEnabled");
		adapter.InsertCommand.Parameters.Add("@BorderShadowDepth", System.Data.DbType.Double, 8, "BorderShadowDepth");
		adapter.InsertCommand.Parameters.Add("@BorderShadowDirection", System.Data.DbType.Double, 8, "BorderShadowDirection");
		adapter.InsertCommand.Parameters.Add("@BorderShadowColor", System.Data.DbType.String, 16, "BorderShadowColor");
		adapter.InsertCommand.Parameters.Add("@BorderShadowOpacity", System.Data.DbType.Double, 8, "BorderShadowOpacity");
		adapter.InsertCommand.Parameters.Add("@BorderShadowBlurRadius", System.Data.DbType.Double, 8, "BorderShadowBlurRadius");
		adapter.InsertCommand.Parameters.Add("@Left", System.Data.DbType.Int32, 4, "Left");
		adapter.InsertCommand.Parameters.Add("@Top", System.Data.DbType.Int32, 4, "Top");
		adapter.InsertCommand.Parameters.Add("@Width", System.Data.DbType.Int32, 4, "Width");
		adapter.InsertCommand.Parameters.Add("@Height", System.Data.DbType.Int32, 4, "Height");
		adapter.InsertCommand.Parameters.Add("@AngleDeg", System.Data.DbType.Double, 8, "AngleDeg");
		adapter.InsertCommand.Parameters.Add("@TransitionID", System.Data.DbType.Int32, 4, "TransitionID");
		adapter.UpdateCommand = new SQLiteCommand("UPDATE TSOP_PlayerFlash SET ID=@ID, Name=@Name, PageID=@PageID, FlashFileName=@FlashFileName, BackMode=@BackMode, BackColor=@BackColor, GradientColorFrom=@GradientColorFrom, GradientColorTo=@GradientColorTo, BackImage=@BackImage, BorderColor=@BorderColor, BorderThickness=@BorderThickness, CornerRadius=@CornerRadius, BorderPadding=@BorderPadding, BorderShadowEnabled=@BorderShadowEnabled, BorderShadowDepth=@BorderShadowDepth, BorderShadowDirection=@BorderShadowDirection, BorderShadowColor=@BorderShadowColor, BorderShadowOpacity=@BorderShadowOpacity, BorderShadowBlurRadius=@BorderShadowBlurRadius, Left=@Left, Top=@Top, Width=@Width, Height=@Height, AngleDeg=@AngleDeg, TransitionID=@TransitionID;", taldeLin.App.Connection);
		adapter.UpdateCommand.Parameters.Add("@ID", System.Data.DbType.Int32, 4, "ID");
		adapter.UpdateCommand.Parameters.Add("@Name", System.Data.DbType.String, 255, "Name");
		adapter.UpdateCommand.Parameters.Add("@PageID", System.Data.DbType.Int32, 4, "PageID");
		adapter.UpdateCommand.Parameters.Add("@FlashFileName", System.Data.DbType.String, 255, "FlashFileName");
		adapter.UpdateCommand.Parameters.Add("@BackMode", System.Data.DbType.Int32, 4, "BackMode");
		adapter.UpdateCommand.Parameters.Add("@BackColor", System.Data.DbType.String, 16, "BackColor");
		adapter.UpdateCommand.Parameters.Add("@GradientColorFrom", System.Data.DbType.String, 16, "GradientColorFrom");
		adapter.UpdateCommand.Parameters.Add("@GradientColorTo", System.Data.DbType.String, 16, "GradientColorTo");
		adapter.UpdateCommand.Parameters.Add("@BackImage", System.Data.DbType.String, 255, "BackImage");
		adapter.UpdateCommand.Parameters.Add("@BorderColor", System.Data.DbType.String, 16, "BorderColor");
		adapter.UpdateCommand.Parameters.Add("@BorderThickness", System.Data.DbType.Int32, 4, "BorderThickness");
		adapter.UpdateCommand.Parameters.Add("@CornerRadius", System.Data.DbType.Double, 8, "CornerRadius");
		adapter.UpdateCommand.Parameters.Add("@BorderPadding", System.Data.DbType.Double, 8, "BorderPadding");
		// Parameters here are added in a different order from the SQL text; they bind by name, so
		// the order has no effect.
		adapter.UpdateCommand.Parameters.Add("@Left", System.Data.DbType.Int32, 4, "Left");
		adapter.UpdateCommand.Parameters.Add("@Top", System.Data.DbType.Int32, 4, "Top");
		adapter.UpdateCommand.Parameters.Add("@Width", System.Data.DbType.Int32, 4, "Width");
		adapter.UpdateCommand.Parameters.Add("@Height", System.Data.DbType.Int32, 4, "Height");
		adapter.UpdateCommand.Parameters.Add("@BorderShadowEnabled", System.Data.DbType.Int32, 4, "BorderShadowEnabled");
		adapter.UpdateCommand.Parameters.Add("@BorderShadowDepth", System.Data.DbType.Double, 8, "BorderShadowDepth");
		adapter.UpdateCommand.Parameters.Add("@BorderShadowDirection", System.Data.DbType.Double, 8, "BorderShadowDirection");
		adapter.UpdateCommand.Parameters.Add("@BorderShadowColor", System.Data.DbType.String, 16, "BorderShadowColor");
		adapter.UpdateCommand.Parameters.Add("@BorderShadowOpacity", System.Data.DbType.Double, 8, "BorderShadowOpacity");
		adapter.UpdateCommand.Parameters.Add("@BorderShadowBlurRadius", System.Data.DbType.Double, 8, "BorderShadowBlurRadius");
		adapter.UpdateCommand.Parameters.Add("@AngleDeg", System.Data.DbType.Double, 8, "AngleDeg");
		adapter.UpdateCommand.Parameters.Add("@TransitionID", System.Data.DbType.Int32, 4, "TransitionID");
		System.Data.DataSet dataSet = new System.Data.DataSet("TSOP_PlayerFlash");
		// Fill creates the table from the SELECT's columns and loads the rows it returns;
		// Tables[0] is that table.
		adapter.Fill(dataSet);
		System.Data.DataTable table;
		table = dataSet.Tables[0];
		System.Data.DataRow row;
		if (this.isNew)
		{
			// NewRow followed by Rows.Add marks the row Added, so Update runs InsertCommand;
			// flashId must be set beforehand, because the ID column is written from it.
			row = table.NewRow();
			table.Rows.Add(row);
		}
		else
		{
			// Editing the first fetched row marks it Modified, so Update runs UpdateCommand; this
			// branch needs Fill to have returned at least one row, or Rows[0] throws.
			row = table.Rows[0];
		}
		// Every column is assigned from the fields, so whatever the properties hold at this moment
		// is what gets written.
		row["ID"] = this.flashId;
		row["Name"] = this.flashName;
		row["PageID"] = this.pageId;
		row["FlashFileName"] = this.flashFileName;
		row["BackMode"] = this.backMode;
		row["BackColor"] = this.backColor;
		row["GradientColorFrom"] = this.gradientColor1;
		row["GradientColorTo"] = this.gradientColor2;
		row["BackImage"] = this.pictureFileName;
		row["BorderColor"] = this.borderColor;
		row["BorderThickness"] = this.borderThickness;
		row["CornerRadius"] = this.cornerRadius;
		row["BorderPadding"] = this.borderPadding;
		row["BorderShadowEnabled"] = this.borderShadowEnabled;
		row["BorderShadowDepth"] = this.borderShadowDepth;
		row["BorderShadowDirection"] = this.borderShadowDirection;
		row["BorderShadowColor"] = this.borderShadowColor;
		row["BorderShadowOpacity"] = this.borderShadowOpacity;
		row["BorderShadowBlurRadius"] = this.borderShadowBlurRadius;
		row["Left"] = this.flashLeft;
		row["Top"] = this.flashTop;
		row["Width"] = this.flashWidth;
		row["Height"] = this.flashHeight;
		row["AngleDeg"] = this.angle;
		row["TransitionID"] = this.transitionId;
		// Only the added or modified row is sent; an error from the command propagates as an
		// exception, so the true return only follows a completed Update.
		adapter.Update(dataSet);
		return true;
	}/*Save*/

	#region IDisposable メンバ

	/// <summary>
	/// Disposes the shared reader and clears the field, so a second Dispose does nothing;
	/// CloseReader called afterwards would find the field null.
	/// </summary>
	public void Dispose()
	{
		if (this.reader != null)
		{
			this.reader.Dispose();
			this.reader = null;
		}
	}

	#endregion

	#region プロパティ

	/// <summary>
	/// Read by Save to choose between insert and update; set it to true before Save for a record
	/// not yet in the table.
	/// </summary>
	public bool GetIsNew(){
		return this.isNew;
	}

	public void SetIsNew(bool value){
		this.isNew = value;
	}

	/// <summary>
	/// Written to the ID column by Save and replaced by ReadFlashRecord.
	/// </summary>
	public int FlashID {
		get{ return this.flashId; }
		set{ this.flashId = value; }
	}

	public string FlashName{
		get{ return this.flashName; }
		set{ this.flashName = value; }
	}

	/// <summary>
	/// Replaced by ReadFlashRecord from the PageID column and written back by Save.
	/// </summary>
	public int PageID{
		get{ return this.pageId; }
		set{ this.pageId = value; }
	}

	public string FlashFileName{
		get{ return this.flashFileName; }
		set{ this.flashFileName = value; }
	}

	public int BackMode{
		get{ return this.backMode; }
		set{ this.backMode = value; }
	}

	public string BackColor{
		get{ return this.backColor; }
		set{ this.backColor = value; }
	}

	public string GradientColor1{
		get{ return this.gradientColor1; }
		set{ this.gradientColor1 = value; }
	}

	public string GradientColor2{
		get{ return this.gradientColor2; }
		set{ this.gradientColor2 = value; }
	}

	public string PictureFileName{
		get{ return this.pictureFileName; }
		set{ this.pictureFileName = value; }
	}

	public string BorderColor{
		get{ return this.borderColor; }
		set{ this.borderColor = value; }
	}

	public int BorderThickness{
		get{ return this.borderThickness; }
		set{ this.borderThickness = value; }
	}

	public double CornerRadius{
		get{ return this.cornerRadius; }
		set{ this.cornerRadius = value; }
	}

	public double BorderPadding{
		get{ return this.borderPadding; }
		set{ this.borderPadding = value; }
	}

	public bool BorderShadowEnabled{
		get{ return this.borderShadowEnabled; }
		set{ this.borderShadowEnabled = value; }
	}

	public double BorderShadowDepth{
		get{ return this.borderShadowDepth; }
		set{ this.borderShadowDepth = value; }
	}

	public double BorderShadowDirection{
		get{ return this.borderShadowDirection; }
		set{ this.borderShadowDirection = value; }
	}

	public string BorderShadowColor{
		get{ return this.borderShadowColor; }
		set{ this.borderShadowColor = value; }
	}

	public double BorderShadowOpacity{
		get{ return this.borderShadowOpacity; }
		set{ this.borderShadowOpacity = value; }
	}

	public double BorderShadowBlurRadius{
		get{ return this.borderShadowBlurRadius; }
		set{ this.borderShadowBlurRadius = value; }
	}

	/// <summary>
	/// The geometry properties are doubles, while ReadFlashRecord fills them from integer columns.
	/// </summary>
	public double FlashWidth{
		get{ return flashWidth; }
		set{ this.flashWidth = value; }
	}

	public double FlashHeight{
		get{ return this.flashHeight; }
		set{ this.flashHeight = value; }
	}

	public double FlashLeft{
		get{ return this.flashLeft; }
		set{ this.flashLeft = value; }
	}

	public double FlashTop{
		get{ return this.flashTop; }
		set{ this.flashTop = value; }
	}

	/// <summary>
	/// Loaded from and saved to the AngleDeg column.
	/// </summary>
	public double Angle{
		get{ return angle; }
		set{ angle = value; }
	}

	/// <summary>
	/// Holds -1 until it is set or read from a row.
	/// </summary>
	public int TransitionID{
		get{ return this.transitionId; }
		set{ this.transitionId = value; }

	}

	#endregion

	/// <summary>
	/// SqliteReaderを閉じます。
	/// </summary>
	public void CloseReader(){
		// Needs a reader from an earlier Query call; the IsClosed check skips Close when a name
		// check or GetNextId has already closed it.
		if (!this.reader.IsClosed){
			this.reader.Close();
		}/* if */
	}/*CloseReader*/
}/*FlashPageRepository*/

} /*FlashPages.Data*/
