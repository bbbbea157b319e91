/*
 * Lists, loads and deletes floral goods in ZL_S_FloGoods. Every delete is also limited to the
 * owning UserID.
 */
using System;
using System.Data;
using EvreTix.Common;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 鲜花商品 ZL_S_FloGoods
    /// </summary>
    public class B_S_FloGoods
    {
        public DataTable GetSelects(int uid)
        {
            return SqlHelper.Query("select * from ZL_S_FloGoods where UserID=@p0 order by ID", uid);
        }
        public M_S_FloGoods GetSelect(int id)
        {
            return SqlHelper.Fill<M_S_FloGoods>(SqlHelper.Query("select * from ZL_S_FloGoods where ID=@p0", id));
        }
        public bool DeleteByGroupID(int groupId, int uid)
        {
            return SqlHelper.Exec("delete from ZL_S_FloGoods where GroupID=@p0 and UserID=@p1", groupId, uid) > 0;
        }
        /// <summary>
        /// ids: 以逗号分隔的ID, 只删 uid 的商品
        /// </summary>
        public bool DeleteByIds(string ids, int uid)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            // Appending uid puts it last in one parameter array. For example, ids "3,7" with uid 9
            // give values [3,7,9], so the IN list is @p0,@p1 and the owner test uses @p2. Empty or
            // unparsable entries become 0.
            object[] values = Array.ConvertAll((ids + "," + uid).Split(','), id => (object)DataConverter.CLng(id));
            return SqlHelper.Exec("delete from ZL_S_FloGoods where ID in (" + SqlHelper.Marks(values.Length - 1) + ") and UserID=@p" + (values.Length - 1), values) > 0;
        }
    }
}
