/*
 * Covers two ordering pages: OrderPri, where a member places a flower order with an uploaded
 * picture, and StoreOrder, where an administrator views an order, changes its state with buttons
 * and deletes it. OrderForm and PlaceOrder fill the whole OrderPri form, varying only the IsMi,
 * rbtime and rdb choices, and tests then read ZL_Orderinfo, ZL_Cart and ZL_UserProduct directly.
 * StoreOrderShowsTheOrderAndItsTotals reads a seeded order with ID 1.
 */
using System;
using System.IO;
using System.Text;
using Xunit;
using static EvreTix.Tests.Browser;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class OrderTests
    {
        readonly SiteFixture site;
        public OrderTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Builds the name/value pairs for OrderPri; mi, time and way fill IsMi, rbtime and rdb,
        /// the choices the tests vary to change the fees.
        /// </summary>
        static string[] OrderForm(string mi, string time, string way) => new[] {
            "ordername", "张三", "phonenumber", "010-1234", "Mobile", "13800000000", "ordername2", "李四", "rblS", "女士", "phone", "010-5678", "BMbile", "13900000000",
            "address", "北京", "floAdd", "花园路1号", "IsMi", mi, "txtDate", "2027-01-05", "rbtime", time, "txtTime", "10:00", "rdb", way, "IsTic", "0", "txtf", "花店公司",
            "zen", "生日快乐", "other", "李四收", "Remark", "请尽快", "txtPrice", "200", "btn", "提交订单" };

        /// <summary>Places an order as a member through OrderPri; returns the page's answer.</summary>
        string PlaceOrder(Browser member, string picture, string mi = "0", string time = "4", string way = "2")
        {
            member.Get("/User/UserShop/OrderPri.aspx");
            // Posts the form with a FileUpload1 file under the given name; the file's extension
            // decides whether the upload is accepted.
            return member.Post(Form(OrderForm(mi, time, way)), "FileUpload1", picture, Encoding.ASCII.GetBytes("GIF89a"));
        }

        [Fact]
        public void OrderPriSavesTheOrderWithItsFeesAndPicture()
        {
            var visitor = new Browser(site);
            visitor.Get("/User/UserShop/OrderPri.aspx");
            Assert.StartsWith("/User/Login.aspx", visitor.Url);

            var member = site.NewMember(out int uid);
            // A fresh file name per run lets the stored path be matched and then found on disk.
            string picture = Guid.NewGuid().ToString("N") + ".gif";
            string html = PlaceOrder(member, picture);
            string orderNo = site.Sql("select OrderNo from ZL_Orderinfo where Userid=" + uid);
            Assert.StartsWith("DD", orderNo);
            Assert.Contains("location.href='/store/StockOrderOver.aspx?OrderCode=" + orderNo + "'", html);
            // With rdb 2 the order amount, specified price and freight are all 40.
            // Internalrecords, Ordermessage and Deveryinfo each hold several form values joined by
            // '|', which is why the expected text has fourteen fields for nine columns.
            Assert.Equal("40.0|40.0|40.0|1|李四|北京|先生|女士|010-5678|13900000000|生日快乐|李四收|急速送达|10:00",
                site.Sql("select Ordersamount||'|'||Specifiedprice||'|'||Freight||'|'||Invoiceneeds||'|'||Reuser||'|'||Diqu||'|'||Internalrecords||'|'||Ordermessage||'|'||Deveryinfo from ZL_Orderinfo where Userid=" + uid));
            string[] remark = site.Sql("select Remark from ZL_Orderinfo where Userid=" + uid).Split('|');
            // Remark holds the note, the picture path, the declared price 200, the chosen shipping
            // text with its 40 fee and a trailing 0; field 1, the path, is checked separately.
            Assert.Equal("请尽快|200|市外邮寄(40元)|0", string.Join("|", remark[0], remark[2], remark[3], remark[4]));
            // The picture is stored under /UploadFiles/iServer/ with a prefix before the file
            // name, and another member uploading the same name gets a different path.
            Assert.Matches("^/UploadFiles/iServer/[^/]*" + picture + "$", remark[1]);
            Assert.True(File.Exists(site.Root + remark[1]));
            Assert.StartsWith("CT", site.Sql("select Cartid from ZL_Cart where Userid=" + uid));
            PlaceOrder(site.NewMember(out int other), picture);
            Assert.NotEqual(remark[1], site.Sql("select Remark from ZL_Orderinfo where Userid=" + other).Split('|')[1]);

            // IsMi 1, rbtime 1 and rdb 1 give amounts of 0 and a freight of 20.
            PlaceOrder(member, "b.gif", mi: "1", time: "1", way: "1");
            Assert.Equal("0.0|0.0|20.0", site.Sql("select Ordersamount||'|'||Specifiedprice||'|'||Freight from ZL_Orderinfo where Userid=" + uid + " order by id desc limit 1"));

            // An .exe upload is refused with an error and no third order is written.
            html = PlaceOrder(member, "virus.exe");
            Assert.Contains("该类型文件不能上传或者该文件不可用", html);
            Assert.Equal("2", site.Sql("select count(*) from ZL_Orderinfo where Userid=" + uid));
        }

        [Fact]
        public void StoreOrderIsOnlyForAdministratorsWithThePermission()
        {
            // Visitors and members alike are sent to the login page; an administrator without this
            // page's permission sees the no-permission message, and a full administrator asking
            // for an unknown ID sees order-not-found.
            var visitor = new Browser(site);
            visitor.Get("/User/UserShop/StoreOrder.aspx?id=1");
            Assert.StartsWith("/User/Login.aspx?ReturnUrl=", visitor.Url);
            var member = new Browser(site, "lily", "lily123");
            member.Get("/User/UserShop/StoreOrder.aspx?id=1");
            Assert.StartsWith("/User/Login.aspx?ReturnUrl=", member.Url);

            // Adds an administrator whose only permission is UserList.
            site.Sql("insert into ZL_Manager (AdminName, AdminPassword, Permissions) values ('clerk', 'b42669c97237ef087cc18c67afaac878', 'UserList')");
            var clerk = new Browser(site, "clerk", "lily123", admin: true);
            clerk.Get("/User/UserShop/StoreOrder.aspx?id=1");
            Assert.Contains("没有权限进行此项操作", clerk.Html);

            var admin = new Browser(site, "admin", "admin123", admin: true);
            admin.Get("/User/UserShop/StoreOrder.aspx?id=99999");
            Assert.Contains("找不到订单信息", admin.Html);
        }

        [Fact]
        public void StoreOrderShowsTheOrderAndItsTotals()
        {
            var admin = new Browser(site, "admin", "admin123", admin: true);
            // Reads the seeded order 1 and checks its header, status, names, delivery details and
            // money labels.
            admin.Get("/User/UserShop/StoreOrder.aspx?id=1");
            Assert.Contains("订 单 信 息（订单编号：DD2026120110000）", admin.Html);
            Assert.Contains("<font color=red>等待确认</font>", admin.Html);
            Assert.Contains("<span id=\"lblDinName\">张三</span> <span id=\"lblSex\">先生</span>", admin.Html);
            Assert.Contains("<span id=\"Reusers\">李四</span> <span id=\"lblDinSex\">女士</span>", admin.Html);
            Assert.Contains("<span id=\"FloLan\">生日快乐</span>", admin.Html);
            Assert.Contains("<span id=\"spOther\">李四收</span>", admin.Html);
            Assert.Contains("定点服务---服务时间：10:00", admin.Html);
            Assert.Contains("<span id=\"lblShopD\">请尽快送达</span>", admin.Html);
            Assert.Contains("<span id=\"spQue\">市内送货</span>", admin.Html);
            Assert.Contains("<span id=\"Label29\">348.00</span>", admin.Html);
            Assert.Contains("<span id=\"Label30\">0.00</span>", admin.Html);
            Assert.Contains("<span id=\"Label31\">0元</span>", admin.Html);
        }

        [Fact]
        public void StoreOrderButtonsChangeTheOrderAndDeleteRestoresCountedStock()
        {
            var member = site.NewMember(out int uid);
            PlaceOrder(member, "c.gif", way: "1");
            string id = site.Sql("select id from ZL_Orderinfo where Userid=" + uid);
            // Two products with 5 in stock: one with JisuanFs 1, one with 0.
            string counted = site.Sql("insert into ZL_UserProduct (UserID, Proname, Stock, JisuanFs) values (" + uid + ", '计件花束', 5, 1); select last_insert_rowid();");
            string uncounted = site.Sql("insert into ZL_UserProduct (UserID, Proname, Stock, JisuanFs) values (" + uid + ", '不计花束', 5, 0); select last_insert_rowid();");
            // Cart lines of 2 × 10 = 20 and 3 × 10 = 30 for the two products.
            site.Sql("insert into ZL_CartPro (Orderlistid, ProID, Pronum, Shijia, AllMoney) values (" + id + ", " + counted + ", 2, 10, 20), (" + id + ", " + uncounted + ", 3, 10, 30)");
            // Every shown text field gets markup so the page's HTML encoding can be checked.
            site.Sql("update ZL_Orderinfo set OrderStatus=1, Rename='<i>a', Reuser='<i>b', Diqu='<i>c', Jiedao='<i>d', Email='<i>e', Invoice='<i>f', Phone='<i>g', MobileNum='<i>h' where id=" + id);

            var admin = new Browser(site, "admin", "admin123", admin: true);
            admin.Get("/User/UserShop/StoreOrder.aspx?id=" + id);
            // Label29 is the sum of the cart lines, 20 + 30 = 50.
            Assert.Contains("<span id=\"Label29\">50.00</span>", admin.Html);
            Assert.Contains("<span id=\"Label31\">60元</span>", admin.Html);
            Assert.DoesNotContain("<i>", admin.Html);
            // Each button is posted from a freshly loaded page and answers by redirecting to
            // UserOrderinfo.aspx for the order.
            foreach (string button in new[] { "Button13", "Button5", "Button11", "Button6" })
            {
                admin.Get("/User/UserShop/StoreOrder.aspx?id=" + id);
                admin.Post(Form(button, "x"));
                Assert.Contains("location.href='UserOrderinfo.aspx?id=" + id + "'", admin.Html);
            }
            // After the four buttons the order is suspended, back at OrderStatus 0, and has
            // Developedvotes and Aside set.
            Assert.Equal("1|0|1|1", site.Sql("select Suspended||'|'||OrderStatus||'|'||Developedvotes||'|'||Aside from ZL_Orderinfo where id=" + id));

            admin.Get("/User/UserShop/StoreOrder.aspx?id=" + id);
            admin.Post(Form("Button12", "删除"));
            Assert.Contains("alert('删除成功!')", admin.Html);
            Assert.Equal("0", site.Sql("select count(*) from ZL_Orderinfo where id=" + id));
            // Deleting adds the 2 ordered back to the JisuanFs 1 product, 5 + 2 = 7, and leaves
            // the other at 5.
            Assert.Equal("7|5", site.Sql("select group_concat(Stock, '|') from ZL_UserProduct where ID in (" + counted + "," + uncounted + ")"));
        }
    }
}
