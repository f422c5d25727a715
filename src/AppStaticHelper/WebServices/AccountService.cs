/*
 * A SOAP client for the account service. The constructor points Url at the service path under the
 * configured site address. Each method passes the caller's account ID and token first, hands its
 * arguments in order to Invoke, and casts the single returned value. AccountInfoModel here is the
 * serialized card: only its seven ID and text fields travel, unlike the MainModel class of the
 * same name, which also holds images.
 */
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml.Serialization;
using Solredex.CC.CreateCarteUserControl.Properties;

namespace Solredex.CC.AppStaticHelper.WebServices
{
    /// <summary>
    /// 账号 Web 服务（WebAddress/WebServices/AccountService.asmx）的客户端
    /// </summary>
    [WebServiceBinding(Namespace = "http://tempuri.org/")]
    public partial class AccountService : SoapHttpClientProtocol
    {
        public AccountService()
        {
            // Url is computed per instance from the current setting, and assigning Url afterwards,
            // as the tests do, sends the calls elsewhere.
            this.Url = Settings.Default.WebAddress + "/WebServices/AccountService.asmx";
        }

        /// <summary>
        /// 按编号取名片；未知编号返回 null
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetAccountInfoByID")]
        public AccountInfoModel GetAccountInfoByID(long accountID, string token, long id)
        {
            object[] results = this.Invoke("GetAccountInfoByID", new object[] { accountID, token, id });
            // The cast lets a null result through, so callers must check before reading fields.
            return ((AccountInfoModel)(results[0]));
        }

        /// <summary>
        /// 把名片加为好友名片；groupID 为 null 时加入默认分组，返回 0 表示已加入
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/AddFriendCard")]
        public int AddFriendCard(long accountID, string token, [XmlElement(IsNullable = true)] long? groupID, long id)
        {
            // IsNullable makes a null groupID go out as an element marked xsi:nil instead of being
            // left out.
            object[] results = this.Invoke("AddFriendCard", new object[] { accountID, token, groupID, id });
            return ((int)(results[0]));
        }

        /// <summary>
        /// 取一个未被占用的账号
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/GetNewAccount")]
        public string GetNewAccount(long accountID, string token)
        {
            object[] results = this.Invoke("GetNewAccount", new object[] { accountID, token });
            return ((string)(results[0]));
        }

        /// <summary>
        /// 创建名片；返回新名片的编号，账号已被占用时返回 0
        /// </summary>
        [SoapDocumentMethod("http://tempuri.org/CreateCarte")]
        public long CreateCarte(long accountID, string token, AccountInfoModel info, string password)
        {
            object[] results = this.Invoke("CreateCarte", new object[] { accountID, token, info, password });
            return ((long)(results[0]));
        }
    }

    /// <summary>
    /// 服务中的名片信息
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public partial class AccountInfoModel
    {
        /// <summary>
        /// Property names and types match MainModel.AccountInfoModel, so Generic.copyObject2Vo can
        /// fill all seven of them into one.
        /// </summary>
        public long AccountID { get; set; }

        public string Account { get; set; }

        public string RealName { get; set; }

        public string Sex { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string CompanyName { get; set; }
    }
}
