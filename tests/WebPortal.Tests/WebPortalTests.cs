using System.Net;
using System.Threading.Tasks;
using Xunit;
using RestApi.Tests;

namespace WebPortal.Tests
{
    public class WebPortalTests : IClassFixture<PortalHost>
    {
        readonly PortalHost _portal;

        public WebPortalTests(PortalHost portal)
        {
            _portal = portal;
        }

        [Fact]
        public async Task A_user_signs_in_through_the_REST_API_and_a_wrong_password_is_refused()
        {
            using (var browser = _portal.NewClient())
            {
                var page = await browser.GetStringAsync("Account");
                Assert.Contains("name=\"Password\"", page);

                var refused = await PortalHost.PostForm(browser, "Account", ("Username", RestApiHost.UserName), ("Password", "wrong"));
                var refusedPage = await refused.Content.ReadAsStringAsync();
                Assert.True(refused.StatusCode == HttpStatusCode.OK, refused.StatusCode + refusedPage + _portal.Output);
                Assert.Contains("Invalid credentials", refusedPage);

                var signedIn = await PortalHost.PostForm(browser, "Account", ("Username", RestApiHost.UserName), ("Password", RestApiHost.Password));
                Assert.True(signedIn.StatusCode == HttpStatusCode.Redirect, signedIn.StatusCode + await signedIn.Content.ReadAsStringAsync() + _portal.Output);
                Assert.Equal("/Inbox", signedIn.Headers.Location.OriginalString);
            }
        }
    }
}
