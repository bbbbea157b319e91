/*
 * Lists the ID, name and price of every product a member owns, in ID order.
 */
using System.Data;
using EvreTix.DAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 交换用: 会员自己的商品
    /// </summary>
    public class B_UserProduct_T
    {
        public DataTable GetUserProductAll(int uid)
        {
            return SqlHelper.Query("select ID,Proname,LinPrice from ZL_UserProduct where UserID=@p0 order by ID", uid);
        }
    }
}
