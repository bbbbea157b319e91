/*
 * Drives the member shop pages for flower packaging and flower goods through signed-in clients.
 * Each outcome is checked both in the returned page and directly in the database. The tests also
 * check that a second member can neither read, change nor delete another member's rows.
 */
using Xunit;
using static EvreTix.Tests.Browser;

namespace EvreTix.Tests
{
    /// <summary>
    /// Runs in the shared site collection, so every test here talks to one running site and one
    /// database, and must create its own rows or look them up by name.
    /// </summary>
    [Collection("site")]
    public class ShopGoodsTests
    {
        readonly SiteFixture site;
        public ShopGoodsTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void AddFlowerPackAddsAndChangesOnlyTheMembersOwnPackaging()
        {
            var lily = new Browser(site, "lily", "lily123");
            lily.Get("/User/UserShop/AddFlowerPack.aspx");
            Assert.Contains("<span id=\"li\">添加包装</span>", lily.Html);
            lily.Post(Form("paname", "牛皮纸", "txtprice", "12.5", "remark", "复古", "Button1", "保存"));
            Assert.Contains("alert('添加成功！')", lily.Html);
            // Looks up the new row by its name; the edit and the foreign-member steps below
            // address it by this ID.
            string id = site.Sql("select ID from ZL_S_FloPack where PackName='牛皮纸'");
            Assert.Equal("1|1|12.5|复古", site.Sql("select SID||'|'||UserID||'|'||PackPrice||'|'||Remark from ZL_S_FloPack where ID=" + id));

            lily.Get("/User/UserShop/AddFlowerPack.aspx?id=" + id);
            Assert.Contains("<span id=\"li\">修改包装</span>", lily.Html);
            // The stored price of 12.5 comes back in the edit form with two decimals.
            Assert.Contains("value=\"12.50\"", lily.Html);
            lily.Post(Form("paname", "牛皮纸礼盒", "txtprice", "15", "Button1", "保存"));
            Assert.Contains("alert('修改成功！')", lily.Html);
            // The edit does not post a remark, yet the remark keeps its old value, and the price
            // of 15 reads back from the database as 15.0.
            Assert.Equal("牛皮纸礼盒|15.0|复古", site.Sql("select PackName||'|'||PackPrice||'|'||Remark from ZL_S_FloPack where ID=" + id));

            var rose = new Browser(site, "rose", "rose123");
            rose.Get("/User/UserShop/AddFlowerPack.aspx?id=" + id);
            Assert.DoesNotContain("牛皮纸", rose.Html);
            // The page rendered for the other member holds no pack, so the hidden ID field is set
            // by hand to aim the save at this row.
            rose.Post(Form("hfid", id, "paname", "偷改", "txtprice", "1", "Button1", "保存"));
            Assert.Contains("alert('修改失败！')", rose.Html);
            Assert.Equal("牛皮纸礼盒", site.Sql("select PackName from ZL_S_FloPack where ID=" + id));
        }

        [Fact]
        public void FloGoodsManageListsAndDeletesByGroupAndByTick()
        {
            var shop = site.NewMember(out int uid);
            // Group IDs are built by string concatenation, so for uid 7 the rows fall into group
            // 9007 (two rows) and group 8007 (three rows); the IDs are split in the order
            // group_concat returns them.
            string[] ids = site.Sql("insert into ZL_S_FloGoods (GroupID, UserID, GoodsName, Price) values (900" + uid + ", " + uid + ", '甲', 1), (900" + uid + ", " + uid + ", '乙', 2), (800" + uid + ", " + uid + ", '丙', 3), (800" + uid + ", " + uid + ", '丁', 4), (800" + uid + ", " + uid + ", '戊', 5);"
                + "select group_concat(ID) from ZL_S_FloGoods where UserID=" + uid).Split(',');
            shop.Get("/User/UserShop/FloGoodsManage.aspx");
            Assert.Contains("<td>甲</td><td>1</td><td>shop", shop.Html);
            Assert.DoesNotContain("开业花篮", shop.Html);
            var rose = new Browser(site, "rose", "rose123");
            rose.Get("/User/UserShop/FloGoodsManage.aspx?menu=del&id=900" + uid);
            // The second member requests the first group's delete and ticks the third row; the
            // name check that follows shows every row is still there.
            rose.Post(Form("Item", ids[2], "Button3", "删除选中"));
            Assert.Equal("甲,乙,丙,丁,戊", site.Sql("select group_concat(GoodsName) from ZL_S_FloGoods where UserID=" + uid));

            shop.Get("/User/UserShop/FloGoodsManage.aspx?menu=del&id=900" + uid);
            Assert.Contains("alert('删除成功！')", shop.Html);
            Assert.Equal("丙,丁,戊", site.Sql("select group_concat(GoodsName) from ZL_S_FloGoods where UserID=" + uid));

            // With the first group gone, ids[2] and ids[4] are taken as the third and fifth
            // inserted rows, which leaves only 丁.
            shop.Post(Form("Item", ids[2] + "," + ids[4], "Button3", "删除选中"));
            Assert.Contains("alert('删除成功！')", shop.Html);
            Assert.Equal("丁", site.Sql("select group_concat(GoodsName) from ZL_S_FloGoods where UserID=" + uid));

            // No Item field is posted, so nothing is ticked and the page reports failure.
            shop.Post(Form("Button3", "删除选中"));
            Assert.Contains("alert('删除失败！')", shop.Html);
            Assert.Equal("丁", site.Sql("select group_concat(GoodsName) from ZL_S_FloGoods where UserID=" + uid));
        }
    }
}
