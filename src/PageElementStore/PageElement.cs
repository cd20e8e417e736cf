/*
 * Moves element records between the SQLite database on App.Connection and four fields: page ID,
 * element type, element ID and z-order. A caller runs LoadElements with an id, then calls ReadNext
 * repeatedly; each call that finds a row overwrites the four fields. The caller finishes with
 * CloseReader or Dispose. Save writes the current field values back through a data adapter, either
 * as a new row or onto the first fetched row, depending on the isNew flag. DeleteElements runs a
 * separate command and returns the affected row count.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Runtime.CompilerServices;
using taldeLin;

namespace PageElementStore
{
    // The class taldeLin.App, which the global namespace App would hide here.
    using App = taldeLin.App;

	/// <summary>
	/// エレメント
	/// </summary>
	internal class PageElement : IDisposable
	{
		/// <summary>
		/// Set by SetIsNew; Save reads it to add a new row instead of editing the first fetched
		/// one.
		/// </summary>
		private bool isNew;
		private int pageId;
		private ElementTypes elementType;
		private int elementId;
		private int elementZOrder;
		/// <summary>
		/// Set by LoadElements and read by ReadNext; it is null before LoadElements runs and again
		/// after Dispose, so ReadNext and CloseReader throw in those states.
		/// </summary>
		private SQLiteDataReader reader;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public PageElement()
		{
			Startup.Startup2.Initialize();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Dispose()
		{
			if (null != reader)
			{
				reader.Dispose();
				reader = null;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool GetIsNew()
		{
			return isNew;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIsNew(bool e)
		{
			isNew = e;
		}
		/// <summary>
		/// 親ページID
		/// </summary>
		public int PageID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return pageId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				pageId = value;
			}
		}
		/// <summary>
		/// エレメントタイプ
		/// </summary>
		public ElementTypes ElementType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return elementType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				elementType = value;
			}
		}
		/// <summary>
		/// エレメントID
		/// </summary>
		public int ElementID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return elementId;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				elementId = value;
			}
		}
		/// <summary>
		/// 並び順
		/// </summary>
		public int ElementZOrder
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return elementZOrder;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				elementZOrder = value;
			}
		}
		/// <summary>
		/// データの読み込み
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void LoadElements(int id)
		{
			string o = "";
			// The command text is the string at index 7738 with the id appended in decimal, e.g.
			// id 42 appends "42"; the resulting reader stays open in the field for ReadNext.
			o = Localization.LicenseManager2.DecryptStringAt(7738) + id.ToString();
			SQLiteCommand theCommand = new SQLiteCommand(App.Connection);
			theCommand.CommandText = o;
			reader = theCommand.ExecuteReader();
		}
		/// <summary>
		/// データの削除
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public int DeleteElements(int id)
		{
			string o = Localization.LicenseManager2.DecryptStringAt(7830) + id.ToString();
			SQLiteCommand theCommand = new SQLiteCommand(App.Connection);
			theCommand.CommandText = o;
			// Returns the number of rows the command affected, which can be zero.
			return theCommand.ExecuteNonQuery();
		}
		/// <summary>
		/// 次データを読む
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool ReadNext()
		{
			if (reader.Read())
			{
				// Ordinals are looked up by name on every row; Save names the columns with the
				// same four indices (954, 7918, 7944, 7966), so both methods must stay in step.
				int o = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(954));
				pageId = reader.GetInt32(o);
				o = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(7918));
				// The stored integer is cast to ElementTypes without a range check, so a value
				// outside the enum still loads.
				elementType = (ElementTypes)reader.GetInt32(o);
				o = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(7944));
				elementId = reader.GetInt32(o);
				o = reader.GetOrdinal(Localization.LicenseManager2.DecryptStringAt(7966));
				elementZOrder = reader.GetInt32(o);
				return true;
			}
			// At the end of the results the fields keep the last row's values.
			return false;
		}
		/// <summary>
		/// データを保存
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool Save()
		{
			string text = Localization.LicenseManager2.DecryptStringAt(7996);
			SQLiteCommand sQLiteCommand = new SQLiteCommand(App.Connection);
			sQLiteCommand.CommandText = text;
			SQLiteDataAdapter sQLiteDataAdapter = new SQLiteDataAdapter(sQLiteCommand);
			sQLiteDataAdapter.InsertCommand = new SQLiteCommand(Localization.LicenseManager2.DecryptStringAt(8060), App.Connection);
			// The fourth argument is the source column, so each parameter takes its value from
			// that column of the added row when Update runs.
			sQLiteDataAdapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(4400), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(954));
			sQLiteDataAdapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(8334), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(7918));
			sQLiteDataAdapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(8362), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(7944));
			sQLiteDataAdapter.InsertCommand.Parameters.Add(Localization.LicenseManager2.DecryptStringAt(8386), System.Data.DbType.Int32, 4, Localization.LicenseManager2.DecryptStringAt(7966));
			DataSet dataSet = new DataSet(Localization.LicenseManager2.DecryptStringAt(8418));
			sQLiteDataAdapter.Fill(dataSet);
			DataTable dataTable = dataSet.Tables[0];
			DataRow dataRow;
			if (isNew)
			{
				dataRow = dataTable.NewRow();
				dataTable.Rows.Add(dataRow);
			}
			else
			{
				// The editing path uses the first row returned by Fill; an empty result makes this
				// index throw.
				dataRow = dataTable.Rows[0];
			}
			dataRow[Localization.LicenseManager2.DecryptStringAt(954)] = pageId;
			dataRow[Localization.LicenseManager2.DecryptStringAt(7918)] = (int)elementType;
			dataRow[Localization.LicenseManager2.DecryptStringAt(7944)] = elementId;
			dataRow[Localization.LicenseManager2.DecryptStringAt(7966)] = elementZOrder;
			// Update sends the row added above through InsertCommand; the method returns true
			// whenever no exception escapes.
			sQLiteDataAdapter.Update(dataSet);
			return true;
		}
		/// <summary>
		/// データを閉じる
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void CloseReader()
		{
			// Closes only an open reader, so repeated calls are harmless; the reader object stays
			// in the field until Dispose.
			if (!reader.IsClosed)
			{
				reader.Close();
			}
		}
	}
}
