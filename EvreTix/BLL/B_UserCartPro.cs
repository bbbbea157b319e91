/*
 * Lists the cart product rows in ZL_CartPro attached to one order through Orderlistid.
 */
using System.Data;
using EvreTix.DAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 购物车中的商品 ZL_CartPro
    /// </summary>
    public class B_UserCartPro
    {
        public DataTable GetCartProOrderID(int orderId)
        {
            return SqlHelper.Query("select * from ZL_CartPro where Orderlistid=@p0", orderId);
        }
    }
}
