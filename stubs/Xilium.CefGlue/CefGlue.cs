// Stand-in for Xilium.CefGlue (Chromium Embedded Framework bindings), which is not served and
// would not run here. It has only the types and members that the program calls. In place of
// Chromium, in one process:
// - ExecuteProcess answers -1 (the main process); Initialize runs the render-process handler's
//   OnWebKitInitialized.
// - CreateBrowser puts a plain text box into the parent window that shows the current address and
//   each script run in the page, and hands its key presses to the client's keyboard handler.
// - ExecuteJavaScript also writes the script to standard output.
// - A line on standard input, name(arg, ...) with JSON literals as arguments, is a call of the
//   extension function of that name by the page (of the newest browser): it reaches the handler
//   registered for it on the UI thread.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace Xilium.CefGlue
{
    public sealed class CefRuntimeException : Exception
    {
        public CefRuntimeException(string message) : base(message) { }
    }

    public enum CefLogSeverity { Default, Disable = 99 }

    public sealed class CefMainArgs
    {
        public CefMainArgs(string[] args) { Args = args; }
        public string[] Args { get; private set; }
    }

    public sealed class CefSettings
    {
        public bool SingleProcess { get; set; }
        public bool MultiThreadedMessageLoop { get; set; }
        public CefLogSeverity LogSeverity { get; set; }
        public string LogFile { get; set; }
    }

    public abstract class CefApp
    {
        protected internal virtual CefRenderProcessHandler GetRenderProcessHandler() { return null; }
    }

    public abstract class CefRenderProcessHandler
    {
        protected internal virtual void OnWebKitInitialized() { }
    }

    public abstract class CefClient
    {
        protected internal virtual CefLifeSpanHandler GetLifeSpanHandler() { return null; }
        protected internal virtual CefKeyboardHandler GetKeyboardHandler() { return null; }
    }

    public abstract class CefLifeSpanHandler
    {
        protected internal virtual void OnAfterCreated(CefBrowser browser) { }
    }

    public enum CefKeyEventType { RawKeyDown }

    public sealed class CefKeyEvent
    {
        public CefKeyEventType EventType { get; set; }
        public int WindowsKeyCode { get; set; }
    }

    public abstract class CefKeyboardHandler
    {
        protected internal virtual bool OnPreKeyEvent(CefBrowser browser, CefKeyEvent keyEvent, IntPtr os_event, out bool isKeyboardShortcut)
        {
            isKeyboardShortcut = false;
            return false;
        }
    }

    public struct CefRectangle
    {
        public CefRectangle(int x, int y, int width, int height) : this()
        {
            X = x; Y = y; Width = width; Height = height;
        }
        public int X { get; set; }
        public int Y { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }

    public sealed class CefWindowInfo
    {
        internal IntPtr Parent;
        internal CefRectangle Bounds;

        private CefWindowInfo() { }

        public static CefWindowInfo Create() { return new CefWindowInfo(); }

        public void SetAsChild(IntPtr parentHandle, CefRectangle rect)
        {
            Parent = parentHandle;
            Bounds = rect;
        }
    }

    public sealed class CefBrowserSettings { }

    public sealed class CefBrowserHost
    {
        private readonly TextBox _view;

        private CefBrowserHost(TextBox view) { _view = view; }

        /// <summary>
        /// CEF's CreateBrowser returns before the browser exists and OnAfterCreated comes later,
        /// but this stub builds the view and calls OnAfterCreated before it returns. The settings
        /// argument is ignored.
        /// </summary>
        public static void CreateBrowser(CefWindowInfo windowInfo, CefClient client, CefBrowserSettings settings, string url)
        {
            Control parent = Control.FromHandle(windowInfo.Parent);
            if (parent == null)
                throw new CefRuntimeException("Parent window not found.");
            TextBox view = new TextBox();
            view.Multiline = true;
            view.ReadOnly = true;
            view.ScrollBars = ScrollBars.Vertical;
            view.SetBounds(windowInfo.Bounds.X, windowInfo.Bounds.Y, windowInfo.Bounds.Width, windowInfo.Bounds.Height);
            CefBrowser browser = new CefBrowser(new CefBrowserHost(view));
            CefKeyboardHandler keyboard = client.GetKeyboardHandler();
            if (keyboard != null)
            {
                view.KeyDown += (s, e) =>
                {
                    bool shortcut;
                    CefKeyEvent keyEvent = new CefKeyEvent { EventType = CefKeyEventType.RawKeyDown, WindowsKeyCode = (int)e.KeyCode };
                    if (keyboard.OnPreKeyEvent(browser, keyEvent, IntPtr.Zero, out shortcut))
                        e.Handled = true;
                };
            }
            parent.Controls.Add(view);
            lock (CefRuntime.Browsers) CefRuntime.Browsers.Add(browser);
            browser.GetMainFrame().LoadUrl(url);
            CefLifeSpanHandler lifeSpan = client.GetLifeSpanHandler();
            if (lifeSpan != null)
                lifeSpan.OnAfterCreated(browser);
        }

        public IntPtr GetWindowHandle() { return _view.Handle; }

        internal TextBox View { get { return _view; } }
    }

    public sealed class CefBrowser
    {
        private readonly CefBrowserHost _host;
        private readonly CefFrame _mainFrame;

        internal CefBrowser(CefBrowserHost host)
        {
            _host = host;
            _mainFrame = new CefFrame(host.View);
        }

        public CefBrowserHost GetHost() { return _host; }

        public CefFrame GetMainFrame() { return _mainFrame; }
    }

    public sealed class CefFrame
    {
        private readonly TextBox _view;
        internal CefFrame(TextBox view) { _view = view; }

        public void LoadUrl(string url)
        {
            Show("地址: " + url, true);
        }

        /// <summary>
        /// The script is only shown and printed, never run, unlike a CEF frame; url and line are
        /// ignored.
        /// </summary>
        public void ExecuteJavaScript(string code, string url, int line)
        {
            Console.WriteLine(code);
            Console.Out.Flush();
            Show(code, false);
        }

        private void Show(string text, bool navigate)
        {
            if (_view.InvokeRequired)
            {
                _view.BeginInvoke(new Action(() => Show(text, navigate)));
                return;
            }
            if (navigate)
                _view.Text = text;
            else
                _view.AppendText(Environment.NewLine + text);
        }
    }

    public abstract class CefV8Handler
    {
        protected internal abstract bool Execute(string name, CefV8Value obj, CefV8Value[] arguments, out CefV8Value returnValue, out string exception);
    }

    public sealed class CefV8Value
    {
        private readonly JToken _value;

        private CefV8Value(JToken value) { _value = value; }

        public static CefV8Value CreateUndefined() { return new CefV8Value(JValue.CreateUndefined()); }
        internal static CefV8Value From(JToken token) { return new CefV8Value(token); }

        public string GetStringValue() { return _value.Type == JTokenType.String ? (string)_value : ""; }
        public int GetIntValue() { return _value.Type == JTokenType.Integer || _value.Type == JTokenType.Float ? (int)_value : 0; }
    }

    public static class CefRuntime
    {
        private static readonly Dictionary<string, CefV8Handler> Functions = new Dictionary<string, CefV8Handler>();
        internal static readonly List<CefBrowser> Browsers = new List<CefBrowser>();
        private static bool _loaded;

        /// <summary>
        /// Only sets a flag; CefGlue's Load also loads and checks the native CEF library before
        /// anything else can run.
        /// </summary>
        public static void Load()
        {
            _loaded = true;
        }

        public static int ExecuteProcess(CefMainArgs args, CefApp application)
        {
            if (!_loaded)
                throw new CefRuntimeException("CefRuntime.Load() has not been called.");
            return -1;
        }

        /// <summary>
        /// settings is never read, so SingleProcess, MultiThreadedMessageLoop and the log options
        /// change nothing in this stub, unlike CEF.
        /// </summary>
        public static void Initialize(CefMainArgs args, CefSettings settings, CefApp application)
        {
            if (!_loaded)
                throw new CefRuntimeException("CefRuntime.Load() has not been called.");
            CefRenderProcessHandler handler = application.GetRenderProcessHandler();
            if (handler != null)
                handler.OnWebKitInitialized();
            Thread reader = new Thread(ReadPageCalls);
            reader.IsBackground = true;
            reader.Start();
        }

        /// <summary>
        /// Each "native function NAME(" in the extension's code routes the page's calls of NAME to
        /// the handler.
        /// </summary>
        public static bool RegisterExtension(string extensionName, string javascriptCode, CefV8Handler handler)
        {
            foreach (Match m in Regex.Matches(javascriptCode, @"native\s+function\s+(\w+)\s*\("))
                Functions[m.Groups[1].Value] = handler;
            return true;
        }

        /// <summary>
        /// Empty here, whereas in CEF each call does one pass of CEF's message loop; page calls
        /// reach the handlers through the WinForms loop via BeginInvoke instead.
        /// </summary>
        public static void DoMessageLoopWork() { }

        /// <summary>
        /// Only forgets the browsers: their text boxes stay in their parents and the standard-input
        /// reader thread keeps running, whereas CEF's Shutdown ends the whole runtime.
        /// </summary>
        public static void Shutdown()
        {
            Browsers.Clear();
        }

        private static void ReadPageCalls()
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
            {
                Match m = Regex.Match(line.Trim(), @"^(\w+)\s*\((.*)\)\s*;?$");
                if (!m.Success)
                    continue;
                CefV8Handler handler;
                if (!Functions.TryGetValue(m.Groups[1].Value, out handler))
                {
                    Console.Error.WriteLine("Uncaught ReferenceError: " + m.Groups[1].Value + " is not defined");
                    continue;
                }
                JArray args;
                try
                {
                    args = JArray.Parse("[" + m.Groups[2].Value + "]");
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("Uncaught SyntaxError: " + ex.Message);
                    continue;
                }
                CefV8Value[] values = new CefV8Value[args.Count];
                for (int i = 0; i < values.Length; i++)
                    values[i] = CefV8Value.From(args[i]);
                string name = m.Groups[1].Value;
                Control view = WaitForBrowserView();
                view.BeginInvoke(new Action(() =>
                {
                    CefV8Value result;
                    string exception;
                    handler.Execute(name, null, values, out result, out exception);
                    if (!string.IsNullOrEmpty(exception))
                        Console.Error.WriteLine("Uncaught " + exception);
                }));
            }
        }

        private static Control WaitForBrowserView()
        {
            while (true)
            {
                lock (Browsers)
                {
                    Browsers.RemoveAll(b => b.GetHost().View.IsDisposed);
                    if (Browsers.Count > 0 && Browsers[Browsers.Count - 1].GetHost().View.IsHandleCreated)
                        return Browsers[Browsers.Count - 1].GetHost().View;
                }
                Thread.Sleep(100);
            }
        }
    }
}
