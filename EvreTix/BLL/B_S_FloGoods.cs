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
        public bool DeleteByGroupID(int groupId)
        {
            return SqlHelper.Exec("delete from ZL_S_FloGoods where GroupID=@p0", groupId) > 0;
        }
        /// <summary>
        /// ids: 以逗号分隔的ID
        /// </summary>
        public bool DeleteByIds(string ids)
        {
            if (string.IsNullOrEmpty(ids))
            {
                return false;
            }
            object[] values = Array.ConvertAll(ids.Split(','), id => (object)DataConverter.CLng(id));
            return SqlHelper.Exec("delete from ZL_S_FloGoods where ID in (" + SqlHelper.Marks(values.Length) + ")", values) > 0;
        }
    }
}
