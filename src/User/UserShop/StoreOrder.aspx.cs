/*
 * Shows one order's details to an administrator and lets them change its status flags or delete
 * it. Page_Load runs on every request, postbacks included. It checks access rules, admin login and
 * the OrderList permission first, then loads the order named by the id query value. It fills
 * labels from the order's fields, including several '|'-separated text fields, and works out
 * goods, delivery and paid totals. The button handlers re-read the same id from the query string.
 * Most write one field assignment through UpOrderinfo and then send the browser to
 * UserOrderinfo.aspx.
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
using EvreTix.BLL;
using EvreTix.Model;

public partial class User_UserShop_StoreOrder : System.Web.UI.Page
{
    B_UserCart bll = new B_UserCart();
    B_UserCartPro cpl = new B_UserCartPro();
    B_UserProduct pll = new B_UserProduct();
    B_UserOrderList oll = new B_UserOrderList(); 
    B_S_FloGoods dll = new B_S_FloGoods();
    B_PayPlat Pay = new B_PayPlat();

    B_Stock Sll = new B_Stock();
    B_S_FloPack bspack = new B_S_FloPack();
    /// <summary>
    /// The order id from the query string is saved during Page_Load. Because Page_Load runs before
    /// click handlers on a postback, Button10_Click can use it.
    /// </summary>
    protected int oid;
    protected void Page_Load(object sender, EventArgs e)
    {
        function.AccessRulo();
        //权限控制
        B_Admin badmin = new B_Admin();
        badmin.CheckMulitLogin();
        // WriteErrMsg is called for a failed permission check and for an unknown order. Everything
        // below assumes the admin holds the OrderList permission.
        if (!badmin.ChkPermissions("OrderList"))//检查是否管理员断定模块权限
        {
            function.WriteErrMsg("没有权限进行此项操作");
        }
        int id = 0;
        int cid = DataConverter.CLng(Request.QueryString["id"]);
        // A missing or non-numeric id converts to 0. It is also kept in the hidden orderID field.
        orderID.Value = cid.ToString();
        oid = cid;
        Label1.Text = "订 单 信 息";
        if (oll.FondOrder(cid) == true)
        {
            M_UserOrderList models = oll.GetOrderListByid(cid);
            string OrderNo = models.OrderNo;
            Label1.Text = Label1.Text + "（订单编号：" + OrderNo + "）";
            //商品信息
            Reuser.Text = HttpUtility.HtmlEncode(models.Reuser);
            Rename.Text = HttpUtility.HtmlEncode(models.Rename);
            // OrderStatus 1 and 0 each get their own text. Every other value is shown as an
            // invalid order.
            if (models.OrderStatus == 1)
            {
                OrderStatus.Text = "<font color=blue>已经确认</font>";
                Button4.Text = "有效订单";
            }
            else if (models.OrderStatus == 0)
            {
                OrderStatus.Text = "<font color=red>等待确认</font>";
                Button4.Text = "等待确认";
            }
            else
            {
                OrderStatus.Text = "<font color=red>无效订单</font>";
                Button4.Text = "无效订单";
            }
            // Remark is read as at least four '|'-separated parts: shop text, image source, price
            // and quantity. An optional fifth part marks whether the invoice must be mailed. With
            // fewer than four parts, none of these labels are filled.
            string[] strs = models.Remark.Split('|');
            if (strs != null && strs.Length > 3)
            {
                lblShopD.Text = HttpUtility.HtmlEncode(strs[0]);
                spFlo.InnerHtml = "<img src='" + HttpUtility.HtmlEncode(strs[1]) + "' >";
                spPrice.InnerText = strs[2];
                spQue.InnerText = strs[3];
                string isInvoice = strs.Length > 4 ? strs[4] : "";
                if (isInvoice.Trim() == "是")
                {
                    tip.InnerHtml = "发票：需要邮寄";
                }
                else {
                    tip.InnerHtml = "发票：不需要邮寄";
                }

            }


            adddate.Text = models.AddTime.ToShortDateString();
            addtime.Text = models.AddTime.ToString();
            if (models.Invoiceneeds == 1)
            {
                Invoiceneeds.Text = "<font color=blue>√</font>";
            }
            else
            {
                Invoiceneeds.Text = "<font color=red>×</font>";
            }
            if (models.Developedvotes == 1)
            {
                Developedvotes.Text = "<font color=blue>√</font>";
            }
            else
            {
                Developedvotes.Text = "<font color=red>×</font>";
            }

            // Payment status is matched against 0 to 5 one by one. Any other value leaves the
            // label and Button2 with their markup text.
            if (models.Paymentstatus == 1)
            {
                Paymentstatus.Text = "<font color=blue>已经汇款</font>";
                Button2.Text = "全部付款";
            }

            if (models.Paymentstatus == 0)
            {
                Paymentstatus.Text = "<font color=red>等待汇款</font>";
                Button2.Text = "等待汇款";
            }
            if (models.Paymentstatus == 2)
            {
                Paymentstatus.Text = "<font color=red>部分付款</font>";
                Button2.Text = "部分付款";
            }
            if (models.Paymentstatus == 3)
            {
                Paymentstatus.Text = "<font color=red>货到付款</font>";
                Button2.Text = "货到付款";
            }
            if (models.Paymentstatus == 4)
            {
                Paymentstatus.Text = "<font color=red>退款成功</font>";
                Button2.Text = "退款成功";
            }
            if (models.Paymentstatus == 5)
            {
                Paymentstatus.Text = "<font color=red>等待退款</font>";
                Button2.Text = "等待退款";
            }


            if (models.StateLogistics == 1)
            {
                StateLogistics.Text = "<font color=blue>已发货</font>";
                Button3.Text = "已发货";
            }
            else
            {
                StateLogistics.Text = "<font color=red>配送中</font>";
                Button3.Text = "配送中";
            }
            if (models.Settle == 1)
            {
                Button9.Text = "已结清";
            }
            else
            {
                Button9.Text = "未结清";
            }
            if (models.Suspended == 0)
            {
                Button13.Text = "恢复正常";
            }
            if (models.Suspended == 1)
            {
                Button13.Text = "暂停处理";
            }
            if (models.Suspended == 2)
            {
                Button13.Text = "延迟处理";
            }
            if (models.Signed == 0)
            {
                Button7.Text = "等待签收";
            }
            if (models.Signed == 1)
            {
                Button7.Text = "本人签收";
            }
            if (models.Signed == 2)
            {
                Button7.Text = "他人签收";
            }
            if (models.Signed == 3)
            {
                Button7.Text = "未签收,未送货";
            }
            // Order matters here. The Aside check may enable Button6, and the UserState and Settle
            // checks below can disable it again. A cancelled or settled order keeps Button5,
            // Button6, Button12 and btn3 off whatever Aside is.
            if (models.Aside == 1)
            {
                Button5.Enabled = false;
                Button9.Enabled = false;
                Button6.Enabled = false;
            }
            else
            {
                Button6.Enabled = true;
            }
            if (models.UserState == 1)
            {
                Button5.Enabled = false;
                Button6.Enabled = false;
                Button12.Enabled = false;
                btn3.Enabled = false;
            }//无效订单
            if (models.Settle == 1)//已结清
            {
                Button5.Enabled = false;
                Button6.Enabled = false;
                Button12.Enabled = false;
                btn3.Enabled = false;
            }

            //付款方式
            id = models.Payment;
            Pay.GetPayPlatByid(id);
            //配送信息
            Reusers.Text = HttpUtility.HtmlEncode(models.Reuser);
            Jiedao.Text = HttpUtility.HtmlEncode(models.Diqu);
            txtAdd.Text = HttpUtility.HtmlEncode(models.Jiedao);
            Email.Text = HttpUtility.HtmlEncode(models.Email);
            Invoice.Text = HttpUtility.HtmlEncode(models.Invoice);
            lblDinName.Text = HttpUtility.HtmlEncode(models.Receiver);
            // Internalrecords needs at least four '|' parts, read in order as two sex values, a
            // phone and a mobile number.
            string[] innerRecord = models.Internalrecords.Split('|');
            if (innerRecord != null && innerRecord.Length > 3)
            {
                lblSex.Text = HttpUtility.HtmlEncode(innerRecord[0]);
                lblDinSex.Text = HttpUtility.HtmlEncode(innerRecord[1]);
                lblDinPhone.Text = HttpUtility.HtmlEncode(innerRecord[2]);
                lblDinMobile.Text = HttpUtility.HtmlEncode(innerRecord[3]);
            }
            string[] ordermsgStrs = models.Ordermessage.Split('|');
            if (ordermsgStrs != null && ordermsgStrs.Length > 1)
            {
                FloLan.InnerText = ordermsgStrs[0];//祝福语
                spOther.InnerText = ordermsgStrs[1];//卡片
            }
            // Deveryinfo holds the delivery mode and a service time. The time is shown only when
            // the mode equals the fixed-time service text, and with fewer than two parts both stay
            // empty.
            string[] deliStrs = models.Deveryinfo.Split('|');
            string deveval = "";
            string deveTime = "";
            if (deliStrs!=null &&deliStrs.Length>1)
            {
                deveval = deliStrs[0];
                 deveTime=deliStrs[1];

            }
            Deliverytime.Text = models.ReceiTime.ToShortDateString()+"&nbsp;"+HttpUtility.HtmlEncode(deveval);
            if (deveval.Trim() == "定点服务")
            {
                Deliverytime.Text += "---服务时间：" + HttpUtility.HtmlEncode(deveTime);
            }
            dll.GetSelect(models.Delivery);
            Phone.Text = HttpUtility.HtmlEncode(models.Phone);
            Mobile.Text = HttpUtility.HtmlEncode(models.MobileNum);
            // dt2 keeps only two columns of the cart rows and is used just for its row count. Each
            // row's Allmoney is summed from dt. For example, rows of 12.5 and 30 give 42.5.
            DataTable dt = cpl.GetCartProOrderID(cid);
            DataView dv = dt.DefaultView;
            DataTable dt2 = dv.ToTable(false, new string[] { "Shijia", "Pronum" });
            double AllShijia = 0;
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                AllShijia += DataConverter.CDouble(dt.Rows[i]["Allmoney"]);
            }
            double shangpingtotal = Math.Round(AllShijia, 2);
            string shangpinshijia = shangpingtotal.ToString();
            // ".00" is added only when the rounded value has no decimal point. So 42 shows as
            // "42.00", while 42.5 stays "42.5".
            if (shangpinshijia.IndexOf(".") == -1)
            {
                shangpinshijia = shangpinshijia + ".00";
            }
            //运送方式
            M_S_FloGoods dm = dll.GetSelect(models.Delivery);
            // The delivery fee is the chosen delivery method's price plus the order's own freight.
            // For example, 10 and 5 give "15.00".
            double peisongfeiyongtotal = dm.Price + models.Freight;
            peisongfeiyongtotal = Math.Round(peisongfeiyongtotal, 2);
            string peisongfeiyong = peisongfeiyongtotal.ToString();
            if (peisongfeiyong.IndexOf(".") == -1)
            {
                peisongfeiyong = peisongfeiyong + ".00";
            }
            if (!IsPostBack)
            {
                // Set only on the first load, so a postback keeps Label2's previous text.
                Label2.Text = models.Ordersamount.ToString();
            }
            double Totalpricetotal = DataConverter.CDouble(shangpinshijia) + DataConverter.CDouble(peisongfeiyong);

            Totalpricetotal = Math.Round(Totalpricetotal, 2);
            string Totalprice = Totalpricetotal.ToString();
            //已付款金额
            double Receivablesamounttotal = models.Receivablesamount;
            Receivablesamounttotal = Math.Round(Receivablesamounttotal, 2);
            string Receivablesamount = Receivablesamounttotal.ToString();

            Label29.Text = shangpinshijia;
            Label30.Text = peisongfeiyong;
            if (Totalprice.IndexOf(".") == -1)
            {
                Totalprice = Totalprice + ".00";
            }
            // The amount shown is the stored order amount plus the delivery fee, not the summed
            // cart lines. For example, 100 plus "15.00" shows "115元".
            Label31.Text = (models.Ordersamount + DataConverter.CDouble(peisongfeiyong)) + "元";
            if (Receivablesamount.IndexOf(".") == -1)
            {
                Receivablesamount = Receivablesamount + ".00";

            }
            Label28.Text = Receivablesamount + "元";
        }
        else
        {
            function.WriteErrMsg("找不到订单信息");
        }
    }

    protected void Button13_Click(object sender, EventArgs e)
    {
        // Each of these handlers writes one field assignment for the order named in the query
        // string. It then uses script to send the browser to UserOrderinfo.aspx for that order.
        // Button13 marks the order suspended, Button5 sets it back to waiting, Button11 marks the
        // invoice issued and Button6 sets Aside to 1.
        int cid = DataConverter.CLng(Request.QueryString["id"]);
        string a = "Suspended=1";
        oll.UpOrderinfo(a, cid);
        Response.Write("<script language=javascript>location.href='UserOrderinfo.aspx?id=" + cid + "';</script>");
    }
    protected void Button5_Click(object sender, EventArgs e)
    {
        int cid = DataConverter.CLng(Request.QueryString["id"]);
        string a = "OrderStatus=0";
        oll.UpOrderinfo(a, cid);
        Response.Write("<script language=javascript>location.href='UserOrderinfo.aspx?id=" + cid + "';</script>");
    }
    protected void Button11_Click(object sender, EventArgs e)
    {
        int cid = DataConverter.CLng(Request.QueryString["id"]);
        string a = "Developedvotes=1";
        oll.UpOrderinfo(a, cid);
        Response.Write("<script language=javascript>location.href='UserOrderinfo.aspx?id=" + cid + "';</script>");
    }
    protected void Button6_Click(object sender, EventArgs e)
    {
        int cid = DataConverter.CLng(Request.QueryString["id"]);
        string a = "Aside=1";
        oll.UpOrderinfo(a, cid);
        Response.Write("<script language=javascript>location.href='UserOrderinfo.aspx?id=" + cid + "';</script>");
    }
    protected void Button12_Click(object sender, EventArgs e)
    {
        int cid = DataConverter.CLng(Request.QueryString["id"]);
        // Before deleting the order, stock is given back for each cart line whose product has
        // JisuanFs 1. The stock becomes the current stock plus the ordered quantity, so 20 in
        // stock and 3 ordered gives 23. Other products are left as they are.
        DataTable dt = cpl.GetCartProOrderID(cid);
        for (int i = 0; i < dt.Rows.Count; i++)
        {
            int number = DataConverter.CLng(dt.Rows[i]["Pronum"]);
            int proid = DataConverter.CLng(dt.Rows[i]["ProID"]);
            M_UserProduct modelPro = pll.GetproductByid(proid);
            if (modelPro.JisuanFs == 1)
            {
                int proSum = modelPro.Stock + number;
                pll.ProUpStock(proid, proSum);
            }
        }
        oll.DeleteByID(cid);
        Response.Write("<script language=javascript>alert('删除成功!');location.href='OrderList.aspx';</script>");
    }
    protected void Button10_Click(object sender, EventArgs e)
    {
        // Uses the id saved by Page_Load rather than reading the query string again.
        Response.Redirect("/manage/iServer/BiServer.aspx?orderid=" + oid);
    }
}
