/*
 * Builds and binds the SQL for a filtered lookup over the CFERecibidos table. Cursors 0 and 1
 * return rows, and cursor 2 counts the same matches. getDynamicStatement assembles each query from
 * filter values. It always applies the EmpresaId, TipoCFE, Serie and Nro conditions, and adds the
 * RUC emitter, currency and net total conditions only when those values are non-zero or non-blank.
 * The SQL comes back with a seven-slot flag array whose slots 4 to 6 mark omitted conditions, and
 * setParameters reads skip flags in that same order so it binds only the placeholders present.
 * getResults copies each fetched row into caller-supplied one-element arrays.
 */
namespace GeneXus.Programs {
	using System;
	using System.Data;
	using GeneXus.Application;
	using GeneXus.Data;
	using GeneXus.Data.NTier;
	using GeneXus.Data.NTier.ADO;
	using GeneXus.Utils;
	/// <summary>
	/// Cursor index 0, 1 or 2 selects the same query slot in every method below, so the order of
	/// def, the switch cases and the conditional_ methods must stay aligned.
	/// </summary>
	public class gx02p0__default : DataStoreHelperBase, IDataStoreHelper
	{
		/// <summary>
		/// Shared by all instances and filled once by cursorDefinitions; its index order is the
		/// cursor number every other method switches on.
		/// </summary>
		private static CursorDef[] def;
		public ICursor[] getCursors( )
		{
			// Must run before def is indexed, because def stays null until the first call.
			cursorDefinitions();
			return new Cursor[] {
				new ForEachCursor(def[0])
				,new ForEachCursor(def[1])
				,new ForEachCursor(def[2])
			};
		}

		private void cursorDefinitions( )
		{
			// The null check makes this a one-time build; later calls reuse the static array.
			if ( def == null )
			{
				// Each list names the placeholders in the order they appear in the SQL, with type,
				// size and scale; the three lists are identical because the three queries share
				// one WHERE clause.
				Object[] prmH007I2;
				prmH007I2 = new Object[] {
				new Object[]{"@AV6cEmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[]{"@AV7cTipoCFE",SqlDbType.SmallInt,4,0} ,
				new Object[]{"@lV8cSerie",SqlDbType.VarChar,2,0} ,
				new Object[]{"@AV9cNro",SqlDbType.Decimal,18,0} ,
				new Object[]{"@AV10cCFERecRUCEmisor",SqlDbType.Decimal,12,0} ,
				new Object[]{"@lV11cCFERecMoneda",SqlDbType.VarChar,3,0} ,
				new Object[]{"@AV12cCFERecTotalNeto",SqlDbType.Decimal,18,2}
				};
				Object[] prmH007I3;
				prmH007I3 = new Object[] {
				new Object[]{"@AV6cEmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[]{"@AV7cTipoCFE",SqlDbType.SmallInt,4,0} ,
				new Object[]{"@lV8cSerie",SqlDbType.VarChar,2,0} ,
				new Object[]{"@AV9cNro",SqlDbType.Decimal,18,0} ,
				new Object[]{"@AV10cCFERecRUCEmisor",SqlDbType.Decimal,12,0} ,
				new Object[]{"@lV11cCFERecMoneda",SqlDbType.VarChar,3,0} ,
				new Object[]{"@AV12cCFERecTotalNeto",SqlDbType.Decimal,18,2}
				};
				Object[] prmH007I4;
				prmH007I4 = new Object[] {
				new Object[]{"@AV6cEmpresaId",SqlDbType.Decimal,18,0} ,
				new Object[]{"@AV7cTipoCFE",SqlDbType.SmallInt,4,0} ,
				new Object[]{"@lV8cSerie",SqlDbType.VarChar,2,0} ,
				new Object[]{"@AV9cNro",SqlDbType.Decimal,18,0} ,
				new Object[]{"@AV10cCFERecRUCEmisor",SqlDbType.Decimal,12,0} ,
				new Object[]{"@lV11cCFERecMoneda",SqlDbType.VarChar,3,0} ,
				new Object[]{"@AV12cCFERecTotalNeto",SqlDbType.Decimal,18,2}
				};
				// These definitions carry no SQL text of their own; the statements are built in
				// the conditional_ methods reached through getDynamicStatement.
				def= new CursorDef[] {
					new CursorDef("H007I2", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH007I2,11, 0 ,false,false )
					,new CursorDef("H007I3", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH007I3,11, 0 ,false,false )
					,new CursorDef("H007I4", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,prmH007I4,1, 0 ,false,false )
				};
			}
		}

		/// <summary>
		/// Each buf slot must be a one-element array of exactly the cast type, or the cast throws
		/// InvalidCastException. Column indexes are 1-based and follow the SELECT list order.
		/// </summary>
		public void getResults( int cursor ,
                             IFieldGetter rslt ,
                             Object[] buf )
		{
			switch ( cursor )
			{
				// Columns 1 to 9 are MontoTotal, TotalIva, TotalNeto, Moneda, RUCEmisor, Nro,
				// Serie, TipoCFE and EmpresaId, so buf[4] receives the emitter RUC and buf[8] the
				// company id.
				case 0 :
					((decimal[]) buf[0])[0] = rslt.getDecimal(1);
					((decimal[]) buf[1])[0] = rslt.getDecimal(2);
					((decimal[]) buf[2])[0] = rslt.getDecimal(3);
					((string[]) buf[3])[0] = rslt.getVarchar(4);
					((long[]) buf[4])[0] = rslt.getLong(5);
					((long[]) buf[5])[0] = rslt.getLong(6);
					((string[]) buf[6])[0] = rslt.getVarchar(7);
					((short[]) buf[7])[0] = rslt.getShort(8);
					((long[]) buf[8])[0] = rslt.getLong(9);
					return;
				// Same layout as cursor 0, since both queries select the same columns.
				case 1 :
					((decimal[]) buf[0])[0] = rslt.getDecimal(1);
					((decimal[]) buf[1])[0] = rslt.getDecimal(2);
					((decimal[]) buf[2])[0] = rslt.getDecimal(3);
					((string[]) buf[3])[0] = rslt.getVarchar(4);
					((long[]) buf[4])[0] = rslt.getLong(5);
					((long[]) buf[5])[0] = rslt.getLong(6);
					((string[]) buf[6])[0] = rslt.getVarchar(7);
					((short[]) buf[7])[0] = rslt.getShort(8);
					((long[]) buf[8])[0] = rslt.getLong(9);
					return;
				// The count query returns a single column, read as an int.
				case 2 :
					((int[]) buf[0])[0] = rslt.getInt(1);
					return;
			}
		}

		/// <summary>
		/// parms[0..6] are skip flags and parms[7..13] the matching values, in placeholder order:
		/// EmpresaId, TipoCFE, Serie, Nro, RUC emitter, currency, net total.
		/// </summary>
		public void setParameters( int cursor ,
                                IFieldSetter stmt ,
                                Object[] parms )
		{
			switch ( cursor )
			{
				case 0 :
					// sIdx is the next 1-based parameter position and advances only for bound
					// values, so positions stay consecutive when filters are dropped. For example,
					// RUC 0, blank currency and net total 5 set flags 4 and 5, so net total binds
					// at position 5 rather than 7.
					short sIdx = 0;
					// A zero flag means the placeholder is in the SQL. The conditional_ methods
					// never set flags 0 to 3, so with their flags the first four values are always
					// bound.
					if ( (short)parms[0] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[7]);
					}
					if ( (short)parms[1] == 0 )
					{
						stmt.SetParameter(++sIdx, (short)parms[8]);
					}
					if ( (short)parms[2] == 0 )
					{
						stmt.SetParameter(++sIdx, (string)parms[9]);
					}
					if ( (short)parms[3] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[10]);
					}
					if ( (short)parms[4] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[11]);
					}
					if ( (short)parms[5] == 0 )
					{
						stmt.SetParameter(++sIdx, (string)parms[12]);
					}
					if ( (short)parms[6] == 0 )
					{
						stmt.SetParameter(++sIdx, (decimal)parms[13]);
					}
					return;
				case 1 :
					// sIdx is declared in case 0 but scoped to the whole switch block, so each
					// later case resets it to 0.
					sIdx = 0;
					if ( (short)parms[0] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[7]);
					}
					if ( (short)parms[1] == 0 )
					{
						stmt.SetParameter(++sIdx, (short)parms[8]);
					}
					if ( (short)parms[2] == 0 )
					{
						stmt.SetParameter(++sIdx, (string)parms[9]);
					}
					if ( (short)parms[3] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[10]);
					}
					if ( (short)parms[4] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[11]);
					}
					if ( (short)parms[5] == 0 )
					{
						stmt.SetParameter(++sIdx, (string)parms[12]);
					}
					if ( (short)parms[6] == 0 )
					{
						stmt.SetParameter(++sIdx, (decimal)parms[13]);
					}
					return;
				case 2 :
					sIdx = 0;
					if ( (short)parms[0] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[7]);
					}
					if ( (short)parms[1] == 0 )
					{
						stmt.SetParameter(++sIdx, (short)parms[8]);
					}
					if ( (short)parms[2] == 0 )
					{
						stmt.SetParameter(++sIdx, (string)parms[9]);
					}
					if ( (short)parms[3] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[10]);
					}
					if ( (short)parms[4] == 0 )
					{
						stmt.SetParameter(++sIdx, (long)parms[11]);
					}
					if ( (short)parms[5] == 0 )
					{
						stmt.SetParameter(++sIdx, (string)parms[12]);
					}
					if ( (short)parms[6] == 0 )
					{
						stmt.SetParameter(++sIdx, (decimal)parms[13]);
					}
					return;
			}
		}

		/// <summary>
		/// Builds the row query for cursor 0 and its skip flags. Only the RUC emitter, currency and
		/// net total arguments change the text.
		/// </summary>
		protected Object[] conditional_H007I2(IGxContext context, long AV10cCFERecRUCEmisor ,
                                             String AV11cCFERecMoneda ,
                                             decimal AV12cCFERecTotalNeto ,
                                             long A479CFERecRUCEmisor ,
                                             String A480CFERecMoneda ,
                                             decimal A481CFERecTotalNeto ,
                                             String A477Serie ,
                                             String AV8cSerie ,
                                             long A478Nro ,
                                             long AV9cNro ,
                                             long AV6cEmpresaId ,
                                             short AV7cTipoCFE )
		{
			String sWhereString = "";
			String scmdbuf;
			// Slot i flags placeholder i. Slots 0 to 3 stay 0 because those conditions are always
			// present.
			short[] GXv_int1 = new short[7];
			scmdbuf = "SELECT [CFERecMontoTotal], [CFERecTotalIva], [CFERecTotalNeto], [CFERecMoneda], [CFERecRUCEmisor], [Nro], [Serie], [TipoCFE], [EmpresaId] FROM [CFERecibidos] WITH (NOLOCK)";
			// The four leading conditions are fixed, so their parameters are always bound. Serie
			// uses LIKE, so the pattern value passed for it controls matching.
			scmdbuf = scmdbuf + " WHERE ([EmpresaId] >= @AV6cEmpresaId and [TipoCFE] >= @AV7cTipoCFE)";
			scmdbuf = scmdbuf + " and ([Serie] like @lV8cSerie)";
			scmdbuf = scmdbuf + " and ([Nro] >= @AV9cNro)";
			// A RUC of 0 means no emitter filter, so the clause is dropped and slot 4 is marked
			// for setParameters to skip.
			if ( ! (0==AV10cCFERecRUCEmisor) )
			{
				sWhereString = sWhereString + " and ([CFERecRUCEmisor] >= @AV10cCFERecRUCEmisor)";
			}
			else
			{
				GXv_int1[4] = 1;
			}
			// RTrim makes an all-space currency count as empty, so a value like "   " drops the
			// currency filter and marks slot 5.
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11cCFERecMoneda)) )
			{
				sWhereString = sWhereString + " and ([CFERecMoneda] like @lV11cCFERecMoneda)";
			}
			else
			{
				GXv_int1[5] = 1;
			}
			// A net total of exactly 0 drops this lower bound and marks slot 6.
			if ( ! (0==AV12cCFERecTotalNeto) )
			{
				sWhereString = sWhereString + " and ([CFERecTotalNeto] >= @AV12cCFERecTotalNeto)";
			}
			else
			{
				GXv_int1[6] = 1;
			}
			// Optional clauses follow the fixed ones in the same order setParameters binds them.
			scmdbuf = scmdbuf + sWhereString;
			// Rows come back sorted by the four fixed filter columns.
			scmdbuf = scmdbuf + " ORDER BY [EmpresaId], [TipoCFE], [Serie], [Nro]";
			return new Object[] { scmdbuf, GXv_int1 };
		}

		/// <summary>
		/// Produces the same SQL and flags as conditional_H007I2, here for cursor 1.
		/// </summary>
		protected Object[] conditional_H007I3(IGxContext context, long AV10cCFERecRUCEmisor ,
                                             String AV11cCFERecMoneda ,
                                             decimal AV12cCFERecTotalNeto ,
                                             long A479CFERecRUCEmisor ,
                                             String A480CFERecMoneda ,
                                             decimal A481CFERecTotalNeto ,
                                             String A477Serie ,
                                             String AV8cSerie ,
                                             long A478Nro ,
                                             long AV9cNro ,
                                             long AV6cEmpresaId ,
                                             short AV7cTipoCFE )
		{
			String sWhereString = "";
			String scmdbuf;
			short[] GXv_int3 = new short[7];
			scmdbuf = "SELECT [CFERecMontoTotal], [CFERecTotalIva], [CFERecTotalNeto], [CFERecMoneda], [CFERecRUCEmisor], [Nro], [Serie], [TipoCFE], [EmpresaId] FROM [CFERecibidos] WITH (NOLOCK)";
			scmdbuf = scmdbuf + " WHERE ([EmpresaId] >= @AV6cEmpresaId and [TipoCFE] >= @AV7cTipoCFE)";
			scmdbuf = scmdbuf + " and ([Serie] like @lV8cSerie)";
			scmdbuf = scmdbuf + " and ([Nro] >= @AV9cNro)";
			if ( ! (0==AV10cCFERecRUCEmisor) )
			{
				sWhereString = sWhereString + " and ([CFERecRUCEmisor] >= @AV10cCFERecRUCEmisor)";
			}
			else
			{
				GXv_int3[4] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11cCFERecMoneda)) )
			{
				sWhereString = sWhereString + " and ([CFERecMoneda] like @lV11cCFERecMoneda)";
			}
			else
			{
				GXv_int3[5] = 1;
			}
			if ( ! (0==AV12cCFERecTotalNeto) )
			{
				sWhereString = sWhereString + " and ([CFERecTotalNeto] >= @AV12cCFERecTotalNeto)";
			}
			else
			{
				GXv_int3[6] = 1;
			}
			scmdbuf = scmdbuf + sWhereString;
			scmdbuf = scmdbuf + " ORDER BY [EmpresaId], [TipoCFE], [Serie], [Nro]";
			return new Object[] { scmdbuf, GXv_int3 };
		}

		/// <summary>
		/// Builds the count for cursor 2 with the same WHERE clause and flags as the row queries.
		/// For the same inputs, the count therefore matches the rows cursors 0 and 1 return.
		/// </summary>
		protected Object[] conditional_H007I4(IGxContext context, long AV10cCFERecRUCEmisor ,
                                             String AV11cCFERecMoneda ,
                                             decimal AV12cCFERecTotalNeto ,
                                             long A479CFERecRUCEmisor ,
                                             String A480CFERecMoneda ,
                                             decimal A481CFERecTotalNeto ,
                                             String A477Serie ,
                                             String AV8cSerie ,
                                             long A478Nro ,
                                             long AV9cNro ,
                                             long AV6cEmpresaId ,
                                             short AV7cTipoCFE )
		{
			String sWhereString = "";
			String scmdbuf;
			short[] GXv_int5 = new short[7];
			// COUNT(*) without GROUP BY returns one row even when nothing matches, so getResults
			// case 2 always has a value to read.
			scmdbuf = "SELECT COUNT(*) FROM [CFERecibidos] WITH (NOLOCK)";
			scmdbuf = scmdbuf + " WHERE ([EmpresaId] >= @AV6cEmpresaId and [TipoCFE] >= @AV7cTipoCFE)";
			scmdbuf = scmdbuf + " and ([Serie] like @lV8cSerie)";
			scmdbuf = scmdbuf + " and ([Nro] >= @AV9cNro)";
			if ( ! (0==AV10cCFERecRUCEmisor) )
			{
				sWhereString = sWhereString + " and ([CFERecRUCEmisor] >= @AV10cCFERecRUCEmisor)";
			}
			else
			{
				GXv_int5[4] = 1;
			}
			if ( ! String.IsNullOrEmpty(StringUtil.RTrim( AV11cCFERecMoneda)) )
			{
				sWhereString = sWhereString + " and ([CFERecMoneda] like @lV11cCFERecMoneda)";
			}
			else
			{
				GXv_int5[5] = 1;
			}
			if ( ! (0==AV12cCFERecTotalNeto) )
			{
				sWhereString = sWhereString + " and ([CFERecTotalNeto] >= @AV12cCFERecTotalNeto)";
			}
			else
			{
				GXv_int5[6] = 1;
			}
			// No ORDER BY is added, since a single count row needs none.
			scmdbuf = scmdbuf + sWhereString;
			return new Object[] { scmdbuf, GXv_int5 };
		}

		/// <summary>
		/// Passes dynConstraints by position: slot 0 is the RUC emitter, 1 the currency, 2 the net
		/// total, and 10 and 11 EmpresaId and TipoCFE. Each slot must hold the cast type, or a cast
		/// exception is thrown.
		/// </summary>
		public override  Object [] getDynamicStatement(int cursor, IGxContext context, Object [] dynConstraints)
		{
			switch ( cursor )
			{
					case 0 :
						return conditional_H007I2(context ,(long)dynConstraints[0] , (String)dynConstraints[1] , (decimal)dynConstraints[2] , (long)dynConstraints[3] , (String)dynConstraints[4] , (decimal)dynConstraints[5] , (String)dynConstraints[6] , (String)dynConstraints[7] , (long)dynConstraints[8] , (long)dynConstraints[9] , (long)dynConstraints[10] , (short)dynConstraints[11] );
					case 1 :
						return conditional_H007I3(context ,(long)dynConstraints[0] , (String)dynConstraints[1] , (decimal)dynConstraints[2] , (long)dynConstraints[3] , (String)dynConstraints[4] , (decimal)dynConstraints[5] , (String)dynConstraints[6] , (String)dynConstraints[7] , (long)dynConstraints[8] , (long)dynConstraints[9] , (long)dynConstraints[10] , (short)dynConstraints[11] );
					case 2 :
						return conditional_H007I4(context ,(long)dynConstraints[0] , (String)dynConstraints[1] , (decimal)dynConstraints[2] , (long)dynConstraints[3] , (String)dynConstraints[4] , (decimal)dynConstraints[5] , (String)dynConstraints[6] , (String)dynConstraints[7] , (long)dynConstraints[8] , (long)dynConstraints[9] , (long)dynConstraints[10] , (short)dynConstraints[11] );
			}
			// Any other cursor index falls through to the base implementation.
			return base.getDynamicStatement(cursor, context, dynConstraints);
		}

		public gx02p0__default() : base()
		{
		}
	}

}
