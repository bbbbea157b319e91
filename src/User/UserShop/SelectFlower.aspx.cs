/*
 * Shows a paged flower list. By default it lists the current member's rows from SelectByUidAndEng
 * with 0, or the type 0 catalogue rows when the query type is 2. Page_list runs on every load and
 * postback. It reads the page number, page size and keyword from the form first and the query
 * string second. It then binds a PagedDataSource to Pagetable and rebuilds the first, previous,
 * next and last links and the page dropdown. GetPrice, getproimg and GetUserPrice turn raw row
 * values into display text.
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
/// <summary>
///  前台-自助订花
/// </summary>
public partial class User_UserShop_SelectFlower : System.Web.UI.Page
{
    B_UserFloral buserflo = new B_UserFloral();
    B_S_Flolar bsflolar = new B_S_Flolar();
    B_User buser = new B_User();
    B_Group  bgroup=new B_Group();//会员组管理类
    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs on postbacks too, so posted DropDownList1 and txtPage values take effect on the
        // rebound list.
        Page_list();
    }
    public void Page_list()
    {
        // The member's rows are always fetched first; the type=2 branch then replaces them with
        // catalogue rows.
        DataTable dt = buserflo.SelectByUidAndEng(buser.GetLogin().UserID, 0);
        if (DataConverter.CLng(Request.QueryString["type"])==2)
        {
            dt = bsflolar.SelectByType(0);
        }
         function.SetPageNoCache();
        int ThisPageNow;
        int Currentpage = 0;

        // A posted dropdown value wins over the CurrentPage query value; a missing query value
        // converts to 0, since Convert.ToInt32 of null is 0.
        if (Request.Form["DropDownList1"] != null)
        {
            Currentpage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            Currentpage = Convert.ToInt32(Request.QueryString["CurrentPage"]);

        }
        ThisPageNow = Currentpage;
        // Page numbers here are 1-based, so 0 or a negative number becomes page 1, which is why
        // the first-page link can pass Currentpage=0.
        if (ThisPageNow <= 0)
        {
            ThisPageNow = 1;

        }
        // Posted TxtKeyWord takes priority and the KeyWord query value is used only when nothing
        // was posted; here the keyword only goes into the paging links.
        string keyword = Request.Form["TxtKeyWord"];
        string keyword1 = Request.QueryString["KeyWord"];
        if (string.IsNullOrEmpty(keyword) && !string.IsNullOrEmpty(keyword1)) { keyword = keyword1; }

        PagedDataSource pds = new PagedDataSource();
        if (dt != null)
        {
            pds.DataSource = dt.DefaultView;
        }
        pds.AllowPaging = true;
        if (Request.QueryString["txtPage"] != null && Request.QueryString["txtPage"] != "")
        {

            pds.PageSize = DataConverter.CLng(Request.QueryString["txtPage"]);
        }
        // The form size is applied after the query size, so a posted size overrides a linked one;
        // with neither, PagedDataSource keeps its default of 10.
        if (Request.Form["txtPage"] != null && Request.Form["txtPage"] != "")
        {
            pds.PageSize = DataConverter.CLng(Request.Form["txtPage"]);

        }
        // PagedDataSource counts pages from 0, so page 3 becomes index 2.
        pds.CurrentPageIndex = ThisPageNow - 1;
        if (dt != null)
        {
            Pagetable.DataSource = pds;
            Pagetable.DataBind();
            Allnum.Text = dt.DefaultView.Count.ToString();
        }
        // Nextpage holds the previous-page link and Downpage the next-page link. Example: 23 rows
        // at size 10 give 3 pages. On page 3, next is clamped to 3 and Downpage is disabled. On
        // page 1, previous becomes 0 and Nextpage is disabled.
        int sumPage = pds.PageCount;
        int prevPage = ThisPageNow - 1;
        int nextPage = ThisPageNow + 1;
        if ((sumPage <= ThisPageNow))
        {
            nextPage = sumPage;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;

        }
        if ((prevPage <= 0))
        {
            prevPage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }

        // Keyword and type are URL-encoded for the hrefs, and page size and type are repeated in
        // every link so they persist from page to page.
        string keywordParam = HttpUtility.UrlEncode(keyword ?? "");
        string typeParam = HttpUtility.UrlEncode(Request.QueryString["type"] ?? "");
        Toppage.Text = "<a href=?Currentpage=0&keyword=" + keywordParam + "&txtPage=" + pds.PageSize + "&type="+ typeParam +">首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + prevPage.ToString() + "&keyword=" + keywordParam + "&txtPage=" + pds.PageSize + "&type=" + typeParam +">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextPage.ToString() + "&keyword=" + keywordParam + "&txtPage=" + pds.PageSize + "&type=" + typeParam +">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + sumPage.ToString() + "&keyword=" + keywordParam + "&txtPage=" + pds.PageSize + "&type=" + typeParam +">尾页</a>";
        Nowpage.Text = ThisPageNow.ToString();
        txtPage.Text = pds.PageSize.ToString();

        PageSize.Text = sumPage.ToString();
        // The dropdown is refilled with 1 to sumPage on each load, and the current page is
        // selected only when it falls inside that range.
        DropDownList1.Items.Clear();

        for (int i = 1; i <= sumPage; i++)
        {
            DropDownList1.Items.Add(i.ToString());
        }
        for (int i = 0; i < DropDownList1.Items.Count; i++)
        {
            if (DropDownList1.Items[i].Value == Nowpage.Text)
            {
                DropDownList1.SelectedValue = Nowpage.Text;
                break;
            }
        }
    }
    /// <summary>
    /// 获取会员价格
    /// </summary>
    /// <param name="price"></param>
    /// <returns></returns>
    public string GetPrice(string price)
    {
        // Non-empty text is returned unchanged; null or empty shows a zero price.
        if (!string.IsNullOrEmpty(price))
        {
            return price;
        }
        return "¥0.00";
    }
    /// <summary>
    /// 获取缩略图
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public string getproimg(string url)
    {
        string img = "";
        // Lower-casing makes the extension test case-insensitive, e.g. A.JPG matches .jpg, and the
        // lower-cased path is what goes into src.
        if (!string.IsNullOrEmpty(url)) { url = url.ToLower(); }
        if (!string.IsNullOrEmpty(url))
        {

            // The extension may appear anywhere in the string, not only at the end; every other
            // case falls back to the nopic placeholder.
            if (url.IndexOf(".gif") > -1 || url.IndexOf(".jpg") > -1 || url.IndexOf(".png") > -1)
            {
                img = "<img src=../../" + url + " border=0 width=60 height=45>";
            }
            else
            {
                img = "<img src=../../UploadFiles/nopic.gif border=0 width=60 height=45>";
            }
        }
        else
        {
            img = "<img src=../../UploadFiles/nopic.gif border=0 width=60 height=45>";
        }
        return img;
    }
    /// <summary>
    /// 获取会员价格
    /// </summary>
    /// <param name="userprice"></param>
    /// <param name="usertype"></param>
    /// <returns></returns>
    public string GetUserPrice(string userprice, string usertype)
    {
        // Type 0 returns the text as is. Otherwise it is read as comma-separated groupid|price
        // pairs. For example, 2|9.5,3|8 becomes two entries, each a group name, a colon, the price
        // and a full-width semicolon.
        if (usertype == "0")
        { return userprice; }
        string str = "";

        string[]   strPrice;
        strPrice = userprice.Split(',');
        if (strPrice != null && strPrice.Length > 0)
        {
            for (int i = 0; i < strPrice.Length; i++)
            {
                string[] one = strPrice[i].Split('|');
                // Entries without a | are skipped.
                if (one != null && one.Length > 1)
                {
                    M_Group mods = bgroup.GetByID(DataConverter.CLng(one[0]));
                    str += mods.GroupName + ":" + one[1] + "；";
                }
            }
        }
        return str;
    }
    //关闭
    protected void Button2_Click(object sender, EventArgs e)
    {
        Response.Write("<script language=javascript>window.close();</script>");
    }

    protected void txtPage_TextChanged(object sender, EventArgs e)
    {

        // Page_list reads the page from the form or query string, not from this ViewState value.
        this.ViewState["page"] = "1";
        Page_list();
    }
}
