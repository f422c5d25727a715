/*
 * A card for display, with the service card's seven fields plus three images; copyObject2Vo never
 * fills the images from a service card, since that type has none.
 */
using System.Windows.Media;

namespace Solredex.CC.MainModel
{
    /// <summary>
    /// 名片信息
    /// </summary>
    public class AccountInfoModel
    {
        public long AccountID { get; set; }

        public string Account { get; set; }

        public string RealName { get; set; }

        public string Sex { get; set; }

        public string Mobile { get; set; }

        public string Email { get; set; }

        public string CompanyName { get; set; }

        public ImageSource AvatorImage { get; set; }

        public ImageSource CardImage { get; set; }

        public ImageSource LogoImage { get; set; }
    }
}
