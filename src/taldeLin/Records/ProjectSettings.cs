using System;
using System.Data.SQLite;

namespace taldeLin
{
    /// <summary>
    /// Holds the project's settings, kept as a single row of the ProjectSettings table. Unlike the
    /// element records it works on any connection it is given, so that a published copy of the
    /// project file can be rewritten too.
    /// </summary>
    class ProjectSettings
    {
        /// <summary>
        /// When true, Save inserts a new row. When false, Save updates the first row of the table.
        /// </summary>
        private bool fIsNew = false;

        // Fields...
        private string _Version = "";
        private string _Password = "";
        private int _HomePageID;
        private bool _FullScreen;
        private double _WindowWidth;
        private double _WindowHeight;
        private double _WindowLeft;
        private double _WindowTop;
        private bool _EnableIdlePage;
        private int _IdlePageID;
        private int _IdleSeconds;
        private bool _AutoShutdown;
        private DateTime _ShutdownTime;
        private bool _HideCursor;
        private bool _HideRightClickMenu;
        private string _SPK = "";

        // Connection given to SetConnection and used by GetData.
        private SQLiteConnection cn;

        // Reader opened by Open and read by ReadNext.
        private SQLiteDataReader dr;

        #region Properties
        public void SetIsNew(bool value)
        {
            this.fIsNew = value;
        }

        /// <summary>
        /// Same as SetIsNew; both names are called.
        /// </summary>
        public void NewRecord(bool value)
        {
            SetIsNew(value);
        }

        /// <summary>
        /// Same as SetIsNew, despite the name: SetUpdate(false) makes Save update the existing
        /// row.
        /// </summary>
        public void SetUpdate(bool value)
        {
            SetIsNew(value);
        }

        public string Version
        {
            get { return this._Version; }
            set { this._Version = value; }
        }

        public string Password
        {
            get { return this._Password; }
            set { this._Password = value; }
        }

        public int HomePageID
        {
            get { return this._HomePageID; }
            set { this._HomePageID = value; }
        }

        public bool FullScreen
        {
            get { return this._FullScreen; }
            set { this._FullScreen = value; }
        }

        public double WindowWidth
        {
            get { return this._WindowWidth; }
            set { this._WindowWidth = value; }
        }

        public double WindowHeight
        {
            get { return this._WindowHeight; }
            set { this._WindowHeight = value; }
        }

        public double WindowLeft
        {
            get { return this._WindowLeft; }
            set { this._WindowLeft = value; }
        }

        public double WindowTop
        {
            get { return this._WindowTop; }
            set { this._WindowTop = value; }
        }

        public bool EnableIdlePage
        {
            get { return this._EnableIdlePage; }
            set { this._EnableIdlePage = value; }
        }

        public int IdlePageID
        {
            get { return this._IdlePageID; }
            set { this._IdlePageID = value; }
        }

        public int IdleSeconds
        {
            get { return this._IdleSeconds; }
            set { this._IdleSeconds = value; }
        }

        public bool AutoShutdown
        {
            get { return this._AutoShutdown; }
            set { this._AutoShutdown = value; }
        }

        public DateTime ShutdownTime
        {
            get { return this._ShutdownTime; }
            set { this._ShutdownTime = value; }
        }

        public bool HideCursor
        {
            get { return this._HideCursor; }
            set { this._HideCursor = value; }
        }

        public bool HideRightClickMenu
        {
            get { return this._HideRightClickMenu; }
            set { this._HideRightClickMenu = value; }
        }

        public string SPK
        {
            get { return this._SPK; }
            set { this._SPK = value; }
        }
        #endregion

        public void SetConnection(SQLiteConnection conn)
        {
            this.cn = conn;
        }

        /// <summary>
        /// Opens a reader on the settings rows of the given connection, first row first. Read
        /// them with ReadNext.
        /// </summary>
        public void Open(SQLiteConnection conn)
        {
            var cmd = new SQLiteCommand(conn);
            cmd.CommandText = "SELECT * FROM ProjectSettings ORDER BY rowid";
            dr = cmd.ExecuteReader();
        }

        /// <summary>
        /// Same as Open; both names are called.
        /// </summary>
        public void ReadProjectData(SQLiteConnection conn)
        {
            Open(conn);
        }

        /// <summary>
        /// Opens a reader on the connection given to SetConnection and reads the first row.
        /// Returns false when the table has no row.
        /// </summary>
        public Boolean GetData()
        {
            // The row is copied into the fields, so the reader is released at once and the
            // connection can be closed by its owner.
            Open(this.cn);
            Boolean found = ReadNext();
            CloseReader();
            return found;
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
                ord = dr.GetOrdinal("Version");
                this._Version = dr.GetString(ord);

                ord = dr.GetOrdinal("Password");
                this._Password = dr.GetString(ord);

                ord = dr.GetOrdinal("HomePageID");
                this._HomePageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("FullScreen");
                this._FullScreen = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("WindowWidth");
                this._WindowWidth = dr.GetDouble(ord);

                ord = dr.GetOrdinal("WindowHeight");
                this._WindowHeight = dr.GetDouble(ord);

                ord = dr.GetOrdinal("WindowLeft");
                this._WindowLeft = dr.GetDouble(ord);

                ord = dr.GetOrdinal("WindowTop");
                this._WindowTop = dr.GetDouble(ord);

                ord = dr.GetOrdinal("EnableIdlePage");
                this._EnableIdlePage = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("IdlePageID");
                this._IdlePageID = dr.GetInt32(ord);

                ord = dr.GetOrdinal("IdleSeconds");
                this._IdleSeconds = dr.GetInt32(ord);

                ord = dr.GetOrdinal("AutoShutdown");
                this._AutoShutdown = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("ShutdownTime");
                this._ShutdownTime = dr.GetDateTime(ord);

                ord = dr.GetOrdinal("HideCursor");
                this._HideCursor = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("HideRightClickMenu");
                this._HideRightClickMenu = dr.GetInt32(ord) == 1;

                ord = dr.GetOrdinal("SPK");
                this._SPK = dr.GetString(ord);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Same as ReadNext; both names are called.
        /// </summary>
        public Boolean ReadRecord()
        {
            return ReadNext();
        }
        #endregion

        /// <summary>
        /// Writes the fields to the given connection, inserting a row or updating the first row
        /// as chosen by SetIsNew.
        /// </summary>
        public void Save(SQLiteConnection conn)
        {
            using (var cmd = new SQLiteCommand(conn))
            {
                if (this.fIsNew)
                {
                    cmd.CommandText = "INSERT INTO ProjectSettings (Version, Password, HomePageID, FullScreen, WindowWidth, WindowHeight, " +
                        "WindowLeft, WindowTop, EnableIdlePage, IdlePageID, IdleSeconds, AutoShutdown, ShutdownTime, " +
                        "HideCursor, HideRightClickMenu, SPK) " +
                        "VALUES (@Version, @Password, @HomePageID, @FullScreen, @WindowWidth, @WindowHeight, @WindowLeft, " +
                        "@WindowTop, @EnableIdlePage, @IdlePageID, @IdleSeconds, @AutoShutdown, @ShutdownTime, @HideCursor, " +
                        "@HideRightClickMenu, @SPK)";
                }
                else
                {
                    cmd.CommandText = "UPDATE ProjectSettings SET Version = @Version, Password = @Password, HomePageID = @HomePageID, " +
                        "FullScreen = @FullScreen, WindowWidth = @WindowWidth, WindowHeight = @WindowHeight, " +
                        "WindowLeft = @WindowLeft, WindowTop = @WindowTop, EnableIdlePage = @EnableIdlePage, " +
                        "IdlePageID = @IdlePageID, IdleSeconds = @IdleSeconds, AutoShutdown = @AutoShutdown, " +
                        "ShutdownTime = @ShutdownTime, HideCursor = @HideCursor, HideRightClickMenu = @HideRightClickMenu, " +
                        "SPK = @SPK " +
                        "WHERE rowid = (SELECT MIN(rowid) FROM ProjectSettings)";
                }

                cmd.Parameters.AddWithValue("@Version", this._Version);
                cmd.Parameters.AddWithValue("@Password", this._Password);
                cmd.Parameters.AddWithValue("@HomePageID", this._HomePageID);
                cmd.Parameters.AddWithValue("@FullScreen", this._FullScreen ? 1 : 0);
                cmd.Parameters.AddWithValue("@WindowWidth", this._WindowWidth);
                cmd.Parameters.AddWithValue("@WindowHeight", this._WindowHeight);
                cmd.Parameters.AddWithValue("@WindowLeft", this._WindowLeft);
                cmd.Parameters.AddWithValue("@WindowTop", this._WindowTop);
                cmd.Parameters.AddWithValue("@EnableIdlePage", this._EnableIdlePage ? 1 : 0);
                cmd.Parameters.AddWithValue("@IdlePageID", this._IdlePageID);
                cmd.Parameters.AddWithValue("@IdleSeconds", this._IdleSeconds);
                cmd.Parameters.AddWithValue("@AutoShutdown", this._AutoShutdown ? 1 : 0);
                cmd.Parameters.AddWithValue("@ShutdownTime", this._ShutdownTime);
                cmd.Parameters.AddWithValue("@HideCursor", this._HideCursor ? 1 : 0);
                cmd.Parameters.AddWithValue("@HideRightClickMenu", this._HideRightClickMenu ? 1 : 0);
                cmd.Parameters.AddWithValue("@SPK", this._SPK);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Closes the reader if one was opened and it is still open.
        /// </summary>
        public void CloseReader()
        {
            if (dr != null && !dr.IsClosed)
                dr.Close();
        }

        /// <summary>
        /// Same as CloseReader; both names are called.
        /// </summary>
        public void Close()
        {
            CloseReader();
        }
    }
}
