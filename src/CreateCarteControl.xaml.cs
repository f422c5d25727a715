/*
 * Runs a card-creation form. A verification image is generated once the control loads, and the
 * user fetches a new account name from AccountService, fills in personal fields and two password
 * boxes, then submits. Submission checks the account, the matching passwords and the verification
 * code, in that order. It then sends an AccountInfoModel plus the password to CreateCarte and
 * reports either success or an occupied account. The submit button follows the agreement check
 * box, and focused fields get a sky-blue border.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Solredex.CC.DigitalHelper;
using System.Windows.Controls.Primitives;
using Solredex.CC.AppStaticHelper;
using Solredex.CC.AppStaticHelper.WebServices;
namespace Solredex.CC.CreateCarteUserControl
{
    /// <summary>
    /// CreateCarteControl.xaml 的交互逻辑
    /// </summary>
    public partial class CreateCarteControl : UserControl
    {
        RandomCode m_RandomCode;
        public CreateCarteControl()
        {
            InitializeComponent();

            this.Loaded += new RoutedEventHandler(CreateCarteControl_Loaded);

            
        }

        void CreateCarteControl_Loaded(object sender, RoutedEventArgs e)
        {
            // m_RandomCode is created here, so the submit and refresh handlers rely on Loaded
            // having fired first; Loaded can fire again when the control is re-added to the tree,
            // which replaces the code object.
            m_RandomCode = new RandomCode(image1);
            m_RandomCode.GetCode();
        }

        private void bnt_PickAccount_Click(object sender, RoutedEventArgs e)
        {
            AccountService service = new AccountService();
            // The account is requested with the signed-in user's ID and token; submit refuses to
            // continue while this text box is empty.
            this.txt_Account.Text = service.GetNewAccount(AppStaticData.CurrentUserInfo.AccountID.Value, AppStaticData.CurrentUserInfo.Token);
        }

        private void bnt_Submit_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(this.txt_Account.Text))
            {
                MessageBox.Show("请先选择账号");
                return;
            }
            if (string.IsNullOrEmpty(this.Password1.Password) || this.Password1.Password != this.Password2.Password)
            {
                MessageBox.Show("密码不能为空，两次输入的密码必须一致");
                return;
            }
            // Letter case is ignored when comparing with Code; on a mismatch a new code is
            // generated, so the next attempt has to match the fresh one.
            if (!string.Equals(this.txt_VerificationCode.Text, this.m_RandomCode.Code, System.StringComparison.OrdinalIgnoreCase))
            {
                MessageBox.Show("验证码错误");
                this.m_RandomCode.GetCode();
                return;
            }
            AccountInfoModel info = new AccountInfoModel();
            info.Account = this.txt_Account.Text;
            info.RealName = this.txt_RealName.Text;
            // Sex is taken from radio_nan alone: checked gives the first value, anything else the
            // second.
            info.Sex = (bool)this.radio_nan.IsChecked ? "男" : "女";
            info.Mobile = this.txt_Mobile.Text;
            info.Email = this.txt_Email.Text;
            info.CompanyName = this.txt_Companyname.Text;
            AccountService service = new AccountService();
            long id = service.CreateCarte(AppStaticData.CurrentUserInfo.AccountID.Value, AppStaticData.CurrentUserInfo.Token, info, this.Password1.Password);
            // Any id of zero or below is reported as an occupied account; no other failure message
            // exists here.
            if (id > 0)
            {
                MessageBox.Show("名片创建成功");
            }
            else
            {
                MessageBox.Show("该账号已被占用，请重新选择账号");
            }
        }

        /// <summary>
        /// Each GotFocus handler below gives its own field a sky-blue border.
        /// </summary>
        private void txt_Companyname_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txt_Companyname.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void txt_RealName_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txt_RealName.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void txt_Mobile_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txt_Mobile.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void txt_Email_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txt_Email.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void Password1_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Password1.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void Password2_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Password2.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void txt_VerificationCode_GotFocus(object sender, RoutedEventArgs e)
        {
            this.txt_VerificationCode.BorderBrush = new SolidColorBrush(Colors.SkyBlue);
        }

        private void bnt_VerificationCode_Click(object sender, RoutedEventArgs e)
        {
            m_RandomCode.GetCode();
        }

        private void check_Agreement_Click(object sender, RoutedEventArgs e)
        {
            // After each click on the agreement box, the submit button's enabled state is set to
            // match whether the box is checked.
            if ((bool)this.check_Agreement.IsChecked)
            {
                this.bnt_Submit.IsEnabled = true;
            }
            else
            {
                this.bnt_Submit.IsEnabled = false;
            }
        }
    }
}
