/*
 * Loads one ZL_S_FloClass row by ID, or an empty model when none matches.
 */
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    public class B_S_FloClass
    {
        public M_S_FloClass GetSelect(int id)
        {
            return SqlHelper.Fill<M_S_FloClass>(SqlHelper.Query("select * from ZL_S_FloClass where ID=@p0", id));
        }
    }
}
