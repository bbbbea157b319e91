/*
 * Loads one payment platform by ID. A missing row gives an M_PayPlat with ID 0.
 */
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 支付平台 ZL_PayPlat
    /// </summary>
    public class B_PayPlat
    {
        public M_PayPlat GetPayPlatByid(int id)
        {
            return SqlHelper.Fill<M_PayPlat>(SqlHelper.Query("select * from ZL_PayPlat where ID=@p0", id));
        }
    }
}
