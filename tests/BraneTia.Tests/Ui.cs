using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs every window of the tests on one UI thread, pumps its messages while waiting, reaches the
/// forms' private controls and handlers, and records (and closes) the message boxes shown.
/// </summary>
static class Ui
{
    private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
    public static readonly List<string> Messages = new List<string>();
    /// <summary>
    /// Message boxes closed in the running test.
    /// </summary>
    private static readonly List<Form> Closed = new List<Form>();
    /// <summary>
    /// Windows that outlive a test (the main window that the page tests share).
    /// </summary>
    public static readonly HashSet<Form> Keep = new HashSet<Form>();

    static Ui()
    {
        Thread thread = new Thread(() => { foreach (Action a in Work.GetConsumingEnumerable()) a(); });
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
    }

    public static void Run(Action action)
    {
        Exception error = null;
        using (ManualResetEventSlim done = new ManualResetEventSlim())
        {
            Work.Add(() =>
            {
                System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 50 };
                closer.Tick += (s, e) => CloseMessageBoxes();
                closer.Start();
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    closer.Dispose();
                    // A box shown from a worker thread is taken down on that thread; the test ends once its
                    // window is gone, the last step of MessageBox.Show, so no window opens here meanwhile.
                    List<Form> boxes;
                    lock (Closed) { boxes = Closed.ToList(); Closed.Clear(); }
                    if (!WaitFor(() => boxes.All(b => !b.IsHandleCreated)) && error == null)
                        error = new Exception("A message box did not close");
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => !Keep.Contains(f)).ToList())
                        f.Dispose();
                    done.Set();
                }
            });
            done.Wait();
        }
        if (error != null)
            throw new Exception(error.Message, error);
    }

    private static void CloseMessageBoxes()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            FieldInfo text = f.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            // A box is taken once it shows (its window then belongs to the thread showing it), and once only.
            if (text == null || !f.Visible)
                continue;
            lock (Closed)
            {
                if (Closed.Contains(f))
                    continue;
                Closed.Add(f);
            }
            lock (Messages) Messages.Add((string)text.GetValue(f));
            // A message box shown from a worker thread runs on that thread (whose loop may also run this timer).
            if (f.InvokeRequired)
                f.BeginInvoke(new Action(f.Close));
            else
                f.Close();
        }
    }

    public static bool WaitFor(Func<bool> condition, int milliseconds = 8000)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (watch.ElapsedMilliseconds < milliseconds)
        {
            Application.DoEvents();
            if (condition())
                return true;
            Thread.Sleep(20);
        }
        return condition();
    }

    public static void Pump(int milliseconds)
    {
        WaitFor(() => false, milliseconds);
    }

    /// <summary>
    /// Opens a modal dialog and, once a form of type T shows, acts on it from inside its loop.
    /// </summary>
    public static void WithDialog<T>(Action open, Action<T> act) where T : Form
    {
        bool done = false;
        List<Form> before = Application.OpenForms.Cast<Form>().ToList();
        System.Windows.Forms.Timer watcher = new System.Windows.Forms.Timer { Interval = 100 };
        watcher.Tick += (s, e) =>
        {
            T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && !before.Contains(f));
            if (done || dialog == null)
                return;
            done = true;
            watcher.Stop();
            try { act(dialog); }
            finally { if (!dialog.IsDisposed) dialog.Close(); }
        };
        watcher.Start();
        open();
        watcher.Dispose();
        Assert.True(done, typeof(T).Name + " did not open");
    }

    public static string LastMessage()
    {
        lock (Messages) return Messages.Count == 0 ? null : Messages[Messages.Count - 1];
    }

    public static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            if (f != null)
                return (T)f.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    public static object Call(object target, string method, params object[] args)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            MethodInfo m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly, null, args.Select(a => a.GetType()).ToArray(), null);
            if (m != null)
                return m.Invoke(target, args);
        }
        throw new MissingMethodException(target.GetType().Name, method);
    }

    public static void Click(object form, string button)
    {
        Get<Button>(form, button).PerformClick();
    }

    /// <summary>
    /// Settings file beside the programs (the tests run in the output folder).
    /// </summary>
    public static void Settings(params string[] keyValues)
    {
        for (int i = 0; i < keyValues.Length; i += 2)
            new INIFile().IniWriteValue("config", keyValues[i], keyValues[i + 1]);
    }

    public static string Setting(string key)
    {
        return new INIFile().IniReadValue("config", key);
    }

    public static string TempFolder()
    {
        string path = Path.Combine(Path.GetTempPath(), "branetia-tests-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(path);
        return path;
    }
}
