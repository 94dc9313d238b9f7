// Stand-in for SimpleSQL (the SQLite plug-in of the Unity project), written over sqlite-net-pcl:
// SimpleSQLManager is the component that owns the local database file under Application.persistentDataPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace SimpleSQL
{
    public class SimpleSQLManager : MonoBehaviour
    {
        // Database file name under Application.persistentDataPath; the host may set it before first use.
        public string databaseFile = "game.db";

        private SQLite.SQLiteConnection connection;

        // Opens the connection on first use; a new file gets the schema shipped in Resources/Database/schema.sql.
        private SQLite.SQLiteConnection Connection
        {
            get
            {
                if (connection == null)
                {
                    string path = Path.Combine(Application.persistentDataPath, databaseFile);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    bool isNew = !File.Exists(path);
                    connection = new SQLite.SQLiteConnection(path);
                    string schema = Path.Combine(AppContext.BaseDirectory, "Resources", "Database", "schema.sql");
                    if (isNew && File.Exists(schema))
                    {
                        string text = string.Join("\n", File.ReadAllLines(schema).Where(l => !l.TrimStart().StartsWith("--")));
                        foreach (string statement in text.Split(';'))
                            if (statement.Trim().Length > 0)
                                Run(() => connection.Execute(statement));
                    }
                }
                return connection;
            }
        }

        // Creates table T from its public settable properties (string → varchar(140 or MaxLength), int → integer,
        // float → float, byte[] → blob); an existing table gets the columns it lacks.
        public int CreateTable<T>()
        {
            string table = typeof(T).Name;
            var columns = typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                .Select(ColumnDefinition).ToList();
            var existing = Query<TableColumn>("pragma table_info(\"" + table + "\")").Select(c => c.name.ToLowerInvariant()).ToList();
            if (existing.Count == 0)
                return Execute("create table if not exists \"" + table + "\" (" + string.Join(", ", columns.Select(c => c.Value)) + ")");
            foreach (var column in columns.Where(c => !existing.Contains(c.Key.ToLowerInvariant())))
                Execute("alter table \"" + table + "\" add column " + column.Value);
            return 0;
        }

        private static KeyValuePair<string, string> ColumnDefinition(PropertyInfo p)
        {
            Type t = p.PropertyType;
            string type;
            if (t == typeof(string))
            {
                var max = p.GetCustomAttribute<MaxLengthAttribute>();
                type = "varchar(" + (max != null ? max.Value : 140) + ")";
            }
            else if (t == typeof(int) || t == typeof(long) || t == typeof(bool) || t.IsEnum) type = "integer";
            else if (t == typeof(float) || t == typeof(double)) type = "float";
            else if (t == typeof(byte[])) type = "blob";
            else throw new NotSupportedException("Don't know about " + t);
            string def = "\"" + p.Name + "\" " + type;
            if (p.GetCustomAttribute<PrimaryKeyAttribute>() != null) def += " primary key";
            if (p.GetCustomAttribute<AutoIncrementAttribute>() != null) def += " autoincrement";
            return new KeyValuePair<string, string>(p.Name, def);
        }

        private class TableColumn
        {
            public string name { get; set; }
        }

        // Runs the query and maps each row's columns to T's settable properties by name (others ignored).
        public List<T> Query<T>(string sql, params object[] args) where T : new()
        {
            return Run(() => Connection.Query<T>(sql, args ?? new object[0]));
        }

        // Runs a statement; returns the number of rows changed.
        public int Execute(string sql, params object[] args)
        {
            return Run(() => Connection.Execute(sql, args ?? new object[0]));
        }

        public void BeginTransaction()
        {
            Run(() => { Connection.BeginTransaction(); return 0; });
        }

        public void Commit()
        {
            Run(() => { Connection.Commit(); return 0; });
        }

        private static R Run<R>(Func<R> action)
        {
            try
            {
                return action();
            }
            catch (SQLite.SQLiteException e)
            {
                throw new SQLiteException(e.Message, e);
            }
        }

        private void OnDestroy()
        {
            if (connection != null)
            {
                connection.Close();
                connection = null;
            }
        }
    }

    // Thrown for SQL errors (the message is SQLite's).
    public class SQLiteException : Exception
    {
        public SQLiteException(string message, Exception inner) : base(message, inner) { }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class PrimaryKeyAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class AutoIncrementAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Property)]
    public class MaxLengthAttribute : Attribute
    {
        public int Value { get; private set; }
        public MaxLengthAttribute(int length) { Value = length; }
    }
}
