/*
 * Builds an exchange proposal between the logged-in user and another user named by the query
 * string. GridView1 and GridView3 list each side's products. Ticked rows are copied by Button3 and
 * Button4 into DataTables kept in ViewState under "user1" and "user2". GridView2 and GridView4
 * show those tables with a running total, and their quantities can be edited or rows removed.
 * Button2 saves one M_ExChange record and then one M_ChangeProduct row per selected item, linking
 * each to the saved exchange.
 */
using EvreTix.Components;
using EvreTix.BLL;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvreTix.Model;
using EvreTix.Common;

public partial class User_UserShop_ApplicationPro : System.Web.UI.Page
{
    B_User buser = new B_User();
    B_UserProduct_T bll = new B_UserProduct_T();
    B_ChangeProduct cll = new B_ChangeProduct();
    B_ExChange ell = new B_ExChange();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            buser.CheckIsLogin();
            int UserID = buser.GetLogin().UserID;
            HiddenUserID.Value = UserID.ToString();
            // Missing or empty UserID gives 0; QueryString lookups ignore case, so "UserID" and
            // "userid" name the same key.
            int PUserID = string.IsNullOrEmpty(Request.QueryString["UserID"]) ? 0 : DataConverter.CLng(Request.QueryString["userid"]);
            HiddenPUserID.Value = PUserID.ToString();
            M_UserInfo UserInfo = buser.GetUserByUserID(DataConverter.CLng(HiddenUserID.Value));
            M_UserInfo UserInfo2 = buser.GetUserByUserID(DataConverter.CLng(HiddenPUserID.Value));
            LabelU1.Text = UserInfo.UserName;
            LabelU2.Text = UserInfo2.UserName;
            // Users are compared by name. After the alert script is written, loading still goes on
            // and binds both product grids.
            if (UserInfo.UserName == UserInfo2.UserName)
            {
                Response.Write("<script>alert('不能跟自己交换');window,close();</script>");
            }
            RepNodeBind1();
            RepNodeBind3();
        }
        else
        {
            buser.CheckIsLogin();
            // On postback the current user id is reset from the login, not taken from the posted
            // hidden field; the partner id is still read from HiddenPUserID.
            HiddenUserID.Value = buser.GetLogin().UserID.ToString();
        }
    }
    //user1
    private void RepNodeBind1()
    {
        DataTable dt = bll.GetUserProductAll(DataConverter.CLng(HiddenUserID.Value));
        GridView1.DataSource = dt;
        GridView1.DataKeyNames = new string[] { "ID" };
        GridView1.DataBind();
    }
    //user 2
    private void RepNodeBind3()
    {
        DataTable dt = bll.GetUserProductAll(DataConverter.CLng(HiddenPUserID.Value));
        GridView3.DataSource = dt;
        GridView3.DataKeyNames = new string[] { "ID" };
        GridView3.DataBind();
    }



    private void RepNodeBind2()
    {
        // Total is the sum of Price × Num over the stored rows, e.g. rows (2.5, 4) and (10, 1)
        // give 20. Each Num starts as placeholder text until the user edits it.
        DataTable dt = (DataTable)ViewState["user1"];
        double total = 0;
        foreach (DataRow drow in dt.Rows)
        {
            total += DataConverter.CDouble(drow["Price"]) * DataConverter.CDouble(drow["Num"]);
        }
        Label1.Text = "&gt;&gt;总价值为:" + total.ToString();
        GridView2.DataSource = (DataTable)ViewState["user1"];
        // Keys use prodID because these rows come from the selection table, not the product
        // table's ID.
        GridView2.DataKeyNames = new string[] { "prodID" };
        GridView2.DataBind();

    }


    private void RepNodeBind4()
    {
        DataTable dt = (DataTable)ViewState["user2"];
       double total = 0;
        foreach (DataRow drow in dt.Rows)
        {
           total += DataConverter.CDouble(drow["Price"]) * DataConverter.CDouble(drow["Num"]);
        }
        Label2.Text = "&gt;&gt;总价值为:" + total.ToString();
        GridView4.DataSource = (DataTable)ViewState["user2"];
        GridView4.DataKeyNames = new string[] { "prodID" };
        GridView4.DataBind();
    }

    //修改数字
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        LinkButton lbt = (LinkButton)sender;
        GridViewRow Item = (GridViewRow)lbt.NamingContainer;
        // Putting the clicked row into edit mode shows TextBox1 for that row; Button5 later reads
        // it.
        GridView2.EditIndex = Item.RowIndex;
        RepNodeBind2();
    }

    //删除数字
    protected void LinkButton3_Click(object sender, EventArgs e)
    {
        LinkButton lbt = (LinkButton)sender;
        GridViewRow Item = (GridViewRow)lbt.NamingContainer;
        DataTable dt = (DataTable)ViewState["user1"];
        // The grid row index is used directly as the table index, so grid rows and stored rows are
        // assumed to be in the same order.
        dt.Rows[Item.RowIndex].Delete();
        ViewState["user1"] = dt;
        RepNodeBind2();

    }


   //修改数字OK->确定
    protected void Button5_Click(object sender, EventArgs e)
    {
        Button btn = (Button)sender;
        GridViewRow Item = (GridViewRow)btn.NamingContainer;
        DataTable dt = (DataTable)ViewState["user1"];
        // The text is stored as entered; it is converted to a number only when totals are computed
        // or the exchange is submitted.
        dt.Rows[Item.RowIndex]["Num"] = ((TextBox)GridView2.Rows[Item.RowIndex].FindControl("TextBox1")).Text;
        // Setting EditIndex to -1 leaves edit mode before rebinding, so the row shows its new
        // value.
        GridView2.EditIndex = -1;
        ViewState["user1"] = dt;
        RepNodeBind2();
    }


   //修改数字
    protected void LinkButton4_Click(object sender, EventArgs e)
    {
        LinkButton lbt = (LinkButton)sender;
        GridViewRow Item = (GridViewRow)lbt.NamingContainer;
        GridView4.EditIndex = Item.RowIndex;
        RepNodeBind4();
    }

    //删除数字
    protected void LinkButton5_Click(object sender, EventArgs e)
    {
        LinkButton lbt = (LinkButton)sender;
        GridViewRow Item = (GridViewRow)lbt.NamingContainer;

        DataTable dt = (DataTable)ViewState["user2"];
        // Mirrors LinkButton3 for the partner's selection; the table must be written back to
        // ViewState to persist the change.
        dt.Rows[Item.RowIndex].Delete();
        ViewState["user2"] = dt;
        RepNodeBind4();
    }
    //修改数字OK->确定
    protected void Button6_Click(object sender, EventArgs e)
    {
        Button btn = (Button)sender;
        GridViewRow Item = (GridViewRow)btn.NamingContainer;
        DataTable dt = (DataTable)ViewState["user2"];
        // Mirrors Button5, but updates the partner's table in "user2" and rebinds GridView4.
        dt.Rows[Item.RowIndex]["Num"] = ((TextBox)GridView4.Rows[Item.RowIndex].FindControl("TextBox1")).Text;
        GridView4.EditIndex = -1;
        ViewState["user2"] = dt;
        RepNodeBind4();
    }
    protected void Egv_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView1.PageIndex = e.NewPageIndex;
        // Paging reloads the whole product list from the database, which clears the tick boxes on
        // the page being left.
        RepNodeBind1();
    }
    protected void GridView3_PageIndexChanging(object sender, GridViewPageEventArgs e)
    {
        GridView3.PageIndex = e.NewPageIndex;
        RepNodeBind3();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
    }

    protected void Button1_Click(object sender, EventArgs e)
    {

    }
    //提交
    protected void Button2_Click(object sender, EventArgs e)
    {
        // Both sides must have been added at least once; a table left empty after deletions still
        // passes this check.
        if (ViewState["user1"] != null && ViewState["user2"] != null)
        {
            M_ExChange info = new M_ExChange();
            info.UserID = DataConverter.CLng(HiddenUserID.Value);
            info.PUserID = DataConverter.CLng(HiddenPUserID.Value);
            if (CheckBox1.Checked)
            {
                info.Talk = 1;
            }
            else
            {
                info.Talk = 0;
            }
            // Talk records the checkbox as 1 or 0, and UserLock is set to 1 on every new exchange.
            info.UserLock = 1;
            ell.Add(info);
            // Add does not hand back the new record here, so the exchange is read back by user id
            // (with argument 2) to get the C_ID that every product row links to.
            M_ExChange ex = ell.SelectExChangeID(info.UserID, 2);
            DataTable user1 = (DataTable)ViewState["user1"];
            DataTable user2 = (DataTable)ViewState["user2"];
            foreach (DataRow dr_1 in user1.Rows)
            {
                M_ChangeProduct infod = new M_ChangeProduct();
                infod.ExChangeID = ex.C_ID;
                infod.prodID = DataConverter.CLng( dr_1["prodID"]);
                // PState marks the side: 0 for the logged-in user's goods, 1 for the partner's in
                // the loop below.
                infod.PState = 0;
                infod.num = DataConverter.CLng(dr_1["Num"]);
                cll.Add(infod);
            }
            foreach (DataRow dr_2 in user2.Rows)
            {
                M_ChangeProduct infod = new M_ChangeProduct();
                infod.ExChangeID = ex.C_ID;
                infod.prodID = DataConverter.CLng(dr_2["prodID"]);
                infod.PState = 1;
                infod.num = DataConverter.CLng(dr_2["Num"]);
                cll.Add(infod);
            }
            Response.Write("<script>alert('提交成功');window.close();</script>");
        }
        else
        {
            EvreTix.Common.function.JsAlert("你还没点击添加交换商品");
        }
    }

   //提交商品
    protected void Button3_Click(object sender, EventArgs e)
    {
        // This empty four-column table is used only on the first add; after that the stored table
        // is extended, so earlier selections are kept.
        DataTable dts = new DataTable();
        dts.Columns.Add(new DataColumn("prodID"));
        dts.Columns.Add(new DataColumn("prodName"));
        dts.Columns.Add(new DataColumn("Price"));
        dts.Columns.Add(new DataColumn("Num"));
        if (ViewState["user1"] != null)
        {
            dts = (DataTable)ViewState["user1"];
        }
        // Only rows on GridView1's current page are scanned, and ticking a product already chosen
        // adds it again as another row.
        for (int i = 0; i <= this.GridView1.Rows.Count - 1; i++)
        {
            CheckBox chkbox = (CheckBox)GridView1.Rows[i].FindControl("chkSel1");
            if (chkbox.Checked == true)
            {
                Label prodID = (Label)GridView1.Rows[i].FindControl("Label1a");
                Label prodName = (Label)GridView1.Rows[i].FindControl("Label2a");
                Label Price = (Label)GridView1.Rows[i].FindControl("Label3a");
                DataRow dr1 = dts.NewRow();
                dr1["prodID"] = prodID.Text;
                dr1["prodName"] = prodName.Text;
                dr1["Price"] = Price.Text;
                // Num gets placeholder text that the user replaces through the edit button before
                // submitting.
                dr1["Num"] = "点击输入";
                dts.Rows.Add(dr1);
            }
        }
        ViewState["user1"] = dts;
        RepNodeBind2();
    }


    //提交商品
    protected void Button4_Click(object sender, EventArgs e)
    {
        // Same as Button3 but for the partner's products: it reads chkSel3 from GridView3 and
        // stores into "user2".
        DataTable dts = new DataTable();
        dts.Columns.Add(new DataColumn("prodID"));
        dts.Columns.Add(new DataColumn("prodName"));
        dts.Columns.Add(new DataColumn("Price"));
        dts.Columns.Add(new DataColumn("Num"));
        if (ViewState["user2"] != null)
        {
            dts = (DataTable)ViewState["user2"];
        }
        for (int i = 0; i <= this.GridView3.Rows.Count - 1; i++)
        {
            CheckBox chkbox = (CheckBox)GridView3.Rows[i].FindControl("chkSel3");
            if (chkbox.Checked == true)
            {
                Label prodID = (Label)GridView3.Rows[i].FindControl("Label1a");
                Label prodName = (Label)GridView3.Rows[i].FindControl("Label2a");
                Label Price = (Label)GridView3.Rows[i].FindControl("Label3a");
                DataRow dr1 = dts.NewRow();
                dr1["prodID"] = prodID.Text;
                dr1["prodName"] = prodName.Text;
                dr1["Price"] = Price.Text;
                dr1["Num"] = "点击输入";
                dts.Rows.Add(dr1);
            }
        }
        // Storing the table back to ViewState is what keeps the selection across postbacks;
        // RepNodeBind4 then redraws it with its total.
        ViewState["user2"] = dts;
        RepNodeBind4();
    }
}
