// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. The reader gives values the CLR types SQL CE gives them.

using System;
using System.Collections;
using System.Data;
using System.Data.Common;
using System.Globalization;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Reads the rows of a SqlCeCommand. Each column gets one CLR type:
    /// - from its declared type: int and integer Int32, smallint Int16, tinyint Byte, bigint
    ///   Int64, bit Boolean, float and real Double, money and decimal Decimal, datetime DateTime,
    ///   nvarchar and other text String;
    /// - for max(col) and min(col), from the declared type of col;
    /// - for other expressions, from the first row: an integer is Int32 (Int64 when too big),
    ///   a real Double, text String.
    /// The first row is read ahead to do this.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        /// <summary>
        /// Runs the query as soon as it is built and reads the first row ahead, so that each column
        /// has one CLR type before any caller reads. GetValue then converts each SQLite value to
        /// that type. Unlike SQL CE, which types every column from the query's schema, a column
        /// here with no declared type and no hinted type takes its type from its value in the first
        /// row. It is String when there are no rows or that value is null.
        /// </summary>
        private static readonly string[] DateFormats =
        {
            SqlCeParameter.DateFormat, "yyyy-MM-dd HH:mm:ss.FFFFFFF", "yyyy-MM-dd HH:mm:ss",
            "yyyy-MM-dd HH:mm", "yyyy-MM-dd", "yyyy-MM-ddTHH:mm:ss.FFFFFFF"
        };

        private readonly SqliteCommand command;
        private readonly SqliteDataReader inner;
        private readonly SqlCeConnection connection;
        private readonly bool closeConnection;
        private readonly string[] names;
        private readonly Type[] fieldTypes;
        private readonly bool hasRows;
        private bool firstRowPending;
        private bool closed;

        internal SqlCeDataReader(SqliteCommand command, SqlCeConnection connection, string[] hintedTypes, bool closeConnection)
        {
            this.command = command;
            this.connection = connection;
            this.closeConnection = closeConnection;
            inner = command.ExecuteReader();
            hasRows = inner.Read();
            firstRowPending = hasRows;

            int count = inner.FieldCount;
            names = new string[count];
            fieldTypes = new Type[count];
            for (int i = 0; i < count; i++)
            {
                names[i] = inner.GetName(i);
                string declared = inner.GetDataTypeName(i);
                if (string.IsNullOrEmpty(declared) && i < hintedTypes.Length)
                {
                    declared = hintedTypes[i];
                }
                fieldTypes[i] = TypeOfDeclared(declared) ?? TypeOfFirstValue(i);
            }
            connection.AddReader(this);
        }

        public override object this[int ordinal]
        {
            get { return GetValue(ordinal); }
        }

        public override object this[string name]
        {
            get { return GetValue(GetOrdinal(name)); }
        }

        public override int Depth
        {
            get { return 0; }
        }

        public override int FieldCount
        {
            get { return fieldTypes.Length; }
        }

        public override bool HasRows
        {
            get { return hasRows; }
        }

        public override bool IsClosed
        {
            get { return closed; }
        }

        public override int RecordsAffected
        {
            get { return inner.RecordsAffected; }
        }

        public override bool Read()
        {
            if (closed)
            {
                throw new InvalidOperationException("The reader is closed.");
            }
            if (firstRowPending)
            {
                firstRowPending = false;
                return true;
            }
            try
            {
                return inner.Read();
            }
            catch (SqliteException ex)
            {
                throw new SqlCeException(ex.Message, ex);
            }
        }

        /// <summary>SQL CE runs one statement per command, so there is never a next result.</summary>
        public override bool NextResult()
        {
            return false;
        }

        public override void Close()
        {
            if (closed)
            {
                return;
            }
            closed = true;
            inner.Close();
            command.Dispose();
            connection.RemoveReader(this);
            if (closeConnection)
            {
                connection.Close();
            }
        }

        public override object GetValue(int ordinal)
        {
            object value = inner.GetValue(ordinal);
            Type type = fieldTypes[ordinal];
            if (value == null || value == DBNull.Value)
            {
                return DBNull.Value;
            }
            if (value.GetType() == type)
            {
                return value;
            }
            if (type == typeof(DateTime) && value is string)
            {
                return DateTime.ParseExact((string)value, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None);
            }
            if (type == typeof(int) && value is long && ((long)value < int.MinValue || (long)value > int.MaxValue))
            {
                return value;
            }
            if (type == typeof(byte[]) || value is byte[])
            {
                return value;
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        public override int GetValues(object[] values)
        {
            int count = Math.Min(values.Length, FieldCount);
            for (int i = 0; i < count; i++)
            {
                values[i] = GetValue(i);
            }
            return count;
        }

        public override bool IsDBNull(int ordinal)
        {
            return inner.IsDBNull(ordinal);
        }

        public override string GetName(int ordinal)
        {
            return names[ordinal];
        }

        /// <summary>
        /// Returns the ordinal of the column called name, matched exactly first and then
        /// without regard to case.
        /// </summary>
        public override int GetOrdinal(string name)
        {
            for (int i = 0; i < names.Length; i++)
            {
                if (names[i] == name)
                {
                    return i;
                }
            }
            for (int i = 0; i < names.Length; i++)
            {
                if (string.Equals(names[i], name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            throw new IndexOutOfRangeException(name);
        }

        public override Type GetFieldType(int ordinal)
        {
            return fieldTypes[ordinal];
        }

        public override string GetDataTypeName(int ordinal)
        {
            string declared = inner.GetDataTypeName(ordinal);
            return string.IsNullOrEmpty(declared) ? fieldTypes[ordinal].Name : declared;
        }

        public override bool GetBoolean(int ordinal)
        {
            return (bool)GetValue(ordinal);
        }

        public override byte GetByte(int ordinal)
        {
            return (byte)GetValue(ordinal);
        }

        public override char GetChar(int ordinal)
        {
            return ((string)GetValue(ordinal))[0];
        }

        public override DateTime GetDateTime(int ordinal)
        {
            return (DateTime)GetValue(ordinal);
        }

        public override decimal GetDecimal(int ordinal)
        {
            return (decimal)GetValue(ordinal);
        }

        public override double GetDouble(int ordinal)
        {
            return (double)GetValue(ordinal);
        }

        public override float GetFloat(int ordinal)
        {
            return (float)(double)GetValue(ordinal);
        }

        public override Guid GetGuid(int ordinal)
        {
            return new Guid((string)GetValue(ordinal));
        }

        public override short GetInt16(int ordinal)
        {
            return (short)GetValue(ordinal);
        }

        public override int GetInt32(int ordinal)
        {
            return (int)GetValue(ordinal);
        }

        public override long GetInt64(int ordinal)
        {
            return (long)GetValue(ordinal);
        }

        public override string GetString(int ordinal)
        {
            return (string)GetValue(ordinal);
        }

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] data = (byte[])GetValue(ordinal);
            if (buffer == null)
            {
                return data.Length;
            }
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            Array.Copy(data, dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
        {
            string data = (string)GetValue(ordinal);
            if (buffer == null)
            {
                return data.Length;
            }
            int count = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
            data.CopyTo((int)dataOffset, buffer, bufferOffset, count);
            return count;
        }

        public override IEnumerator GetEnumerator()
        {
            return new DbEnumerator(this);
        }

        /// <summary>
        /// Describes the columns in the form DataTable.Load and data adapters read.
        /// </summary>
        public override DataTable GetSchemaTable()
        {
            DataTable table = new DataTable("SchemaTable");
            table.Columns.Add(SchemaTableColumn.ColumnName, typeof(string));
            table.Columns.Add(SchemaTableColumn.ColumnOrdinal, typeof(int));
            table.Columns.Add(SchemaTableColumn.ColumnSize, typeof(int));
            table.Columns.Add(SchemaTableColumn.DataType, typeof(Type));
            table.Columns.Add(SchemaTableColumn.AllowDBNull, typeof(bool));
            table.Columns.Add(SchemaTableColumn.IsKey, typeof(bool));
            table.Columns.Add(SchemaTableColumn.IsUnique, typeof(bool));
            table.Columns.Add(SchemaTableOptionalColumn.IsReadOnly, typeof(bool));
            table.Columns.Add(SchemaTableOptionalColumn.IsAutoIncrement, typeof(bool));
            for (int i = 0; i < FieldCount; i++)
            {
                DataRow row = table.NewRow();
                row[SchemaTableColumn.ColumnName] = names[i];
                row[SchemaTableColumn.ColumnOrdinal] = i;
                // Every column is reported with size -1, nullable, not a key, not unique, writable
                // and not auto-increment. SQL CE fills these fields from the table's actual
                // definition instead.
                row[SchemaTableColumn.ColumnSize] = -1;
                row[SchemaTableColumn.DataType] = fieldTypes[i];
                row[SchemaTableColumn.AllowDBNull] = true;
                row[SchemaTableColumn.IsKey] = false;
                row[SchemaTableColumn.IsUnique] = false;
                row[SchemaTableOptionalColumn.IsReadOnly] = false;
                row[SchemaTableOptionalColumn.IsAutoIncrement] = false;
                table.Rows.Add(row);
            }
            return table;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns the CLR type for a declared column type, or null when there is none.
        /// </summary>
        private static Type TypeOfDeclared(string declared)
        {
            if (string.IsNullOrEmpty(declared))
            {
                return null;
            }
            string name = declared.ToLowerInvariant();
            int bracket = name.IndexOf('(');
            if (bracket >= 0)
            {
                name = name.Substring(0, bracket);
            }
            switch (name.Trim())
            {
                case "int":
                case "integer":
                    return typeof(int);
                case "smallint":
                    return typeof(short);
                case "tinyint":
                    return typeof(byte);
                case "bigint":
                    return typeof(long);
                case "bit":
                    return typeof(bool);
                case "float":
                // A real column comes back as Double here, while SQL CE returns Single for real.
                // GetFloat therefore unboxes a Double and then narrows it.
                case "real":
                case "double":
                    return typeof(double);
                case "money":
                case "smallmoney":
                case "decimal":
                case "numeric":
                    return typeof(decimal);
                case "datetime":
                case "smalldatetime":
                case "date":
                    return typeof(DateTime);
                case "image":
                case "varbinary":
                case "binary":
                case "blob":
                    return typeof(byte[]);
                // A uniqueidentifier column also falls here and reads as String, unlike SQL CE,
                // which returns Guid. This is why GetGuid parses the text.
                default:
                    return typeof(string);
            }
        }

        /// <summary>
        /// Returns the CLR type of an expression column from its value in the first row.
        /// </summary>
        private Type TypeOfFirstValue(int ordinal)
        {
            if (!hasRows || inner.IsDBNull(ordinal))
            {
                return typeof(string);
            }
            object value = inner.GetValue(ordinal);
            if (value is long)
            {
                long number = (long)value;
                return number < int.MinValue || number > int.MaxValue ? typeof(long) : typeof(int);
            }
            return value.GetType();
        }
    }
}
