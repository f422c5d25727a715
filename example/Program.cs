/*
 * Builds a WPF window around the library. Once the Application exists, it stores a signed-in user
 * and one empty friend group in AppStaticData. It then puts two controls and a list of that
 * group's cards in a three-column grid and runs the message loop.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Solredex.CC.AppStaticHelper;
using Solredex.CC.CreateCarteUserControl;
using Solredex.CC.MainModel;

namespace Solredex.CC.Example
{
    /// <summary>
    /// 示例宿主：并排显示两个控件和第一个分组的好友名片
    /// </summary>
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            // 先创建 Application，默认图片才能通过 pack URI 加载
            Application application = new Application();

            // 登录不属于本库：示例自带一个已登录的用户
            AppStaticData.CurrentUserInfo = new UserInfoModel { AccountID = 1, UserIdentity = "example", Token = "example-token" };
            GroupFriendModel group = new GroupFriendModel();
            AppStaticData.GroupFriendList.Add(group);

            UniformGrid grid = new UniformGrid { Columns = 3 };
            grid.Children.Add(new CreateCarteTabControl());
            grid.Children.Add(new CreateCarteControl());
            // The list is bound to the same FriendList object that was added to GroupFriendList.
            // Because it is an ObservableCollection, cards added there show up at once, displayed
            // by RealName.
            grid.Children.Add(new ListBox { DisplayMemberPath = "RealName", ItemsSource = group.FriendList });
            application.Run(new Window { Title = "创建名片示例", Width = 1200, Height = 600, Content = grid });
        }
    }
}
