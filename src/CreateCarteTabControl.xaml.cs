/*
 * Hosts a web registration page for creating a card inside a tab. Selecting the first tab builds a
 * fresh WinForms WebBrowser in the CreateCard host, disposes the previous one and navigates to the
 * register page. LoadCreateCarte does the same through a WebBrowserOverlayWF whose window
 * visibility follows this control. In both paths an HtmlBridge is exposed to page script. When the
 * bridge reports a new card id, the account is fetched, added as a friend card and appended to the
 * first group of the shared friend list.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Solredex.CC.WebBrowserHelper;
using Solredex.CC.DigitalHelper;
using System.Windows.Forms.Integration;
using Solredex.CC.AppStaticHelper.WebServices;
using Solredex.CC.AppStaticHelper;

namespace Solredex.CC.CreateCarteUserControl
{
    /// <summary>
    /// CreateCarteTabControl.xaml 的交互逻辑
    /// </summary>
    public partial class CreateCarteTabControl : UserControl
    {
        WebBrowserOverlayWF webBrowser;
        public CreateCarteTabControl()
        {

            InitializeComponent();

            this.tabControl_CreateCarteControl.SelectionChanged += new SelectionChangedEventHandler(tabControl_CreateCarteControl_SelectionChanged);
        }
        void tabControl_CreateCarteControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

            int index = this.tabControl_CreateCarteControl.SelectedIndex;
            switch (index)
            {
                case 0:
                    System.Windows.Forms.WebBrowser webHost = new System.Windows.Forms.WebBrowser();
                    webHost.IsWebBrowserContextMenuEnabled = false;
                    // The old control is taken out of the host before it is disposed, so the host
                    // never holds a disposed child; selecting tab 0 again repeats the whole
                    // rebuild and navigation.
                    System.Windows.Forms.Control oldHost = this.CreateCard.Child;
                    this.CreateCard.Child = webHost;
                    if (oldHost != null)
                    {
                        oldHost.Dispose();
                    }
                    string url = AppStaticData.WebAddress + "/Register/Index?aci={0}&ac={1}&r={2}&lgr={3}&herf={4}";
                    // Placeholders in order: aci account ID, ac user identity, r a new GUID on
                    // every load, lgr token, herf the ClientRegister address on the same site.
                    url = string.Format(url,AppStaticData.CurrentUserInfo.AccountID,AppStaticData.CurrentUserInfo.UserIdentity,Guid.NewGuid().ToString(),AppStaticData.CurrentUserInfo.Token,AppStaticData.WebAddress+"/Register/ClientRegister");
                    webHost.ScriptErrorsSuppressed = true;
                    webHost.Navigate(new Uri(url));

                    HtmlBridge htmlBridge = new HtmlBridge();
                    htmlBridge.CreateCarteEvent += new HtmlBridge.CreateCarteDelegate(htmlBridge_CreateCarteEvent);
                    // Setting ObjectForScripting lets script in the page call into the HtmlBridge,
                    // which raises CreateCarteEvent for the handler below.
                    webHost.ObjectForScripting = htmlBridge;

                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// 窗口显示时事件处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CarteManageControl_IsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // webBrowser is set only by LoadCreateCarte; until then visibility changes are
            // ignored.
            if (webBrowser != null)
            {
                if ((bool)e.NewValue == true)// 窗体显示--------------
                {
                    webBrowser.showWindow();
                }
                else//窗体不显示，浏览器窗体也不显示
                {
                    webBrowser.hiddenWindow();
                }
            }


        }


        private void LoadCreateCarte()
        {
            Border border = new Border();
            this.tabItem_CreateCarte.Content = border;
            // The overlay is bound to the new Border that becomes the tab's content; unlike the
            // tab-0 path, script errors are not suppressed here.
            webBrowser = new WebBrowserOverlayWF(border);
            System.Windows.Forms.WebBrowser webHost = webBrowser.WebBrowser;
            webHost.IsWebBrowserContextMenuEnabled = false;
            string url = AppStaticData.WebAddress + "/Register/Index?aci={0}&ac={1}&r={2}&lgr={3}&herf={4}";
            url = string.Format(url, AppStaticData.CurrentUserInfo.AccountID, AppStaticData.CurrentUserInfo.UserIdentity, Guid.NewGuid().ToString(), AppStaticData.CurrentUserInfo.Token, AppStaticData.WebAddress + "/Register/ClientRegister");
            webHost.Navigate(new Uri(url));

            HtmlBridge htmlBridge = new HtmlBridge();
            htmlBridge.CreateCarteEvent += new HtmlBridge.CreateCarteDelegate(htmlBridge_CreateCarteEvent);
            webHost.ObjectForScripting = htmlBridge;

        }
        void htmlBridge_CreateCarteEvent(long id)
        {
            if(id>0)
            {
                AccountService service = new AccountService();
                AccountInfoModel info = service.GetAccountInfoByID(AppStaticData.CurrentUserInfo.AccountID.Value, AppStaticData.CurrentUserInfo.Token, id);
                Solredex.CC.MainModel.AccountInfoModel model = (Solredex.CC.MainModel.AccountInfoModel)Generic.copyObject2Vo(info, new Solredex.CC.MainModel.AccountInfoModel());
                if(model!=null)
                {
                    // The friend list is updated only when the copied model is not null and
                    // AddFriendCard returns exactly 0.
                    if(service.AddFriendCard(AppStaticData.CurrentUserInfo.AccountID.Value,AppStaticData.CurrentUserInfo.Token,null,id)==0)
                    {
                        // GroupFriendList is shared static state, so setting the default images
                        // and appending happen under its lock, serialised with any other code
                        // locking the same list; index 0 requires at least one group.
                        lock (AppStaticData.GroupFriendList)
                        {
                            model.AvatorImage = AppStaticData.DefaultAvatorImage;
                            model.CardImage = AppStaticData.DefaultCardImage;
                            model.LogoImage = AppStaticData.DefaultLogoImage;
                            AppStaticData.GroupFriendList[0].FriendList.Add(model);
                        }
                    }
                }
            }
        }
    }
}
