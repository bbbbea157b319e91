using System.Collections.Generic;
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
            List<object> values = new List<object>();
            List<string> marks = new List<string>();
            foreach (string id in ids.Split(','))
            {
                marks.Add("@p" + values.Count);
                values.Add(DataConverter.CLng(id));
            }
            return SqlHelper.Exec("delete from ZL_S_FloGoods where ID in (" + string.Join(",", marks) + ")", values.ToArray()) > 0;
        }
    }
}
