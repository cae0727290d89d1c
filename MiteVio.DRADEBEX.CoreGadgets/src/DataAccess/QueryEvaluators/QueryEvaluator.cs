/*
 * Base class for SQL query objects. Evaluate binds each @name in CommandText to the public
 * property or field of Parameters with the same name. It runs the command, keeps every
 * row-returning result in ResultSet, and turns the first table's rows into new TUnit objects in
 * Items, matching columns to members by name with case ignored. Inside a transaction each
 * statement gets a savepoint, so a failing one is undone alone; results are stored only when the
 * statement succeeds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using System.Text.RegularExpressions;
using Npgsql;

namespace MiteVio.DRADEBEX.CoreGadgets.DataAccess.QueryEvaluators
{
    public interface IQueryEvaluator
    {
        void Evaluate(NpgsqlConnection connection, NpgsqlTransaction transaction);
    }

    /// <summary>
    /// クエリクラスの共通部分: SQL をパラメータ付きで実行し、結果を ResultSet と
    /// 列名で埋めた Items に格納する。NULL は int/decimal では MinValue、文字列では null。
    /// パラメータの MinValue と null は NULL として渡す。
    /// </summary>
    public abstract class QueryEvaluator<TParameters, TUnit> : IQueryEvaluator, IEnumerable<TUnit>
        where TParameters : class, new()
        where TUnit : class, new()
    {
        private static readonly Regex ParameterPattern = new Regex(@"(?<![@:\w])@(\w+)");

        protected QueryEvaluator()
            : this(null)
        {
        }

        protected QueryEvaluator(TParameters parameters)
        {
            // A null parameters object becomes a fresh TParameters whose int members are 0, so the
            // null default of the Execute helpers binds 0, not NULL.
            this.Parameters = parameters ?? new TParameters();
            this.Items = new TUnit[0];
            this.ResultSet = new DataSet();
        }

        public TParameters Parameters { get; set; }

        public TUnit[] Items { get; private set; }

        public DataSet ResultSet { get; private set; }

        /// <summary>
        /// 登録・更新・削除の件数
        /// </summary>
        public int AffectedRows { get; private set; }

        public TUnit this[int index]
        {
            get { return this.Items[index]; }
        }

        protected abstract string CommandText { get; }

        public void Evaluate(NpgsqlConnection connection, NpgsqlTransaction transaction)
        {
            using (NpgsqlCommand command = new NpgsqlCommand(this.CommandText, connection, transaction))
            {
                foreach (Match match in ParameterPattern.Matches(this.CommandText))
                {
                    string name = match.Groups[1].Value;
                    // A name that appears more than once in the SQL is bound only once; the regex
                    // yields it again and this check skips it.
                    if (!command.Parameters.Contains(name))
                    {
                        // ReadMember throws ArgumentException, before anything runs, when
                        // Parameters has no member of that name.
                        command.Parameters.AddWithValue(name, ToDbValue(ReadMember(this.Parameters, name)));
                    }
                }
                // In a transaction a failed statement is undone alone (as on SQL Server), so a
                // caller may go on after it, e.g. update when an insert finds the key taken.
                if (transaction != null)
                {
                    // The same savepoint name is set for every statement. It is rolled back to on
                    // a server error and released on success.
                    transaction.Save("statement");
                }
                DataSet result = new DataSet();
                try
                {
                    using (NpgsqlDataReader reader = command.ExecuteReader())
                    {
                        do
                        {
                            // Results with no columns, such as the result of a DELETE, add no
                            // table.
                            if (reader.FieldCount > 0)
                            {
                                result.Tables.Add(ReadTable(reader));
                            }
                        }
                        while (reader.NextResult());
                        // This is read once all results are consumed; for the DELETE queries it is
                        // the deleted row count that the Execute helpers return.
                        this.AffectedRows = reader.RecordsAffected;
                    }
                }
                catch (PostgresException)
                {
                    // Only a PostgresException triggers the rollback to the savepoint before it is
                    // rethrown.
                    if (transaction != null)
                    {
                        transaction.Rollback("statement");
                    }
                    throw;
                }
                if (transaction != null)
                {
                    transaction.Release("statement");
                }
                // This is reached only on success, so a failed run leaves the earlier ResultSet
                // and Items in place.
                this.ResultSet = result;
                // Later result sets stay reachable only through ResultSet.
                this.Items = result.Tables.Count > 0 ? ToUnits(result.Tables[0]) : new TUnit[0];
            }
        }

        public IEnumerator<TUnit> GetEnumerator()
        {
            return ((IEnumerable<TUnit>)this.Items).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        private static DataTable ReadTable(NpgsqlDataReader reader)
        {
            DataTable table = new DataTable();
            for (int i = 0; i < reader.FieldCount; i++)
            {
                // Names are upper-cased, and a name already taken gets "1" appended until it is
                // unique: three columns named no become NO, NO1 and NO11.
                string name = reader.GetName(i).ToUpperInvariant();
                while (table.Columns.Contains(name))
                {
                    name += "1";
                }
                table.Columns.Add(name, reader.GetFieldType(i));
            }
            object[] values = new object[reader.FieldCount];
            while (reader.Read())
            {
                reader.GetValues(values);
                table.Rows.Add(values);
            }
            return table;
        }

        /// <summary>
        /// Columns with no writable member of the same name are skipped, so the empty Unit classes
        /// of the DELETE queries receive nothing.
        /// </summary>
        private static TUnit[] ToUnits(DataTable table)
        {
            TUnit[] units = new TUnit[table.Rows.Count];
            for (int r = 0; r < units.Length; r++)
            {
                TUnit unit = new TUnit();
                foreach (DataColumn column in table.Columns)
                {
                    WriteMember(unit, column.ColumnName, table.Rows[r][column]);
                }
                units[r] = unit;
            }
            return units;
        }

        private static object ReadMember(object target, string name)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            PropertyInfo property = target.GetType().GetProperty(name, flags);
            if (property != null)
            {
                return property.GetValue(target, null);
            }
            FieldInfo field = target.GetType().GetField(name, flags);
            if (field != null)
            {
                return field.GetValue(target);
            }
            throw new ArgumentException("パラメータ " + name + " がありません: " + target.GetType().Name);
        }

        private static void WriteMember(object target, string name, object value)
        {
            const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
            PropertyInfo property = target.GetType().GetProperty(name, flags);
            FieldInfo field = property == null ? target.GetType().GetField(name, flags) : null;
            Type type = property != null ? property.PropertyType : field != null ? field.FieldType : null;
            if (type == null || (property != null && !property.CanWrite))
            {
                return;
            }
            object converted = FromDbValue(value, type);
            if (property != null)
            {
                property.SetValue(target, converted, null);
            }
            else
            {
                field.SetValue(target, converted);
            }
        }

        private static object ToDbValue(object value)
        {
            if (value == null
                || (value is int && (int)value == int.MinValue)
                || (value is long && (long)value == long.MinValue)
                || (value is short && (short)value == short.MinValue)
                || (value is decimal && (decimal)value == decimal.MinValue)
                || (value is double && (double)value == double.MinValue)
                || (value is DateTime && (DateTime)value == DateTime.MinValue))
            {
                return DBNull.Value;
            }
            return value;
        }

        private static object FromDbValue(object value, Type type)
        {
            Type underlying = Nullable.GetUnderlyingType(type);
            if (value == null || value is DBNull)
            {
                // Nullable and reference types get null. Other value types get their public static
                // MinValue field if they have one, else their default: a NULL int column gives
                // int.MinValue, and a NULL bool gives false.
                if (underlying != null || !type.IsValueType)
                {
                    return null;
                }
                FieldInfo minValue = type.GetField("MinValue", BindingFlags.Public | BindingFlags.Static);
                return minValue != null ? minValue.GetValue(null) : Activator.CreateInstance(type);
            }
            Type target = underlying ?? type;
            if (target == typeof(string))
            {
                return Convert.ToString(value);
            }
            if (target.IsEnum)
            {
                return Enum.ToObject(target, Convert.ToInt32(value));
            }
            // A non-bool value for a bool member is read as an integer, with nonzero meaning true:
            // smallint 2 becomes true.
            if (target == typeof(bool) && !(value is bool))
            {
                return Convert.ToInt32(value) != 0;
            }
            // Convert.ChangeType throws when the value can't be converted, for example text into
            // an int member.
            return Convert.ChangeType(value, target);
        }
    }
}
