/*
 * Wraps a folder table in the SQLite database reached through taldeLin.App.Connection, holding one
 * row at a time in fields for ID, name and order. The text of every SQL statement and column name
 * comes from Localization.LicenseManager2.DecryptStringAt by numeric index. Reading goes through
 * one shared reader field: ReadAll or OpenById opens it, ReadNext copies each row into the fields,
 * and CloseReader or Dispose ends it. Save writes the fields back through a data adapter,
 * inserting or updating depending on the isNew flag. DeleteById, Clear and ReadCount run their own
 * commands.
 */
using System;
using System.Data.SQLite;
using System.Text;

namespace Folders
{
    internal class FolderRecord : IDisposable
    {
        /// <summary>
        /// Chooses the branch in Save. When true, a new row is appended and later inserted; when
        /// false, the first row the select returned is edited. It defaults to false and changes
        /// only through SetIsNew.
        /// </summary>
        private bool isNew;

        private int folderId;

        private string folderName;

        private int folderOrder;
        /// <summary>
        /// ReadAll, OpenById and ReadCount each assign a fresh reader here, so the field always
        /// holds the most recently opened one.
        /// </summary>
        private SQLiteDataReader reader;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Nulling the field after disposing makes a second Dispose do nothing. After this,
            // ReadNext and CloseReader would dereference null, so reopen with ReadAll or OpenById
            // first.
            if (this.reader != null)
            {
                this.reader.Dispose();
                this.reader = null;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public bool IsNew()
        {
            return isNew;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining), System.Runtime.CompilerServices.SpecialName]
        public void SetIsNew(bool value)
        {
            isNew = value;
        }

        public int FolderID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return folderId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                folderId = value;
            }
        }

        public string FolderName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return folderName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                folderName = value;
            }
        }

        public int FolderOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return folderOrder;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                folderOrder = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ReadAll()
        {
            // Opens the reader over the query at this index and leaves it open. Rows are then
            // pulled one by one with ReadNext until CloseReader or Dispose.
            string sql = Localization.LicenseManager2.DecryptStringAt(12752);
            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            reader = command.ExecuteReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenById(int id)
        {
            // The id's decimal text is appended to the end of the fetched SQL; for example, id 42
            // yields that text followed by "42". The result is read with ReadNext, as after
            // ReadAll.
            string sql = Localization.LicenseManager2.DecryptStringAt(12844) + id.ToString();
            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            reader = command.ExecuteReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int DeleteById(int id)
        {
            // Uses the same id splicing as OpenById. Returns the affected-row count from
            // ExecuteNonQuery, so 0 means no row matched.
            string sql = Localization.LicenseManager2.DecryptStringAt(12926) + id.ToString();
            System.Data.Common.DbCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int ReadCount()
        {
            int count = 0;
            int ordinal = 0;
            string sql = Localization.LicenseManager2.DecryptStringAt(13004);
            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            // This overwrites the shared reader. Calling ReadCount in the middle of a
            // ReadAll/ReadNext loop therefore drops the field's reference to that loop's reader;
            // call it before or after iterating.
            reader = command.ExecuteReader();
            // An empty result and a NULL in the count column both leave count at 0.
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(872));
                if (!reader.IsDBNull(ordinal))
                {
                    count = reader.GetInt32(ordinal);
                }
            }
            // The reader is closed here because only one row is needed, unlike ReadAll and
            // OpenById, which leave it open for ReadNext.
            reader.Close();
            return count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ReadNext()
        {
            int ordinal = 0;
            // Requires a reader opened by ReadAll or OpenById. On false, the fields keep the
            // values of the last row read. Columns are looked up by name on every row, and
            // GetString throws if the name column holds NULL.
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(13096));
                folderId = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(13116));
                folderName = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(13140));
                folderOrder = reader.GetInt32(ordinal);
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Save()
        {
            // Loads the select result into a DataSet, sets one row from the fields, and lets the
            // adapter write it back. Added rows go through InsertCommand and modified rows through
            // UpdateCommand.
            string sql = Localization.LicenseManager2.DecryptStringAt(13166);
            SQLiteCommand selectCommand = new SQLiteCommand(taldeLin.App.Connection);
            selectCommand.CommandText = sql;
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand);
            adapter.InsertCommand = new SQLiteCommand(Localization.LicenseManager2.DecryptStringAt(13216), taldeLin.App.Connection);
            // The last argument of each parameter is its source column, which the adapter reads
            // from the DataRow during Update. ReadNext and the row assignments below use the same
            // column indices, so these names must stay in step.
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(13426), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(13096));
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(13448), System.Data.DbType.String, 255, Localization.LicenseManager2.DecryptStringAt(13116));
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(13474), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(13140));
            adapter.UpdateCommand = new SQLiteCommand(Localization.LicenseManager2.DecryptStringAt(13502), taldeLin.App.Connection);
            adapter.UpdateCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(13426), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(13096));
            adapter.UpdateCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(13448), System.Data.DbType.String, 255, Localization.LicenseManager2.DecryptStringAt(13116));
            adapter.UpdateCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(13474), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(13140));
            System.Data.DataSet dataSet = new System.Data.DataSet(Localization.LicenseManager2.DecryptStringAt(13694));
            adapter.Fill(dataSet);
            // Fill places the select result in the first table of the set.
            System.Data.DataTable table = dataSet.Tables[0];
            System.Data.DataRow row;
            if (isNew)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }
            else
            {
                // Editing an existing record uses the first returned row, so the select must
                // return at least one row or this index throws.
                row = table.Rows[0];
            }
            row[Localization.LicenseManager2.DecryptStringAt(13096)] = folderId;
            row[Localization.LicenseManager2.DecryptStringAt(13116)] = folderName;
            row[Localization.LicenseManager2.DecryptStringAt(13140)] = folderOrder;
            // Runs one command per changed row. Errors surface as exceptions, so the method
            // returns true whenever it finishes.
            adapter.Update(dataSet);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int Clear()
        {
            // Runs the statement at this index with no parameters and returns the affected-row
            // count from ExecuteNonQuery.
            string sql = Localization.LicenseManager2.DecryptStringAt(13714);
            System.Data.Common.DbCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseReader()
        {
            // Dereferences reader without a null check, so it needs a prior ReadAll, OpenById or
            // ReadCount and must not follow Dispose. A reader that is already closed is left
            // alone.
            if (!reader.IsClosed)
            {
                reader.Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FolderRecord()
        {
            // Starts the name as an empty string, so FolderName is non-null before any read or
            // assignment.
            folderName = "";
        }
    }
}
