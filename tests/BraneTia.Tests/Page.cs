using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BraneTia.Common;
using BraneTia.WinForms.UI;
using Xilium.CefGlue;

/// <summary>
/// The main program as Program.Main joins it: the browser runtime initialised with CefWebApp and the
/// main window shown. A page's call is a line on standard input; the scripts run in the page are
/// read from standard output. Call Start on the UI thread (inside Ui.Run).
/// </summary>
static class Page
{
    private static readonly PageInput Input = new PageInput();
    private static readonly StringWriter Output = new StringWriter();
    public static readonly string CallerIdEvents = Path.Combine(Ui.TempFolder(), "callerid.txt");
    public static MainForm Main;

    public static void Start()
    {
        if (Main != null && !Main.IsDisposed && MainForm._browser.Parent == Main)
            return;
        if (Main == null)
        {
            Environment.SetEnvironmentVariable("CALLERID_EVENTS", CallerIdEvents);
            Console.SetOut(TextWriter.Synchronized(new Tee(Console.Out, Output)));
            Console.SetIn(Input);
            CefRuntime.Load();
            CefApp app = (CefApp)Activator.CreateInstance(typeof(MainForm).Assembly.GetType("BraneTia.WinForms.UI.CefWebApp"), true);
            CefMainArgs args = new CefMainArgs(new string[0]);
            CefRuntime.ExecuteProcess(args, app);
            CefRuntime.Initialize(args, new CefSettings(), app);
        }
        foreach (Form kept in Ui.Keep)
            kept.Dispose();
        Ui.Keep.Clear();
        Ui.Settings("CompCode", DESEncryptHelper.Encrypt("demo01", "CHANGEME"));
        Main = new MainForm();
        Ui.Keep.Add(Main);
        Main.Show();
        Ui.WaitFor(() => Application.OpenForms.OfType<CallMessage>().Any());
        Ui.Keep.Add(Application.OpenForms.OfType<CallMessage>().First());
    }

    public static void Call(string line)
    {
        Input.Lines.Add(line);
    }

    /// <summary>
    /// Scripts run in the page so far.
    /// </summary>
    public static string Scripts
    {
        get { return Output.ToString(); }
    }

    /// <summary>
    /// The stand-in browser's view: the address and the scripts run in the page.
    /// </summary>
    public static TextBox View
    {
        get { return MainForm._browser.Controls.OfType<TextBox>().First(); }
    }

    /// <summary>
    /// Keeps the runner's own output going while the page's scripts are recorded.
    /// </summary>
    private class Tee : TextWriter
    {
        private readonly TextWriter _console;
        private readonly TextWriter _record;

        public Tee(TextWriter console, TextWriter record)
        {
            _console = console;
            _record = record;
        }

        public override System.Text.Encoding Encoding
        {
            get { return _console.Encoding; }
        }

        public override void Write(char value)
        {
            _console.Write(value);
            _record.Write(value);
        }

        public override void Write(string value)
        {
            _console.Write(value);
            _record.Write(value);
        }
    }

    private class PageInput : TextReader
    {
        public readonly BlockingCollection<string> Lines = new BlockingCollection<string>();

        public override string ReadLine()
        {
            return Lines.Take();
        }
    }
}
