/*
 * Loads, checks, saves and deletes rows of the tbMessageBoards table in SQLite through the shared
 * App.Connection, and holds one row's settings in private fields behind plain properties. Reading
 * is a two-step protocol: a query method opens a data reader and keeps it in the reader field,
 * then each LoadFromReader call copies the next row into the fields until it returns false, and
 * CloseReader or Dispose releases the reader. MessageBoardNameExists and CountPages use that same
 * field for their own single-value queries and close it before returning. Save works the other
 * way: it copies the fields into a DataTable row and lets a SQLiteDataAdapter send an INSERT or an
 * UPDATE, chosen by the isNew flag. The delete methods run direct commands and return the number
 * of rows affected.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Data;
using System.Data.SQLite;
using taldeLin;

namespace MessageBoardData2
{
    // The class taldeLin.App, which the global namespace App would hide here.
    using App = taldeLin.App;

    /// <summary>
    /// Every query method writes the single reader field. Starting a second read on the same
    /// instance therefore replaces the first reader before it is finished.
    /// </summary>
    class MessageBoardSettingsStore : IDisposable
    {
        // Fields
        private bool isNew;
        /// <summary>
        /// The board's key. QueryPageById and QueryPageByBoardAndId filter on it, and Save's UPDATE
        /// uses it in its WHERE clause.
        /// </summary>
        private int messageBoardID;
        /// <summary>
        /// Groups boards by page. QueryByPage, QueryPageByBoardAndId, ExecuteUpdateByIds and
        /// DeleteById all filter on it.
        /// </summary>
        private int pageID;
        private string messageBoardName;
        private string outputFolder;
        /// <summary>
        /// Stored in an integer column and copied unchanged. This code gives no meaning to any
        /// particular value.
        /// </summary>
        private int backMode;
        /// <summary>
        /// Colour settings are kept as the strings stored in the table. Save declares their
        /// parameters with size 0x10, while names and paths use 0xff.
        /// </summary>
        private string backColor;
        private string gradientColor1;
        private string gradientColor2;
        private string pictureFileName;
        /// <summary>
        /// These are doubles in memory, but LoadFromReader reads them with GetInt32 and Save binds
        /// them as DbType.Int32 parameters. A loaded position or size therefore has no fractional
        /// part.
        /// </summary>
        private double messageBoardLeft;
        private double messageBoardTop;
        private double messageBoardWidth;
        private double messageBoardHeight;
        private string borderColor;
        private int borderThickness;
        private double cornerRadius;
        private double borderPadding;
        /// <summary>
        /// Booleans are kept in integer columns. LoadFromReader treats exactly 1 as true and any
        /// other number, such as 0, 2 or -1, as false.
        /// </summary>
        private bool borderShadowEnabled;
        private double borderShadowDepth;
        private double borderShadowDirection;
        private string borderShadowColor;
        private double borderShadowOpacity;
        private double borderShadowBlurRadius;
        private double angle;
        /// <summary>
        /// Follows the same integer-to-bool rule as borderShadowEnabled when loaded.
        /// </summary>
        private bool uploadToFtpServer;
        private string ftpServer;
        private string ftpServerPath;
        private string ftpUser;
        /// <summary>
        /// Written to and read from the FtpPassword column like any other text setting.
        /// </summary>
        private string ftpPassword;
        private bool sendMail;
        private string smtpServer;
        /// <summary>
        /// The constructor sets it to 25, and a load replaces it with the stored value.
        /// </summary>
        private int smtpPort;
        private bool smtpUseEncryptedConnection;
        /// <summary>
        /// Loaded by casting the stored integer straight to the enum. A number that matches no
        /// defined member still loads without error.
        /// </summary>
        private SmtpEncryptedConnectionTypes smtpEncryptedConnectionType;
        private string smtpUser;
        private string smtpPassword;
        private string fromAddress;
        private string fromName;
        private string toAddress;
        private string toName;
        private string subject;
        private string inkColor;
        /// <summary>
        /// Starts at 3 from the constructor until a row is loaded or the property is set.
        /// </summary>
        private int inkWidth;
        /// <summary>
        /// Starts at -1 from the constructor until a row is loaded or the property is set.
        /// </summary>
        private int transitionID;
        /// <summary>
        /// The one cursor shared by the query methods, LoadFromReader, CloseReader and Dispose.
        /// Each query stores a new reader here, replacing whatever reader was stored before.
        /// </summary>
        private SQLiteDataReader reader;

        /// <summary>
        /// Starts every string setting as an empty string rather than null, so a setting that was
        /// never loaded or set reads as "". It sets three non-zero defaults: port 25, ink width 3
        /// and transition -1. isNew stays false, so Save edits an existing row until SetIsNew(true)
        /// is called.
        /// </summary>
        public MessageBoardSettingsStore()
        {
            this.messageBoardName = "";
            this.outputFolder = "";
            this.backColor = "";
            this.gradientColor1 = "";
            this.gradientColor2 = "";
            this.pictureFileName = "";
            this.borderColor = "";
            this.borderShadowColor = "";
            this.ftpServer = "";
            this.ftpServerPath = "";
            this.ftpUser = "";
            this.ftpPassword = "";
            this.smtpServer = "";
            this.smtpPort = 25;
            this.smtpUser = "";
            this.smtpPassword = "";
            this.fromAddress = "";
            this.fromName = "";
            this.toAddress = "";
            this.toName = "";
            this.subject = "";
            this.inkColor = "";
            this.inkWidth = 3;
            this.transitionID = -1;
        }

        // Methods
        public void Dispose()
        {
            // The null check lets Dispose run before any query has been made. Clearing the field
            // afterwards makes a second call do nothing.
            if (this.reader != null)
            {
                this.reader.Dispose();
                this.reader = default(SQLiteDataReader);
            }
        }

        // Properties
        public bool GetIsNew() { return this.isNew; }
        /// <summary>
        /// isNew is exposed as a getter and setter pair rather than a property. Its value decides
        /// whether Save appends a new row or edits the first existing one.
        /// </summary>
        public void SetIsNew(bool value) { this.isNew = value; }
        public int MessageBoardID
        {
            get { return this.messageBoardID; }
            set { this.messageBoardID = value; }
        }
        /// <summary>
        /// MessageBoardNameExists compares names without regard to case, so two names that differ
        /// only in case count as the same name there.
        /// </summary>
        public string MessageBoardName
        {
            get { return this.messageBoardName; }
            set { this.messageBoardName = value; }
        }
        public int PageID
        {
            get { return this.pageID; }
            set { this.pageID = value; }
        }
        public string OutputFolder
        {
            get { return this.outputFolder; }
            set { this.outputFolder = value; }
        }
        public int BackMode
        {
            get { return this.backMode; }
            set { this.backMode = value; }
        }
        public string BackColor
        {
            get { return this.backColor; }
            set { this.backColor = value; }
        }
        public string GradientColor1
        {
            get { return this.gradientColor1; }
            set { this.gradientColor1 = value; }
        }
        public string GradientColor2
        {
            get { return this.gradientColor2; }
            set { this.gradientColor2 = value; }
        }
        public string PictureFileName
        {
            get { return this.pictureFileName; }
            set { this.pictureFileName = value; }
        }
        public string BorderColor
        {
            get { return this.borderColor; }
            set { this.borderColor = value; }
        }
        public int BorderThickness
        {
            get { return this.borderThickness; }
            set { this.borderThickness = value; }
        }
        public double CornerRadius
        {
            get { return this.cornerRadius; }
            set { this.cornerRadius = value; }
        }
        public double BorderPadding
        {
            get { return this.borderPadding; }
            set { this.borderPadding = value; }
        }
        public bool BorderShadowEnabled
        {
            get { return this.borderShadowEnabled; }
            set { this.borderShadowEnabled = value; }
        }
        public double BorderShadowDepth
        {
            get { return this.borderShadowDepth; }
            set { this.borderShadowDepth = value; }
        }
        public double BorderShadowDirection
        {
            get { return this.borderShadowDirection; }
            set { this.borderShadowDirection = value; }
        }
        public string BorderShadowColor
        {
            get { return this.borderShadowColor; }
            set { this.borderShadowColor = value; }
        }
        public double BorderShadowOpacity
        {
            get { return this.borderShadowOpacity; }
            set { this.borderShadowOpacity = value; }
        }
        public double BorderShadowBlurRadius
        {
            get { return this.borderShadowBlurRadius; }
            set { this.borderShadowBlurRadius = value; }
        }
        public double MessageBoardWidth
        {
            get { return this.messageBoardWidth; }
            set { this.messageBoardWidth = value; }
        }
        public double MessageBoardHeight
        {
            get { return this.messageBoardHeight; }
            set { this.messageBoardHeight = value; }
        }
        public double MessageBoardLeft
        {
            get { return this.messageBoardLeft; }
            set { this.messageBoardLeft = value; }
        }
        public double MessageBoardTop
        {
            get { return this.messageBoardTop; }
            set { this.messageBoardTop = value; }
        }
        public double Angle
        {
            get { return this.angle; }
            set { this.angle = value; }
        }
        public bool UploadToFtpServer
        {
            get { return this.uploadToFtpServer; }
            set { this.uploadToFtpServer = value; }
        }
        public string FtpServer
        {
            get { return this.ftpServer; }
            set { this.ftpServer = value; }
        }
        public string FtpServerPath
        {
            get { return this.ftpServerPath; }
            set { this.ftpServerPath = value; }
        }
        public string FtpUser
        {
            get { return this.ftpUser; }
            set { this.ftpUser = value; }
        }
        public string FtpPassword
        {
            get { return this.ftpPassword; }
            set { this.ftpPassword = value; }
        }
        public bool SendMail
        {
            get { return this.sendMail; }
            set { this.sendMail = value; }
        }
        public string SmtpServer
        {
            get { return this.smtpServer; }
            set { this.smtpServer = value; }
        }
        public int SmtpPort
        {
            get { return this.smtpPort; }
            set { this.smtpPort = value; }
        }
        public bool SmtpUseEncryptedConnection
        {
            get { return this.smtpUseEncryptedConnection; }
            set { this.smtpUseEncryptedConnection = value; }
        }
        /// <summary>
        /// Saved through an Int32 parameter and loaded back by casting, so the enum travels as its
        /// integer value.
        /// </summary>
        public SmtpEncryptedConnectionTypes SmtpEncryptedConnectionType
        {
            get { return this.smtpEncryptedConnectionType; }
            set { this.smtpEncryptedConnectionType = value; }
        }
        public string SmtpUser
        {
            get { return this.smtpUser; }
            set { this.smtpUser = value; }
        }
        public string SmtpPassword
        {
            get { return this.smtpPassword; }
            set { this.smtpPassword = value; }
        }
        public string FromAddress
        {
            get { return this.fromAddress; }
            set { this.fromAddress = value; }
        }
        public string FromName
        {
            get { return this.fromName; }
            set { this.fromName = value; }
        }
        public string ToAddress
        {
            get { return this.toAddress; }
            set { this.toAddress = value; }
        }
        public string ToName
        {
            get { return this.toName; }
            set { this.toName = value; }
        }
        public string Subject
        {
            get { return this.subject; }
            set { this.subject = value; }
        }
        public string InkColor
        {
            get { return this.inkColor; }
            set { this.inkColor = value; }
        }
        public int InkWidth
        {
            get { return this.inkWidth; }
            set { this.inkWidth = value; }
        }
        public int TransitionID
        {
            get { return this.transitionID; }
            set { this.transitionID = value; }
        }

        // Methods
        public void QueryPageById(int messageBoardId)
        {
            // Builds the filter from the integer's ToString; for example, 12 gives "... where
            // MessageBoardID=12". No row is read yet, so call LoadFromReader next to copy the
            // match into the fields.
            string str = "select * from tbMessageBoards where MessageBoardID=" + messageBoardId.ToString();
            // Runs on the shared App.Connection, which must already be open. The reader stays tied
            // to that connection until it is closed.
            SQLiteCommand command = new SQLiteCommand(App.Connection);
            command.CommandText = str;
            // Replaces any earlier reader in the field and leaves this one open for LoadFromReader
            // to consume.
            this.reader = command.ExecuteReader();
        }

        /// <summary>
        /// Opens the message boards of one page.
        /// </summary>
        public void QueryByPage(int pageId)
        {
            // Binds pageId as a parameter. The reader can yield several boards, and each
            // LoadFromReader call moves to the next one.
            SQLiteCommand command = new SQLiteCommand("select * from tbMessageBoards where PageID = @PageID", App.Connection);
            command.Parameters.AddWithValue("@PageID", pageId);
            this.reader = command.ExecuteReader();
        }

        public void QueryPageByBoardAndId(int pageId, int messageBoardId)
        {
            // Filters on both IDs; for example, pageId 3 and messageBoardId 12 give "where
            // PageID=3 and MessageBoardID=12". A board ID that belongs to another page yields no
            // row, so LoadFromReader returns false.
            string str = "select * from tbMessageBoards where PageID=" + pageId.ToString() + " and MessageBoardID=" + messageBoardId.ToString();
            SQLiteCommand command = new SQLiteCommand(App.Connection);
            command.CommandText = str;
            this.reader = command.ExecuteReader();
        }

        /// <summary>
        /// Checks whether a name exists, ignoring case. Both sides are lowered, so "Lobby" matches
        /// a stored "LOBBY". name must not be null, because ToLower is called on it.
        /// </summary>
        public bool MessageBoardNameExists(string name)
        {
            // num holds the count. It stays 0 if no row comes back or the count is NULL.
            int num = 0;
            int num2 = 0;
            string str = "Select COUNT(*) AS RowCnt from tbMessageBoards where lower(MessageBoardName)=@MessageBoardName";
            SQLiteCommand command = new SQLiteCommand(App.Connection);
            command.CommandText = str;
            command.Parameters.AddWithValue("@MessageBoardName", name.ToLower());
            // Replaces the shared reader field. Calling this in the middle of a LoadFromReader
            // loop swaps that loop's reader for this one, which is closed below.
            this.reader = command.ExecuteReader();
            if (this.reader.Read())
            {
                // The ordinal is looked up by the RowCnt alias given in the SQL, so renaming the
                // alias needs the same change here.
                num2 = this.reader.GetOrdinal("RowCnt");
                if (!this.reader.IsDBNull(num2))
                {
                    num = this.reader.GetInt32(num2);
                }
            }
            // Afterwards the field holds a closed reader. CloseReader then skips closing it again,
            // and Dispose still disposes it.
            this.reader.Close();
            // Any count above zero, such as 2 when names differ only in case, means the name is
            // already taken.
            return (num > 0);
        }

        /// <summary>
        /// Runs a DELETE for the board that matches both IDs and returns ExecuteNonQuery's
        /// affected-row count, which is 0 when nothing matched. The reader field is not touched.
        /// </summary>
        public int ExecuteUpdateByIds(int pageId, int messageBoardId)
        {
            string str = "delete from tbMessageBoards where PageID=" + pageId.ToString() + " and MessageBoardID=" + messageBoardId.ToString();
            return new SQLiteCommand(App.Connection) { CommandText = str }.ExecuteNonQuery();
        }

        public int DeleteById(int pageId)
        {
            // Removes every board on the page; for example, pageId 3 deletes all rows with
            // PageID=3. The return value is how many rows were removed.
            string str = "delete from tbMessageBoards where PageID=" + pageId.ToString();
            return new SQLiteCommand(App.Connection) { CommandText = str }.ExecuteNonQuery();
        }

        /// <summary>
        /// Returns the largest MessageBoardID in the table; for example, IDs 1, 4 and 7 give 7. On
        /// an empty table max() yields NULL, IsDBNull is true, and the method returns 0.
        /// </summary>
        public int CountPages()
        {
            int num = 0;
            int num2 = 0;
            string str = "Select max(MessageBoardID) AS MaxID from tbMessageBoards";
            SQLiteCommand command = new SQLiteCommand(App.Connection);
            command.CommandText = str;
            // Like MessageBoardNameExists, this takes over the shared reader field and closes it
            // before returning.
            this.reader = command.ExecuteReader();
            if (this.reader.Read())
            {
                num2 = this.reader.GetOrdinal("MaxID");
                if (!this.reader.IsDBNull(num2))
                {
                    num = this.reader.GetInt32(num2);
                }
            }
            this.reader.Close();
            return num;
        }

        /// <summary>
        /// Moves the current reader forward one row, copies every column into the fields and
        /// returns true. When no rows are left it returns false and leaves the fields as they were.
        /// A query method must run first, because the reader field is null until then.
        /// </summary>
        public bool LoadFromReader()
        {
            int ordinal = 0;
            // Read moves to the next row, so repeated calls walk through a multi-row result from
            // QueryByPage.
            if (this.reader.Read())
            {
                // Each column is found by name with GetOrdinal, so column order in the table does
                // not matter. Every named column must exist and hold a non-null value of the type
                // read here.
                ordinal = this.reader.GetOrdinal("MessageBoardID");
                this.messageBoardID = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("MessageBoardName");
                this.messageBoardName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("PageID");
                this.pageID = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("OutputFolder");
                this.outputFolder = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("BackMode");
                this.backMode = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("BackColor");
                this.backColor = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("GradientColor1");
                this.gradientColor1 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("GradientColor2");
                this.gradientColor2 = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("PictureFileName");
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
                // Only the integer 1 counts as enabled; 0 or any other value loads as false.
                this.borderShadowEnabled = this.reader.GetInt32(ordinal) == 1;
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
                ordinal = this.reader.GetOrdinal("MessageBoardLeft");
                // Read as an integer and widened into the double field, so a board always loads
                // with whole-number coordinates and size.
                this.messageBoardLeft = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("MessageBoardTop");
                this.messageBoardTop = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("MessageBoardWidth");
                this.messageBoardWidth = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("MessageBoardHeight");
                this.messageBoardHeight = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("Angle");
                this.angle = this.reader.GetDouble(ordinal);
                ordinal = this.reader.GetOrdinal("UploadToFtpServer");
                this.uploadToFtpServer = this.reader.GetInt32(ordinal) == 1;
                ordinal = this.reader.GetOrdinal("FtpServer");
                this.ftpServer = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("FtpServerPath");
                this.ftpServerPath = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("FtpUser");
                this.ftpUser = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("FtpPassword");
                this.ftpPassword = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("SendMail");
                this.sendMail = this.reader.GetInt32(ordinal) == 1;
                ordinal = this.reader.GetOrdinal("SmtpServer");
                this.smtpServer = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("SmtpPort");
                this.smtpPort = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("SmtpUseEncryptedConnection");
                this.smtpUseEncryptedConnection = this.reader.GetInt32(ordinal) == 1;
                ordinal = this.reader.GetOrdinal("SmtpEncryptedConnectionType");
                // Cast without a range check, so any stored integer becomes an enum value.
                this.smtpEncryptedConnectionType = (SmtpEncryptedConnectionTypes)this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("SmtpUser");
                this.smtpUser = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("SmtpPassword");
                this.smtpPassword = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("FromAddress");
                this.fromAddress = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("FromName");
                this.fromName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("ToAddress");
                this.toAddress = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("ToName");
                this.toName = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("Subject");
                this.subject = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("InkColor");
                this.inkColor = this.reader.GetString(ordinal);
                ordinal = this.reader.GetOrdinal("InkWidth");
                this.inkWidth = this.reader.GetInt32(ordinal);
                ordinal = this.reader.GetOrdinal("TransitionID");
                // Reaching this line means the whole row was copied. If any column has the wrong
                // type, the method throws partway through, leaving earlier fields updated and
                // later ones unchanged.
                this.transitionID = this.reader.GetInt32(ordinal);
                return true;
            }
            // No row is left. The fields keep the values from the previous row or from the
            // constructor.
            return false;
        }

        /// <summary>
        /// Writes the fields to tbMessageBoards through a SQLiteDataAdapter. It fills a DataSet
        /// with the whole table, changes one row in memory, then calls Update, which sends an
        /// INSERT for an added row or an UPDATE for a modified row. Errors surface as exceptions,
        /// not as a false return.
        /// </summary>
        public bool Save()
        {
            // Reads the entire table, so Fill's cost grows with the number of boards. It also
            // gives the DataTable the column schema used by the row assignments below.
            string selectCommandText = "select * from tbMessageBoards";
            SQLiteDataAdapter adapter = new SQLiteDataAdapter {
                SelectCommand = new SQLiteCommand(App.Connection) { CommandText = selectCommandText }
            };
            // Each @name placeholder is tied to the DataTable column of the same name by the last
            // argument of its Parameters.Add call. The adapter therefore takes the values from the
            // row, not from the fields.
            adapter.InsertCommand = new SQLiteCommand("INSERT INTO tbMessageBoards (MessageBoardID, MessageBoardName, PageID, OutputFolder, BackMode, BackColor, GradientColor1, GradientColor2, PictureFileName, BorderColor, BorderThickness, CornerRadius, BorderPadding, BorderShadowEnabled, BorderShadowDepth, BorderShadowDirection, BorderShadowColor, BorderShadowOpacity, BorderShadowBlurRadius, MessageBoardLeft, MessageBoardTop, MessageBoardWidth, MessageBoardHeight, Angle, UploadToFtpServer, FtpServer, FtpServerPath, FtpUser, FtpPassword, SendMail, SmtpServer, SmtpPort, SmtpUseEncryptedConnection, SmtpEncryptedConnectionType, SmtpUser, SmtpPassword, FromAddress, FromName, ToAddress, ToName, [Subject], InkColor, InkWidth, TransitionID) VALUES (@MessageBoardID, @MessageBoardName, @PageID, @OutputFolder, @BackMode, @BackColor, @GradientColor1, @GradientColor2, @PictureFileName, @BorderColor, @BorderThickness, @CornerRadius, @BorderPadding, @BorderShadowEnabled, @BorderShadowDepth, @BorderShadowDirection, @BorderShadowColor, @BorderShadowOpacity, @BorderShadowBlurRadius, @MessageBoardLeft, @MessageBoardTop, @MessageBoardWidth, @MessageBoardHeight, @Angle, @UploadToFtpServer, @FtpServer, @FtpServerPath, @FtpUser, @FtpPassword, @SendMail, @SmtpServer, @SmtpPort, @SmtpUseEncryptedConnection, @SmtpEncryptedConnectionType, @SmtpUser, @SmtpPassword, @FromAddress, @FromName, @ToAddress, @ToName, @Subject, @InkColor, @InkWidth, @TransitionID)", App.Connection);
            // The third argument is the declared size. Adding a setting needs a parameter here, a
            // matching one in the UPDATE list, a row assignment below and a read in
            // LoadFromReader.
            adapter.InsertCommand.Parameters.Add("@MessageBoardID", DbType.Int32, 4, "MessageBoardID");
            adapter.InsertCommand.Parameters.Add("@MessageBoardName", DbType.String, 0xff, "MessageBoardName");
            adapter.InsertCommand.Parameters.Add("@PageID", DbType.Int32, 4, "PageID");
            adapter.InsertCommand.Parameters.Add("@OutputFolder", DbType.String, 0xff, "OutputFolder");
            adapter.InsertCommand.Parameters.Add("@BackMode", DbType.Int32, 4, "BackMode");
            adapter.InsertCommand.Parameters.Add("@BackColor", DbType.String, 0x10, "BackColor");
            adapter.InsertCommand.Parameters.Add("@GradientColor1", DbType.String, 0x10, "GradientColor1");
            adapter.InsertCommand.Parameters.Add("@GradientColor2", DbType.String, 0x10, "GradientColor2");
            adapter.InsertCommand.Parameters.Add("@PictureFileName", DbType.String, 0xff, "PictureFileName");
            adapter.InsertCommand.Parameters.Add("@BorderColor", DbType.String, 0x10, "BorderColor");
            adapter.InsertCommand.Parameters.Add("@BorderThickness", DbType.Int32, 4, "BorderThickness");
            adapter.InsertCommand.Parameters.Add("@CornerRadius", DbType.Double, 8, "CornerRadius");
            adapter.InsertCommand.Parameters.Add("@BorderPadding", DbType.Double, 8, "BorderPadding");
            adapter.InsertCommand.Parameters.Add("@BorderShadowEnabled", DbType.Int32, 4, "BorderShadowEnabled");
            adapter.InsertCommand.Parameters.Add("@BorderShadowDepth", DbType.Double, 8, "BorderShadowDepth");
            adapter.InsertCommand.Parameters.Add("@BorderShadowDirection", DbType.Double, 8, "BorderShadowDirection");
            adapter.InsertCommand.Parameters.Add("@BorderShadowColor", DbType.String, 0x10, "BorderShadowColor");
            adapter.InsertCommand.Parameters.Add("@BorderShadowOpacity", DbType.Double, 8, "BorderShadowOpacity");
            adapter.InsertCommand.Parameters.Add("@BorderShadowBlurRadius", DbType.Double, 8, "BorderShadowBlurRadius");
            adapter.InsertCommand.Parameters.Add("@MessageBoardLeft", DbType.Int32, 4, "MessageBoardLeft");
            adapter.InsertCommand.Parameters.Add("@MessageBoardTop", DbType.Int32, 4, "MessageBoardTop");
            adapter.InsertCommand.Parameters.Add("@MessageBoardWidth", DbType.Int32, 4, "MessageBoardWidth");
            adapter.InsertCommand.Parameters.Add("@MessageBoardHeight", DbType.Int32, 4, "MessageBoardHeight");
            adapter.InsertCommand.Parameters.Add("@Angle", DbType.Double, 8, "Angle");
            adapter.InsertCommand.Parameters.Add("@UploadToFtpServer", DbType.Int32, 4, "UploadToFtpServer");
            adapter.InsertCommand.Parameters.Add("@FtpServer", DbType.String, 0x80, "FtpServer");
            adapter.InsertCommand.Parameters.Add("@FtpServerPath", DbType.String, 0xff, "FtpServerPath");
            adapter.InsertCommand.Parameters.Add("@FtpUser", DbType.String, 0x80, "FtpUser");
            adapter.InsertCommand.Parameters.Add("@FtpPassword", DbType.String, 0x80, "FtpPassword");
            adapter.InsertCommand.Parameters.Add("@SendMail", DbType.Int32, 4, "SendMail");
            adapter.InsertCommand.Parameters.Add("@SmtpServer", DbType.String, 0x80, "SmtpServer");
            adapter.InsertCommand.Parameters.Add("@SmtpPort", DbType.Int32, 4, "SmtpPort");
            adapter.InsertCommand.Parameters.Add("@SmtpUseEncryptedConnection", DbType.Int32, 4, "SmtpUseEncryptedConnection");
            adapter.InsertCommand.Parameters.Add("@SmtpEncryptedConnectionType", DbType.Int32, 4, "SmtpEncryptedConnectionType");
            adapter.InsertCommand.Parameters.Add("@SmtpUser", DbType.String, 0x80, "SmtpUser");
            adapter.InsertCommand.Parameters.Add("@SmtpPassword", DbType.String, 0x80, "SmtpPassword");
            adapter.InsertCommand.Parameters.Add("@FromAddress", DbType.String, 0x80, "FromAddress");
            adapter.InsertCommand.Parameters.Add("@FromName", DbType.String, 0x80, "FromName");
            adapter.InsertCommand.Parameters.Add("@ToAddress", DbType.String, 0x80, "ToAddress");
            adapter.InsertCommand.Parameters.Add("@ToName", DbType.String, 0x80, "ToName");
            adapter.InsertCommand.Parameters.Add("@Subject", DbType.String, 0x80, "Subject");
            adapter.InsertCommand.Parameters.Add("@InkColor", DbType.String, 0x10, "InkColor");
            adapter.InsertCommand.Parameters.Add("@InkWidth", DbType.Int32, 4, "InkWidth");
            adapter.InsertCommand.Parameters.Add("@TransitionID", DbType.Int32, 4, "TransitionID");
            // The WHERE clause uses @MessageBoardID, whose value is the row's current
            // MessageBoardID, and that is set from this.messageBoardID below. The database row
            // updated is therefore the one whose ID equals this object's ID.
            adapter.UpdateCommand = new SQLiteCommand("UPDATE tbMessageBoards SET \r\n                                 MessageBoardID=@MessageBoardID\r\n                                ,MessageBoardName=@MessageBoardName \r\n                                ,PageID=@PageID \r\n                                ,OutputFolder=@OutputFolder \r\n                                ,BackMode=@BackMode \r\n                                ,BackColor=@BackColor \r\n                                ,GradientColor1=@GradientColor1\r\n                                ,GradientColor2=@GradientColor2 \r\n                                ,PictureFileName=@PictureFileName \r\n                                ,BorderColor=@BorderColor \r\n                                ,BorderThickness=@BorderThickness \r\n                                ,CornerRadius=@CornerRadius \r\n                                ,BorderPadding=@BorderPadding \r\n                                ,BorderShadowEnabled=@BorderShadowEnabled \r\n                                ,BorderShadowDepth=@BorderShadowDepth \r\n                                ,BorderShadowDirection=@BorderShadowDirection \r\n                                ,BorderShadowColor=@BorderShadowColor \r\n                                ,BorderShadowOpacity=@BorderShadowOpacity \r\n                                ,BorderShadowBlurRadius=@BorderShadowBlurRadius \r\n                                ,MessageBoardLeft=@MessageBoardLeft \r\n                                ,MessageBoardTop=@MessageBoardTop \r\n                                ,MessageBoardWidth=@MessageBoardWidth \r\n                                ,MessageBoardHeight=@MessageBoardHeight \r\n                                ,Angle=@Angle \r\n                                ,UploadToFtpServer=@UploadToFtpServer\r\n                                ,FtpServer=@FtpServer\r\n                                ,FtpServerPath=@FtpServerPath\r\n                                ,FtpUser=@FtpUser\r\n                                ,FtpPassword=@FtpPassword\r\n                                ,SendMail=@SendMail\r\n                                ,SmtpServer=@SmtpServer\r\n                                ,SmtpPort=@SmtpPort\r\n                                ,SmtpUseEncryptedConnection=@SmtpUseEncryptedConnection\r\n                                ,SmtpEncryptedConnectionType=@SmtpEncryptedConnectionType\r\n                                ,SmtpUser=@SmtpUser\r\n                                ,SmtpPassword=@SmtpPassword\r\n                                ,FromAddress=@FromAddress\r\n                                ,FromName=@FromName\r\n                                ,ToAddress=@ToAddress\r\n                                ,ToName=@ToName\r\n                                ,Subject=@Subject\r\n                                ,InkColor=@InkColor\r\n                                ,InkWidth=@InkWidth\r\n                                ,TransitionID=@TransitionID\r\n                                WHERE MessageBoardID=@MessageBoardID", App.Connection);
            // This list must match the INSERT list column for column. Any placeholder left without
            // a parameter here is unbound when the adapter updates.
            adapter.UpdateCommand.Parameters.Add("@MessageBoardID", DbType.Int32, 4, "MessageBoardID");
            adapter.UpdateCommand.Parameters.Add("@MessageBoardName", DbType.String, 0xff, "MessageBoardName");
            adapter.UpdateCommand.Parameters.Add("@PageID", DbType.Int32, 4, "PageID");
            adapter.UpdateCommand.Parameters.Add("@OutputFolder", DbType.String, 0xff, "OutputFolder");
            adapter.UpdateCommand.Parameters.Add("@BackMode", DbType.Int32, 4, "BackMode");
            adapter.UpdateCommand.Parameters.Add("@BackColor", DbType.String, 0x10, "BackColor");
            adapter.UpdateCommand.Parameters.Add("@GradientColor1", DbType.String, 0x10, "GradientColor1");
            adapter.UpdateCommand.Parameters.Add("@GradientColor2", DbType.String, 0x10, "GradientColor2");
            adapter.UpdateCommand.Parameters.Add("@PictureFileName", DbType.String, 0xff, "PictureFileName");
            adapter.UpdateCommand.Parameters.Add("@BorderColor", DbType.String, 0x10, "BorderColor");
            adapter.UpdateCommand.Parameters.Add("@BorderThickness", DbType.Int32, 4, "BorderThickness");
            adapter.UpdateCommand.Parameters.Add("@CornerRadius", DbType.Double, 8, "CornerRadius");
            adapter.UpdateCommand.Parameters.Add("@BorderPadding", DbType.Double, 8, "BorderPadding");
            adapter.UpdateCommand.Parameters.Add("@BorderShadowEnabled", DbType.Int32, 4, "BorderShadowEnabled");
            adapter.UpdateCommand.Parameters.Add("@BorderShadowDepth", DbType.Double, 8, "BorderShadowDepth");
            adapter.UpdateCommand.Parameters.Add("@BorderShadowDirection", DbType.Double, 8, "BorderShadowDirection");
            adapter.UpdateCommand.Parameters.Add("@BorderShadowColor", DbType.String, 0x10, "BorderShadowColor");
            adapter.UpdateCommand.Parameters.Add("@BorderShadowOpacity", DbType.Double, 8, "BorderShadowOpacity");
            adapter.UpdateCommand.Parameters.Add("@BorderShadowBlurRadius", DbType.Double, 8, "BorderShadowBlurRadius");
            adapter.UpdateCommand.Parameters.Add("@MessageBoardLeft", DbType.Int32, 4, "MessageBoardLeft");
            adapter.UpdateCommand.Parameters.Add("@MessageBoardTop", DbType.Int32, 4, "MessageBoardTop");
            adapter.UpdateCommand.Parameters.Add("@MessageBoardWidth", DbType.Int32, 4, "MessageBoardWidth");
            adapter.UpdateCommand.Parameters.Add("@MessageBoardHeight", DbType.Int32, 4, "MessageBoardHeight");
            adapter.UpdateCommand.Parameters.Add("@Angle", DbType.Double, 8, "Angle");
            adapter.UpdateCommand.Parameters.Add("@UploadToFtpServer", DbType.Int32, 4, "UploadToFtpServer");
            adapter.UpdateCommand.Parameters.Add("@FtpServer", DbType.String, 0x80, "FtpServer");
            adapter.UpdateCommand.Parameters.Add("@FtpServerPath", DbType.String, 0xff, "FtpServerPath");
            adapter.UpdateCommand.Parameters.Add("@FtpUser", DbType.String, 0x80, "FtpUser");
            adapter.UpdateCommand.Parameters.Add("@FtpPassword", DbType.String, 0x80, "FtpPassword");
            adapter.UpdateCommand.Parameters.Add("@SendMail", DbType.Int32, 4, "SendMail");
            adapter.UpdateCommand.Parameters.Add("@SmtpServer", DbType.String, 0x80, "SmtpServer");
            adapter.UpdateCommand.Parameters.Add("@SmtpPort", DbType.Int32, 4, "SmtpPort");
            adapter.UpdateCommand.Parameters.Add("@SmtpUseEncryptedConnection", DbType.Int32, 4, "SmtpUseEncryptedConnection");
            adapter.UpdateCommand.Parameters.Add("@SmtpEncryptedConnectionType", DbType.Int32, 4, "SmtpEncryptedConnectionType");
            adapter.UpdateCommand.Parameters.Add("@SmtpUser", DbType.String, 0x80, "SmtpUser");
            adapter.UpdateCommand.Parameters.Add("@SmtpPassword", DbType.String, 0x80, "SmtpPassword");
            adapter.UpdateCommand.Parameters.Add("@FromAddress", DbType.String, 0x80, "FromAddress");
            adapter.UpdateCommand.Parameters.Add("@FromName", DbType.String, 0x80, "FromName");
            adapter.UpdateCommand.Parameters.Add("@ToAddress", DbType.String, 0x80, "ToAddress");
            adapter.UpdateCommand.Parameters.Add("@ToName", DbType.String, 0x80, "ToName");
            adapter.UpdateCommand.Parameters.Add("@Subject", DbType.String, 0x80, "Subject");
            adapter.UpdateCommand.Parameters.Add("@InkColor", DbType.String, 0x10, "InkColor");
            adapter.UpdateCommand.Parameters.Add("@InkWidth", DbType.Int32, 4, "InkWidth");
            adapter.UpdateCommand.Parameters.Add("@TransitionID", DbType.Int32, 4, "TransitionID");
            // The DataSet name is only a label. Fill puts the query result in Tables[0].
            DataSet dataSet = new DataSet("tablename");
            adapter.Fill(dataSet);
            DataTable table = dataSet.Tables[0];
            DataRow row = null;
            // If isNew is true, a fresh row is appended and the adapter will INSERT it. Otherwise
            // the first row of the filled table is edited and sent as an UPDATE.
            if (this.isNew)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }
            else
            {
                // Rows[0] needs the table to hold at least one row. On an empty table this throws
                // before anything is written.
                row = table.Rows[0];
            }
            // Setting MessageBoardID on the row is what steers the UPDATE's WHERE clause. The row
            // edited in memory therefore need not be the board being saved.
            row["MessageBoardID"] = this.messageBoardID;
            row["MessageBoardName"] = this.messageBoardName;
            row["PageID"] = this.pageID;
            row["OutputFolder"] = this.outputFolder;
            row["BackMode"] = this.backMode;
            row["BackColor"] = this.backColor;
            row["GradientColor1"] = this.gradientColor1;
            row["GradientColor2"] = this.gradientColor2;
            row["PictureFileName"] = this.pictureFileName;
            row["BorderColor"] = this.borderColor;
            row["BorderThickness"] = this.borderThickness;
            row["CornerRadius"] = this.cornerRadius;
            row["BorderPadding"] = this.borderPadding;
            // Booleans go into the row as bool values. LoadFromReader later reads these columns
            // with GetInt32 and compares the result with 1.
            row["BorderShadowEnabled"] = this.borderShadowEnabled;
            row["BorderShadowDepth"] = this.borderShadowDepth;
            row["BorderShadowDirection"] = this.borderShadowDirection;
            row["BorderShadowColor"] = this.borderShadowColor;
            row["BorderShadowOpacity"] = this.borderShadowOpacity;
            row["BorderShadowBlurRadius"] = this.borderShadowBlurRadius;
            // The double coordinates go into the row and then to the table through Int32
            // parameters.
            row["MessageBoardLeft"] = this.messageBoardLeft;
            row["MessageBoardTop"] = this.messageBoardTop;
            row["MessageBoardWidth"] = this.messageBoardWidth;
            row["MessageBoardHeight"] = this.messageBoardHeight;
            row["Angle"] = this.angle;
            row["UploadToFtpServer"] = this.uploadToFtpServer;
            row["FtpServer"] = this.ftpServer;
            row["FtpServerPath"] = this.ftpServerPath;
            row["FtpUser"] = this.ftpUser;
            row["FtpPassword"] = this.ftpPassword;
            row["SendMail"] = this.sendMail;
            row["SmtpServer"] = this.smtpServer;
            row["SmtpPort"] = this.smtpPort;
            row["SmtpUseEncryptedConnection"] = this.smtpUseEncryptedConnection;
            // The enum goes into the row and is bound through an Int32 parameter, matching the
            // cast in LoadFromReader.
            row["SmtpEncryptedConnectionType"] = this.smtpEncryptedConnectionType;
            row["SmtpUser"] = this.smtpUser;
            row["SmtpPassword"] = this.smtpPassword;
            row["FromAddress"] = this.fromAddress;
            row["FromName"] = this.fromName;
            row["ToAddress"] = this.toAddress;
            row["ToName"] = this.toName;
            row["Subject"] = this.subject;
            row["InkColor"] = this.inkColor;
            row["InkWidth"] = this.inkWidth;
            row["TransitionID"] = this.transitionID;
            // Update goes through the table's changed rows, running InsertCommand for added rows
            // and UpdateCommand for modified rows. Unchanged rows are skipped.
            adapter.Update(dataSet);
            // Reached only if Update did not throw.
            return true;
        }

        /// <summary>
        /// Closes the reader if it is still open, for example after a LoadFromReader loop ends
        /// early. The field keeps the closed reader, so Dispose can still dispose it. A query must
        /// have run first, because the field starts out null.
        /// </summary>
        public void CloseReader()
        {
            if (!this.reader.IsClosed)
            {
                this.reader.Close();
            }
        }
    }
}
