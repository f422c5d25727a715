/*
 * Holds process-wide state: the site address, read once from settings; the current user and friend
 * groups that the host fills in; and three default images. All of these are static field
 * initializers, which run no later than the first access to any field. So the first use of this
 * class must come after an Application has been created.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Solredex.CC.CreateCarteUserControl.Properties;
using Solredex.CC.MainModel;

namespace Solredex.CC.AppStaticHelper
{
    /// <summary>
    /// 全局静态数据
    /// </summary>
    public static class AppStaticData
    {
        /// <summary>
        /// 网站地址
        /// </summary>
        public static string WebAddress = Settings.Default.WebAddress;

        /// <summary>
        /// 当前登录用户，由宿主程序在登录后设置
        /// </summary>
        public static UserInfoModel CurrentUserInfo;

        /// <summary>
        /// 好友分组，由宿主程序加入
        /// </summary>
        public static List<GroupFriendModel> GroupFriendList = new List<GroupFriendModel>();

        // 默认头像、名片图片和标志：Images/ 中的空白占位图
        public static ImageSource DefaultAvatorImage = LoadImage("DefaultAvator.png");
        public static ImageSource DefaultCardImage = LoadImage("DefaultCard.png");
        public static ImageSource DefaultLogoImage = LoadImage("DefaultLogo.png");

        private static ImageSource LoadImage(string name)
        {
            // Each name is appended to a fixed pack URI for the Images folder of the
            // CreateCarteUserControl assembly, so DefaultLogo.png resolves to
            // Images/DefaultLogo.png inside that assembly.
            return new BitmapImage(new Uri("pack://application:,,,/CreateCarteUserControl;component/Images/" + name));
        }
    }
}
