/*
 * Inserts cart rows into ZL_Cart, returning the new id, and lists every row sharing one Cartid
 * string.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 购物车 ZL_Cart
    /// </summary>
    public class B_UserCart
    {
        public int Add(M_UserCart model)
        {
            return SqlHelper.Insert("ZL_Cart", model, "id");
        }
        public DataTable FondCartno(string cartId)
        {
            return SqlHelper.Query("select * from ZL_Cart where Cartid=@p0", cartId);
        }
    }
}
