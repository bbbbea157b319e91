/*
 * Reads the site floral catalogue in ZL_S_Flolar: all rows or a single Flo_Type, both in ID order,
 * or one row by ID. A missing ID yields an empty M_S_Flolar.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 网站花材库 ZL_S_Flolar (Flo_Type: 0 主花材, 1 配花材, 2 包装)
    /// </summary>
    public class B_S_Flolar
    {
        public DataTable Select_All()
        {
            return SqlHelper.Query("select * from ZL_S_Flolar order by ID");
        }
        public DataTable SelectByType(int type)
        {
            return SqlHelper.Query("select * from ZL_S_Flolar where Flo_Type=@p0 order by ID", type);
        }
        public M_S_Flolar GetSelect(int id)
        {
            return SqlHelper.Fill<M_S_Flolar>(SqlHelper.Query("select * from ZL_S_Flolar where ID=@p0", id));
        }
    }
}
