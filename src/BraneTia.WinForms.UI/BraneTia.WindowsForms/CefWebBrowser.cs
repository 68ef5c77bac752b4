using System;
using System.Windows.Forms;
using BraneTia.ICCard;
using BraneTia.WinForms.UI;
using Xilium.CefGlue;

namespace BraneTia.WindowsForms
{
    /// <summary>
    /// 内嵌浏览器控件：一个 CEF 浏览器作为子窗口
    /// </summary>
    public class CefWebBrowser : Control
    {
        private CefBrowser _browser;
        private string _url = "about:blank";

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            CefWindowInfo windowInfo = CefWindowInfo.Create();
            windowInfo.SetAsChild(this.Handle, new CefRectangle(0, 0, this.Width, this.Height));
            CefBrowserHost.CreateBrowser(windowInfo, new WebClient(this), new CefBrowserSettings(), _url);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (_browser != null)
            {
                Control view = Control.FromHandle(_browser.GetHost().GetWindowHandle());
                if (view != null)
                    view.Size = this.ClientSize;
            }
        }

        public void LoadUrl(string url)
        {
            _url = url;
            if (_browser != null)
                _browser.GetMainFrame().LoadUrl(url);
        }

        public void ExecuteJavaScript(string code)
        {
            if (_browser != null)
                _browser.GetMainFrame().ExecuteJavaScript(code, _url, 0);
        }

        /// <summary>
        /// F2 刷卡：启用IC卡时打开读卡窗口，读到的卡号交给页面的 ICCardReaded
        /// </summary>
        private void SwipeICCard()
        {
            INIFile ini = new INIFile();
            if (ini.IniReadValue("config", "IsEnableICCard") != "1")
                return;
            ICCardMgr mgr = new ICCardMgr();
            mgr._ICCardType = (ICCardType)ini.GetSettingsNumberValue("config", "ICCardType");
            mgr.ICCardReaded += cardID => MainForm._browser.ExecuteJavaScript("ICCardReaded('" + cardID + "')");
            mgr.Show(this.FindForm());
        }

        private class WebClient : CefClient
        {
            private readonly LifeSpanHandler _lifeSpanHandler;
            private readonly KeyboardHandler _keyboardHandler;

            public WebClient(CefWebBrowser owner)
            {
                _lifeSpanHandler = new LifeSpanHandler(owner);
                _keyboardHandler = new KeyboardHandler(owner);
            }

            protected override CefLifeSpanHandler GetLifeSpanHandler()
            {
                return _lifeSpanHandler;
            }

            protected override CefKeyboardHandler GetKeyboardHandler()
            {
                return _keyboardHandler;
            }
        }

        private class LifeSpanHandler : CefLifeSpanHandler
        {
            private readonly CefWebBrowser _owner;

            public LifeSpanHandler(CefWebBrowser owner)
            {
                _owner = owner;
            }

            protected override void OnAfterCreated(CefBrowser browser)
            {
                _owner._browser = browser;
                _owner.OnSizeChanged(EventArgs.Empty);
            }
        }

        private class KeyboardHandler : CefKeyboardHandler
        {
            private readonly CefWebBrowser _owner;

            public KeyboardHandler(CefWebBrowser owner)
            {
                _owner = owner;
            }

            protected override bool OnPreKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr os_event, out bool isKeyboardShortcut)
            {
                isKeyboardShortcut = false;
                if (keyEvent.EventType != CefKeyEventType.RawKeyDown || keyEvent.WindowsKeyCode != (int)Keys.F2)
                    return false;
                _owner.BeginInvoke(new Action(_owner.SwipeICCard));
                return true;
            }
        }
    }
}
