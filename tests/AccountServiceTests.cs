/*
 * Starts the stub site once on a free loopback port, shared by both tests and their stored cards.
 * Both card-creation paths then run through AccountService. One path posts the registration form,
 * relays the reported ID through HtmlBridge, and reads, copies and befriends the card. The other
 * creates a card over SOAP and reads it back.
 */
using System.Collections.Specialized;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Solredex.CC.AppStaticHelper.WebServices;
using Solredex.CC.DigitalHelper;
using Solredex.CC.WebBrowserHelper;
using Xunit;

namespace Solredex.CC.CreateCarteUserControl.Tests
{
    /// <summary>
    /// 两个创建名片的任务，对着本机端口上的网站替身运行
    /// </summary>
    public class AccountServiceTests
    {
        static readonly string Site = StartSite();

        static string StartSite()
        {
            // Port 0 makes the system choose a free port, and the probe is stopped so the stub can
            // listen there.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string site = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            AccountSiteStub.Program.Start(site + "/");
            return site;
        }

        /// <summary>
        /// 服务地址只换成替身的主机，路径仍由 WebAddress 设置得来
        /// </summary>
        static AccountService Service()
        {
            AccountService service = new AccountService();
            // The host changes only if the configured address starts with exactly this prefix;
            // otherwise the calls go to the configured site.
            service.Url = service.Url.Replace("http://localhost:8080", Site);
            return service;
        }

        [Fact]
        public void PageCardIsCopiedAndAddedToFriendsOnce()
        {
            NameValueCollection form = new NameValueCollection { { "RealName", "李四" }, { "Mobile", "13900000000" } };
            // WebClient follows the redirect to the herf page, so page holds the script carrying
            // the new ID.
            string page = Encoding.UTF8.GetString(new WebClient().UploadValues(Site + "/Register/Index?aci=1&herf=" + Site + "/Register/ClientRegister", form));
            long reported = 0;
            HtmlBridge bridge = new HtmlBridge();
            bridge.CreateCarteEvent += new HtmlBridge.CreateCarteDelegate(id => reported = id);
            bridge.CreateCarte(long.Parse(Regex.Match(page, @"window\.external\.CreateCarte\((\d+)\)").Groups[1].Value));

            AccountService service = Service();
            AccountInfoModel copy = (AccountInfoModel)Generic.copyObject2Vo(service.GetAccountInfoByID(1, "token", reported), new AccountInfoModel());
            Assert.Equal(reported, copy.AccountID);
            Assert.Equal("李四", copy.RealName);
            Assert.Equal("13900000000", copy.Mobile);
            // The first add of this card for account 1 gives 0, and repeating the same pair must
            // not.
            Assert.Equal(0, service.AddFriendCard(1, "token", null, reported));
            Assert.NotEqual(0, service.AddFriendCard(1, "token", null, reported));
            // An unknown ID gives a null card, and copyObject2Vo returns null rather than the
            // empty target.
            Assert.Null(Generic.copyObject2Vo(service.GetAccountInfoByID(1, "token", 999999), new AccountInfoModel()));
        }

        [Fact]
        public void SubmittedCardIsCreatedOnceAndReadBack()
        {
            AccountService service = Service();
            AccountInfoModel sent = new AccountInfoModel { Account = service.GetNewAccount(1, "token"), RealName = "张三", Sex = "女", Mobile = "13800000000", Email = "zhang@example.com", CompanyName = "某公司" };
            long id = service.CreateCarte(1, "token", sent, "secret");
            Assert.True(id > 0);
            AccountInfoModel read = service.GetAccountInfoByID(1, "token", id);
            Assert.Equal(new[] { sent.Account, sent.RealName, sent.Sex, sent.Mobile, sent.Email, sent.CompanyName }, new[] { read.Account, read.RealName, read.Sex, read.Mobile, read.Email, read.CompanyName });
            // Sending the same Account again gives 0, because it is now taken.
            Assert.Equal(0, service.CreateCarte(1, "token", sent, "secret"));
        }
    }
}
