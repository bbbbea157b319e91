/*
 * Reads, clears and adds ZL_BindFlolar rows linking a product (Shopid) to shop floral rows.
 * DeleteBySid deletes all bindings of one product and returns false when there were none.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 商品(Shopid)与店铺花材(BindSid)的绑定及数量
    /// </summary>
    public class B_BindFlolar
    {
        public DataTable Select(int productId)
        {
            return SqlHelper.Query("select * from ZL_BindFlolar where Shopid=@p0", productId);
        }
        public bool DeleteBySid(int productId)
        {
            return SqlHelper.Exec("delete from ZL_BindFlolar where Shopid=@p0", productId) > 0;
        }
        public int GetInsert(M_BindFlolar model)
        {
            return SqlHelper.Insert("ZL_BindFlolar", model, "ID");
        }
    }
}
