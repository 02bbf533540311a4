/*
 * Reads rows from the runtime SQLite tables through a chained query builder, with one method per
 * query shape: by Id, all rows, field equals a value, raw condition, and prefix or substring LIKE.
 * Each method builds its WHERE text by string concatenation. String values are quoted after their
 * single quotes are doubled, while field names, numbers, conditions and groupby text are inserted
 * as given. ExcelConfig and ModuleManager get single shared instances from the BaseClass<T> lazy
 * singleton.
 */
using System;
using System.Collections.Generic;
using LitJson;

using UnityEngine;

using BDFramework.Sql;
 
namespace Code.Game_hotfix.GameLib
{
    public class ExcelConfig : BaseClass<ExcelConfig>
    {
        public ExcelClass getConfig<ExcelClass>(int id) where ExcelClass:new()
        {
            // Indexing [0] throws ArgumentOutOfRangeException when no row has this Id, so callers
            // get an exception rather than null.
            return SqliteHelper.DB.GetTableRuntime().Where("Id=" + id).FromAll<ExcelClass>("*")[0];
        }
        public ExcelClass getConfig<ExcelClass>(long id) where ExcelClass : new()
        {
            return SqliteHelper.DB.GetTableRuntime().Where("Id=" + id).FromAll<ExcelClass>("*")[0];
        }
        public List<ExcelClass> getAllConfig<ExcelClass>() where ExcelClass:new()
        {
            // "1" is an always-true condition, so every row of the table is returned.
            return SqliteHelper.DB.GetTableRuntime().Where("1").FromAll<ExcelClass>("*");
        }
        public List<ExcelClass> select<ExcelClass>(string field, string val) where ExcelClass : new() {
            return SqliteHelper.DB.GetTableRuntime().Where(field + "='" + escapeSql(val) + "'").FromAll<ExcelClass>("*");
        }
        public List<ExcelClass> fetch<ExcelClass>(string condition, int limit = 10) where ExcelClass : new()
        {
            // condition is inserted as raw SQL and is not escaped. Only the first limit rows (10
            // by default) are returned.
            return SqliteHelper.DB.GetTableRuntime().Where(condition).Limit(limit).FromAll<ExcelClass>("*");
        }
        public ExcelClass selectOne<ExcelClass>(string field, string val) where ExcelClass : new()
        {
            List<ExcelClass> lst = SqliteHelper.DB.GetTableRuntime().Where(field + "='" + escapeSql(val) + "'").FromAll<ExcelClass>("*");
            // When nothing matches, a new default-constructed instance is returned rather than
            // null, so callers cannot tell "missing" from an empty row by null checks.
            if (lst.Count > 0) {
                return lst[0];
            }else
            {
                return new ExcelClass();
            }
        }
        /// <summary>
        /// Prefix match: "ab" becomes "field like 'ab%'". The groupby text is appended after the
        /// condition, and at most count rows are returned.
        /// </summary>
        public List<ExcelClass> like<ExcelClass>(string field,string val, int count = 50,string groupby = "") where ExcelClass : new()
        {
            string sql = field + " like '" + escapeSql(val) + "%'";
                     
            return SqliteHelper.DB.GetTableRuntime().Where(sql + " " + groupby).Limit(count).FromAll<ExcelClass>("*");
        }
        /// <summary>
        /// Substring match ("%val%"); at most count rows are returned.
        /// </summary>
        public List<ExcelClass> likeBetween<ExcelClass>(string field,string val, int count = 50, string groupby = "") where ExcelClass : new()
        {
            string sql = field + " like '%" + escapeSql(val) + "%'";

            return SqliteHelper.DB.GetTableRuntime().Where(sql + " " + groupby).Limit(count).FromAll<ExcelClass>("*");
        }
        public List<ExcelClass> select<ExcelClass>(string field, int val) where ExcelClass : new()
        {
            // The number is inserted unquoted, so the comparison is numeric.
            return SqliteHelper.DB.GetTableRuntime().Where(field + "=" + val).FromAll<ExcelClass>("*");
        }
        private static string escapeSql(string val)
        {
            // Doubling a single quote is how SQL writes one inside a quoted string, so it's
            // becomes it''s. null is returned unchanged.
            return val == null ? val : val.Replace("'", "''");
        }
    }

    public class BaseClass<T> where T : class, new()
    {
        private static readonly object syslock = new object();
        private static T _instance = null;
        /// <summary>
        /// Double-checked locking: the lock is taken only while no instance exists, and the second
        /// check stops two threads that both saw null from each creating one.
        /// </summary>
        public static T getInstance()
        {
            if (_instance == null)
            {
                lock (syslock)
                {
                    if (_instance == null)
                    {
                        _instance = new T();
                    }
                }
            }
            return _instance;
        }
        /// <summary>
        /// The constructor is public, so new T() works; direct new calls make objects separate from
        /// the shared instance.
        /// </summary>
        public BaseClass()
        {

        }
    }
}
