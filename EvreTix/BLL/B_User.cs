/*
 * Handles member login with a UserState cookie holding the user's ID and stored password hash.
 * GetLogin re-reads ZL_User on each call and compares the hash, returning an empty M_UserInfo
 * (UserID 0) on any mismatch. B_Admin reuses the static ToLogin and Login with its own cookie name
 * and query.
 */
using System.Data;
using System.Web;
using EvreTix.Common;
using EvreTix.DAL;
using EvreTix.Model;

namespace EvreTix.BLL
{
    /// <summary>
    /// 会员: 登录状态保存在 Cookie 中, 每次请求都与 ZL_User 核对
    /// </summary>
    public class B_User
    {
        public M_UserInfo GetUserByUserID(int id)
        {
            return SqlHelper.Fill<M_UserInfo>(SqlHelper.Query("select * from ZL_User where UserID=@p0", id));
        }
        public M_UserInfo GetLogin()
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["UserState"];
            if (cookie != null)
            {
                M_UserInfo user = GetUserByUserID(DataConverter.CLng(cookie["ID"]));
                // Fill returns an empty model for an unknown ID, so the UserID test covers both a
                // missing row and a cookie ID of 0.
                if (user.UserID > 0 && user.UserPwd == cookie["Pwd"])
                {
                    return user;
                }
            }
            return new M_UserInfo();
        }
        public void CheckIsLogin()
        {
            if (GetLogin().UserID == 0)
            {
                ToLogin();
            }
        }
        /// <summary>
        /// 转到登录页, 登录后返回当前地址
        /// </summary>
        public static void ToLogin()
        {
            HttpContext context = HttpContext.Current;
            // Redirect ends the current response, so code after CheckIsLogin does not run for a
            // visitor who is not logged in.
            context.Response.Redirect("~/User/Login.aspx?ReturnUrl=" + HttpUtility.UrlEncode(context.Request.RawUrl));
        }
        /// <summary>
        /// 核对用户名与密码, 正确时写入登录 Cookie
        /// </summary>
        public static bool Login(string cookieName, string sql, string name, string password)
        {
            // The query must select the ID first and the password second, and bind @p0 to the name
            // and @p1 to the MD5 hash, because those two columns are copied into the cookie.
            DataTable dt = SqlHelper.Query(sql, name, StringHelper.MD5(password));
            if (dt.Rows.Count == 0)
            {
                return false;
            }
            HttpCookie cookie = new HttpCookie(cookieName);
            cookie["ID"] = dt.Rows[0][0].ToString();
            cookie["Pwd"] = dt.Rows[0][1].ToString();
            HttpContext.Current.Response.Cookies.Add(cookie);
            return true;
        }
        public bool Login(string name, string password)
        {
            return Login("UserState", "select UserID,UserPwd from ZL_User where UserName=@p0 and UserPwd=@p1", name, password);
        }
    }
}
