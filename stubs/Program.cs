// Stand-in for the web site at WebAddress, which this project cannot have: it keeps cards in memory
// and serves the registration page, the page that calls window.external.CreateCarte, and the SOAP
// methods that AccountService calls. No sign-in or token check.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace AccountSiteStub
{
    public static class Program
    {
        static readonly XNamespace Soap = "http://schemas.xmlsoap.org/soap/envelope/";
        static readonly XNamespace Tempuri = "http://tempuri.org/";
        static readonly string[] Fields = { "Account", "RealName", "Sex", "Mobile", "Email", "CompanyName" };
        static readonly Dictionary<long, Dictionary<string, string>> Cards = new Dictionary<long, Dictionary<string, string>>();
        static readonly HashSet<string> FriendCards = new HashSet<string>();

        public static void Main(string[] args)
        {
            Start(args.Length > 0 ? args[0] : "http://localhost:8080/");
            Console.WriteLine("Listening; press Enter to stop.");
            Console.ReadLine();
        }

        /// <summary>
        /// 在 prefix（如 http://localhost:8080/）上监听
        /// </summary>
        public static void Start(string prefix)
        {
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            Thread thread = new Thread(() =>
            {
                while (true)
                {
                    Serve(listener.GetContext());
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        static void Serve(HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            string path = request.Url.AbsolutePath;
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            string page = "";
            context.Response.ContentType = "text/html; charset=utf-8";
            lock (Cards)
            {
                if (path == "/WebServices/AccountService.asmx")
                {
                    context.Response.ContentType = "text/xml; charset=utf-8";
                    page = Answer(XElement.Parse(body).Element(Soap + "Body").Elements().First());
                }
                else if (path == "/Register/Index" && request.HttpMethod == "POST")
                {
                    NameValueCollection form = HttpUtility.ParseQueryString(body);
                    long id = Create(field => field == "Account" ? NewAccount() : form[field]);
                    context.Response.Redirect(request.QueryString["herf"] + "?id=" + id);
                }
                else if (path == "/Register/Index")
                {
                    page = "<form method='post'>" + string.Concat(Fields.Skip(1).Select(field => field + " <input name='" + field + "'><br>")) + "<input type='submit'></form>";
                }
                else if (path == "/Register/ClientRegister")
                {
                    page = "<script>window.external.CreateCarte(" + long.Parse(request.QueryString["id"]) + ");</script>";
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
            }
            byte[] bytes = Encoding.UTF8.GetBytes(page);
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        /// <summary>
        /// SOAP 1.1 应答，由内存中的名片算出
        /// </summary>
        static string Answer(XElement call)
        {
            string method = call.Name.LocalName;
            Func<string, string> argument = name => (string)call.Element(Tempuri + name);
            object result = null;
            if (method == "GetAccountInfoByID" && Cards.ContainsKey(long.Parse(argument("id"))))
            {
                long id = long.Parse(argument("id"));
                result = Fields.Select(field => new XElement(Tempuri + field, Cards[id][field])).Prepend(new XElement(Tempuri + "AccountID", id));
            }
            else if (method == "AddFriendCard")
            {
                long id = long.Parse(argument("id"));
                result = Cards.ContainsKey(id) && FriendCards.Add(argument("accountID") + ":" + id) ? 0 : 1;
            }
            else if (method == "GetNewAccount")
            {
                result = NewAccount();
            }
            else if (method == "CreateCarte")
            {
                result = Create(field => (string)call.Element(Tempuri + "info").Element(Tempuri + field));
            }
            XElement response = new XElement(Tempuri + method + "Response", result == null ? null : new XElement(Tempuri + method + "Result", result));
            return new XElement(Soap + "Envelope", new XElement(Soap + "Body", response)).ToString();
        }

        /// <summary>
        /// 存入名片并返回编号；账号为空或已被占用时返回 0
        /// </summary>
        static long Create(Func<string, string> value)
        {
            Dictionary<string, string> card = Fields.ToDictionary(field => field, value);
            if (string.IsNullOrEmpty(card["Account"]) || Cards.Values.Any(other => other["Account"] == card["Account"]))
            {
                return 0;
            }
            Cards[Cards.Count + 1] = card;
            return Cards.Count;
        }

        /// <summary>
        /// 没有名片占用的账号
        /// </summary>
        static string NewAccount()
        {
            long account = 10001;
            while (Cards.Values.Any(card => card["Account"] == account.ToString()))
            {
                account++;
            }
            return account.ToString();
        }
    }
}
