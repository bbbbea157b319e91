/*
 * Lists member groups ordered by GroupID and loads one group. GetByID returns an M_Group with
 * GroupID 0 when no row matches.
 */
using System.Data;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 会员组管理类
    /// </summary>
    public class B_Group
    {
        public DataTable GetGroupList()
        {
            return SqlHelper.Query("select * from ZL_Group order by GroupID");
        }
        public M_Group GetByID(int id)
        {
            return SqlHelper.Fill<M_Group>(SqlHelper.Query("select * from ZL_Group where GroupID=@p0", id));
        }
    }
}
