using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Solredex.CC.DigitalHelper;
using System.Windows.Controls.Primitives;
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

            // The verification image is created on Loaded and not in the constructor, because
            // image1 is rendered into by RandomCode.
            this.Loaded += new RoutedEventHandler(CreateCarteControl_Loaded);

            
        }

        void CreateCarteControl_Loaded(object sender, RoutedEventArgs e)
        {
            // m_RandomCode stays null until Loaded, so a click on the refresh button before then
            // would throw.
            m_RandomCode = new RandomCode(image1);
            m_RandomCode.GetCode();
        }

        private void bnt_PickAccount_Click(object sender, RoutedEventArgs e)
        {

        }

        private void bnt_Submit_Click(object sender, RoutedEventArgs e)
        {

        }

        private void txt_Companyname_GotFocus(object sender, RoutedEventArgs e)
        {
            // Focus only colours the border; nothing resets it on lost focus, so every field stays
            // highlighted once visited.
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

        private void check_verificatinoCode_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool; the cast throws if it is ever null, which only a
            // three-state box could yield.
            if ((bool)this.check_verificatinoCode.IsChecked)
            {
                // Submit follows the terms box: it is enabled only while the box is checked.
                this.bnt_Submit.IsEnabled = true;
            }
            else
            {
                this.bnt_Submit.IsEnabled = false;
            }
        }
    }
}
