/*
 * Builds a custom bouquet product from one shop's flowers. On first load it keeps the shop id from
 * uid in hf_uid and binds that shop's type 0 and type 1 floral rows to flo and Repeater1. On
 * submit, btn_Click takes class, node and model from the product that selecone returns. It prices
 * the bouquet from the chosen flower ids and counts in hf_ids and hf_nums, and builds the model's
 * field values from the form. It then adds the product, records each flower and count against it,
 * and redirects. GetPrice and addBindflo both pair hf_ids with hf_nums by position.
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
public partial class User_UserShop_SelfOrderFlowers : System.Web.UI.Page
{
    B_UserFloral buserfloral = new B_UserFloral();
    B_UserProduct pro = new B_UserProduct();
    B_BindFlolar bbindFlolar = new B_BindFlolar();
    B_User buser = new B_User();
    B_UserProduct buserprod = new B_UserProduct();
    protected B_Model bmode = new B_Model();
    protected B_ModelField bfield = new B_ModelField();
    protected B_Sensitivity sll = new B_Sensitivity();
    protected void Page_Load(object sender, EventArgs e)
    {
        if (!Page.IsPostBack)
        {
            // The shop id is kept in hf_uid across postbacks because btn_Click needs it for the
            // cart redirect.
            int shopid = DataConverter.CLng(Request.QueryString["uid"]);
            hf_uid.Value = shopid.ToString();
            DataTable dt = buserfloral.SelectByUidAndType(shopid,0,0);
            DataTable dt2 = buserfloral.SelectByUidAndType(shopid, 1, 0);
            // An empty result leaves that repeater unbound rather than binding an empty view.
            if (dt != null && dt.Rows.Count > 0)
            {
                flo.DataSource = dt.DefaultView; flo.DataBind(); 
            }
            if (dt2 != null && dt2.Rows.Count > 0)
            {
                Repeater1.DataSource = dt2.DefaultView; Repeater1.DataBind();
            }
        }

    }

    public string GetImaUrl(string url)
    {
        // Prefixes a slash to a relative path, e.g. Upload/a.jpg becomes /Upload/a.jpg; null or
        // empty is returned unchanged.
        if (!string.IsNullOrEmpty(url))
        { if (url.Substring(0, 1) != "/") { return "/" + url; } }
        return url;
    }
    protected void btn_Click(object sender, EventArgs e)
    {
        // The returned product acts as a template for Class, Nodeid, ModelID and Categoryid; when
        // it is null, nothing is added and no redirect happens.
        M_UserProduct selectpro = buserprod.selecone();//获取商品对象 
        if (null != selectpro)
        {
            M_UserProduct upModel = new M_UserProduct();

            upModel.UserID = buser.GetLogin().UserID;
            upModel.Class = selectpro.Class;
            upModel.Nodeid = selectpro.Nodeid;
            upModel.ModelID = selectpro.ModelID;
            upModel.Categoryid = selectpro.Categoryid;
            //商品编号
            Random rd = new Random();
            // ProCode concatenates year, month, day, hour, minute, second and millisecond without
            // zero padding, then a random number from 0 to 99998.
            String rdstr = Convert.ToString(rd.Next(99999));
            upModel.ProCode = Convert.ToString(DateTime.Now.Year) + Convert.ToString(DateTime.Now.Month) + Convert.ToString(DateTime.Now.Day)
                + Convert.ToString(DateTime.Now.Hour) + Convert.ToString(DateTime.Now.Minute) + Convert.ToString(DateTime.Now.Second) + Convert.ToString(DateTime.Now.Millisecond) + rdstr;
            upModel.BarCode = "";
            upModel.Proname ="自助订花";
            upModel.Kayword ="";
            upModel.ProUnit = "束";
            upModel.Weight = 0;
            upModel.ServerPeriod =0;
            upModel.ServerType =0;
            upModel.ProClass =1;
            upModel.Properties =0;
            upModel.ItemID = DataConverter.CLng(Request.Form["Item"]);
            upModel.Sales = 1;
            upModel.Wholesalesinfo = "10|0,50|0,100|0";
            upModel.Proinfo = "";
            upModel.Procontent = "";
            //外链图片路径
            upModel.Clearimg ="";
            //省略图片路径
            upModel.Thumbnails = "";
            upModel.Producer = "";
            upModel.Brand = "";
            upModel.Wholesales = 1;
            upModel.Wholesaleone = 1;
            upModel.Quota = 10;
            upModel.DownQuota = 0;
            upModel.Stock = 10;
            upModel.StockDown = 0;
            upModel.JisuanFs =0;
            upModel.Rate = 0;
            upModel.Rateset = 2;
            upModel.Dengji = 0;
            // Prices are set only when flowers were chosen, and LinPrice copies ShiPrice; with
            // hf_ids blank, both keep whatever a new M_UserProduct starts with.
            if (!string.IsNullOrEmpty(hf_ids.Value.Trim()))
            {
                upModel.Priority = 1;
                upModel.ShiPrice = GetPrice();
                upModel.LinPrice = upModel.ShiPrice;
            }
            //价格
            upModel.Preset = "1|0|0|{}";
            
            upModel.ColonelTime = DateTime.Now;
            upModel.Integral = 0;
            upModel.Propeid = 0;
            upModel.Recommend =0;
            upModel.AllClickNum = 0;
            upModel.UpdateTime = DateTime.Now;
            upModel.ModeTemplate = "";
            upModel.AddUser = buser.GetLogin().UserName;
            upModel.DownCar = 0;
            upModel.AddTime = DateTime.Now;
            upModel.Istrue = 0;
            upModel.Isgood = 0;
            upModel.MakeHtml = 0;
            upModel.IsHot = 0;
            upModel.IsNew = 0;
            upModel.IsBest = 0;
            upModel.Allowed = 0;
            upModel.Isreach = 0;
            upModel.Ismarked =0;
            upModel.Isprefer = 0;
            upModel.TableName = bmode.GetModelById(selectpro.ModelID).TableName;
            M_CommonData upComData = new M_CommonData();
            upComData.NodeID = selectpro.Nodeid;
            upComData.ModelID = selectpro.ModelID;
            upComData.TableName = bmode.GetModelById(selectpro.ModelID).TableName;
            upComData.Status = 99;
            upComData.Inputer = buser.GetLogin().UserName;
            upComData.EliteLevel = 0;
            upComData.InfoID = "";
            upComData.SpecialID = "";
            upComData.Template = "";
            upComData.FirstNodeID = 0;
            // Builds dt1 with one FieldName, FieldType and FieldValue row per model field, taking
            // each value from the form input named txt_ plus the field name.
            System.Data.DataTable dt = this.bfield.GetModelFieldList(selectpro.ModelID).Tables[0];
            System.Data.DataTable dt1 = new System.Data.DataTable();
            dt1.Columns.Add(new System.Data.DataColumn("FieldName", typeof(string)));
            dt1.Columns.Add(new System.Data.DataColumn("FieldType", typeof(string)));
            dt1.Columns.Add(new System.Data.DataColumn("FieldValue", typeof(string)));
            foreach (System.Data.DataRow dr in dt.Rows)
            {
                if (dr["FieldType"].ToString() == "FileType")
                {
                    // Content is read as comma-separated key=value pairs: the first value is the
                    // upload switch and the second the name of a separate URL field. When enabled,
                    // an extra row for that URL field is added before the field's own row.
                    string[] sArray = dr["Content"].ToString().Split(',');
                    bool Upload = DataConverter.CBool(sArray[0].Split('=')[1]);
                    string FileUrlField = sArray[1].Split('=')[1];
                    if (Upload && FileUrlField != "") //如果启用分离后取出文件地址值
                    {
                        System.Data.DataRow rs = dt1.NewRow();
                        rs[0] = FileUrlField; rs[1] = "FileSize"; rs[2] = Page.Request.Form["txt_" + FileUrlField];
                        dt1.Rows.Add(rs);
                    }
                }
                if (dr["FieldType"].ToString() == "MultiPicType")
                {
                    string[] sArray = dr["Content"].ToString().Split(',');
                    bool Upload = DataConverter.CBool(sArray[0].Split('=')[1]);
                    string FileUrlField = sArray[1].Split('=')[1];
                    if (Upload && FileUrlField != "") //如果启用分离后取出文件地址值
                    {
                        // For MultiPicType, an empty thumbnail URL goes to WriteErrMsg with the
                        // field's alias.
                        if (string.IsNullOrEmpty(Page.Request.Form["txt_" + FileUrlField]))
                        {
                            function.WriteErrMsg(dr["FieldAlias"].ToString() + "的缩略图不能为空!");
                        }
                        System.Data.DataRow rs = dt1.NewRow();
                        rs[0] = FileUrlField; rs[1] = "ThumbField"; rs[2] = Page.Request.Form["txt_" + FileUrlField];
                        dt1.Rows.Add(rs);
                    }
                }

                System.Data.DataRow dr1 = dt1.NewRow();
                dr1[0] = dr["FieldName"].ToString(); string fieldtype = dr["FieldType"].ToString(); dr1[1] = fieldtype;
                string fieldvalue = Page.Request.Form["txt_" + dr["FieldName"].ToString()];
                // Only text-like field types pass through ProcessSen before storing; every other
                // type is stored as posted.
                if (fieldtype == "TextType" || fieldtype == "MultipleTextType" || fieldtype == "MultipleHtmlType")
                {
                    fieldvalue = sll.ProcessSen(fieldvalue);
                }
                dr1[2] = fieldvalue;
                dt1.Rows.Add(dr1);
            }            //插入商品
            // The value Add returns goes to select with node and model to fetch the saved product,
            // whose ID then keys the flower bindings.
            int result = buserprod.Add(dt1, upModel, upComData);
            M_UserProduct userpro = buserprod.select(selectpro.Nodeid, selectpro.ModelID, result);
            addBindflo(userpro.ID);
            string url = hf_Url.Value;
            // When hf_Url points at the store cart, the redirect is rebuilt to put this product,
            // quantity 1, into shop hf_uid's cart; otherwise the browser goes to hf_Url unchanged.
            if (url.IndexOf("Store/StoreCart.aspx") > -1)
            {
                url = "/Store/StoreCart.aspx?types=1&SID=" + hf_uid.Value + "&id=" + userpro.ID + "&Pronum=1";
            }
            Response.Redirect(url);

        }
    }
    /// <summary>
    /// 按所选花材的价格与数量计算总价
    /// </summary>
    private decimal GetPrice()
    {
        decimal price = 0;
        // Position i of hf_ids pairs with position i of hf_nums, and entries beyond the shorter
        // list are ignored. Example: ids 5,8 and counts 3,0, with flower 5 priced at 2.5, give
        // 7.5, because zero counts are skipped.
        string[] bind = hf_ids.Value.Split(','); string[] nums = hf_nums.Value.Split(',');
        for (int i = 0; i < bind.Length && i < nums.Length; i++)
        {
            if (DataConverter.CLng(nums[i]) > 0)
            {
                // Flo_Price is cast to decimal before being multiplied by the count.
                price += (decimal)buserfloral.GetSelect(DataConverter.CLng(bind[i])).Flo_Price * DataConverter.CLng(nums[i]);
            }
        }
        return price;
    }
    private void addBindflo(int id)
    {
        string ids = hf_ids.Value; string[] bind = ids.Split(','); string[] nums = hf_nums.Value.Split(',');
        if (bind != null && bind.Length > 0)
        {
            // This product's existing bindings are cleared first, so the loop leaves only the
            // current selection.
            bbindFlolar.DeleteBySid(id);
            for (int i = 0; i < bind.Length; i++)
            {
                // Only pairs with both a positive id and a positive count are stored.
                if (DataConverter.CLng(bind[i]) > 0 && DataConverter.CLng(nums[i]) > 0)
                {
                    M_BindFlolar mbflolar = new M_BindFlolar();
                    mbflolar.Addtime = DateTime.Now;
                    mbflolar.BindSid = DataConverter.CLng(bind[i]);
                    mbflolar.Shopid = id;
                    mbflolar.SNum = DataConverter.CLng(nums[i]);
                    mbflolar.Userid = buser.GetLogin().UserID;
                    bbindFlolar.GetInsert(mbflolar);
                }
            }
        }
    }
}
