/*
 * Manages the products each side puts into an exchange, with PState marking the side. SelectAll
 * left-joins ZL_UserProduct for name and price, so a product row that no longer exists still
 * lists, with a null name and price.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 交换中的商品 ZL_ChangeProduct (PState 0 发起方, 1 对方)
    /// </summary>
    public class B_ChangeProduct
    {
        public int Add(M_ChangeProduct model)
        {
            return SqlHelper.Insert("ZL_ChangeProduct", model, "P_ID");
        }
        /// <summary>
        /// type 4: 发起方的商品; type 5: 对方的商品
        /// </summary>
        public DataTable SelectAll(int exChangeId, int type)
        {
            // Any type other than 5 maps to PState 0, so type 4 and type 1 both return the
            // initiator's items. Ordering by P_ID keeps insertion order.
            return SqlHelper.Query("select c.P_ID,c.prodID,p.Proname as prodName,p.LinPrice as Price,c.num as Num from ZL_ChangeProduct c left join ZL_UserProduct p on p.ID=c.prodID where c.ExChangeID=@p0 and c.PState=@p1 order by c.P_ID", exChangeId, type == 5 ? 1 : 0);
        }
        public bool UpProductNum(M_ChangeProduct model)
        {
            return SqlHelper.Exec("update ZL_ChangeProduct set num=@p1 where P_ID=@p0", model.P_ID, model.num) > 0;
        }
        public bool DelProduct(int pId)
        {
            return SqlHelper.Exec("delete from ZL_ChangeProduct where P_ID=@p0", pId) > 0;
        }
    }
}
