/*
 * Reads a model's field definitions, returned as the only table of a new DataSet. It also runs a
 * select built from a caller-given table name and condition text.
 */
using System.Data;
using EvreTix.DAL;

namespace EvreTix.BLL
{
    public class B_ModelField
    {
        public DataSet GetModelFieldList(int modelId)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(SqlHelper.Query("select * from ZL_ModelField where ModelID=@p0 order by FieldID", modelId));
            return ds;
        }
        /// <summary>
        /// select * from 表名 条件: 表名与条件由调用者给出
        /// </summary>
        public DataTable SelectTableName(string table, string where)
        {
            return SqlHelper.Query("select * from " + table + " " + where);
        }
    }
}
