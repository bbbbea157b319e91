/*
 * Keeps each shop's own price and supply for site floral items. Every listing goes through the
 * private Select, which inner-joins ZL_S_Flolar, so rows whose FID has no site item are dropped.
 * Callers add their own conditions after its fixed UserId filter.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 店铺自己的花材价格与供应 ZL_UserFloral (FID 为网站花材ID, isEnougth 0 表示能提供)
    /// </summary>
    public class B_UserFloral
    {
        public M_UserFloral GetSelect(int id)
        {
            return SqlHelper.Fill<M_UserFloral>(SqlHelper.Query("select * from ZL_UserFloral where ID=@p0", id));
        }
        public bool GetUpdate(M_UserFloral model)
        {
            return SqlHelper.Update("ZL_UserFloral", model, "ID");
        }
        /// <summary>
        /// 店铺还没有该花材时添加, 已有时更新价格、供应与时间
        /// </summary>
        public bool GetInserORUpdat(M_UserFloral model)
        {
            // The update runs first, matching on shop and FID. A new row is inserted only when no
            // row matched, so an existing pair is updated rather than added again.
            if (SqlHelper.Exec("update ZL_UserFloral set Flo_Price=@p2,isEnougth=@p3,UpdateTime=@p4 where UserId=@p0 and FID=@p1", model.UserId, model.FID, model.Flo_Price, model.isEnougth, model.UpdateTime) > 0)
            {
                return true;
            }
            return SqlHelper.Insert("ZL_UserFloral", model, "ID") > 0;
        }
        /// <summary>
        /// 店铺的花材, 带网站花材的名称、类型、分类与图片
        /// </summary>
        private DataTable Select(string where, params object[] args)
        {
            // The extra condition is appended after the uid test, so its parameters start at @p1
            // and args must list uid first.
            return SqlHelper.Query("select u.*,f.Flo_Name,f.Flo_Type,f.Flo_ClassId,f.Flo_Pic from ZL_UserFloral u join ZL_S_Flolar f on f.ID=u.FID where u.UserId=@p0" + where + " order by u.ID", args);
        }
        public DataTable SelectByUid(int uid)
        {
            return Select("", uid);
        }
        /// <summary>
        /// type 为 -1 时不限类型
        /// </summary>
        public DataTable SelectByUidAndType(int uid, int type)
        {
            // Passing -1 makes the first test true and turns off the type filter. Type 0 keeps
            // only rows whose site item has Flo_Type 0.
            return Select(" and (@p1=-1 or f.Flo_Type=@p1)", uid, type);
        }
        public DataTable SelectByUidAndType(int uid, int type, int isEnougth)
        {
            return Select(" and (@p1=-1 or f.Flo_Type=@p1) and u.isEnougth=@p2", uid, type, isEnougth);
        }
        public DataTable SelectByUidAndEng(int uid, int isEnougth)
        {
            return Select(" and u.isEnougth=@p1", uid, isEnougth);
        }
    }
}
