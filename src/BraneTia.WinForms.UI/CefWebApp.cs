using Xilium.CefGlue;

namespace BraneTia.WinForms.UI
{
    /// <summary>
    /// 浏览器应用：注册页面可调用的本地函数
    /// </summary>
    internal class CefWebApp : CefApp
    {
        /// <summary>
        /// A single handler instance serves every call to GetRenderProcessHandler.
        /// </summary>
        private readonly CefRenderProcessHandler _renderProcessHandler = new RenderProcessHandler();

        protected override CefRenderProcessHandler GetRenderProcessHandler()
        {
            return _renderProcessHandler;
        }

        private class RenderProcessHandler : CefRenderProcessHandler
        {
            protected override void OnWebKitInitialized()
            {
                // Each render process registers the "pos" extension, so pages can call print,
                // showMessage and Display as global functions.
                CefRuntime.RegisterExtension("pos",
                    "native function print(jsonStr, printType);" +
                    "native function showMessage(msg);" +
                    "native function Display(data, type);",
                    new PosV8Handler());
            }
        }

        /// <summary>
        /// 页面函数对应到打印、消息框与客显
        /// </summary>
        private class PosV8Handler : CefV8Handler
        {
            private readonly PrintJsObject _print = new PrintJsObject();
            private readonly DisplayJsObject _display = new DisplayJsObject();

            /// <summary>
            /// print and Display read two arguments and showMessage reads one. Names that are not
            /// handled return false. returnValue is always undefined.
            /// </summary>
            protected override bool Execute(string name, CefV8Value obj, CefV8Value[] arguments, out CefV8Value returnValue, out string exception)
            {
                returnValue = CefV8Value.CreateUndefined();
                exception = null;
                switch (name)
                {
                    case "print":
                        _print.print(arguments[0].GetStringValue(), arguments[1].GetIntValue());
                        return true;
                    case "showMessage":
                        _print.showMessage(arguments[0].GetStringValue());
                        return true;
                    case "Display":
                        _display.Display(arguments[0].GetStringValue(), arguments[1].GetIntValue());
                        return true;
                }
                return false;
            }
        }
    }
}
