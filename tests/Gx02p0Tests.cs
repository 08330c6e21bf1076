/*
 * Runs gx02p0__default's cursors through DataStoreProvider against an in-memory SQLite table that
 * is built from CFERecibidos.sql and filled with five rows. Each test builds its filters with
 * SelectionList.Filters, then checks the rows that list cursor 0 or 1 returns and the number that
 * count cursor 2 returns.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GeneXus.Data.NTier.ADO;
using GeneXus.Programs;
using Microsoft.Data.Sqlite;
using Xunit;

public class Gx02p0Tests : IDisposable
{
	// company, type, series, number, issuer, currency, net total, VAT, total; not in key order.
	private static readonly Object[][] Rows = {
		new Object[] { 2L, (short)101, "A", 12L, 219999990018L, "UYU", -300.00m, -66.00m, -366.00m },
		new Object[] { 1L, (short)111, "B", 20L, 219999990018L, "UYU", 1000.00m, 220.00m, 1220.00m },
		new Object[] { 1L, (short)101, "A", 11L, 211111110010L, "USD", 50.50m, 11.11m, 61.61m },
		new Object[] { 1L, (short)101, "A", 10L, 211111110010L, "UYU", 100.00m, 22.00m, 122.00m },
		new Object[] { 0L, (short)101, "A", 30L, 211111110010L, "UYU", 900.00m, 198.00m, 1098.00m },
	};

	/// <summary>
	/// The in-memory database lasts only while this connection is open, so Dispose discards it and
	/// each test instance starts from the same five rows.
	/// </summary>
	private readonly SqliteConnection connection = new SqliteConnection("Data Source=:memory:");
	private readonly DataStoreProvider provider;

	public Gx02p0Tests()
	{
		connection.Open();
		SqliteCommand command = connection.CreateCommand();
		command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "CFERecibidos.sql"));
		command.ExecuteNonQuery();
		command.CommandText = "INSERT INTO [CFERecibidos] ([EmpresaId], [TipoCFE], [Serie], [Nro], [CFERecRUCEmisor], [CFERecMoneda], [CFERecTotalNeto], [CFERecTotalIva], [CFERecMontoTotal]) VALUES ($1, $2, $3, $4, $5, $6, $7, $8, $9)";
		foreach (Object[] row in Rows)
		{
			// The same command and parameter names serve every row, so the previous row's
			// parameters must be cleared before new ones are added.
			command.Parameters.Clear();
			for (int i = 0; i < row.Length; i++)
				command.Parameters.AddWithValue("$" + (i + 1), row[i]);
			command.ExecuteNonQuery();
		}
		provider = new DataStoreProvider(connection, new gx02p0__default());
	}

	public void Dispose() => connection.Dispose();

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void ListsReceiptsFromTheStartingKeyInKeyOrder(int cursor)
	{
		// With start key company 1, type 101, number 11, Rows[4] (company 0) and Rows[3] (number
		// 10) fall before it. The rest follow in key order: 11, then 20 (type 111), then company
		// 2.
		Assert.Equal(new[] { Rows[2], Rows[1], Rows[0] }, Receipts(cursor, SelectionList.Filters(1, 101, "", 11, 0, "", 0m)));
	}

	[Fact]
	public void CountsTheReceiptsTheListSelects()
	{
		Assert.Equal(3, SelectionList.Count(provider, SelectionList.Filters(1, 101, "", 11, 0, "", 0m)));
	}

	[Theory]
	[InlineData(0L, "", 0, new long[] { 10, 11, 20, 12 })]
	[InlineData(219999990018L, "", 0, new long[] { 20, 12 })]
	[InlineData(0L, "   ", 0, new long[] { 10, 11, 20, 12 })]
	[InlineData(0L, "", 50, new long[] { 10, 11, 20 })]
	[InlineData(0L, "UYU", 50, new long[] { 10, 20 })]
	[InlineData(219999990018L, "", 500, new long[] { 20 })]
	public void OptionalFiltersTurnOffAtZeroOrBlankAndKeepTheirPlaceholders(long issuer, string currency, int netTotal, long[] numbers)
	{
		// Company 1 with type, series and number left at zero or blank excludes only the company 0
		// row. Net 50 drops the -300.00 row but keeps 50.50.
		Object[][] filters = SelectionList.Filters(1, 0, "", 0, issuer, currency, netTotal);
		Assert.Equal(numbers, Receipts(0, filters).Select(row => (long)row[3]));
		Assert.Equal(numbers.Length, SelectionList.Count(provider, filters));
	}

	/// <summary>
	/// ToList reads every row right away, so the cursor runs to its end before the assertion
	/// compares.
	/// </summary>
	private IEnumerable<Object[]> Receipts(int cursor, Object[][] filters) => SelectionList.Receipts(provider, cursor, filters).ToList();
}
