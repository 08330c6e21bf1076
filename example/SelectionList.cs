// The start: does the part of the selection-list screen (not in this project) that runs
// gx02p0__default. It lists and counts the received receipts that the typed filters select.
using System;
using System.Collections.Generic;
using System.Globalization;
using GeneXus.Data.NTier.ADO;
using GeneXus.Programs;
using GeneXus.Utils;
using Microsoft.Data.Sqlite;

public static class SelectionList
{
	public static int Main(string[] args)
	{
		if (args.Length != 8)
		{
			Console.Error.WriteLine("usage: dotnet run --project example -- DATABASE COMPANY TYPE SERIES NUMBER ISSUER CURRENCY NET_TOTAL");
			return 2;
		}
		CultureInfo invariant = CultureInfo.InvariantCulture;
		Object[][] filters = Filters(long.Parse(args[1], invariant), short.Parse(args[2], invariant), args[3], long.Parse(args[4], invariant),
			long.Parse(args[5], invariant), args[6], decimal.Parse(args[7], invariant));
		using SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = args[0], Mode = SqliteOpenMode.ReadOnly }.ToString());
		connection.Open();
		DataStoreProvider provider = new DataStoreProvider(connection, new gx02p0__default());
		Console.WriteLine("company\ttype\tseries\tnumber\tissuer\tcurrency\tnet\tVAT\ttotal");
		foreach (Object[] row in Receipts(provider, 0, filters))
			Console.WriteLine(string.Format(invariant, "{0}\t{1}\t{2}\t{3}\t{4}\t{5}\t{6:0.00}\t{7:0.00}\t{8:0.00}", row));
		Console.WriteLine("count: " + Count(provider, filters));
		return 0;
	}

	// The typed filters as gx02p0__default reads them; the attribute values (A477 to A481) are empty.
	// Returns {the 12 dynamic constraints, the 7 parameter values}.
	public static Object[][] Filters(long company, short type, string series, long number, long issuer, string currency, decimal netTotal)
	{
		return new Object[][] {
			new Object[] { issuer, currency, netTotal, 0L, "", 0m, "", series, 0L, number, company, type },
			new Object[] { company, type, Pattern(series, 2), number, issuer, Pattern(currency, 3), netTotal }
		};
	}

	// The typed value right-trimmed and padded with % to its column's size.
	private static string Pattern(string value, int size) => StringUtil.RTrim(value).PadRight(size, '%');

	// Rows as company, type, series, number, issuer, currency, net total, VAT, total.
	public static IEnumerable<Object[]> Receipts(DataStoreProvider provider, int cursor, Object[][] filters)
	{
		decimal[] total = new decimal[1], vat = new decimal[1], net = new decimal[1];
		string[] currency = new string[1], series = new string[1];
		long[] issuer = new long[1], number = new long[1], company = new long[1];
		short[] type = new short[1];
		provider.execute(cursor, filters[0], filters[1]);
		while (provider.readNext(cursor, new Object[] { total, vat, net, currency, issuer, number, series, type, company }))
			yield return new Object[] { company[0], type[0], series[0], number[0], issuer[0], currency[0], net[0], vat[0], total[0] };
	}

	public static int Count(DataStoreProvider provider, Object[][] filters)
	{
		int[] count = new int[1];
		provider.execute(2, filters[0], filters[1]);
		provider.readNext(2, new Object[] { count });
		return count[0];
	}
}
