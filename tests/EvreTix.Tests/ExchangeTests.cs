/*
 * Drives the goods exchange pages through a signed-in Browser against the shared site fixture:
 * each test seeds members and products with SQL, walks ApplicationPro.aspx or ChangeProduct.aspx
 * through gets, form posts and WebForms postbacks, and checks both the returned HTML and the
 * ZL_ExChange, ZL_ChangeProduct and ZL_ChangeTalk rows. The first test proposes an exchange; the
 * second follows both sides of one through locking, agreeing and messaging. Products are named so
 * their price follows from the name length, which keeps the expected totals easy to trace.
 */
using System.Text.RegularExpressions;
using Xunit;
using static EvreTix.Tests.Browser;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class ExchangeTests
    {
        readonly SiteFixture site;
        public ExchangeTests(SiteFixture site) { this.site = site; }

        /// <summary>
        /// Inserts one product per name for the member, priced at 10 per character, so 乙乙 costs 20
        /// and 己己己 costs 30, then returns all that member's product IDs as one comma-separated
        /// string, which the tests split and index in insertion order.
        /// </summary>
        string AddProducts(int uid, params string[] names)
        {
            foreach (string name in names)
                site.Sql("insert into ZL_UserProduct (UserID, Proname, LinPrice) values (" + uid + ", '" + name + "', " + (10 * name.Length) + ")");
            return site.Sql("select group_concat(ID) from ZL_UserProduct where UserID=" + uid);
        }

        /// <summary>
        /// Finds the first __doPostBack call whose target ends with the given control name and
        /// returns that full target; the page writes the quotes as &amp;#39;, and the [^&amp;]*
        /// prefix lets a short suffix such as LinkButton2 match a row ID like
        /// GridView2$ctl02$LinkButton2. Returns an empty string when nothing matches.
        /// </summary>
        static string Target(string html, string control)
        {
            return Regex.Match(html, "__doPostBack\\(&#39;([^&]*" + Regex.Escape(control) + ")&#39;").Groups[1].Value;
        }

        [Fact]
        public void ApplicationProProposesAnExchangeOfChosenGoods()
        {
            var proposer = site.NewMember(out int uid);
            site.NewMember(out int partner);
            string[] own = AddProducts(uid, "甲", "乙乙", "丙", "丁", "戊", "己己己").Split(',');
            string[] other = AddProducts(partner, "庚", "辛辛").Split(',');

            // Naming oneself as the partner is refused with the cannot-exchange-with-yourself
            // alert.
            proposer.Get("/User/UserShop/ApplicationPro.aspx?UserID=" + uid);
            Assert.Contains("alert('不能跟自己交换')", proposer.Html);
            // Without a UserID the page still lists the member's own goods.
            proposer.Get("/User/UserShop/ApplicationPro.aspx");
            Assert.Contains(">甲</span>", proposer.Html);

            // Six own products at five rows per page: the fifth (戊) is on page 1 and the sixth
            // (己己己) only on page 2, where the first (甲) is gone.
            proposer.Get("/User/UserShop/ApplicationPro.aspx?UserID=" + partner);
            Assert.Contains(">戊</span>", proposer.Html);
            Assert.DoesNotContain(">己己己</span>", proposer.Html);
            Assert.Contains(">辛辛</span>", proposer.Html);
            proposer.PostBack("GridView1", "__EVENTARGUMENT", "Page$2");
            Assert.Contains(">己己己</span>", proposer.Html);
            Assert.DoesNotContain(">甲</span>", proposer.Html);
            // Returns to page 1 so the row IDs posted next, ctl02 and ctl03, are the first two
            // products.
            proposer.PostBack("GridView1", "__EVENTARGUMENT", "Page$1");

            // Submitting before any goods were added gives the nothing-added alert.
            proposer.Post(Form("Button2", "提交"));
            Assert.Contains("alert('你还没点击添加交换商品');", proposer.Html);

            // Ticks the first two rows, 甲 and 乙乙, and adds them to the own-goods grid GridView2.
            proposer.Post(Form("GridView1$ctl02$chkSel1", "on", "GridView1$ctl03$chkSel1", "on", "Button3", "添加"));
            Assert.Contains("<td>乙乙</td>", proposer.Html);
            // Opens the first line (甲, priced 10) for editing and sets its quantity to 3.
            proposer.PostBack(Target(proposer.Html, "LinkButton2"));
            Assert.Contains("name=\"GridView2$ctl02$TextBox1\"", proposer.Html);
            proposer.Post(Form("GridView2$ctl02$TextBox1", "3", "GridView2$ctl02$Button5", "确定"));
            Assert.Contains("总价值为:30", proposer.Html);
            // Removes the second line, 乙乙.
            proposer.PostBack(Target(proposer.Html, "ctl03$LinkButton3"));
            Assert.DoesNotContain("<td>乙乙</td>", proposer.Html);

            // Adds the partner's second product, 辛辛 at 20, and sets its quantity to 2, giving 20 ×
            // 2 = 40.
            proposer.Post(Form("GridView3$ctl03$chkSel3", "on", "Button4", "添加"));
            proposer.PostBack(Target(proposer.Html, "LinkButton4"));
            proposer.Post(Form("GridView4$ctl02$TextBox1", "2", "GridView4$ctl02$Button6", "确定"));
            Assert.Contains("总价值为:40", proposer.Html);

            // Submits, naming the partner through HiddenUserID.
            proposer.Post(Form("HiddenUserID", partner.ToString(), "CheckBox1", "on", "Button2", "提交"));
            Assert.Contains("alert('提交成功')", proposer.Html);
            string exchange = site.Sql("select C_ID from ZL_ExChange where UserID=" + uid);
            // The new exchange records the partner, with Talk and the proposer's lock set to 1 and
            // the partner's lock 0.
            Assert.Equal(partner + "|1|1|0", site.Sql("select PUserID||'|'||Talk||'|'||UserLock||'|'||PUserLock from ZL_ExChange where C_ID=" + exchange));
            // Own goods are stored with PState 0 and the partner's with PState 1, each with its
            // chosen quantity: 甲 ×3 and 辛辛 ×2.
            Assert.Equal(own[0] + ":0x3," + other[1] + ":1x2", site.Sql("select group_concat(prodID||':'||PState||'x'||num) from ZL_ChangeProduct where ExChangeID=" + exchange));
        }

        [Fact]
        public void ChangeProductLetsEachSideWorkOnItsOwnGoodsUntilBothAgree()
        {
            var user = site.NewMember(out int uid);
            var partner = site.NewMember(out int pid);
            string[] own = AddProducts(uid, "甲", "乙乙").Split(',');
            string[] other = AddProducts(pid, "丙").Split(',');
            // Seeds an exchange with both locks and both agreements cleared; last_insert_rowid()
            // returns its C_ID.
            string ex = site.Sql("insert into ZL_ExChange (UserID, PUserID, Talk, UserLock, PUserLock, UserChange, PUserChange, EState) values (" + uid + ", " + pid + ", 1, 0, 0, 0, 0, 0); select last_insert_rowid();");
            // One own line, 甲 ×2, and one partner line, 丙 ×1.
            site.Sql("insert into ZL_ChangeProduct (ExChangeID, prodID, PState, num) values (" + ex + ", " + own[0] + ", 0, 2), (" + ex + ", " + other[0] + ", 1, 1)");
            // menu=User opens the proposer's side and menu=PUser the partner's; the side is
            // appended to this prefix.
            string page = "/User/UserShop/ChangeProduct.aspx?C_ID=" + ex + "&menu=";

            // Without C_ID the page reports the missing ID; the proposer on the partner side, and
            // a third member on any side, get the no-permission message.
            user.Get("/User/UserShop/ChangeProduct.aspx?menu=User");
            Assert.Contains("缺少用户ID参数！", user.Html);
            user.Get(page + "PUser");
            Assert.Contains("你无权限查看本页面", user.Html);
            var rose = new Browser(site, "rose", "rose123");
            Assert.Contains("你无权限查看本页面", rose.Get(page + "User"));
            Assert.Contains("你无权限查看本页面", rose.Get(page + "x"));

            user.Get(page + "User");
            // Own total 甲 10 × 2 = 20 and partner total 丙 10 × 1 = 10; the page reports that this
            // side has not agreed and the other side has not locked, and the partner's goods
            // picker GridView3 is not rendered.
            Assert.Contains("总价值为:20", user.Html);
            Assert.Contains("总价值为:10", user.Html);
            Assert.Contains("你不同意交换", user.Html);
            Assert.Contains("对方未锁定", user.Html);
            Assert.DoesNotContain("GridView3", user.Html);

            // Adding 乙乙 appends a line with quantity 1 and leaves 甲 at 2.
            user.Post(Form("GridView1$ctl03$chkSel1", "on", "Button3", "添加"));
            Assert.Equal(own[0] + "x2," + own[1] + "x1", site.Sql("select group_concat(prodID||'x'||num) from ZL_ChangeProduct where ExChangeID=" + ex + " and PState=0"));
            // Setting 乙乙 to 4 gives 10 × 2 + 20 × 4 = 100.
            user.PostBack(Target(user.Html, "ctl03$LinkButton2"));
            user.Post(Form("GridView2$ctl03$TextBox1", "4", "GridView2$ctl03$Button5", "确定"));
            Assert.Contains("总价值为:100", user.Html);
            // Deleting the first line leaves only 乙乙 ×4; deleting a line in the partner's grid
            // GridView4 is refused.
            user.PostBack(Target(user.Html, "GridView2$ctl02$LinkDel"));
            Assert.Equal(own[1] + "x4", site.Sql("select group_concat(prodID||'x'||num) from ZL_ChangeProduct where ExChangeID=" + ex + " and PState=0"));
            user.PostBack(Target(user.Html, "GridView4$ctl02$LinkDel"));
            Assert.Contains("alert('你只能删除或修改自己的商品')", user.Html);

            // The partner can still open one of its own lines for editing while nothing is locked.
            partner.Get(page + "PUser");
            partner.PostBack(Target(partner.Html, "LinkButton4"));
            Assert.Contains("name=\"GridView4$ctl02$TextBox1\"", partner.Html);
            // Once the proposer locks with LinkUser3, its own lines can no longer be deleted, and
            // agreeing with LinkUser1 is refused while the partner is unlocked.
            user.PostBack("LinkUser3");
            Assert.Contains("alert('以锁定')", user.Html);
            user.PostBack(Target(user.Html, "GridView2$ctl02$LinkDel"));
            Assert.Contains("商品以锁定，不能删除或修改商品", user.Html);
            user.PostBack("LinkUser1");
            Assert.Contains("你或对方以没有锁定商品，不能交换", user.Html);

            // The partner sees the proposer's lock, then locks and agrees; after that the proposer
            // cannot unlock with LinkUser4, agreeing completes the exchange, and the partner's
            // LinkPUser2 is refused.
            partner.Get(page + "PUser");
            Assert.Contains("对方锁定", partner.Html);
            partner.PostBack("LinkPUser3");
            partner.PostBack("LinkPUser1");
            Assert.Contains("alert('交换成功')", partner.Html);
            user.PostBack("LinkUser4");
            Assert.Contains("你或对方以同意交易，不能解除锁定", user.Html);
            user.PostBack("LinkUser1");
            Assert.Contains("对方以同意交换,完成交换", user.Html);
            partner.PostBack("LinkPUser2");
            Assert.Contains("交换成功，不能更改", partner.Html);
            // Both locks, both agreements and EState end at 1.
            Assert.Equal("1|1|1|1|1", site.Sql("select UserLock||'|'||PUserLock||'|'||UserChange||'|'||PUserChange||'|'||EState from ZL_ExChange where C_ID=" + ex));

            // The sent message appears under the sender's user name with its angle brackets
            // HTML-encoded.
            partner.Post(Form("TextBox2", "收到<花>", "Button1", "发送"));
            Assert.Contains("信息添加成功", partner.Html);
            Assert.Contains(site.Sql("select UserName from ZL_User where UserID=" + pid) + " (", partner.Html);
            Assert.Contains("收到&lt;花&gt;", partner.Html);
            // Twelve more messages from the proposer make 13 in all; page 2 shows the last seeded
            // one, 第11条, and not the partner's message.
            for (int i = 0; i < 12; i++) site.Sql("insert into ZL_ChangeTalk (ExChangeID, UserID, TContent, AddTime) values (" + ex + ", " + uid + ", '第" + i + "条', '2026-12-01 10:00:00')");
            user.Get(page + "User&Currentpage=2");
            Assert.Contains("<span id=\"Allnum\">13</span>", user.Html);
            Assert.Contains("第11条", user.Html);
            Assert.DoesNotContain("收到", user.Html);
        }
    }
}
