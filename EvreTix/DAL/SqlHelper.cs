/*
 * SQLite access for the whole data layer. Query, Exec and Scalar each open a connection from the
 * EvreTix connection string, bind arguments by position as @p0, @p1 and so on, and close the
 * connection. Insert and Update build column lists from a model's public properties by reflection.
 * Fill maps the first result row back onto a new model by matching column names to property names.
 */
using System;
using System.Configuration;
using System.Data;
using System.Reflection;
using System.Web;
using Mono.Data.Sqlite;

namespace EvreTix.DAL
{
    /// <summary>
    /// SQLite 数据访问: 参数按顺序写作 @p0, @p1 ...
    /// </summary>
    public static class SqlHelper
    {
        public static SqliteConnection Open()
        {
            string conn = ConfigurationManager.ConnectionStrings["EvreTix"].ConnectionString;
            // A "~/" in the configured string is replaced with the application's physical root, so
            // the database file can be given relative to the site.
            SqliteConnection con = new SqliteConnection(conn.Replace("~/", HttpRuntime.AppDomainAppPath));
            con.Open();
            return con;
        }
        private static SqliteCommand Command(SqliteConnection con, string sql, object[] args)
        {
            SqliteCommand cmd = new SqliteCommand(sql, con);
            for (int i = 0; i < args.Length; i++)
            {
                // A null argument becomes DBNull, so it is stored as SQL NULL.
                cmd.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            }
            return cmd;
        }
        public static DataTable Query(string sql, params object[] args)
        {
            using (SqliteConnection con = Open())
            {
                DataTable dt = new DataTable("Table");
                new SqliteDataAdapter(Command(con, sql, args)).Fill(dt);
                return dt;
            }
        }
        public static int Exec(string sql, params object[] args)
        {
            using (SqliteConnection con = Open())
            {
                return Command(con, sql, args).ExecuteNonQuery();
            }
        }
        public static object Scalar(string sql, params object[] args)
        {
            using (SqliteConnection con = Open())
            {
                return Command(con, sql, args).ExecuteScalar();
            }
        }
        /// <summary>
        /// 插入模型: 除主键外每个属性一列, 返回新ID
        /// </summary>
        public static int Insert(string table, object model, string key)
        {
            PropertyInfo[] props = Array.FindAll(model.GetType().GetProperties(), p => p.Name != key);
            string[] names = Array.ConvertAll(props, p => p.Name);
            object[] values = Array.ConvertAll(props, p => p.GetValue(model, null));
            // Column names and values come from the same props array, so they stay aligned. For
            // example, M_ChangeTalk without its key ID gives four columns bound to @p0 through
            // @p3.
            return Convert.ToInt32(Scalar("insert into " + table + " (" + string.Join(",", names) + ") values (" + Marks(names.Length) + ");select last_insert_rowid();", values));
        }
        /// <summary>
        /// "@p0,@p1,..." 共 count 个参数
        /// </summary>
        public static string Marks(int count)
        {
            // A count of 0 gives an empty string.
            string[] marks = new string[count];
            for (int i = 0; i < count; i++)
            {
                marks[i] = "@p" + i;
            }
            return string.Join(",", marks);
        }
        /// <summary>
        /// 按主键更新模型的每个属性
        /// </summary>
        public static bool Update(string table, object model, string key)
        {
            PropertyInfo[] props = model.GetType().GetProperties();
            // Each placeholder index is the property's position in props, so sets and values line
            // up. The key property is also assigned to itself in the set list.
            string[] sets = Array.ConvertAll(props, p => p.Name + "=@p" + Array.IndexOf(props, p));
            object[] values = Array.ConvertAll(props, p => p.GetValue(model, null));
            // The where clause reuses the key property's own placeholder: key ID at position 0
            // gives "where ID=@p0".
            return Exec("update " + table + " set " + string.Join(",", sets) + " where " + key + "=@p" + Array.FindIndex(props, p => p.Name == key), values) > 0;
        }
        /// <summary>
        /// 第一行填入新模型; 没有行时返回空模型
        /// </summary>
        public static T Fill<T>(DataTable dt) where T : new()
        {
            T model = new T();
            if (dt.Rows.Count == 0)
            {
                return model;
            }
            foreach (PropertyInfo p in typeof(T).GetProperties())
            {
                // Properties with no matching column keep their defaults. A DBNull sets string
                // properties to empty and leaves other types at their default.
                object v = dt.Columns.Contains(p.Name) ? dt.Rows[0][p.Name] : null;
                if (v is DBNull && p.PropertyType == typeof(string))
                {
                    p.SetValue(model, "", null);
                }
                else if (v != null && !(v is DBNull))
                {
                    // ChangeType converts the stored value to the property type, such as a SQLite
                    // Int64 to int. A value it cannot convert throws.
                    p.SetValue(model, Convert.ChangeType(v, p.PropertyType), null);
                }
            }
            return model;
        }
    }
}
