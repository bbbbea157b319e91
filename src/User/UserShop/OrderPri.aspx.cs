/*
 * Turns the order form into a stored order for the logged-in user. The submit handler first saves
 * an empty cart row and then builds an order record from the form. Several text fields are packed
 * into pipe-separated strings, and express and distance fees are added. It redirects to the
 * completion page when the insert succeeds. getFilePath checks, names and saves an optional
 * attachment. A failed check returns a sentinel string, and the handler then stops before writing
 * the order. IsInFolder makes sure the generated file name resolves inside the upload folder.
 * getIP picks the client address from the request's server variables.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using EvreTix.Common;
using EvreTix.Components;
using EvreTix.Model;
using EvreTix.BLL;

public partial class User_UserShop_OrderPri : System.Web.UI.Page
{
    B_UserOrderList buserorder = new B_UserOrderList();
    B_UserCart bcart = new B_UserCart();
    B_UserProduct buserprod = new B_UserProduct();
    B_User buser = new B_User();
    protected void Page_Load(object sender, EventArgs e)
    {
        buser.CheckIsLogin();//需要登陆才能添加
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        M_UserInfo mu = buser.GetLogin();
        M_UserCart mcart = new M_UserCart();
        mcart.id = 0;
        mcart.Username = mu.UserName;
        // Cart and order numbers share a pattern: a prefix, a 17-digit millisecond timestamp, then
        // the user ID. With user 42 this gives "DD", 17 digits, then "42".
        string Cartno = "CT" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + mu.UserID;
        mcart.Cartid = Cartno;
        mcart.Userid = mu.UserID;
        mcart.Addtime = DateTime.Now;
        mcart.ColonelTime = DateTime.Now;
        mcart.Getip = this.getIP();
        mcart.AllMoney = 0;
        mcart.Pronum = 0;
        bcart.Add(mcart);

        string orderno = "DD" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + mu.UserID;
        M_UserOrderList morder = new M_UserOrderList();
        morder.id = 0;
        morder.Receiver = BaseClass.Htmlcode(ordername.Text);
        morder.Jiedao = BaseClass.Htmlcode(floAdd.Text);
        morder.Email = BaseClass.Htmlcode(mu.Email);
        morder.Payment = 0;
        morder.Invoice = BaseClass.Htmlcode(txtf.Text);
        morder.ColonelTime = DateTime.Now;
        if (IsTic.Value == "0")
        {
            morder.Invoiceneeds = 1;
        }
        else
        {
            morder.Invoiceneeds = 0;
        }
        morder.Deliverytime = 0;
        morder.Phone = BaseClass.Htmlcode(phonenumber.Text);
        morder.ZipCode = "";
        morder.MobileNum = Mobile.Text;
        morder.Delivery = 0;
        morder.OrderNo = orderno;
        morder.Reuser = BaseClass.Htmlcode(ordername2.Text);
        morder.Rename = buser.GetLogin().UserName;
        morder.SId = 0;
        morder.Guojia = "";
        morder.Shengfen = "";
        morder.Chengshi = "";
        morder.Diqu = address.Value;
        morder.Outstock = 0;
        morder.Internalrecords = this.rdlSex.SelectedItem.Text + "|" + this.rblS.SelectedItem.Text + "|" + this.phone.Text + "|" + this.BMbile.Text;
        // Pipes in user text become "/" so the packed fields keep their positions when the string
        // is split on "|".
        morder.Ordermessage = BaseClass.Htmlcode(zen.Value.Replace("|", "/") + "|" + other.Value.Replace("|", "/"));
        // getFilePath is called again for the remark. Both calls build the same name because
        // Context.Timestamp is fixed for the whole request.
        if (getFilePath().Trim() == "错误")
        {
            return;
        }
        else
        {
            // The remark packs five fields: remark, attachment path, price text, delivery-method
            // text and the same-city flag.
            morder.Remark = BaseClass.Htmlcode(Remark.Value.Replace("|", "/")) + "|" + this.getFilePath() + "|" + BaseClass.Htmlcode(txtPrice.Text) + "|" + this.rdb.SelectedItem.Text + "|" + IsMi.Value;
        }
        morder.ReceiTime = DataConverter.CDate(txtDate.Text);
        morder.Deveryinfo = this.rbtime.SelectedItem.Text + "|" + BaseClass.Htmlcode(txtTime.Text);
        morder.Merchandiser = "";
        // The two surcharges add up. Choosing value "4" and having IsMi "0" gives Ordersamount and
        // Specifiedprice of 40.
        if (rbtime.SelectedValue == "4")//急速送达
        {
            morder.Ordersamount = 20;
            morder.Specifiedprice = 20;
        }
        if (IsMi.Value == "0")//非同城要收加急费
        {
            morder.Ordersamount += 20;
            morder.Specifiedprice += 20;
        }
        morder.Receivablesamount = 0;
        // Only delivery values "1" and "2" set a freight of 20 or 40; any other choice leaves
        // Freight as the model holds it.
        if (rdb.SelectedValue == "1")//送货方式，市外加快递20元
        {
            morder.Freight = 20;
        }
        if (rdb.SelectedValue == "2")//送货方式，市外加邮寄40元
        {
            morder.Freight = 40;
        }
        morder.Developedvotes = 0;//是否评论
        morder.OrderStatus = 0;
        morder.Paymentstatus = 0;
        morder.StateLogistics = 0;
        morder.Signed = 0;
        morder.Settle = 0;
        morder.Aside = 0;
        morder.Suspended = 0;
        morder.Ordertype = -1;
        morder.packID = 0;
        morder.AddTime = System.DateTime.Now;
        morder.AddUser = buser.GetLogin().UserName;
        morder.Userid = mu.UserID;
        if (buserorder.Add(morder))
        {
            DataTable Acartdt = bcart.FondCartno(Cartno);
            DataTable dt = buserorder.GetOrderbyOrderNo(orderno);
            if (dt.Rows.Count > 0)
            {
                int oid = DataConverter.CLng(dt.Rows[0]["id"]);//客户订单ID
                int aid = DataConverter.CLng(Acartdt.Rows[0]["id"]);//购物车ID
                int cid = DataConverter.CLng(dt.Rows[0]["id"]);//基本订单ID
            }
            Response.Write("<script language=javascript>location.href='/store/StockOrderOver.aspx?OrderCode=" + orderno + "';</script>");
        }
    }
    public string getIP()
    {
        string ip = string.Empty;
        ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
        if (ip == null || ip == string.Empty)
        {
            ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
        }
        if (ip == null || ip == string.Empty)
        {
            ip = HttpContext.Current.Request.UserHostAddress;
        }
        if (ip == null || ip == string.Empty)
        {
            return "0.0.0.0";
        }
        return ip;
    }
    /// <summary>
    /// Returns an empty path when no file is posted. It saves an allowed file as
    /// "userID_timestamp_originalName" under /UploadFiles/iServer/. The extension is lower-cased
    /// and compared against each "|"-separated configured extension with a leading dot.
    /// </summary>
    public string getFilePath()
    {
        bool canSave = false;
        string strPath = "";
        string fileExt = "";
        string fileName = "";
        string savepath = Server.MapPath("/UploadFiles/iServer/");
        string[] tmpExt = SiteConfig.SiteOption.UploadFileExts.Split('|');
        if (this.FileUpload1.HasFile)
        {
            fileName = System.IO.Path.GetFileName(this.FileUpload1.FileName);
            fileExt = System.IO.Path.GetExtension(fileName).ToLower();
            fileName = buser.GetLogin().UserID + "_" + Context.Timestamp.ToString("yyyyMMddHHmmssfff") + "_" + fileName;
            strPath = "/UploadFiles/iServer/" + fileName;
            for (int i = 0; i < tmpExt.Length; i++)
            {
                if (fileExt == "." + tmpExt[i])
                {
                    canSave = true;
                }
            }
            if (canSave && !IsInFolder(savepath, fileName))
            {
                canSave = false;
            }
            // 512000 bytes is 500 × 1024, so the 500 KB limit. This check runs last and overrides
            // an allowed extension.
            if (FileUpload1.PostedFile.ContentLength > 512000)
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "你的文件过大,单个附件小于 500KB");
                strPath = "错误";
                canSave = false;
            }
        }
        if (canSave)
        {
            try
            {
                FileSystemObject.CreateFileFolder(savepath, HttpContext.Current);
                this.FileUpload1.PostedFile.SaveAs(savepath + fileName);
            }
            catch (Exception ex)
            {
                ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "文件不符合,只能上传 " + SiteConfig.SiteOption.UploadFileExts + "类型的附件" + ex.Message);
                strPath = "错误";
            }
        }
        else if (fileExt != "")
        {
            ClientScript.RegisterClientScriptBlock(this.GetType(), "script", "该类型文件不能上传或者该文件不可用");
            strPath = "错误";
        }
        return strPath;
    }
    /// <summary>
    /// Resolves the combined path in full and requires that it stays under the folder, compared
    /// without regard to case. A name such as "..\x" resolves outside and fails. Names that are
    /// empty, or only dots and spaces, are rejected first.
    /// </summary>
    private static bool IsInFolder(string folder, string fileName)
    {
        if (string.IsNullOrEmpty(fileName) || fileName.Trim('.', ' ') == "")
        {
            return false;
        }
        string baseDir = System.IO.Path.GetFullPath(folder).TrimEnd(System.IO.Path.DirectorySeparatorChar) + System.IO.Path.DirectorySeparatorChar;
        string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(baseDir, fileName));
        return full.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase);
    }
}
