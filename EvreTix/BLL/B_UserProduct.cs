/*
 * Queries and updates products in ZL_UserProduct. A new product takes three inserts: the model's
 * content row, a ZL_CommonModel row, and the product row, linked through the content row's ID
 * stored in ItemID. Each SqlHelper call opens and closes its own connection, so the three inserts
 * run as separate statements.
 */
using System.Collections.Generic;
using System.Data;
using EvreTix.Common;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 商品 ZL_UserProduct
    /// </summary>
    public class B_UserProduct
    {
        /// <summary>
        /// 该店铺花材所绑定的某类商品
        /// </summary>
        public DataTable SelectBindAndUid(int uid, int proClass)
        {
            // Finds products of one class bound through ZL_BindFlolar to any floral row of the
            // shop. A product bound more than once still appears once because the test is an IN
            // subquery.
            return SqlHelper.Query("select * from ZL_UserProduct where ProClass=@p1 and ID in (select b.Shopid from ZL_BindFlolar b join ZL_UserFloral u on u.ID=b.BindSid where u.UserId=@p0)", uid, proClass);
        }
        public bool GetUpdatePrice(int pid, double price, double bookPrice, string userPrice, double festlPrice)
        {
            return SqlHelper.Exec("update ZL_UserProduct set LinPrice=@p1,BookPrice=@p2,UserPrice=@p3,FestlPrice=@p4 where ID=@p0", pid, price, bookPrice, userPrice, festlPrice) > 0;
        }
        /// <summary>
        /// 第一个商品, 新商品沿用它的节点与模型
        /// </summary>
        public M_UserProduct selecone()
        {
            return SqlHelper.Fill<M_UserProduct>(SqlHelper.Query("select * from ZL_UserProduct order by ID limit 1"));
        }
        public M_UserProduct select(int nodeId, int modelId, int itemId)
        {
            return SqlHelper.Fill<M_UserProduct>(SqlHelper.Query("select * from ZL_UserProduct where Nodeid=@p0 and ModelID=@p1 and ItemID=@p2", nodeId, modelId, itemId));
        }
        public M_UserProduct GetproductByid(int id)
        {
            return SqlHelper.Fill<M_UserProduct>(SqlHelper.Query("select * from ZL_UserProduct where ID=@p0", id));
        }
        public bool ProUpStock(int id, int stock)
        {
            return SqlHelper.Exec("update ZL_UserProduct set Stock=@p1 where ID=@p0", id, stock) > 0;
        }
        /// <summary>
        /// 字段(FieldName, FieldValue)写入模型内容表, 再写公共信息与商品, 返回内容ID(ItemID)
        /// </summary>
        public int Add(DataTable fields, M_UserProduct product, M_CommonData common)
        {
            List<string> names = new List<string>();
            List<object> values = new List<object>();
            foreach (DataRow dr in fields.Rows)
            {
                names.Add(dr["FieldName"].ToString());
                values.Add(dr["FieldValue"]);
            }
            // Each field row becomes one column and one placeholder in order: fields Title and
            // Price give "(Title,Price) values (@p0,@p1)". last_insert_rowid() returns the new ID
            // on the same connection.
            int itemId = DataConverter.CLng(SqlHelper.Scalar("insert into " + common.TableName + " (" + string.Join(",", names) + ") values (" + SqlHelper.Marks(names.Count) + ");select last_insert_rowid();", values.ToArray()));
            // ItemID must be set on both models before their inserts, because Insert copies every
            // property except the key.
            common.ItemID = itemId;
            SqlHelper.Insert("ZL_CommonModel", common, "GeneralID");
            product.ItemID = itemId;
            SqlHelper.Insert("ZL_UserProduct", product, "ID");
            return itemId;
        }
    }
}
