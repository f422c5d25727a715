/*
 * Carries the signed-in user's nullable account ID, identity and token.
 */
namespace Solredex.CC.MainModel
{
    /// <summary>
    /// 当前登录用户
    /// </summary>
    public class UserInfoModel
    {
        public long? AccountID { get; set; }

        public string UserIdentity { get; set; }

        public string Token { get; set; }
    }
}
