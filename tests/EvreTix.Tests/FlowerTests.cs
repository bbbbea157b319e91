/*
 * Checks the florist pages that work on each member's copy of the flower catalogue: FlowerManage
 * copies the catalogue into ZL_UserFloral for a new member and lists it with paging, FlowerModify
 * saves a copied row's prices and reprices bouquets bound to it, UpdateFlowerEn marks flowers as
 * unsupplied, and SelectFlower lists what remains. Tests reach a member's rows by FID once a first
 * FlowerManage visit has made the copies.
 */
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;
using static EvreTix.Tests.Browser;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class FlowerTests
    {
        readonly SiteFixture site;
        public FlowerTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void FlowerManageCopiesTheCatalogueOnFirstVisitPagesAndOpensTheEditor()
        {
            var visitor = new Browser(site);
            visitor.Get("/User/UserShop/FlowerManage.aspx");
            // Anonymous visitors are sent to the login page with a ReturnUrl.
            Assert.StartsWith("/User/Login.aspx?ReturnUrl=", visitor.Url);

            var shop = site.NewMember(out int uid);
            shop.Get("/User/UserShop/FlowerManage.aspx");
            // The first visit creates six rows for the member.
            Assert.Equal("6", site.Sql("select count(*) from ZL_UserFloral where UserId=" + uid));
            Assert.Contains("<td>满天星</td><td>配花材</td><td>玫瑰类</td>", shop.Html);
            Assert.Contains("<td>包装纸</td><td>包装</td><td>无分类</td>", shop.Html);

            // A second visit lists the rows with their IDs, starting from the first copied row.
            shop.Get("/User/UserShop/FlowerManage.aspx");
            string firstRow = site.Sql("select ID from ZL_UserFloral where UserId=" + uid + " order by ID limit 1");
            Assert.Contains("<td>" + firstRow + "</td><td>红玫瑰</td><td>主花材</td><td>玫瑰类</td>", shop.Html);

            // Four rows per page splits six rows into two pages; page 2 holds rows 5 and 6, so it
            // shows 勿忘我 and not 红玫瑰.
            shop.PostBack("txtPage", "txtPage", "4");
            Assert.Contains("<span id=\"PageSize\">2</span>", shop.Html);
            Assert.DoesNotContain("勿忘我", shop.Html);
            shop.PostBack("DropDownList1", "DropDownList1", "2");
            Assert.Contains("勿忘我", shop.Html);
            Assert.DoesNotContain("红玫瑰", shop.Html);

            // The first repeater item on page 2 is the fifth row, so its edit link must lead to
            // FlowerModify for that row's ID.
            shop.PostBack(Regex.Match(shop.Html, "__doPostBack\\(&#39;(repter\\$ctl00\\$lbUpd)").Groups[1].Value);
            string fifthRow = site.Sql("select ID from ZL_UserFloral where UserId=" + uid + " order by ID limit 1 offset 4");
            Assert.Equal("/User/UserShop/FlowerModify.aspx?ID=" + fifthRow, shop.Url);
        }

        [Fact]
        public void FlowerModifySavesThePricesAndRepricesBoundBouquets()
        {
            var shop = site.NewMember(out int uid);
            shop.Get("/User/UserShop/FlowerManage.aspx");
            // FID 6 is the packaging row, 包装纸; a bouquet product is bound to it with a count of 3.
            string row = site.Sql("select ID from ZL_UserFloral where UserId=" + uid + " and FID=6");
            string product = site.Sql("insert into ZL_UserProduct (UserID, Proname, ProClass, LinPrice) values (" + uid + ", '自助订花', 1, 0); select last_insert_rowid();");
            site.Sql("insert into ZL_BindFlolar (Shopid, BindSid, SNum, Userid) values (" + product + ", " + row + ", 3, " + uid + ")");

            shop.Get("/User/UserShop/FlowerModify.aspx?ID=" + row);
            Assert.Contains("value=\"包装纸\"", shop.Html);
            Assert.Contains("type=\"text\" value=\"10\" name=\"userPrice\"", shop.Html);
            // Switching rdoUserPrice to its second option replaces the single member price box
            // with one price box per group in repGroup.
            shop.PostBack("rdoUserPrice$1", "rdoUserPrice", "1");
            Assert.Contains("repGroup$ctl01$GroupPrice", shop.Html);
            Assert.DoesNotContain("name=\"userPrice\"", shop.Html);

            // Saves price 7, booking price 6 with 3 booking days, festival price 10 for the two
            // festival dates, and group prices 6.5 and 6.
            shop.Post(Form("txtPrice", "7", "txtBookPrice", "6", "txtBookDay", "3", "txtDayPrice", "10", "CheckInDate", "2027-02-12", "CheckOutDate", "2027-02-14",
                "repGroup$ctl00$GroupPrice", "6.5", "repGroup$ctl01$GroupPrice", "6", "EBtnSubmit", "保存"));
            Assert.Contains("alert('修改成功')", shop.Html);
            // Flo_FestPeriod keeps both dates joined by '|' and Flo_UserPrice keeps 'group|price,'
            // pairs, so the concatenation has more fields than columns; Flo_UserType is stored as
            // 1, the chosen rdoUserPrice option.
            Assert.Equal("7.0|6.0|3|10.0|2027-02-12|2027-02-14|1|6.5,2|6,|1",
                site.Sql("select Flo_Price||'|'||Flo_BookPrice||'|'||Flo_bookDay||'|'||Flo_FestlPrice||'|'||Flo_FestPeriod||'|'||Flo_UserPrice||'|'||Flo_UserType from ZL_UserFloral where ID=" + row));
            // The bound bouquet is repriced at three times each flower price: 7 × 3 = 21, 6 × 3 =
            // 18 and 10 × 3 = 30.
            Assert.Equal("21.0|18.0|30.0", site.Sql("select LinPrice||'|'||BookPrice||'|'||FestlPrice from ZL_UserProduct where ID=" + product));
            // Another member posting to this row leaves the price at 7.
            var rose = new Browser(site, "rose", "rose123");
            rose.Get("/User/UserShop/FlowerModify.aspx?ID=" + row);
            rose.Post(Form("txtPrice", "1", "EBtnSubmit", "保存"));
            Assert.Equal("7.0", site.Sql("select Flo_Price from ZL_UserFloral where ID=" + row));

            // SelectFlower shows the saved group prices by group name.
            shop.Get("/User/UserShop/SelectFlower.aspx");
            Assert.Contains("<td>普通会员:6.5；VIP会员:6；</td>", shop.Html);
        }

        [Fact]
        public void UnsuppliedFlowersLeaveSelectFlower()
        {
            var shop = site.NewMember(out int uid);
            shop.Get("/User/UserShop/UpdateFlowerEn.aspx");
            // Five of the flowers start with their box ticked.
            Assert.Equal(5, Regex.Matches(shop.Html, "type=\"checkbox\"[^>]*checked=\"checked\"").Count);
            // Posting with the first reppei box cleared saves isEnougth 1 for FID 4, while FID 5
            // keeps 0.
            shop.Post(Form("reppei$ctl00$chbox", null, "btn", "保存"));
            Assert.Contains("alert('修改成功')", shop.Html);
            Assert.Equal("1", site.Sql("select isEnougth from ZL_UserFloral where UserId=" + uid + " and FID=4"));
            Assert.Equal("0", site.Sql("select isEnougth from ZL_UserFloral where UserId=" + uid + " and FID=5"));

            // SelectFlower then leaves out FID 4 (满天星) but still lists 勿忘我, which has no picture
            // and gets nopic.gif.
            shop.Get("/User/UserShop/SelectFlower.aspx");
            Assert.DoesNotContain("满天星", shop.Html);
            Assert.Contains("<td>勿忘我</td><td>3</td>", shop.Html);
            Assert.Contains("<img src=../../uploadfiles/flower/rose.jpg border=0 width=60 height=45>", shop.Html);
            Assert.Contains("<img src=../../UploadFiles/nopic.gif border=0 width=60 height=45></td><td>勿忘我", shop.Html);
            // Every picture link on the page must be served with an image/ media type.
            foreach (Match img in Regex.Matches(shop.Html, "<img src=../../(\\S+)"))
                Assert.StartsWith("image/", new HttpClient().GetAsync(site.BaseUrl + "/" + img.Groups[1].Value).Result.EnsureSuccessStatusCode().Content.Headers.ContentType.MediaType);
        }

        [Fact]
        public void SelectFlowerListsTheCatalogueMainFlowersAndCloses()
        {
            // type=2 lists three catalogue flowers, including 香水百合 but not 满天星, even for a visitor
            // who is not signed in.
            var visitor = new Browser(site);
            visitor.Get("/User/UserShop/SelectFlower.aspx?type=2");
            Assert.Contains("<span id=\"Allnum\">3</span>", visitor.Html);
            Assert.Contains("香水百合", visitor.Html);
            Assert.DoesNotContain("满天星", visitor.Html);
            // The close button answers with a script that closes the window.
            visitor.Post(Form("Button2", "关闭"));
            Assert.StartsWith("<script language=javascript>window.close();</script>", visitor.Html);
        }
    }
}
