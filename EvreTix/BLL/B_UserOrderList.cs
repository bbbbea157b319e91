/*
 * Creates, finds, updates and deletes orders in ZL_Orderinfo. FondOrder relies on Fill returning
 * an empty model and treats id 0 as not found.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 订单 ZL_Orderinfo
    /// </summary>
    public class B_UserOrderList
    {
        public bool Add(M_UserOrderList model)
        {
            return SqlHelper.Insert("ZL_Orderinfo", model, "id") > 0;
        }
        public DataTable GetOrderbyOrderNo(string orderNo)
        {
            return SqlHelper.Query("select * from ZL_Orderinfo where OrderNo=@p0", orderNo);
        }
        public bool FondOrder(int id)
        {
            return GetOrderListByid(id).id > 0;
        }
        public M_UserOrderList GetOrderListByid(int id)
        {
            return SqlHelper.Fill<M_UserOrderList>(SqlHelper.Query("select * from ZL_Orderinfo where id=@p0", id));
        }
        /// <summary>
        /// setClause 为调用者给出的 SQL 片段, 如 "Suspended=1"
        /// </summary>
        public bool UpOrderinfo(string setClause, int id)
        {
            // The caller's fragment is inserted as plain text before the where clause. The only
            // bound value is the order id as @p0, so any parameter the fragment names refers to
            // that id.
            return SqlHelper.Exec("update ZL_Orderinfo set " + setClause + " where id=@p0", id) > 0;
        }
        public bool DeleteByID(int id)
        {
            return SqlHelper.Exec("delete from ZL_Orderinfo where id=@p0", id) > 0;
        }
    }
}
