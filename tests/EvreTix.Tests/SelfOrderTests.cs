/*
 * Checks SelfOrderFlowers, where a member builds a bouquet from another shop's flowers: the shop's
 * first FlowerManage visit copies the catalogue, then a seeded member posts chosen flower IDs and
 * counts and lands in the store cart with a new product bound to the picked flowers.
 */
using Xunit;
using static EvreTix.Tests.Browser;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class SelfOrderTests
    {
        readonly SiteFixture site;
        public SelfOrderTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void SelfOrderFlowersMakesABouquetBoundToThePickedFlowers()
        {
            site.NewMember(out int shop).Get("/User/UserShop/FlowerManage.aspx");
            string rose = site.Sql("select ID from ZL_UserFloral where UserId=" + shop + " and FID=1");
            string lilyFlower = site.Sql("select ID from ZL_UserFloral where UserId=" + shop + " and FID=2");
            string gypsophila = site.Sql("select ID from ZL_UserFloral where UserId=" + shop + " and FID=4");

            var lily = new Browser(site, "lily", "lily123");
            // Each flower is offered with its row ID and price; the packaging row is not offered.
            lily.Get("/User/UserShop/SelfOrderFlowers.aspx?uid=" + shop);
            Assert.Contains("data-id=\"" + rose + "\" data-price=\"5\"", lily.Html);
            Assert.Contains("data-id=\"" + gypsophila + "\" data-price=\"2\"", lily.Html);
            Assert.DoesNotContain("包装纸", lily.Html);

            // hf_ids and hf_nums are parallel comma lists: roses ×3, lilies ×0 and gypsophila ×2.
            lily.Post(Form("hf_ids", rose + "," + lilyFlower + "," + gypsophila, "hf_nums", "3,0,2", "hf_price", "0.01", "txt_Blessing", "生日快乐,傻瓜", "btn", "放入购物车"));
            string product = site.Sql("select max(ID) from ZL_UserProduct");
            Assert.Equal("/Store/StoreCart.aspx?types=1&SID=" + shop + "&id=" + product + "&Pronum=1", lily.Url);
            // The product belongs to user 1, the signed-in member, and its price is 3 × 5 + 2 × 2
            // = 19, not the posted 0.01.
            Assert.Equal("1|自助订花|19.0|1|1", site.Sql("select UserID||'|'||Proname||'|'||LinPrice||'|'||ProClass||'|'||ModelID from ZL_UserProduct where ID=" + product));
            string item = site.Sql("select ItemID from ZL_UserProduct where ID=" + product);
            // The blessing is stored with its second word masked as **.
            Assert.Equal("生日快乐,**", site.Sql("select Blessing from ZL_P_Flower where ID=" + item));
            Assert.Equal("ZL_P_Flower|lily", site.Sql("select TableName||'|'||Inputer from ZL_CommonModel where ItemID=" + item));
            // Only flowers with a nonzero count are bound, each with its count.
            Assert.Equal(rose + "x3," + gypsophila + "x2", site.Sql("select group_concat(BindSid||'x'||SNum) from ZL_BindFlolar where Shopid=" + product));
        }
    }
}
