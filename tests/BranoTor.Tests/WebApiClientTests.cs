/*
 * xUnit tests drive WebApiClient against the Back end server that BackEndFixture starts once and
 * shares across all tests of this class, so groups saved by one test stay visible to the others.
 * The Jobs tests cover login, saving, reading a list and a single group, and use after disposal;
 * the Errors tests check how refusals and an unusable token body surface. LoggedIn and Save are
 * helpers, and every job but LogIn gets its token through LoggedIn first.
 */
using BranoTor.Models.InfoService;
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace BranoTor.Tests
{
    /// <summary>
    /// The jobs of WebApiClient against the stand-in Back end server
    /// </summary>
    public class WebApiClientTests : IClassFixture<BackEndFixture>
    {
        private readonly BackEndFixture _backEnd;

        public WebApiClientTests(BackEndFixture backEnd)
        {
            this._backEnd = backEnd;
        }

        #region Jobs

        [Fact]
        public void LogIn()
        {
            using (var client = this._backEnd.NewClient())
            {
                Assert.True(client.GetSecurityToken());
                Assert.False(string.IsNullOrEmpty(client.Token.access_token));
                Assert.Equal("bearer", client.Token.TokenType);
                Assert.Equal(BackEndFixture.UserName, client.Token.Username);
                Assert.True(client.Token.ExpiresIn > 0);
            }
        }

        [Fact]
        public void Write()
        {
            using (var client = this.LoggedIn())
            {
                var first = this.Save(client, "Dnevni");
                var second = this.Save(client, "Tjedni");

                Assert.True(first.Id > 0);
                // The server numbers groups by its list count, so two saves in a row get distinct
                // ids.
                Assert.NotEqual(first.Id, second.Id);
                Assert.Equal("Dnevni", first.Naziv);
                Assert.Equal("Tjedni", second.Naziv);
                // DateFrom and Interval are checked on the second record to show that the fields
                // set by Save survive the round trip.
                Assert.Equal(new DateTime(2026, 12, 14), second.DateFrom);
                Assert.Equal(2, second.Interval);
            }
        }

        [Fact]
        public void Read()
        {
            using (var client = this.LoggedIn())
            {
                var first = this.Save(client, "Prvi");
                var second = this.Save(client, "Drugi");

                List<Grupe> groups;
                Assert.True(client.CallGetApiMethod("Grupe", out groups));
                // Contains rather than exact counts, since the shared server also holds groups
                // saved by other tests.
                Assert.Contains(groups, g => g.Id == first.Id && g.Naziv == "Prvi");
                Assert.Contains(groups, g => g.Id == second.Id && g.Naziv == "Drugi");

                Grupe read;
                Assert.True(client.CallGetApiMethod("Grupe", out read, second.Id.ToString()));
                Assert.Equal("Drugi", read.Naziv);
            }

            // With the route set to api/Grupe, the parameterless overload requests that route
            // directly and still finds the group saved above.
            using (var client = this.LoggedIn("api/Grupe"))
            {
                List<Grupe> groups;
                Assert.True(client.CallGetApiMethod(out groups));
                Assert.Contains(groups, g => g.Naziv == "Drugi");
            }
        }

        [Fact]
        public void Release()
        {
            var client = this.LoggedIn();
            // The second Dispose is called on purpose and must not throw; only the later request
            // is expected to fail.
            client.Dispose();
            client.Dispose();

            List<Grupe> groups;
            Assert.ThrowsAny<Exception>(() => client.CallGetApiMethod("Grupe", out groups));
        }

        #endregion

        #region Errors

        [Fact]
        public void ServerRefusals()
        {
            using (var client = this._backEnd.NewClient(password: "wrong"))
            {
                // A wrong password makes the token request itself throw with status 400 instead of
                // returning false.
                var wrongPassword = Assert.Throws<WebException>(() => client.GetSecurityToken());
                Assert.Equal(HttpStatusCode.BadRequest, ((HttpWebResponse)wrongPassword.Response).StatusCode);

                List<Grupe> groups;
                // Without a token every api call is refused with 401; the get overload lets the
                // WebException through unchanged, while the post below wraps it.
                var noToken = Assert.Throws<WebException>(() => client.CallGetApiMethod("Grupe", out groups));
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)noToken.Response).StatusCode);

                Grupe saved;
                var post = Assert.Throws<Exception>(() => client.CallPostApiMethod("Grupe", new Grupe { Naziv = "x" }, out saved));
                Assert.Equal("CallPostApiMethod error", post.Message);
                var inner = Assert.IsType<WebException>(post.InnerException);
                Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)inner.Response).StatusCode);
            }
        }

        [Fact]
        public async Task NullTokenBody()
        {
            // A bare HttpListener on a free port answers the single token request with the JSON
            // literal null, which gives no token.
            var address = "http://127.0.0.1:" + BackEndFixture.FreePort() + "/";
            var listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            var answer = Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.UTF8.GetBytes("null");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });

            using (var client = new WebApiClient(address, "api", "u", "p"))
            {
                // GetSecurityToken reports false and keeps the raw body in ResponseHtml.
                Assert.False(client.GetSecurityToken());
                Assert.Equal("null", client.ResponseHtml);
            }
            // Awaiting the answer task before stopping the listener ensures the handler has
            // finished its one request.
            await answer;
            listener.Stop();
        }

        #endregion

        private WebApiClient LoggedIn(string apiRoute = "api")
        {
            var client = this._backEnd.NewClient(apiRoute);
            Assert.True(client.GetSecurityToken());
            return client;
        }

        private Grupe Save(WebApiClient client, string naziv)
        {
            Grupe saved;
            Assert.True(client.CallPostApiMethod("Grupe", new Grupe { Naziv = naziv, DateFrom = new DateTime(2026, 12, 14), Interval = 2 }, out saved));
            return saved;
        }
    }
}
