/*
 * Lets a member keep a price and availability flag per flower. When the member has no rows yet,
 * Bind seeds one row per catalogue flower with its catalogue price and isEnougth 0. It then binds
 * type 0 rows to repter and type 1 rows to reppei. btn_Click writes every row of both repeaters
 * back through GetInserORUpdat and shows one overall success or failure message.
 */
using System;
using System.Data;
using System.Linq;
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
///  前台-鲜花价格与是否能提供
/// </summary>
public partial class User_UserShop_UpdateFlowerEn : System.Web.UI.Page
{
    B_UserFloral buserflo = new B_UserFloral();
    B_S_Flolar bsflolar = new B_S_Flolar();
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();
        if (!Page.IsPostBack)
        {
            Bind();
            LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
        }
    }
    private void Bind()
    {
        DataTable dt = buserflo.SelectByUid(buser.GetLogin().UserID);
        // Seeding runs only while the member has no rows at all.
        if (dt == null || dt.Rows.Count <= 0)
        {//初始化
            dt = bsflolar.Select_All();
            if (dt != null)
            {
                foreach (DataRow dr in dt.Rows)
                {
                    M_UserFloral mfor = new M_UserFloral();
                    mfor.UserId = buser.GetLogin().UserID;
                    mfor.FID = DataConverter.CLng(dr["id"]);
                    mfor.Flo_Price = DataConverter.CDouble(dr["Flo_Price"]);
                    mfor.UpdateTime = DateTime.Now;
                    // 0 is the checked state, matching GetChec and the checkbox mapping in
                    // btn_Click.
                    mfor.isEnougth = 0;
                    buserflo.GetInserORUpdat(mfor);
                }
            }
        }
        dt = buserflo.SelectByUidAndType(buser.GetLogin().UserID, 0);
        if (dt != null)
        {
            repter.DataSource = dt.DefaultView; repter.DataBind();
        }
        DataTable dt2 = buserflo.SelectByUidAndType(buser.GetLogin().UserID, 1);
        if (dt2 != null)
        {
            reppei.DataSource = dt2.DefaultView; reppei.DataBind();
        }
    }
    public bool GetChec(string isen)
    {
        // Returns true only for 0, so seeded rows start checked; any other value, null included,
        // gives false.
        if (isen == "0") { return true; }
        return false;
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        //reppei
        bool saved = true;
        for (int i = 0; i < reppei.Items.Count; i++)
        {
            HiddenField fid = reppei.Items[i].FindControl("hffid") as HiddenField;
            // The price is read from a hidden field named txtprice.
            HiddenField txt = reppei.Items[i].FindControl("txtprice") as HiddenField;
            CheckBox cbox = reppei.Items[i].FindControl("chbox") as CheckBox;
            M_UserFloral mu = new M_UserFloral();
            mu.FID = DataConverter.CLng(fid.Value);
            mu.Flo_Price = DataConverter.CDouble(txt.Value);
            mu.UpdateTime = DateTime.Now;
            // A checked box saves 0 and an unchecked one saves 1, the same mapping GetChec reads
            // back.
            mu.isEnougth = cbox.Checked ? 0 : 1;
            mu.UserId = buser.GetLogin().UserID;
            // The save call comes before && so that every row is still saved after a failure;
            // saved ends false if any single save failed.
            saved = buserflo.GetInserORUpdat(mu) && saved;
        }
        for (int i = 0; i < repter.Items.Count; i++)
        {
            HiddenField fid = repter.Items[i].FindControl("hffid") as HiddenField;
            HiddenField txt = repter.Items[i].FindControl("txtprice") as HiddenField;
            CheckBox cbox = repter.Items[i].FindControl("chbox") as CheckBox;
            M_UserFloral mu = new M_UserFloral();
            mu.FID = DataConverter.CLng(fid.Value);
            mu.Flo_Price = DataConverter.CDouble(txt.Value);
            mu.UpdateTime = DateTime.Now;
            mu.isEnougth = cbox.Checked ? 0 : 1;
            mu.UserId = buser.GetLogin().UserID;
            saved = buserflo.GetInserORUpdat(mu) && saved;
        }
        if (saved) { ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改成功');</script>"); }
        else { ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改失败');</script>"); }
    }
}
