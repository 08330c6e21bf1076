using System;
using System.Collections.Generic;
using GeneXus.Data.NTier.ADO;
using GeneXus.Utils;

// The selection-list host's part: the filters a user types, turned into what gx02p0__default reads.
public static class SelectionList
{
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
