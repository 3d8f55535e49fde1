// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. A parameter's value is converted here to what SQLite stores.

using System;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// A named input parameter (@name). When a SqlDbType is given, the value is converted to that
    /// type before it is stored, as SQL CE does; otherwise the type follows the value.
    /// </summary>
    public sealed class SqlCeParameter : DbParameter
    {
        /// <summary>The one text form of dates, so stored dates compare and sort correctly.</summary>
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss.fff";

        /// <summary>
        /// Holds a name, an optional SqlDbType and a value. SqliteValue turns the value into one of
        /// the forms SQLite stores, and a SqlDbType that was set takes priority over the value's
        /// own CLR type. Unlike SQL CE, which keeps decimal, money and uniqueidentifier values
        /// exactly, this class stores them as Double or as text.
        /// </summary>
        private string parameterName = "";
        private SqlDbType sqlDbType = SqlDbType.NVarChar;
        private bool typeGiven;
        private object value;

        public SqlCeParameter()
        {
        }

        public SqlCeParameter(string parameterName, SqlDbType sqlDbType)
        {
            ParameterName = parameterName;
            SqlDbType = sqlDbType;
        }

        public SqlCeParameter(string parameterName, SqlDbType sqlDbType, int size)
            : this(parameterName, sqlDbType)
        {
            Size = size;
        }

        public SqlCeParameter(string parameterName, object value)
        {
            ParameterName = parameterName;
            Value = value;
        }

        public override string ParameterName
        {
            get { return parameterName; }
            set { parameterName = value ?? ""; }
        }

        public SqlDbType SqlDbType
        {
            get { return sqlDbType; }
            set
            {
                sqlDbType = value;
                typeGiven = true;
            }
        }

        public override DbType DbType
        {
            get { return ToDbType(sqlDbType); }
            set { SqlDbType = ToSqlDbType(value); }
        }

        public override object Value
        {
            get { return value; }
            set { this.value = value; }
        }

        /// <summary>Kept for the caller; lengths are not enforced.</summary>
        public override int Size { get; set; }

        public override ParameterDirection Direction
        {
            get { return ParameterDirection.Input; }
            set
            {
                if (value != ParameterDirection.Input)
                {
                    throw new NotSupportedException("Only input parameters are supported.");
                }
            }
        }

        public override bool IsNullable { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override void ResetDbType()
        {
            sqlDbType = SqlDbType.NVarChar;
            typeGiven = false;
        }

        public override string ToString()
        {
            return parameterName;
        }

        /// <summary>
        /// Returns the value as SQLite will store it: DBNull, Int64, Double, String or byte[].
        /// Integers and bits become Int64 (a bit is 1 or 0), real and money types Double,
        /// dates text in DateFormat, text types text. A null Value counts as DBNull.
        /// </summary>
        internal object SqliteValue()
        {
            if (value == null || value == DBNull.Value)
            {
                return DBNull.Value;
            }
            CultureInfo invariant = CultureInfo.InvariantCulture;
            if (!typeGiven)
            {
                return FromClrValue(value);
            }
            switch (sqlDbType)
            {
                case SqlDbType.BigInt:
                    return Convert.ToInt64(value, invariant);
                case SqlDbType.Int:
                    return (long)Convert.ToInt32(value, invariant);
                case SqlDbType.SmallInt:
                    return (long)Convert.ToInt16(value, invariant);
                case SqlDbType.TinyInt:
                    return (long)Convert.ToByte(value, invariant);
                case SqlDbType.Bit:
                    return Convert.ToBoolean(value, invariant) ? 1L : 0L;
                case SqlDbType.Float:
                case SqlDbType.Real:
                // Money and decimal are stored as Double, so their exact decimal value is lost.
                // For example, 0.1m is stored as the nearest double. SQL CE stores these types as
                // exact numerics.
                case SqlDbType.Money:
                case SqlDbType.SmallMoney:
                case SqlDbType.Decimal:
                    return Convert.ToDouble(value, invariant);
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime:
                case SqlDbType.Date:
                case SqlDbType.DateTime2:
                    return Convert.ToDateTime(value, invariant).ToString(DateFormat, invariant);
                case SqlDbType.Binary:
                case SqlDbType.VarBinary:
                case SqlDbType.Image:
                case SqlDbType.Timestamp:
                    return (byte[])value;
                case SqlDbType.Variant:
                    return FromClrValue(value);
                // UniqueIdentifier also lands here, so a Guid is stored as its text form rather
                // than as a Guid.
                default:
                    // Text types; a date given as text keeps the one date form.
                    if (value is DateTime)
                    {
                        return ((DateTime)value).ToString(DateFormat, invariant);
                    }
                    return Convert.ToString(value, invariant);
            }
        }

        private static object FromClrValue(object value)
        {
            CultureInfo invariant = CultureInfo.InvariantCulture;
            if (value is bool)
            {
                return (bool)value ? 1L : 0L;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToString(DateFormat, invariant);
            }
            if (value is byte[])
            {
                return value;
            }
            if (value is Enum)
            {
                return Convert.ToInt64(value, invariant);
            }
            switch (Type.GetTypeCode(value.GetType()))
            {
                case TypeCode.Byte:
                case TypeCode.SByte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                    return Convert.ToInt64(value, invariant);
                case TypeCode.Single:
                case TypeCode.Double:
                // With no SqlDbType set, a decimal or UInt64 value is stored as Double, so large
                // or exact values can lose digits. SQL CE would keep such a value as a decimal.
                case TypeCode.Decimal:
                case TypeCode.UInt64:
                    return Convert.ToDouble(value, invariant);
                default:
                    return Convert.ToString(value, invariant);
            }
        }

        private static DbType ToDbType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.Money: return DbType.Currency;
                case SqlDbType.SmallMoney: return DbType.Currency;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.DateTime: return DbType.DateTime;
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.Date: return DbType.Date;
                case SqlDbType.DateTime2: return DbType.DateTime2;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.Binary: return DbType.Binary;
                case SqlDbType.VarBinary: return DbType.Binary;
                case SqlDbType.Image: return DbType.Binary;
                case SqlDbType.Timestamp: return DbType.Binary;
                case SqlDbType.Char: return DbType.AnsiStringFixedLength;
                case SqlDbType.VarChar: return DbType.AnsiString;
                case SqlDbType.Text: return DbType.AnsiString;
                case SqlDbType.NChar: return DbType.StringFixedLength;
                default: return DbType.String;
            }
        }

        private static SqlDbType ToSqlDbType(DbType type)
        {
            switch (type)
            {
                case DbType.Int64: return SqlDbType.BigInt;
                case DbType.Int32: return SqlDbType.Int;
                case DbType.Int16: return SqlDbType.SmallInt;
                case DbType.Byte: return SqlDbType.TinyInt;
                case DbType.Boolean: return SqlDbType.Bit;
                case DbType.Double: return SqlDbType.Float;
                case DbType.Single: return SqlDbType.Real;
                case DbType.Currency: return SqlDbType.Money;
                case DbType.Decimal: return SqlDbType.Decimal;
                case DbType.DateTime: return SqlDbType.DateTime;
                case DbType.Date: return SqlDbType.Date;
                case DbType.DateTime2: return SqlDbType.DateTime2;
                case DbType.Guid: return SqlDbType.UniqueIdentifier;
                case DbType.Binary: return SqlDbType.VarBinary;
                case DbType.AnsiStringFixedLength: return SqlDbType.Char;
                case DbType.AnsiString: return SqlDbType.VarChar;
                case DbType.StringFixedLength: return SqlDbType.NChar;
                default: return SqlDbType.NVarChar;
            }
        }
    }
}
