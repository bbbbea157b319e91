/*
 * Stores and lists the chat messages of an exchange. Add stamps AddTime with server local time
 * before inserting.
 */
using System;
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 交换中的对话 ZL_ChangeTalk
    /// </summary>
    public class B_ChangeTalk
    {
        public bool Add(M_ChangeTalk model)
        {
            model.AddTime = DateTime.Now;
            return SqlHelper.Insert("ZL_ChangeTalk", model, "ID") > 0;
        }
        /// <summary>
        /// type 1: 该交换的全部对话, 先早后晚
        /// </summary>
        public DataTable SelectAll(int exChangeId, int type)
        {
            // The type argument plays no part in the query: each call returns all messages of the
            // exchange, oldest first by ID.
            return SqlHelper.Query("select * from ZL_ChangeTalk where ExChangeID=@p0 order by ID", exChangeId);
        }
    }
}
