/*
 * Opens the local SQLite database on the first use of DB and rebuilds one table per tab-separated
 * data file before DB returns, so every query sees the freshly loaded rows. It then hands out
 * TableQuery objects that all run on that one open connection. A query collects a condition and a
 * limit, builds a select statement from the row type's name, and copies each column onto a new T.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Microsoft.Data.Sqlite;
using UnityEngine;

namespace BDFramework.Sql
{
    /// <summary>
    /// The local SQLite database (local.db under GameConfig.dataDir). At first use every
    /// Resources/Data/*.tsv is loaded afresh into the table named by its file: header = column names,
    /// "id" an integer, the rest text.
    /// </summary>
    public class SqliteHelper
    {
        private static SqliteHelper db;

        public static SqliteHelper DB
        {
            get
            {
                // Created on first access, and every later call returns the same helper with its
                // already open connection.
                if (db == null) db = new SqliteHelper();
                return db;
            }
        }

        private readonly SqliteConnection connection;

        private SqliteHelper()
        {
            string dir = Game.GameCore.GameConfig.dataDir;
            // The directory is created first so that opening the connection can create local.db
            // inside it.
            Directory.CreateDirectory(dir);
            connection = new SqliteConnection("Data Source=" + Path.Combine(dir, "local.db"));
            connection.Open();
            // Each file name becomes the table name, e.g. Data/ConfigLocalBookWords.tsv fills
            // table ConfigLocalBookWords, which is the class name FromAll queries.
            foreach (var file in Directory.GetFiles(Path.Combine(StandIn.ResourcesRoot, "Data"), "*.tsv"))
            {
                loadTable(Path.GetFileNameWithoutExtension(file), File.ReadAllLines(file));
            }
        }

        private void loadTable(string table, string[] lines)
        {
            // The first line is the header; a file with no lines has no lines[0], and indexing it
            // throws.
            string[] cols = lines[0].Split('\t');
            var defs = new List<string>();
            var args = new List<string>();
            for (int i = 0; i < cols.Length; i++)
            {
                // E.g. the header "id, word, explain" (tab-separated) gives "id INTEGER PRIMARY
                // KEY, word TEXT, explain TEXT".
                defs.Add(cols[i] + (cols[i] == "id" ? " INTEGER PRIMARY KEY" : " TEXT"));
                args.Add("$p" + i);
            }
            // One transaction per file, so the drop, the create and all the inserts commit
            // together.
            using (var tx = connection.BeginTransaction())
            {
                var cmd = connection.CreateCommand();
                // Dropping first means each start replaces the table with the file's current
                // content.
                cmd.CommandText = "DROP TABLE IF EXISTS " + table + "; CREATE TABLE " + table + " (" + string.Join(",", defs) + ")";
                cmd.ExecuteNonQuery();
                cmd.CommandText = "INSERT INTO " + table + " VALUES (" + string.Join(",", args) + ")";
                // The parameters are added once, in column order, and only their values change per
                // row, so one command serves every insert.
                for (int i = 0; i < cols.Length; i++) cmd.Parameters.Add(new SqliteParameter(args[i], ""));
                for (int row = 1; row < lines.Length; row++)
                {
                    string[] vals = lines[row].Split('\t');
                    // A row whose tab count differs from the header, such as a trailing blank line
                    // that splits into one field, is skipped.
                    if (vals.Length != cols.Length) continue;
                    // Every value is bound as text; the INTEGER PRIMARY KEY column makes SQLite
                    // store numeric text such as "12" as an integer.
                    for (int i = 0; i < cols.Length; i++) cmd.Parameters[i].Value = vals[i];
                    cmd.ExecuteNonQuery();
                }
                tx.Commit();
            }
        }

        /// <summary>
        /// A fresh query on the runtime tables.
        /// </summary>
        public TableQuery GetTableRuntime()
        {
            // Each call gets a fresh query, so a condition or limit from an earlier query never
            // carries over.
            return new TableQuery(connection);
        }
    }

    /// <summary>
    /// Builds "select {selection} from {T} where {where} limit {n}"; the where text goes in as given
    /// (it may end in "group by ..."), and rows map onto T's same-named fields or properties,
    /// case-insensitively.
    /// </summary>
    public class TableQuery
    {
        private readonly SqliteConnection connection;
        /// <summary>
        /// "1" is always true, so without Where every row matches.
        /// </summary>
        private string where = "1";
        private string limit = "";

        public TableQuery(SqliteConnection connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// Replaces any earlier condition and returns this for chaining, e.g. Where("id &gt;
        /// 3").Limit(10).
        /// </summary>
        public TableQuery Where(string condition)
        {
            where = condition;
            return this;
        }

        public TableQuery Limit(int count)
        {
            // The leading space lets this be appended directly after the where text.
            limit = " limit " + count;
            return this;
        }

        public List<T> FromAll<T>(string selection) where T : new()
        {
            var list = new List<T>();
            var cmd = connection.CreateCommand();
            // E.g. T = ConfigLocalBookWords, Where("id = 5"), Limit(1), selection "*" gives
            // "select * from ConfigLocalBookWords where id = 5 limit 1".
            cmd.CommandText = "select " + selection + " from " + typeof(T).Name + " where " + where + limit;
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.IgnoreCase;
            using (var reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    // Held as object so that SetValue also changes the boxed row when T is a
                    // struct.
                    object row = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // A NULL column leaves the member at its default, e.g. "" for
                        // ConfigLocalBookWords' texts.
                        if (reader.IsDBNull(i)) continue;
                        // A field wins when both a field and a property match; a column with
                        // neither is skipped.
                        var field = typeof(T).GetField(reader.GetName(i), flags);
                        var prop = typeof(T).GetProperty(reader.GetName(i), flags);
                        // ChangeType turns the reader's value into the member's type, e.g. an
                        // INTEGER id into the long field.
                        if (field != null) field.SetValue(row, Convert.ChangeType(reader.GetValue(i), field.FieldType));
                        else if (prop != null) prop.SetValue(row, Convert.ChangeType(reader.GetValue(i), prop.PropertyType));
                    }
                    list.Add((T) row);
                }
            }
            return list;
        }
    }
}
