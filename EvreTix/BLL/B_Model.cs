/*
 * Loads one ZL_Model row by ModelID, or an empty M_ModelInfo when none matches.
 */
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_Model
    {
        public M_ModelInfo GetModelById(int id)
        {
            return SqlHelper.Fill<M_ModelInfo>(SqlHelper.Query("select * from ZL_Model where ModelID=@p0", id));
        }
    }
}
