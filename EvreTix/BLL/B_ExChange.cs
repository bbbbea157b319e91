/*
 * Creates, loads and updates exchange records in ZL_ExChange. UpCardType turns a numeric action
 * code into a single flag assignment, so each side's consent and lock are set separately. Fill
 * yields an empty M_ExChange (C_ID 0) when no row matches.
 */
using System;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 会员间的商品交换 ZL_ExChange
    /// </summary>
    public class B_ExChange
    {
        public int Add(M_ExChange model)
        {
            model.AddTime = DateTime.Now;
            return SqlHelper.Insert("ZL_ExChange", model, "C_ID");
        }
        /// <summary>
        /// type 1: 按交换ID; type 2: 该会员最新发起的交换
        /// </summary>
        public M_ExChange SelectExChangeID(int id, int type)
        {
            // Type 2 treats id as a user ID and takes the highest C_ID that user started. Any
            // other type looks up by C_ID.
            string sql = type == 2 ? "select * from ZL_ExChange where UserID=@p0 order by C_ID desc limit 1" : "select * from ZL_ExChange where C_ID=@p0";
            return SqlHelper.Fill<M_ExChange>(SqlHelper.Query(sql, id));
        }
        /// <summary>
        /// 1/2 发起方/对方同意, 6/7 拒绝; 13/14 发起方/对方锁定, 11/12 解锁; 3 完成交换
        /// </summary>
        public bool UpCardType(int id, int code)
        {
            string set;
            switch (code)
            {
                case 1: set = "UserChange=1"; break;
                case 2: set = "PUserChange=1"; break;
                case 6: set = "UserChange=0"; break;
                case 7: set = "PUserChange=0"; break;
                case 13: set = "UserLock=1"; break;
                case 14: set = "PUserLock=1"; break;
                case 11: set = "UserLock=0"; break;
                case 12: set = "PUserLock=0"; break;
                case 3: set = "EState=1"; break;
                // An unknown code such as 4 or 5 returns false without touching the database.
                default: return false;
            }
            return SqlHelper.Exec("update ZL_ExChange set " + set + " where C_ID=@p0", id) > 0;
        }
    }
}
