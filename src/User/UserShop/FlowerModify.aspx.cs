/*
 * Lets a logged-in shop owner edit the prices of one of their floral records and then recompute
 * the totals of every bundled product that uses their florals. On first load, the record named by
 * the query-string ID fills the form, and its ID is kept in a hidden field so the submit postback
 * knows which record to save. The member price is stored in one of two shapes, picked by the radio
 * list. Type 0 is a single price string. Any other type is a comma-joined list of "groupID|price"
 * pairs that lines up with the bound group repeater. After a successful save, Upd re-sums the
 * stored totals of the owner's bound products, so the updated prices reach those products.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.Model;
using EvreTix.BLL;

public partial class User_UserShop_FlowerModify : System.Web.UI.Page
{
    /// <summary>
    /// Business-layer helpers shared by the load, recalculation and submit handlers; each page
    /// instance builds its own set.
    /// </summary>
    B_S_FloClass bsclass = new B_S_FloClass();
    B_S_Flolar bsflolar = new B_S_Flolar();
    B_UserFloral buserflo = new B_UserFloral();
    B_User buser = new B_User();
    B_Group bgroup = new B_Group();
    B_UserProduct buserproduct = new B_UserProduct();
    B_BindFlolar bbindFlolar = new B_BindFlolar();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!IsPostBack)
        {
            this.LblSiteName.Text = SiteConfig.SiteInfo.SiteName;
            // The group repeater has to be bound before the record is read, because the
            // group-price loop below fills text boxes inside its rows.
            this.BindGroup();

            int fid = DataConverter.CLng(Request.QueryString["ID"]);
            // The hidden field carries the ID across postbacks, and EBtnSubmit_Click reads it from
            // there rather than from the query string.
            hfID.Value = fid.ToString();
            M_UserFloral uflo = buserflo.GetSelect(fid);
            if (uflo != null && uflo.ID > 0)
            {
                M_S_Flolar flo = bsflolar.GetSelect(uflo.FID);
                if (flo != null)
                {
                    txtName.Text = flo.Flo_Name;
                }
                txtPrice.Text = uflo.Flo_Price.ToString();
                rdoUserPrice.SelectedValue = uflo.Flo_UserType.ToString();
                if (uflo.Flo_UserType == 0)
                {
                    userPrice.Text = uflo.Flo_UserPrice;
                    userP.Visible = true;
                    divGroup.Visible = false;
                }
                else
                {
                    userP.Visible = false;
                    divGroup.Visible = true;
                    // The string is the one built on submit, for example "3|8.5,5|9,". Its
                    // trailing comma yields an empty last entry, which matches no group with a
                    // non-empty ID.
                    string[] team = uflo.Flo_UserPrice.Split(',');
                    if (team != null && team.Length > 0)
                    {
                        for (int i = 0; i < repGroup.Items.Count; i++)
                        {
                            string groupID = ((HiddenField)repGroup.Items[i].FindControl("groupID")).Value;
                            for (int a = 0; a < team.Length; a++)
                            {
                                string teamid = team[a];
                                string[] temp = teamid.Split('|');
                                // A pair fills the text box of the repeater row whose hidden
                                // groupID equals the pair's first part; pairs for groups not in
                                // the repeater are ignored.
                                if (temp != null && temp.Length > 0 && temp[0] == groupID)
                                {
                                    ((TextBox)repGroup.Items[i].FindControl("GroupPrice")).Text = temp[1];
                                }
                            }
                        }
                    }
                }
                txtBookPrice.Text = uflo.Flo_BookPrice.ToString();
                txtBookDay.Text = uflo.Flo_bookDay.ToString();
                txtDayPrice.Text = uflo.Flo_FestlPrice.ToString();
                // The festival period is saved as "start|end". Both boxes, plus the display span
                // and hidden field, are filled only when both halves are present.
                if (uflo.Flo_FestPeriod.Split('|') != null && uflo.Flo_FestPeriod.Split('|').Length > 1)
                {
                    this.CheckInDate.Text = uflo.Flo_FestPeriod.Split('|')[0];
                    this.CheckOutDate.Text = uflo.Flo_FestPeriod.Split('|')[1];
                    this.serverdate.InnerText = this.CheckInDate.Text;
                    this.CheckOut.Value = this.CheckOutDate.Text;
                }
            }

        }
    }
    private void BindGroup()
    {
        DataTable groupTable = bgroup.GetGroupList();
        if (groupTable != null && groupTable.Rows.Count > 0)
        {
            repGroup.DataSource = groupTable.DefaultView;
            repGroup.DataBind();
        }
    }
    /// <summary>
    /// For each product returned for the logged-in user with the flag 1, this sums quantity times
    /// price over its bound florals and writes the totals back. For example, florals priced 10 and
    /// 5 with SNum 2 and 1 give allprice 25.
    /// </summary>
    private void Upd()
    {
        DataTable dtall = buserproduct.SelectBindAndUid(buser.GetLogin().UserID, 1);
        if (dtall != null && dtall.Rows.Count > 0)
        {
            foreach (DataRow dr in dtall.Rows)
            {
                int pid = DataConverter.CLng(dr["id"]);
                DataTable dtflo = bbindFlolar.Select(pid);
                if (dtflo != null && dtflo.Rows.Count > 0)
                {
                    double allprice = 0;
                    double allBookPrice = 0;
                    double allDayPrice = 0;
                    // The member-price total is kept as a string and parsed again on each step.
                    // Only florals of user type 0 add to it, since group-based prices have no
                    // single number.
                    string price = "";
                    foreach (DataRow dr2 in dtflo.Rows)
                    {
                        int fid = DataConverter.CLng(dr2["BindSid"]);
                        M_UserFloral uflo = buserflo.GetSelect(fid);
                        if (uflo != null)
                        {
                            allprice += uflo.Flo_Price * DataConverter.CDouble(dr2["SNum"]);
                            allDayPrice += uflo.Flo_FestlPrice * DataConverter.CDouble(dr2["SNum"]);
                            allBookPrice += uflo.Flo_BookPrice * DataConverter.CDouble(dr2["SNum"]);
                            if (uflo.Flo_UserType == 0)
                            {
                                price = (DataConverter.CDouble(price) + DataConverter.CDouble(uflo.Flo_UserPrice) * DataConverter.CDouble(dr2["SNum"])).ToString();
                            }
                        }
                    }
                    buserproduct.GetUpdatePrice(pid, allprice, allBookPrice, price, allDayPrice);
                }
            }
        }
    }
    /// <summary>
    /// Swaps between the single member-price box and the per-group grid, matching the two storage
    /// shapes of Flo_UserPrice.
    /// </summary>
    protected void rdoUserPrice_SelectedIndexChanged(object sender, EventArgs e)
    {
        if (rdoUserPrice.SelectedValue == "0")
        {
            userP.Visible = true;
            divGroup.Visible = false;
        }
        else
        {
            userP.Visible = false;
            divGroup.Visible = true;
        }
    }
    protected void EBtnSubmit_Click(object sender, EventArgs e)
    {
        int ID = DataConverter.CLng(hfID.Value);
        if (ID > 0)
        {
            M_UserFloral uflo = buserflo.GetSelect(ID);
            // The record is saved only when it belongs to the logged-in user; otherwise the click
            // does nothing and shows no message.
            if (uflo != null && uflo.UserId == buser.GetLogin().UserID)
            {
                uflo.Flo_Price = DataConverter.CDouble(txtPrice.Text);
                uflo.Flo_bookDay = DataConverter.CLng(txtBookDay.Text);
                uflo.Flo_BookPrice = DataConverter.CDouble(txtBookPrice.Text);
                uflo.Flo_FestlPrice = DataConverter.CDouble(txtDayPrice.Text);
                uflo.Flo_FestPeriod = CheckInDate.Text + "|" + CheckOutDate.Text;

                uflo.Flo_UserType = DataConverter.CLng(rdoUserPrice.SelectedValue);
                if (rdoUserPrice.SelectedValue == "0")
                {
                    uflo.Flo_UserPrice = userPrice.Text;
                }
                else
                {
                    // The group list is rebuilt from empty, with one "groupID|price," entry per
                    // repeater row, including rows whose price box is blank.
                    uflo.Flo_UserPrice = "";
                    for (int i = 0; i < repGroup.Items.Count; i++)
                    {
                        string groupID = ((HiddenField)repGroup.Items[i].FindControl("groupID")).Value;
                        string groupPrice = ((TextBox)repGroup.Items[i].FindControl("GroupPrice")).Text;
                        uflo.Flo_UserPrice += groupID + "|" + groupPrice + ',';
                    }
                }
                uflo.UpdateTime = DateTime.Now;
                bool result = buserflo.GetUpdate(uflo);
                if (result)
                {
                    // Bundle totals are recomputed only after a successful save, so they are
                    // always summed from the stored prices.
                    this.Upd();
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改成功');location.href='FlowerManage.aspx'</script>");
                }
                else
                {
                    ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "<script>alert('修改失败');</script>");
                }
            }
        }
    }
}
