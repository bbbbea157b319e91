/*
 * Runs a two-party product exchange page, opened with the exchange id (C_ID) and the viewer's role
 * (menu "User" or "PUser") in the query string. On the first request Page_Load checks the login
 * and loads the exchange record. It copies the record's party ids, lock flags, agreement flags and
 * state into hidden fields, and most handlers read those fields instead of the record. Every
 * postback first runs CheckExChangeAccess, which reloads the record and refreshes those fields.
 * Four grids show each party's product library and each side's offered items. Lock, unlock, agree
 * and refuse handlers pass a numeric code to ell.UpCardType and mirror a successful call in the
 * hidden fields and labels, while a repeater pages the exchange's messages twelve at a time.
 */
using System;
using EvreTix.BLL;
using EvreTix.Model;
using EvreTix.Common;
using System.Data;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
public partial class User_UserShop_ChangeProduct : System.Web.UI.Page
{
    /// <summary>
    /// Used for the login check, the current user's id and looking up party names.
    /// </summary>
    B_User buser = new B_User();
    /// <summary>
    /// Reads and adds the exchange's messages.
    /// </summary>
    B_ChangeTalk Tll = new B_ChangeTalk();
    /// <summary>
    /// Reads, adds, updates and deletes the items offered into the exchange.
    /// </summary>
    B_ChangeProduct cll = new B_ChangeProduct();
    /// <summary>
    /// Loads the exchange record and changes its lock, agreement and state flags through UpCardType
    /// codes.
    /// </summary>
    B_ExChange ell = new B_ExChange();
    /// <summary>
    /// Reads each party's own product library.
    /// </summary>
    B_UserProduct_T bll = new B_UserProduct_T();
    /// <summary>
    /// Grids are bound only on the first request; on postbacks a grid changes only when a handler
    /// calls its RepNodeBind method.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            buser.CheckIsLogin();
            int login = buser.GetLogin().UserID;
            // A missing C_ID becomes 0 and otherwise goes through CLng, so "?C_ID=15&menu=User"
            // gives cid 15 and menu "User".
            int cid = string.IsNullOrEmpty(Request.QueryString["C_ID"]) ? 0 : DataConverter.CLng(Request.QueryString["C_ID"]);
            string menu = string.IsNullOrEmpty(Request.QueryString["menu"]) ? "0" : Request.QueryString["menu"];
            // Either a missing id or a missing menu leads to the error message.
            if (cid == 0 || menu == "0")
            {
                function.WriteErrMsg("缺少用户ID参数！");
            }
            // The hidden fields set below hold the ids and flags that the click handlers and bind
            // methods read later.
            M_ExChange model = ell.SelectExChangeID(cid, 1);
            HiddenUserID.Value = model.UserID.ToString();
            HiddenPUserID.Value = model.PUserID.ToString();
            HiddenLock.Value = model.UserLock.ToString();
            HiddenLock2.Value = model.PUserLock.ToString();
            user1Change.Value = model.UserChange.ToString();
            user2Change.Value = model.PUserChange.ToString();
            HiddenExState.Value = model.EState.ToString();
            HiddenExID.Value = cid.ToString();
            HiddenMenu.Value = menu;
            // Only the two role values are accepted; any other menu value is refused.
            if (menu != "User" && menu != "PUser")
            {
                function.WriteErrMsg("你无权限查看本页面");
            }
            M_UserInfo mif1 = buser.GetUserByUserID(model.UserID);
            M_UserInfo mif2 = buser.GetUserByUserID(model.PUserID);
            LabelU1.Text = mif1.UserName;
            LabelU2.Text = mif2.UserName;
            Label3.Text = mif1.UserName;
            Label4.Text = mif2.UserName;

            // Both role panels start hidden, and only the branch matching the viewer's role shows
            // its own.
            PUser1.Visible = false;
            User1.Visible = false;
            // For the initiating party the viewer must be the record's UserID. The viewer's own
            // flags go to types 1 and 3 and the other party's to types 2 and 4, so UserChange 1
            // shows the red "you agreed" text.
            if (HiddenMenu.Value == "User")
            {
                if (login != model.UserID)
                {
                    function.WriteErrMsg("你无权限查看本页面");
                }
                Button4.Visible = false;
                User1.Visible = true;
                Div2.Visible = false;
                LabelUser1.Text = chang(model.UserChange, 1);
                LabelUser2.Text = chang(model.PUserChange, 2);
                LabelUser3.Text = chang(model.UserLock, 3);
                LabelUser4.Text = chang(model.PUserLock, 4);

            }
            // Same as the User branch with the parties swapped: PUserChange and PUserLock count as
            // the viewer's own flags.
            if (HiddenMenu.Value == "PUser")
            {
                if (login != model.PUserID)
                {
                    function.WriteErrMsg("你无权限查看本页面");
                }

                Button3.Visible = false;
                PUser1.Visible = true;
                Div1.Visible = false;
                LabelPUser1.Text = chang(model.PUserChange, 1);
                LabelPUser2.Text = chang(model.UserChange, 2);
                LabelPUser3.Text = chang(model.PUserLock, 3);
                LabelPUser4.Text = chang(model.UserLock, 4);
            }
            // These calls must come after the hidden fields are filled, because every bind method
            // reads its ids from them.
            RepNodeBind1(); RepNodeBind3();
            RepNodeBind2();
            RepNodeBind4();
            Bind();
        }
        else
        {
            // Postbacks skip the query string and rely on the hidden fields carried in the form.
            CheckExChangeAccess();
        }
    }
    /// <summary>
    /// Reloads the exchange from HiddenExID and refreshes the flag fields only when the logged-in
    /// user matches the party named by HiddenMenu. Handlers that run later in the same request then
    /// see flags the other party has changed since the page was rendered.
    /// </summary>
    private void CheckExChangeAccess()
    {
        buser.CheckIsLogin();
        int login = buser.GetLogin().UserID;
        M_ExChange model = ell.SelectExChangeID(DataConverter.CLng(HiddenExID.Value), 1);
        if ((HiddenMenu.Value == "User" && login == model.UserID) || (HiddenMenu.Value == "PUser" && login == model.PUserID))
        {
            HiddenUserID.Value = model.UserID.ToString();
            HiddenPUserID.Value = model.PUserID.ToString();
            HiddenLock.Value = model.UserLock.ToString();
            HiddenLock2.Value = model.PUserLock.ToString();
            user1Change.Value = model.UserChange.ToString();
            user2Change.Value = model.PUserChange.ToString();
            HiddenExState.Value = model.EState.ToString();
        }
        else
        {
            function.WriteErrMsg("你无权限查看本页面");
        }
    }
    /// <summary>
    /// Lists every product owned by the initiating party (HiddenUserID) in GridView1, keyed by ID;
    /// the paging handler calls it again after changing the page.
    /// </summary>
    private void RepNodeBind1()
    {
        DataTable dt = bll.GetUserProductAll(DataConverter.CLng(HiddenUserID.Value));
        GridView1.DataSource = dt;
        GridView1.DataKeyNames = new string[] { "ID" };
        GridView1.DataBind();
    }
    /// <summary>
    /// Same as RepNodeBind1, but for the receiving party (HiddenPUserID) in GridView3.
    /// </summary>
    private void RepNodeBind3()
    {
        DataTable dt = bll.GetUserProductAll(DataConverter.CLng(HiddenPUserID.Value));
        GridView3.DataSource = dt;
        GridView3.DataKeyNames = new string[] { "ID" };
        GridView3.DataBind();
    }

    /// <summary>
    /// Loads the items offered on the initiating side (selector 4) and sums Price times Num. For
    /// example, rows (10, 2) and (5.5, 1) give 25.5. Rows are keyed by P_ID, which Button5_Click
    /// reads back.
    /// </summary>
    private void RepNodeBind2()
    {
        DataTable dt = cll.SelectAll(DataConverter.CLng(HiddenExID.Value), 4);
        double total = 0;
        foreach (DataRow drow in dt.Rows)
        {
            total = total + DataConverter.CDouble(drow["Price"]) * DataConverter.CDouble(drow["Num"]);
        }
        Label1.Text = "&gt;&gt;总价值为:" + total.ToString();
        GridView2.DataSource = dt;
        GridView2.DataKeyNames = new string[] { "P_ID" };
        GridView2.DataBind();
    }
    /// <summary>
    /// Same as RepNodeBind2 for the receiving side (selector 5), with the total in Label2 and rows
    /// in GridView4.
    /// </summary>
    private void RepNodeBind4()
    {
        DataTable dt = cll.SelectAll(DataConverter.CLng(HiddenExID.Value), 5);
        double total = 0;
        foreach (DataRow drow in dt.Rows)
        {
            total = total + DataConverter.CDouble(drow["Price"]) * DataConverter.CDouble(drow["Num"]);
        }
        Label2.Text = "&gt;&gt;总价值为:" + total.ToString();
        GridView4.DataSource = dt;
        GridView4.DataKeyNames = new string[] { "P_ID" };
        GridView4.DataBind();
    }
    /// <summary>
    /// Puts the clicked row of GridView2 into edit mode. It is refused while either side is locked,
    /// or when the viewer is not the initiating party.
    /// </summary>
    protected void LinkButton2_Click(object sender, EventArgs e)
    {
        if (HiddenLock.Value == "1" || HiddenLock2.Value == "1")
        {
            Response.Write("<script>alert('商品以锁定，不能删除或修改商品');</script>");
            return;
        }
        if (HiddenMenu.Value == "User")
        {
            // The row is found through the button's NamingContainer, so this handler only works
            // for buttons placed inside a GridView row.
            LinkButton lb = (LinkButton)sender;
            GridViewRow Row = (GridViewRow)lb.NamingContainer;
            GridView2.EditIndex = Row.RowIndex;
            RepNodeBind2();
        }
        else
        {
            Response.Write("<script>alert('你只能删除或修改自己的商品');</script>");
            return;
        }
    }
    /// <summary>
    /// Saves an edited quantity: P_ID comes from the grid's DataKeys at the clicked row, and the
    /// count from that row's TextBox1 through CLng.
    /// </summary>
    protected void Button5_Click(object sender, EventArgs e)
    {
        Button lb = (Button)sender;
        GridViewRow Row = (GridViewRow)lb.NamingContainer;
        M_ChangeProduct model = new M_ChangeProduct();
        model.P_ID = int.Parse(GridView2.DataKeys[Row.RowIndex].Value.ToString());
        model.num = DataConverter.CLng(((TextBox)GridView2.Rows[Row.RowIndex].FindControl("TextBox1")).Text);
        cll.UpProductNum(model);
        // Setting EditIndex to -1 before rebinding returns the row to display mode.
        GridView2.EditIndex = -1;
        RepNodeBind2();
    }
    /// <summary>
    /// Same as LinkButton2_Click for GridView4, allowed only for the receiving party.
    /// </summary>
    protected void LinkButton4_Click(object sender, EventArgs e)
    {
        if (HiddenLock.Value == "1" || HiddenLock2.Value == "1")
        {
            Response.Write("<script>alert('商品以锁定，不能删除或修改商品');</script>");
            return;
        }
        if (HiddenMenu.Value == "PUser")
        {
            LinkButton lb = (LinkButton)sender;
            GridViewRow Row = (GridViewRow)lb.NamingContainer;
            GridView4.EditIndex = Row.RowIndex;
            RepNodeBind4();
        }
        else
        {
            Response.Write("<script>alert('你只能删除或修改自己的商品');</script>");
            return;
        }
    }
    /// <summary>
    /// Same as Button5_Click for GridView4.
    /// </summary>
    protected void Button6_Click(object sender, EventArgs e)
    {
        Button lb = (Button)sender;
        GridViewRow Row = (GridViewRow)lb.NamingContainer;
        M_ChangeProduct model = new M_ChangeProduct();
        model.P_ID = int.Parse(GridView4.DataKeys[Row.RowIndex].Value.ToString());
        model.num = DataConverter.CLng(((TextBox)GridView4.Rows[Row.RowIndex].FindControl("TextBox1")).Text);
        cll.UpProductNum(model);
        GridView4.EditIndex = -1;
        RepNodeBind4();
    }

    /// <summary>
    /// 第一个商品库下分页
    /// </summary>
    protected void Egv_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        // The new page index must be set before rebinding, because the data is read again from the
        // library.
        GridView1.PageIndex = e.NewPageIndex;
        RepNodeBind1();
    }
    /// <summary>
    /// 第二个商品库下分页
    /// </summary>
    protected void GridView3_PageIndexChanging(Object sender, GridViewPageEventArgs e)
    {
        GridView3.PageIndex = e.NewPageIndex;
        RepNodeBind3();
    }
    protected void GridView1_RowDeleting(object sender, GridViewDeleteEventArgs e)
    {
    }
    /// <summary>
    /// 增加选中的库存到临时表里
    /// </summary>
    protected void Button1_Click(object sender, EventArgs e)
    {
        if (HiddenMenu.Value == "User")
        {

            if (HiddenLock.Value == "1" || HiddenLock2.Value == "1")
            {
                Response.Write("<script>alert('商品以锁定，不能添加商品');</script>");
            }
            else
            {
                // GridView.Rows holds only the rows of the grid's current page, so checks made on
                // other pages are not seen here.
                for (int i = 0; i <= GridView1.Rows.Count - 1; i++)
                {//第一行起
                    CheckBox m = (CheckBox)(GridView1.Rows[i].FindControl("chkSel1"));
                    if (m.Checked)
                    {
                        // The product id is read from the row's Label1a text instead of the grid's
                        // DataKeys.
                        Label label = (Label)(GridView1.Rows[i].FindControl("Label1a"));
                        M_ChangeProduct model = new M_ChangeProduct();
                        model.prodID = DataConverter.CLng(label.Text);
                        model.ExChangeID = DataConverter.CLng(HiddenExID.Value);
                        model.num = 1;
                        model.PState = 0;
                        cll.Add(model);
                    }
                }
                RepNodeBind2();
            }
        }
        Response.Write("<script>alert('1');</script>");
        // Receiving-party branch: it reads GridView3 and its chkSel3 boxes and rebinds GridView4.
        if (HiddenMenu.Value == "PUser")
        {
            if (HiddenLock.Value == "1" || HiddenLock2.Value == "1")
            {
                Response.Write("<script>alert('商品以锁定，不能添加商品');</script>");
                return;
            }
            for (int i = 0; i <= GridView3.Rows.Count - 1; i++)
            {//第一行起
                CheckBox m = (CheckBox)(GridView3.Rows[i].FindControl("chkSel3"));
                if (m.Checked)
                {
                    Label label = (Label)(GridView3.Rows[i].FindControl("Label1a"));
                    M_ChangeProduct model = new M_ChangeProduct();
                    model.prodID = DataConverter.CLng(label.Text);
                    model.ExChangeID = DataConverter.CLng(HiddenExID.Value);
                    model.num = 1;
                    model.PState = 1;
                    cll.Add(model);
                }
            }
            RepNodeBind4();
        }
    }
    /// <summary>
    /// 状态判断
    /// </summary>
    public string chang(int state, int type)
    {
        switch (type)
        {
            case 1:
                if (state == 1)
                {
                    return "<span style='color:#FF0000;'>你同意交换</span>";
                }
                else
                {
                    return "<span style='color:#339900;'>你不同意交换</span>";
                }
            case 2:
                if (state == 1)
                {
                    return "<span style='color:#FF0000;'>对方同意交换</span>";
                }
                else
                {
                    return "<span style='color:#339900;'>对方不同意交换</span>";
                }
            case 3:
                if (state == 1)
                {
                    return "<span style='color:#FF0000;'>你已锁定</span>";
                }
                else
                {
                    return "<span style='color:#339900;'>你未锁定</span>";
                }
            case 4:
                if (state == 1)
                {
                    return "<span style='color:#FF0000;'>对方锁定</span>";
                }
                else
                {
                    return "<span style='color:#339900;'>对方未锁定</span>";
                }
            default:
                return "";
        }
    }
    /// <summary>
    /// Locks the initiating side with code 13. On success HiddenLock becomes "1", so the add, edit
    /// and delete handlers then refuse changes.
    /// </summary>
    protected void LinkUser3_Click(object sender, EventArgs e)
    {
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 13))
        {
            HiddenLock.Value = "1";
            LabelUser3.Text = chang(DataConverter.CLng(HiddenLock.Value), 3);
            Response.Write("<script  language='javascript'>alert('以锁定');</script>");
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('锁定失败');</script>");
        }
    }

    /// <summary>
    /// Unlocks the initiating side with code 11, but not once either party has agreed.
    /// </summary>
    protected void LinkUser4_Click(object sender, EventArgs e)
    {
        if (user1Change.Value == "1" || user2Change.Value == "1")
        {
            Response.Write("<script  language='javascript'>alert('你或对方以同意交易，不能解除锁定');</script>");
            return;
        }
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 11))
        {
            HiddenLock.Value = "0";
            LabelUser3.Text = chang(DataConverter.CLng(HiddenLock.Value), 3);
            Response.Write("<script  language='javascript'>alert('以解除锁定');</script>");
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('解除锁定失败');</script>");
        }
    }

    /// <summary>
    /// Withdraws the initiating party's agreement with code 6, refused once the exchange state is
    /// 1.
    /// </summary>
    protected void LinkUser2_Click(object sender, EventArgs e)
    {
        if (HiddenExState.Value == "1")
        {
            Response.Write("<script  language='javascript'>alert('交换成功，不能更改');</script>");
            return;
        }
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 6))
        {
            user1Change.Value = "0";
            LabelUser1.Text = chang(DataConverter.CLng(user1Change.Value), 1);
            Response.Write("<script  language='javascript'>alert('以拒绝交换');</script>");
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('拒绝交换失败');</script>");
        }
    }

    /// <summary>
    /// Records the initiating party's agreement with code 1, only when neither lock field reads
    /// "0". If the receiving party had already agreed (user2Change "1", refreshed on postback),
    /// code 3 is also sent and the state field becomes 1.
    /// </summary>
    protected void LinkUser1_Click(object sender, EventArgs e)
    {
        if (HiddenLock.Value == "0" || HiddenLock2.Value == "0")
        {
            Response.Write("<script  language='javascript'>alert('你或对方以没有锁定商品，不能交换');</script>");
            return;
        }
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 1))
        {
            user1Change.Value = "1";
            LabelUser1.Text = chang(DataConverter.CLng(user1Change.Value), 1);
            Response.Write("<script  language='javascript'>alert('交换成功');</script>");
            if (user1Change.Value == "1" && user2Change.Value == "1")
            {
                ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 3);
                HiddenExState.Value = "1";
                Response.Write("<script  language='javascript'>alert('对方以同意交换,完成交换');</script>");
            }
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('交换失败');</script>");
        }
    }

    /// <summary>
    /// Same as LinkUser1_Click for the receiving party: code 2 records its agreement in
    /// user2Change, and code 3 follows when both flags are "1".
    /// </summary>
    protected void LinkPUser1_Click(object sender, EventArgs e)
    {
        if (HiddenLock.Value == "0" || HiddenLock2.Value == "0")
        {
            Response.Write("<script  language='javascript'>alert('你或对方以没有锁定商品，不能交换');</script>");
            return;
        }
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 2))
        {
            user2Change.Value = "1";
            LabelPUser1.Text = chang(DataConverter.CLng(user2Change.Value), 1);
            Response.Write("<script  language='javascript'>alert('交换成功');</script>");
            if (user1Change.Value == "1" && user2Change.Value == "1")
            {
                ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 3);
                HiddenExState.Value = "1";
                Response.Write("<script  language='javascript'>alert('对方以同意交换,完成交换');</script>");
            }
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('交换失败');</script>");
        }



    }

    /// <summary>
    /// Withdraws the receiving party's agreement with code 7, refused once the exchange state is 1.
    /// </summary>
    protected void LinkPUser2_Click(object sender, EventArgs e)
    {
        if (HiddenExState.Value == "1")
        {
            Response.Write("<script  language='javascript'>alert('交换成功，不能更改');</script>");
            return;
        }

        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 7))
        {
            user2Change.Value = "0";
            LabelPUser1.Text = chang(DataConverter.CLng(user2Change.Value), 1);
            Response.Write("<script  language='javascript'>alert('以拒绝交换');</script>");
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('拒绝交换失败');</script>");
        }
    }

    /// <summary>
    /// Locks the receiving side with code 14 and sets HiddenLock2 to "1".
    /// </summary>
    protected void LinkPUser3_Click(object sender, EventArgs e)
    {
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 14))
        {
            HiddenLock2.Value = "1";
            LabelPUser3.Text = chang(DataConverter.CLng(HiddenLock2.Value), 3);
            Response.Write("<script  language='javascript'>alert('以锁定');</script>");
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('锁定失败');</script>");
        }
    }

    /// <summary>
    /// Unlocks the receiving side with code 12, with the same "no one has agreed yet" rule as
    /// LinkUser4_Click.
    /// </summary>
    protected void LinkPUser4_Click(object sender, EventArgs e)
    {
        if (user1Change.Value == "1" || user2Change.Value == "1")
        {
            Response.Write("<script  language='javascript'>alert('你或对方以同意交易，不能解除锁定');</script>");
            return;
        }
        if (ell.UpCardType(DataConverter.CLng(HiddenExID.Value), 12))
        {
            HiddenLock2.Value = "0";
            LabelPUser3.Text = chang(DataConverter.CLng(HiddenLock2.Value), 3);
            Response.Write("<script  language='javascript'>alert('以解除锁定');</script>");
        }
        else
        {
            Response.Write("<script  language='javascript'>alert('解除锁定失败');</script>");
        }

    }
    //临时表删除:用户
    protected void Lnk_Click(object sender, GridViewCommandEventArgs e)
    {
        // Only the "Del" command is handled; its CommandArgument is the offered item's id, passed
        // through CLng to DelProduct.
        if (e.CommandName == "Del")
        {
            if (HiddenLock.Value == "1" || HiddenLock2.Value == "1")
            {
                Response.Write("<script>alert('商品以锁定，不能删除或修改商品');</script>");
                return;
            }
            if (HiddenMenu.Value == "User")
            {
                string str = e.CommandArgument.ToString();
                cll.DelProduct(DataConverter.CLng(str));
                RepNodeBind2();
            }
            else
            {
                Response.Write("<script>alert('你只能删除或修改自己的商品');</script>");
                return;
            }
        }
    }
    //临时表删除:接受者
    protected void Lnk_Click2(object sender, GridViewCommandEventArgs e)
    {
        // Same as Lnk_Click for GridView4, allowed only for the receiving party.
        if (e.CommandName == "Del")
        {
            if (HiddenLock.Value == "1" || HiddenLock2.Value == "1")
            {
                Response.Write("<script>alert('商品以锁定，不能删除或修改商品');</script>");
                return;
            }
            if (HiddenMenu.Value == "PUser")
            {
                string str = e.CommandArgument.ToString();
                cll.DelProduct(DataConverter.CLng(str));
                RepNodeBind4();
            }
            else
            {
                Response.Write("<script>alert('你只能删除或修改自己的商品');</script>");
                return;
            }
        }
    }
    /// <summary>
    /// 对话框
    /// </summary>
    private void Bind()
    {
        // The page number comes from the posted DropDownList1 or, failing that, from the
        // CurrentPage query value. Convert.ToInt32 turns a missing query value (null) into 0,
        // which the check below raises to 1.
        int CurrentPage;
        if (Request.Form["DropDownList1"] != null)
        {
            CurrentPage = Convert.ToInt32(Request.Form["DropDownList1"]);
        }
        else
        {
            CurrentPage = Convert.ToInt32(Request.QueryString["CurrentPage"]);
        }
        if (CurrentPage <= 0)
        {
            CurrentPage = 1;
        }
        // Loads the messages of this exchange, with selector 1.
        DataTable dt = Tll.SelectAll(DataConverter.CLng(HiddenExID.Value), 1);
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = dt.DefaultView;
        pds.AllowPaging = true;
        pds.PageSize = 12;
        // PagedDataSource counts pages from zero, so page 1 is index 0.
        pds.CurrentPageIndex = CurrentPage - 1;


        Repeater1.DataSource = pds;
        Repeater1.DataBind();


        Allnum.Text = dt.DefaultView.Count.ToString(); //总的记录数 
        int PageCount;//总的页数数
        PageCount = pds.PageCount;
        int prevpage;
        prevpage = CurrentPage - 1;
        int nextpage;
        nextpage = CurrentPage + 1;
        // With 30 messages, PageCount is 3. On page 3 nextpage stays at 3 and the next link is
        // disabled, while prevpage is 2.
        if (PageCount <= CurrentPage)
        {
            nextpage = PageCount;
            Downpage.Enabled = false;
        }
        else
        {
            Downpage.Enabled = true;
        }
        // On page 1 prevpage is 0 and the "previous" link (the Nextpage control) is disabled.
        if (prevpage <= 0)
        {
            prevpage = 0;
            Nextpage.Enabled = false;
        }
        else
        {
            Nextpage.Enabled = true;
        }

        // Each link carries menu and C_ID as well, so following it as a plain GET passes
        // Page_Load's checks again.
        Toppage.Text = "<a href=?Currentpage=0&menu=" + HiddenMenu.Value + "&C_ID=" + HiddenExID.Value + ">首页</a>";
        Nextpage.Text = "<a href=?Currentpage=" + prevpage.ToString() + "&menu=" + HiddenMenu.Value + "&C_ID=" + HiddenExID.Value + ">上一页</a>";
        Downpage.Text = "<a href=?Currentpage=" + nextpage.ToString() + "&menu=" + HiddenMenu.Value + "&C_ID=" + HiddenExID.Value + ">下一页</a>";
        Endpage.Text = "<a href=?Currentpage=" + PageCount.ToString() + "&menu=" + HiddenMenu.Value + "&C_ID=" + HiddenExID.Value + ">尾页</a>";
        Nowpage.Text = CurrentPage.ToString();
        PageSize.Text = PageCount.ToString();
        pagess.Text = pds.PageSize.ToString();
        // The page list is filled only on the first request; Bind also runs after a message is
        // posted, and refilling then would add the numbers twice.
        if (!this.Page.IsPostBack)
        {
            for (int i = 1; i <= PageCount; i++)
            {
                DropDownList1.Items.Add(i.ToString());
            }
        }

    }
    /// <summary>
    /// Looks up a user's name from an id object through CLng, creating its own B_User for each
    /// call.
    /// </summary>
    public string getname(object id)
    {
        B_User bu = new B_User();
        M_UserInfo mif = bu.GetUserByUserID(DataConverter.CLng(id));
        return mif.UserName;
    }
    /// <summary>
    /// Adds a message to the exchange. Its author is the receiving party when the role is "PUser",
    /// and otherwise the initiating party. The message list is rebound only when the add succeeds.
    /// </summary>
    protected void Button1_Click1(object sender, EventArgs e)
    {
        M_ChangeTalk model = new M_ChangeTalk();

        model.TContent = TextBox2.Text;
        if (HiddenMenu.Value == "PUser")
        {
            model.UserID = DataConverter.CLng(HiddenPUserID.Value);
        }
        else
        {
            model.UserID = DataConverter.CLng(HiddenUserID.Value);
        }
        model.ExChangeID = DataConverter.CLng(HiddenExID.Value);
        if (Tll.Add(model))
        {
            Response.Write("<script>alert('信息添加成功');</script>");
            Bind();
        }
        else
        {
            Response.Write("<script>alert('信息添加失败');</script>");
        }
    }
}
