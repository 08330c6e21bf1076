// Stand-in for the runtime library that src/gx02p0__default.cs is written against. No registry
// serves that library, so this file holds only the members the helper calls, written from its
// callers. The ADO.NET provider that runs the helper is in DataStoreProvider.cs beside it.
using System;

namespace GeneXus.Application
{
	// The helper only passes the context on.
	public interface IGxContext
	{
	}
}

namespace GeneXus.Data
{
	[Flags]
	public enum GxErrorMask
	{
		GX_NOMASK = 1,
		GX_MASKLOOPLOCK = 2
	}
}

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		public static string RTrim(string value)
		{
			return value?.TrimEnd(' ');
		}
	}
}

namespace GeneXus.Data.NTier
{
	using GeneXus.Application;
	using GeneXus.Data;

	public interface IFieldGetter
	{
		decimal getDecimal(int column);
		string getVarchar(int column);
		long getLong(int column);
		short getShort(int column);
		int getInt(int column);
	}

	public interface IFieldSetter
	{
		// parameter is the 1-based place among the parameters actually bound.
		void SetParameter(int parameter, Object value);
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors();
		void getResults(int cursor, IFieldGetter rslt, Object[] buf);
		void setParameters(int cursor, IFieldSetter stmt, Object[] parms);
		Object[] getDynamicStatement(int cursor, IGxContext context, Object[] dynConstraints);
	}

	public class DataStoreHelperBase
	{
		public virtual Object[] getDynamicStatement(int cursor, IGxContext context, Object[] dynConstraints)
		{
			throw new NotSupportedException("cursor " + cursor + " has no dynamic statement");
		}
	}

	// Only the parameter list is read by this stand-in; the other arguments are taken as written.
	public class CursorDef
	{
		public CursorDef(string name, string statement, bool option1, GxErrorMask errorMask, bool option2,
			IDataStoreHelper helper, Object[] parameters, int blockSize, int option3, bool option4, bool option5)
		{
			Parameters = parameters;
		}

		// Each entry is {name, SqlDbType, size, scale}.
		public Object[] Parameters { get; }
	}

	public interface ICursor
	{
		CursorDef Definition { get; }
	}

	public class Cursor : ICursor
	{
		public Cursor(CursorDef definition)
		{
			Definition = definition;
		}

		public CursorDef Definition { get; }
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor(CursorDef definition) : base(definition)
		{
		}
	}
}
