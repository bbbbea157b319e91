/*
 * Checks sign-in: a member lands on ShopLeft.aspx, whose space links carry that member's ID, while
 * a wrong password, or member credentials tried as an administrator, show the error message.
 */
using System.Collections.Generic;
using Xunit;

namespace EvreTix.Tests
{
    [Collection("site")]
    public class FoundationTests
    {
        readonly SiteFixture site;
        public FoundationTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void ShopLeftLinksCarryTheSignedInMember()
        {
            var lily = new Browser(site, "lily", "lily123");
            Assert.Equal("/User/UserShop/ShopLeft.aspx", lily.Url);
            Assert.Contains("href=\"../../Space/Default.aspx?id=1\"", lily.Html);
            Assert.Contains("href=\"../../Space/list.aspx?id=1\"", lily.Html);
            Assert.Contains("href=\"../../Space/about.aspx?id=1\"", lily.Html);
        }

        [Fact]
        public void SignInRefusesAWrongPassword()
        {
            var visitor = new Browser(site, "lily", "wrong");
            Assert.Contains("用户名或密码错误", visitor.Html);
            // Without a signed-in member the links carry id=0.
            visitor.Get("/User/UserShop/ShopLeft.aspx");
            Assert.Contains("?id=0\"", visitor.Html);
            // the member's password is not the administrator's
            var admin = new Browser(site, "lily", "lily123", admin: true);
            Assert.Contains("用户名或密码错误", admin.Html);
        }
    }
}
