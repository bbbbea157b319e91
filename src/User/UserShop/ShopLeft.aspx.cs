/*
 * Points the three left-menu links at the logged-in member's space home, list and about pages,
 * passing the member's UserID as id, once on first load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
/// <summary>
///  前台-店中店左侧菜单
/// </summary>
public partial class User_UserShop_ShopLeft : System.Web.UI.Page
{
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            a1.HRef = "../../Space/Default.aspx?id=" + buser.GetLogin().UserID;
            a2.HRef = "../../Space/list.aspx?id=" + buser.GetLogin().UserID;
            a3.HRef = "../../Space/about.aspx?id=" + buser.GetLogin().UserID;
        }
    }
}
