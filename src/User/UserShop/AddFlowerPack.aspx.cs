/*
 * Lets a logged-in user create a flower packaging entry or edit one they own, saving name, price,
 * remark and the user's store id through B_S_FloPack. On the first load, an id in the query string
 * fills the form, but only when the pack belongs to the current user. The save handler reads that
 * id back from the hidden field and updates when it is above zero; otherwise it inserts. Either
 * path reports the result with an alert and, on success, redirects to the pack list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;

public partial class User_UserShop_AddFlowerPack : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_S_FloPack bsflopack = new B_S_FloPack();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Login is checked on every request, postbacks included, because both the form fill and
        // the save depend on GetLogin().
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
            int id = DataConverter.CLng(Request.QueryString["id"]);
            if (id > 0)
            {
                li.InnerText = "修改包装";
                M_S_FloPack fp = bsflopack.GetSelect(id);
                // hfid gets the id only when the pack belongs to the logged-in user, so the save
                // step edits only packs that user owns.
                if (fp != null && fp.UserID == buser.GetLogin().UserID)
                {
                    this.paname.Text = fp.PackName;
                    this.txtprice.Text = fp.PackPrice.ToString("0.00");
                    this.remark.Text = fp.Remark;
                    this.hfid.Value = id.ToString();
                }
            }
            else
            {
                li.InnerText = "添加包装";
            }
        }
    }
    private int GetStoreID()
    {
        B_ModelField bf = new B_ModelField();
        // Looks up the user's flower store by filtering ZL_Store_Flower on UserId and takes the ID
        // of the first matching row; 0 means the user has no store.
        DataTable dt = bf.SelectTableName("ZL_Store_Flower", "where UserId=" + buser.GetLogin().UserID);
        if (dt != null && dt.Rows.Count>0)
        {
             return DataConverter.CLng(dt.Rows[0]["ID"]);
        }
       return 0;
    }
    protected void Button1_Click(object sender, EventArgs e)
    {
        int id = DataConverter.CLng(hfid.Value);
        M_S_FloPack info = bsflopack.GetSelect(id);
        int userId = buser.GetLogin().UserID;
        // When an id is present, the loaded pack must exist, match that id and belong to the
        // current user, or the edit is refused before any field is touched.
        if (id > 0 && (info == null || info.ID != id || info.UserID != userId))
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改失败！');</script>");
            return;
        }
        info.PackName = paname.Text;
        info.PackPrice = DataConverter.CDouble(txtprice.Text);
        info.Remark = remark.Text;
        // The store id is looked up again on each save, so a pack follows the user's current store
        // row.
        info.SID = GetStoreID();
        info.UserID = userId;
        // The record's own ID, not hfid, chooses between update and insert.
        if (info.ID > 0)
        {
            //修改
            var iTrue = bsflopack.GetUpdate(info);
            if (iTrue)
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改成功！');location.href='UserFloPack.aspx'</script>");
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改失败！');</script>");
            }
        }
        else
        {
            //添加
            var iTrue = bsflopack.GetInsert(info);
            if (iTrue > 0)
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('添加成功！');location.href='UserFloPack.aspx'</script>");
            }
            else
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('添加失败！');</script>");
            }
        }
    }
}
