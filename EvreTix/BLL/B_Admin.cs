/*
 * Authenticates admins through the AdminState cookie. Login passes the ZL_Manager query to
 * B_User.Login, which stores the matched row's AdminID and AdminPassword in that cookie. Every
 * later check re-reads the ZL_Manager row matching both cookie values, and CheckMulitLogin
 * redirects to the login page when no row matches.
 */
using System;
using System.Data;
using System.Web;
using EvreTix.Common;
using EvreTix.DAL;

namespace EvreTix.BLL
{
    /// <summary>
    /// 管理员: ZL_Manager, 权限码以逗号分隔存于 Permissions
    /// </summary>
    public class B_Admin
    {
        private DataRow GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["AdminState"];
            if (cookie == null)
            {
                return null;
            }
            DataTable dt = SqlHelper.Query("select * from ZL_Manager where AdminID=@p0 and AdminPassword=@p1", DataConverter.CLng(cookie["ID"]), cookie["Pwd"]);
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }
        public void CheckMulitLogin()
        {
            if (GetLogin() == null)
            {
                B_User.ToLogin();
            }
        }
        public bool ChkPermissions(string code)
        {
            DataRow admin = GetLogin();
            // Matches whole items exactly, so a stored "a, b" with a space never matches "b". No
            // logged-in admin gives false.
            return admin != null && Array.IndexOf(admin["Permissions"].ToString().Split(','), code) >= 0;
        }
        public bool Login(string name, string password)
        {
            return B_User.Login("AdminState", "select AdminID,AdminPassword from ZL_Manager where AdminName=@p0 and AdminPassword=@p1", name, password);
        }
    }
}
