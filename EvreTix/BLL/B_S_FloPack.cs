/*
 * Loads, inserts and updates shop packaging rows through SqlHelper's reflection helpers. GetInsert
 * returns the new ID, and GetUpdate writes every property to the row with the same ID.
 */
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 店铺的包装 ZL_S_FloPack
    /// </summary>
    public class B_S_FloPack
    {
        public M_S_FloPack GetSelect(int id)
        {
            return SqlHelper.Fill<M_S_FloPack>(SqlHelper.Query("select * from ZL_S_FloPack where ID=@p0", id));
        }
        public int GetInsert(M_S_FloPack model)
        {
            return SqlHelper.Insert("ZL_S_FloPack", model, "ID");
        }
        public bool GetUpdate(M_S_FloPack model)
        {
            return SqlHelper.Update("ZL_S_FloPack", model, "ID");
        }
    }
}
