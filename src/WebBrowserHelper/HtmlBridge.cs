/*
 * A COM-visible object whose CreateCarte a hosted page can call; it forwards the card ID to
 * CreateCarteEvent subscribers.
 */
using System.Runtime.InteropServices;

namespace Solredex.CC.WebBrowserHelper
{
    /// <summary>
    /// 网页通过 window.external 调用的对象
    /// </summary>
    [ComVisible(true)]
    public class HtmlBridge
    {
        public delegate void CreateCarteDelegate(long id);

        /// <summary>
        /// 网页创建名片后触发
        /// </summary>
        public event CreateCarteDelegate CreateCarteEvent;

        /// <summary>
        /// 网页创建名片后调用：window.external.CreateCarte(id)
        /// </summary>
        public void CreateCarte(long id)
        {
            // Raising an event with no handlers would throw, so a call made before anyone
            // subscribes is ignored.
            if (this.CreateCarteEvent != null)
            {
                this.CreateCarteEvent(id);
            }
        }
    }
}
