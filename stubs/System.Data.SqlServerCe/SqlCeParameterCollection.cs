// Stand-in for SQL Server Compact (System.Data.SqlServerCe): this assembly hands the work to
// SQLite through Mono.Data.Sqlite. This is the parameter list of a SqlCeCommand.

using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// The parameters of a command. Names are matched without regard to case, and with or
    /// without the leading '@'. When two parameters share a name, the first one is used.
    /// </summary>
    public sealed class SqlCeParameterCollection : DbParameterCollection
    {
        private readonly List<SqlCeParameter> items = new List<SqlCeParameter>();

        internal SqlCeParameterCollection()
        {
        }

        public new SqlCeParameter this[int index]
        {
            get { return items[index]; }
            set { items[index] = value; }
        }

        public new SqlCeParameter this[string parameterName]
        {
            get { return items[IndexOrThrow(parameterName)]; }
            set { items[IndexOrThrow(parameterName)] = value; }
        }

        public SqlCeParameter Add(SqlCeParameter parameter)
        {
            items.Add(parameter);
            return parameter;
        }

        public SqlCeParameter Add(string parameterName, SqlDbType sqlDbType)
        {
            return Add(new SqlCeParameter(parameterName, sqlDbType));
        }

        public SqlCeParameter Add(string parameterName, SqlDbType sqlDbType, int size)
        {
            return Add(new SqlCeParameter(parameterName, sqlDbType, size));
        }

        public SqlCeParameter AddWithValue(string parameterName, object value)
        {
            return Add(new SqlCeParameter(parameterName, value));
        }

        public override int Add(object value)
        {
            items.Add((SqlCeParameter)value);
            return items.Count - 1;
        }

        public override void AddRange(Array values)
        {
            foreach (object value in values)
            {
                Add(value);
            }
        }

        public override void Clear()
        {
            items.Clear();
        }

        public override bool Contains(object value)
        {
            return items.Contains(value as SqlCeParameter);
        }

        public override bool Contains(string value)
        {
            return IndexOf(value) >= 0;
        }

        public override void CopyTo(Array array, int index)
        {
            ((ICollection)items).CopyTo(array, index);
        }

        public override int Count
        {
            get { return items.Count; }
        }

        public override IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }

        public override int IndexOf(object value)
        {
            return items.IndexOf(value as SqlCeParameter);
        }

        public override int IndexOf(string parameterName)
        {
            string name = Bare(parameterName);
            for (int i = 0; i < items.Count; i++)
            {
                if (string.Equals(Bare(items[i].ParameterName), name, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }
            return -1;
        }

        public override void Insert(int index, object value)
        {
            items.Insert(index, (SqlCeParameter)value);
        }

        public override bool IsFixedSize
        {
            get { return false; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        public override bool IsSynchronized
        {
            get { return false; }
        }

        public override void Remove(object value)
        {
            items.Remove((SqlCeParameter)value);
        }

        public override void RemoveAt(int index)
        {
            items.RemoveAt(index);
        }

        public override void RemoveAt(string parameterName)
        {
            items.RemoveAt(IndexOrThrow(parameterName));
        }

        public override object SyncRoot
        {
            get { return ((ICollection)items).SyncRoot; }
        }

        protected override DbParameter GetParameter(int index)
        {
            return items[index];
        }

        protected override DbParameter GetParameter(string parameterName)
        {
            return this[parameterName];
        }

        protected override void SetParameter(int index, DbParameter value)
        {
            items[index] = (SqlCeParameter)value;
        }

        protected override void SetParameter(string parameterName, DbParameter value)
        {
            this[parameterName] = (SqlCeParameter)value;
        }

        /// <summary>The parameter named name, or null.</summary>
        internal SqlCeParameter Find(string name)
        {
            int index = IndexOf(name);
            return index < 0 ? null : items[index];
        }

        private int IndexOrThrow(string parameterName)
        {
            int index = IndexOf(parameterName);
            if (index < 0)
            {
                throw new IndexOutOfRangeException("An SqlCeParameter with ParameterName '" + parameterName + "' is not contained by this SqlCeParameterCollection.");
            }
            return index;
        }

        private static string Bare(string name)
        {
            return (name ?? "").TrimStart('@');
        }
    }
}
