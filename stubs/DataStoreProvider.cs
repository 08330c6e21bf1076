// Stand-in for the runtime library's data layer (namespace GeneXus.Data.NTier.ADO): one small
// data-store provider that runs a helper's cursors over an ADO.NET connection. The helper's SQL is
// SQL Server's and SQLite stands in for it here: SQLite cannot parse the table hint WITH (NOLOCK),
// so the provider drops that hint from the statement text just before running it.
using System;
using System.Data.Common;
using GeneXus.Data.NTier;

namespace GeneXus.Data.NTier.ADO
{
	public class DataStoreProvider
	{
		private readonly DbConnection connection;
		private readonly IDataStoreHelper helper;
		private readonly ICursor[] cursors;
		private readonly DbDataReader[] readers;

		public DataStoreProvider(DbConnection connection, IDataStoreHelper helper)
		{
			this.connection = connection;
			this.helper = helper;
			cursors = helper.getCursors();
			readers = new DbDataReader[cursors.Length];
		}

		// dynConstraints are the 12 values in the order of the helper's conditional_* parameters;
		// values are the 7 parameter values in the order of the cursor's parameter list.
		public void execute(int cursor, Object[] dynConstraints, Object[] values)
		{
			// This stand-in has no context; the helper only passes it on.
			Object[] statement = helper.getDynamicStatement(cursor, null, dynConstraints);
			short[] skip = (short[])statement[1];
			DbCommand command = connection.CreateCommand();
			command.CommandText = ((string)statement[0]).Replace(" WITH (NOLOCK)", "");
			Object[] parms = new Object[skip.Length + values.Length];
			for (int i = 0; i < skip.Length; i++)
			{
				parms[i] = skip[i];
				if (skip[i] == 0)
				{
					DbParameter parameter = command.CreateParameter();
					parameter.ParameterName = (string)((Object[])cursors[cursor].Definition.Parameters[i])[0];
					command.Parameters.Add(parameter);
				}
			}
			values.CopyTo(parms, skip.Length);
			helper.setParameters(cursor, new FieldSetter(command), parms);
			readers[cursor]?.Dispose();
			readers[cursor] = command.ExecuteReader();
		}

		// Fills buf with the next row of the cursor, or returns false when no row is left.
		public bool readNext(int cursor, Object[] buf)
		{
			DbDataReader reader = readers[cursor];
			if (!reader.Read())
			{
				reader.Dispose();
				readers[cursor] = null;
				return false;
			}
			helper.getResults(cursor, new FieldGetter(reader), buf);
			return true;
		}

		private class FieldSetter : IFieldSetter
		{
			private readonly DbCommand command;

			public FieldSetter(DbCommand command)
			{
				this.command = command;
			}

			public void SetParameter(int parameter, Object value)
			{
				command.Parameters[parameter - 1].Value = value;
			}
		}

		private class FieldGetter : IFieldGetter
		{
			private readonly DbDataReader reader;

			public FieldGetter(DbDataReader reader)
			{
				this.reader = reader;
			}

			public decimal getDecimal(int column) => reader.GetDecimal(column - 1);
			public string getVarchar(int column) => reader.GetString(column - 1);
			public long getLong(int column) => reader.GetInt64(column - 1);
			public short getShort(int column) => reader.GetInt16(column - 1);
			public int getInt(int column) => reader.GetInt32(column - 1);
		}
	}
}
