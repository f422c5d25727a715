/*
 * Lays a borderless WinForms form holding a WebBrowser over a WPF element. showWindow sizes the
 * form to the element's screen rectangle. On its first call it also hooks window moves and element
 * resizes to place the form again, and makes the WPF window the form's owner. hiddenWindow only
 * hides the form, so later showWindow calls reuse those hooks.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Forms = System.Windows.Forms;

namespace Solredex.CC.WebBrowserHelper
{
    /// <summary>
    /// 盖在 WPF 元素上的无边框 WinForms 浏览器窗体
    /// </summary>
    public class WebBrowserOverlayWF
    {
        private FrameworkElement m_Target;
        private Window m_Window;
        private Forms.Form m_Form = new Forms.Form();

        public WebBrowserOverlayWF(FrameworkElement target)
        {
            this.m_Target = target;
            this.m_Form.FormBorderStyle = Forms.FormBorderStyle.None;
            this.m_Form.ShowInTaskbar = false;
            this.m_Form.StartPosition = Forms.FormStartPosition.Manual;
            this.WebBrowser = new Forms.WebBrowser();
            this.WebBrowser.Dock = Forms.DockStyle.Fill;
            this.m_Form.Controls.Add(this.WebBrowser);
        }

        /// <summary>
        /// 窗体中的浏览器
        /// </summary>
        public Forms.WebBrowser WebBrowser { get; private set; }

        /// <summary>
        /// 显示浏览器窗体；第一次显示时归属到目标所在的窗口，并跟随它移动和目标的大小
        /// </summary>
        public void showWindow()
        {
            // placeWindow runs first and uses PointToScreen, so the element must already be shown
            // in a window, and GetWindow below needs that too.
            this.placeWindow();
            if (this.m_Window == null)
            {
                this.m_Window = Window.GetWindow(this.m_Target);
                this.m_Window.LocationChanged += new EventHandler(this.Target_Moved);
                this.m_Target.SizeChanged += new SizeChangedEventHandler(this.Target_Moved);
                Forms.NativeWindow owner = new Forms.NativeWindow();
                owner.AssignHandle(new WindowInteropHelper(this.m_Window).Handle);
                // Owning makes the form stay in front of the WPF window and minimize with it.
                // Later calls skip this block, and the plain Show below brings a hidden form back.
                this.m_Form.Show(owner);
            }
            this.m_Form.Show();
        }

        /// <summary>
        /// 隐藏浏览器窗体
        /// </summary>
        public void hiddenWindow()
        {
            this.m_Form.Hide();
        }

        void Target_Moved(object sender, EventArgs e)
        {
            this.placeWindow();
        }

        /// <summary>
        /// 把窗体放到目标在屏幕上的位置
        /// </summary>
        private void placeWindow()
        {
            Point topLeft = this.m_Target.PointToScreen(new Point(0, 0));
            Point bottomRight = this.m_Target.PointToScreen(new Point(this.m_Target.ActualWidth, this.m_Target.ActualHeight));
            // PointToScreen gives screen pixels, as Bounds expects. The int casts truncate:
            // corners (100.6, 50.2) and (400.9, 250.7) give x 100, y 50, width 300, height 200.
            this.m_Form.Bounds = new System.Drawing.Rectangle((int)topLeft.X, (int)topLeft.Y, (int)(bottomRight.X - topLeft.X), (int)(bottomRight.Y - topLeft.Y));
        }
    }
}
