/*
 * Lists the floral materials set up for the logged-in user's shop in a paged repeater, and fills
 * in the whole shared catalog for a user who has none yet. Bind loads the user's rows, or copies
 * every catalog row into that user's settings and shows the catalog table instead. It marks which
 * of the two was bound in the hidden field hfval. The markup helpers GetPara, GetParas,
 * GetParaType and GetTypes read that flag to pick column names and lookups. Paging comes from the
 * posted page drop-down or the CurrentPage and txtPage query values.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Common;
using EvreTix.Model;
using EvreTix.BLL;
using EvreTix.Components;

public partial class User_UserShop_FlowerManage : System.Web.UI.Page
{
    B_UserFloral buserflo = new B_UserFloral();
    B_S_Flolar bsflolar = new B_S_Flolar();
    B_UserProduct buserproduct = new B_UserProduct();
    B_BindFlolar bbindFlolar = new B_BindFlolar();
    B_User buser = new B_User();
    B_S_FloClass bsclass = new B_S_FloClass();
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on every request, postbacks included, so the rest of the page always has a
        // logged-in user for GetLogin.
        buser.CheckIsLogin();
        if (!IsPostBack)
        {
            Bind();
            LblSiteName.Text = EvreTix.Components.SiteConfig.SiteInfo.SiteName;
        }
    }
    /// <summary>
    /// Gives the column name the markup should read. User rows keep the catalog item id in FID, so
    /// all three helpers return "FID" for them. Catalog rows (hfval "1") have their own ID,
    /// flo_classid and Flo_Type columns.
    /// </summary>
    public string GetPara()
    {
        if (DataConverter.CLng(hfval.Value) == 0)
        {
            return "FID";
        }
        return "ID";
    }
    public string GetParas()
    {
        if (DataConverter.CLng(hfval.Value) == 0)
        {
            return "FID";
        }
        return "flo_classid";
    }
    public string GetParaType()
    {
        if (DataConverter.CLng(hfval.Value) == 0)
        {
            return "FID";
        }
        return "Flo_Type";
    }
    private void Bind()
    {
        int i;
        // The page number posted by the drop-down wins over the CurrentPage query value. Missing
        // or non-numeric values convert to 0, and the check below turns 0 or less into page 1.
        // That is why the first-page link, which sends Currentpage=0, still lands on page 1.
        if (Request.Form["DropDownList1"] != null)
        {
            i = DataConverter.CLng(Request.Form["DropDownList1"]);
        }
        else
        {
            i = DataConverter.CLng(Request.QueryString["CurrentPage"]);
        }
        int page = i;
        if (page <= 0)
        {
            page = 1;
        }
        // Loads every row the user has configured, whatever their type. An empty result means the
        // user has no floral materials set up yet.
        DataTable dt = buserflo.SelectByUidAndType(buser.GetLogin().UserID, -1, 0);//根据用户ID查询时没有配置相应的花材
        if (dt == null || dt.Rows.Count <= 0)
        {
            dt = bsflolar.Select_All();
            if (dt != null)
            {
                // Copies each catalog row into the user's own settings with the catalog id as FID
                // and isEnougth set to 0. dt still points at the catalog table, so this request
                // shows catalog rows.
                foreach (DataRow dr in dt.Rows)
                {
                    #region 
                    M_UserFloral mapp = new M_UserFloral();
                    mapp.UserId = buser.GetLogin().UserID;

                    mapp.FID = DataConverter.CLng(dr["id"]);
                    mapp.Flo_Price = DataConverter.CDouble(dr["Flo_Price"]);
                    mapp.Flo_bookDay = DataConverter.CLng(dr["Flo_bookDay"]);
                    mapp.Flo_BookPrice = DataConverter.CDouble(dr["Flo_BookPrice"]);
                    mapp.Flo_FestlPrice = DataConverter.CDouble(dr["Flo_FestlPrice"]);
                    mapp.Flo_FestPeriod = (dr["Flo_FestPeriod"]).ToString();
                    mapp.Flo_UserPrice = (dr["Flo_UserPrice"]).ToString();
                    mapp.Flo_UserType = DataConverter.CLng(dr["Flo_UserType"]);
                    mapp.UpdateTime = System.DateTime.Now;
                    mapp.isEnougth = 0;
                    buserflo.GetInserORUpdat(mapp);
                    #endregion
                }
            }
            // Tells the column-name helpers and GetTypes that the bound rows are catalog rows, not
            // user rows.
            hfval.Value = "1";
        }
        if (dt != null)
        {
            repter.DataSource = dt.DefaultView;
            repter.DataBind();
        }
        if (dt == null)
        {
        }
        else
        {
            PagedDataSource objpage = new PagedDataSource();
            objpage.DataSource = dt.DefaultView;
            // The posted txtPage value is applied after the query-string one, so a postback's page
            // size overrides the link's. With neither present, PagedDataSource keeps its default
            // size of 10.
            if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
            {
                objpage.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
            }
            if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
            {
                objpage.PageSize = DataConverter.CLng(Request.Form["txtPage"]);
            }
            objpage.AllowPaging = true;
            objpage.CurrentPageIndex = page - 1;
            // When everything fits on one page, the requested page is ignored. For example, 8 rows
            // with size 10 always show page 1.
            if (dt != null && objpage.PageSize >= dt.Rows.Count)
            {
                objpage.CurrentPageIndex = 0;
                page = 1;
            }

            repter.DataSource = objpage;
            repter.DataBind();
            if (dt != null && dt.Rows.Count > 0)
            {
                Allnum.Text = dt.Rows.Count.ToString();
            }
            else
            {
                Allnum.Text = "0";
            }
            int PageCount = objpage.PageCount;
            int prevpage = page - 1;
            int nextpage = page + 1;
            int lastpage = PageCount;
            // On the last page the next link points back at the last page and is disabled. For
            // example, 25 rows at size 10 gives 3 pages, and on page 3 nextpage becomes 3.
            if (PageCount <= page)
            {
                nextpage = PageCount;
                Downpage.Enabled = false;
            }
            else
            {
                Downpage.Enabled = true;
            }
            // Nextpage holds the previous-page link. It is disabled on page 1, where prevpage is
            // 0.
            if (prevpage <= 0)
            {
                prevpage = 0;
                Nextpage.Enabled = false;
            }
            else
            {
                Nextpage.Enabled = true;
            }
            txtPage.Text = objpage.PageSize.ToString();
            Toppage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=0>首页</a>";
            Nextpage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=" + prevpage.ToString() + ">上一页</a>";
            Downpage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=" + nextpage.ToString() + ">下一页</a>";
            Endpage.Text = "<a href=?txtPage=" + txtPage.Text + "&Currentpage=" + lastpage.ToString() + ">尾页</a>";
            PageSize.Text = PageCount.ToString();
            Nowpage.Text = page.ToString();
            // Rebuilds the page drop-down with 1..PageCount on every bind and selects the current
            // page if it is in range.
            DropDownList1.Items.Clear();
            for (int i2 = 1; i2 <= PageCount; i2++)
            {
                DropDownList1.Items.Add(i2.ToString());
            }
            for (int i3 = 0; i3 < DropDownList1.Items.Count; i3++)
            {
                if (DropDownList1.Items[i3].Value == Nowpage.Text)
                {
                    DropDownList1.SelectedValue = Nowpage.Text;
                    break;
                }
            }
        }
        if (dt != null)
        {
            dt.Dispose();
        }
    }

    /// <summary>
    /// For user rows, types holds a catalog id, which is first turned into that catalog item's
    /// Flo_Type. For catalog rows it is already the type. Type "0" and "1" get their own labels,
    /// and every other value falls through to the packaging label.
    /// </summary>
    public string GetTypes(string types)
    {
        if (hfval.Value != "1")
        {
            M_S_Flolar FloSmodel = bsflolar.GetSelect(DataConverter.CLng(types));
            if (FloSmodel != null)
            {
                types = FloSmodel.Flo_Type.ToString();
            }
        }
        if (types == "0")
        {
            return "主花材";
        }
        else if (types == "1")
        {
            return "配花材";
        }
        return "包装";
    }

    public string GetClassname(string ID)
    {
        // Treats ID as a catalog item id and returns that item's class name. The same fallback
        // text is returned when either the item or its class is missing or has an ID of 0.
        M_S_Flolar flowermodel = bsflolar.GetSelect(DataConverter.CLng(ID));
        if (flowermodel != null && flowermodel.ID > 0)
        {
            M_S_FloClass flaclassModel = bsclass.GetSelect(flowermodel.Flo_ClassId);
            if (flaclassModel != null && flaclassModel.ID > 0)
            {
                return flaclassModel.ClassName;
            }
            return "无分类";
        }
        return "无分类";
    }
    protected void btn_Click(object sender, EventArgs e)
    {

    }
    /// <summary>
    /// Checks the text in pass against the logged-in user's stored password. Only the ValidateMD5
    /// comparison of the stored value with the MD5 of the entered text decides the result. A
    /// mismatch also queues a browser alert before returning false.
    /// </summary>
    private bool Getpass()
    {
        M_UserInfo UserMod = buser.GetLogin();
        string password = StringHelper.MD5(pass.Text);
        if (UserMod.salt != null)
        {
            if (UserMod.salt != "")
            {
                if (StringHelper.MD5DZ(StringHelper.MD5DZ(pass.Text) + UserMod.salt) == UserMod.UserPwd)
                {
                    password = UserMod.UserPwd;
                }
            }
            else
            {
                if (pass.Text.Length >= 16 && UserMod.UserPwd.Substring(8, 16) == pass.Text)
                {
                    password = UserMod.UserPwd;
                }
            }
        }
        else if (pass.Text.Length >= 16 && UserMod.UserPwd.Substring(8, 16) == pass.Text)
        {
            password = UserMod.UserPwd;
        }
        if (StringHelper.ValidateMD5(UserMod.UserPwd, StringHelper.MD5(pass.Text)))
        {
            return true;
        }
        ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('密码错误,请重新填写!');</script>");
        return false;
    }
    /// <summary>
    /// Both handlers rebind with the posted drop-down and page-size values, so a page-size change
    /// keeps the page number that was selected.
    /// </summary>
    protected void txtPage_TextChanged(object sender, EventArgs e)
    {
        Bind();
    }
    protected void DropDownList1_SelectedIndexChanged(object sender, EventArgs e)
    {
        Bind();
    }
    protected void repter_ItemCommand(object source, RepeaterCommandEventArgs e)
    {
        if (e.CommandName == "Upd")
        {
            // CommandArgument comes from the repeater item and is passed unchanged as the edit
            // page's ID.
            Response.Redirect("FlowerModify.aspx?ID=" + e.CommandArgument);
        }

    }
}
