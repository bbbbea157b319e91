/*
 * Lists the logged-in member's flower goods in Repeater1 and deletes them. On first load, menu=del
 * with an id in the query string deletes one group. Button3 deletes the ids posted in the Item
 * form field. Both deletes pass the current member's UserID, and the list is rebound after a
 * delete that succeeds.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
using EvreTix.Components;

/// <summary>
///  前台-鲜花商品管理
/// </summary>
public partial class User_UserShop_FloGoodsManage : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_S_FloGoods bsflogoods = new B_S_FloGoods();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, before the login user is read below.
        buser.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            string menu = Request.QueryString["menu"];
            if (!string.IsNullOrEmpty(menu) && menu == "del")
            {

                int id = DataConverter.CLng(Request.QueryString["id"]);
                // The member's UserID goes along with the group id, and the success alert appears
                // only when the delete reports true.
                bool deleted = bsflogoods.DeleteByGroupID(id, buser.GetLogin().UserID);
                if (deleted) { ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('删除成功！')</script>"); }
            }
            Bind();
            LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
        }
    }
    /// <summary>
    /// 获取会员名称
    /// </summary>
    /// <param name="userid"></param>
    /// <returns></returns>
    public string GetUserName(string userid)
    {
        M_UserInfo mu = buser.GetUserByUserID(DataConverter.CLng(userid));
        if (mu != null && mu.UserID > 0)
        {
            return mu.UserName;
        }
        // Falls back to the raw id text when no user comes back or its UserID is not positive, so
        // the column still shows something.
        return userid;
    }
    private void Bind()
    {
        DataTable dt = bsflogoods.GetSelects(buser.GetLogin().UserID);
        if (dt != null)
        {
            Repeater1.DataSource = dt.DefaultView; Repeater1.DataBind();
        }
    }

    protected void Button3_Click(object sender, EventArgs e)
    {
        // Several posted fields named Item arrive joined by commas, e.g. 3,7,9, and that whole
        // string is handed to DeleteByIds.
        string id = Request.Form["Item"];
        bool deleted = bsflogoods.DeleteByIds(id, buser.GetLogin().UserID);
        if (deleted) { ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('删除成功！')</script>"); Bind(); }
        else { ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('删除失败！')</script>"); }
    }
}
