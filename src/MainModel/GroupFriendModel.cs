using System.Collections.ObjectModel;

namespace Solredex.CC.MainModel
{
    /// <summary>
    /// 好友分组
    /// </summary>
    public class GroupFriendModel
    {
        /// <summary>
        /// 分组中的名片
        /// </summary>
        public ObservableCollection<AccountInfoModel> FriendList { get; } = new ObservableCollection<AccountInfoModel>();
    }
}
