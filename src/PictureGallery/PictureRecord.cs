/*
 * Holds one picture entry of a gallery, keyed by module and page, with a file name and an order.
 * It moves that entry between its fields and an SQLite database reached through
 * taldeLin.App.Connection. SQL text and column names are fetched from
 * Localization.LicenseManager2.DecryptStringAt by index, and the integer arguments are spliced
 * into that text. OpenByPage opens the shared reader, ReadNext copies each row into the fields,
 * and CloseReader or Dispose ends it. CountPictures and ExistsByFileName reuse the same reader
 * field for a single-row query and close it, while Save writes the fields through a data adapter.
 */
using System;
using System.Data.SQLite;
using System.Text;

namespace PictureGallery
{
    internal class PictureRecord : IDisposable
    {
        /// <summary>
        /// Chooses the branch in Save. When true, a new row is added and the adapter inserts it;
        /// when false, the first row the select returned is edited. Only an insert command is
        /// configured on that adapter.
        /// </summary>
        private bool isNew;

        private int moduleId;

        private int pageId;

        private string pictureFileName;
        private int pictureOrder;

        /// <summary>
        /// OpenByPage, CountPictures and ExistsByFileName each assign to this field, replacing
        /// whatever reader was stored before.
        /// </summary>
        private SQLiteDataReader reader;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Clearing the field makes repeated Dispose calls harmless. ReadNext and CloseReader
            // need a new OpenByPage afterwards.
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

        public int PictureGalleryModuleID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return moduleId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                moduleId = value;
            }
        }

        public int PageID
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return pageId;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                pageId = value;
            }
        }

        public string PictureFileName
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return pictureFileName;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                pictureFileName = value;
            }
        }

        public int PictureOrder
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return pictureOrder;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                pictureOrder = value;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void OpenByPage(int module, int page)
        {
            // Builds the query as text(13760) + module + text(384) + page + text(13886). For
            // example, module 3 and page 7 place "3" and "7" between those pieces. The reader
            // stays open for ReadNext.
            string sql = Localization.LicenseManager2.DecryptStringAt(13760) + module.ToString() + Localization.LicenseManager2.DecryptStringAt(384) + page.ToString() + Localization.LicenseManager2.DecryptStringAt(13886);
            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            reader = command.ExecuteReader();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int CountPictures(int module, int page)
        {
            // count stays 0 when no row comes back or the count column is NULL.
            int count = 0;
            int ordinal = 0;
            // Uses the same module/page splicing as OpenByPage but adds no trailing piece.
            string sql = Localization.LicenseManager2.DecryptStringAt(13934) + module.ToString() + Localization.LicenseManager2.DecryptStringAt(384) + page.ToString();
            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            // Replaces the shared reader, so do not call this between OpenByPage and the end of
            // its ReadNext loop.
            reader = command.ExecuteReader();
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(14102));
                if (!reader.IsDBNull(ordinal))
                {
                    count = reader.GetInt32(ordinal);
                }
            }
            reader.Close();
            return count;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ExistsByFileName(string fileName)
        {
            int count = 0;
            int ordinal = 0;
            // The file name is lowercased and each single quote is doubled before it goes between
            // the fetched pieces; for example, it's.JPG becomes it''s.jpg. A null fileName throws
            // at ToLower.
            string sql = Localization.LicenseManager2.DecryptStringAt(14126) + fileName.ToLower().Replace("'", "''") + Localization.LicenseManager2.DecryptStringAt(596);
            SQLiteCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            reader = command.ExecuteReader();
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(602));
                if (!reader.IsDBNull(ordinal))
                {
                    count = reader.GetInt32(ordinal);
                }
            }
            reader.Close();
            // Any count above zero reports the file as present. A count of 0, a NULL count or an
            // empty result gives false.
            if (count <= 0)
            {
                return false;
            }
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int DeleteByPage(int module, int page)
        {
            // Uses the same module/page splicing as CountPictures and returns the affected-row
            // count from ExecuteNonQuery.
            string sql = Localization.LicenseManager2.DecryptStringAt(14326) + module.ToString() + Localization.LicenseManager2.DecryptStringAt(384) + page.ToString();
            System.Data.Common.DbCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public int DeleteByModule(int module)
        {
            // Only the module value is appended here, with no page. Returns the affected-row count
            // from ExecuteNonQuery.
            string sql = Localization.LicenseManager2.DecryptStringAt(14448) + module.ToString();
            System.Data.Common.DbCommand command = new SQLiteCommand(taldeLin.App.Connection);
            command.CommandText = sql;
            return command.ExecuteNonQuery();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool ReadNext()
        {
            int ordinal = 0;
            // Needs the reader from OpenByPage. The column indices match those in Save, and a
            // false return leaves the fields holding the previous row.
            if (reader.Read())
            {
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(14538));
                moduleId = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(954));
                pageId = reader.GetInt32(ordinal);
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(1104));
                pictureFileName = reader.GetString(ordinal);
                ordinal = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(14586));
                pictureOrder = reader.GetInt32(ordinal);
                return true;
            }
            return false;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Save()
        {
            // Fills a DataSet from the select at this index and sets one row from the fields.
            // Update then pushes the change through the adapter.
            string sql = Localization.LicenseManager2.DecryptStringAt(14614);
            SQLiteCommand selectCommand = new SQLiteCommand(taldeLin.App.Connection);
            selectCommand.CommandText = sql;
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(selectCommand);
            adapter.InsertCommand = new SQLiteCommand(Localization.LicenseManager2.DecryptStringAt(14680), taldeLin.App.Connection);
            // The fourth argument names the DataRow column that supplies the parameter value
            // during Update. ReadNext and the row assignments below use the same column indices.
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(15020), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(14538));
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(4400), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(954));
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(4562), System.Data.DbType.String, 255, Localization.LicenseManager2.DecryptStringAt(1104));
            adapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(15070), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(14586));
            System.Data.DataSet dataSet = new System.Data.DataSet(Localization.LicenseManager2.DecryptStringAt(15100));
            adapter.Fill(dataSet);
            System.Data.DataTable table = dataSet.Tables[0];
            System.Data.DataRow row;
            if (isNew)
            {
                row = table.NewRow();
                table.Rows.Add(row);
            }
            else
            {
                // The branch for a record that is not new takes the first row, so the select must
                // return at least one row.
                row = table.Rows[0];
            }
            row[Localization.LicenseManager2.DecryptStringAt(14538)] = moduleId;
            row[Localization.LicenseManager2.DecryptStringAt(954)] = pageId;
            row[Localization.LicenseManager2.DecryptStringAt(1104)] = pictureFileName;
            row[Localization.LicenseManager2.DecryptStringAt(14586)] = pictureOrder;
            // Writes the added row with InsertCommand. Failures come back as exceptions, so the
            // true result tells nothing about the outcome.
            adapter.Update(dataSet);
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CloseReader()
        {
            // Needs a reader from an earlier query method and throws if the field is null, as it
            // is after Dispose. A reader that is already closed is skipped.
            if (!reader.IsClosed)
            {
                reader.Close();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PictureRecord()
        {
            // The file name starts as an empty string rather than null.
            pictureFileName = "";
        }
    }
}
