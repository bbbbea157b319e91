/*
 * Checks the typed name and password against administrators when ChkAdmin is ticked, otherwise
 * against members, then shows an error or redirects.
 */
using System;
using EvreTix.BLL;

/// <summary>
///  登录: 会员, 或勾选管理员时的管理员
/// </summary>
public partial class User_Login : System.Web.UI.Page
{
    protected void BtnLogin_Click(object sender, EventArgs e)
    {
        bool ok = ChkAdmin.Checked ? new B_Admin().Login(TxtUserName.Text, TxtPassword.Text) : new B_User().Login(TxtUserName.Text, TxtPassword.Text);
        if (!ok)
        {
            LblMessage.Text = "用户名或密码错误";
            return;
        }
        // Without ReturnUrl, the relative default resolves to /User/UserShop/ShopLeft.aspx.
        Response.Redirect(Request.QueryString["ReturnUrl"] ?? "UserShop/ShopLeft.aspx");
    }
}
