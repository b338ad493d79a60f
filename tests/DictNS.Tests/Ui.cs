using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// One window at a time: the program's settings and its message loop are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DictNS.Tests
{
    /// <summary>
    /// Drives the program's windows on one thread of their own, as Program.Main does.
    /// </summary>
    static class Ui
    {
        static Ui()
        {
            // Mono's WebBrowser then loads its engine from mono-webkit.dll beside the tests.
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

        private static Exception failure;
        private static BlockingCollection<Action> work = new BlockingCollection<Action>();
        private static Thread uiThread;

        /// <summary>
        /// Runs body on the one STA thread that all tests share: Mono's WinForms delivers posted
        /// callbacks, such as WebClient's, to the first thread that used it. What the program or a
        /// dialog answer throws in an event handler there fails the test, as does what body throws.
        /// </summary>
        public static void Run(Action body)
        {
            if (uiThread == null)
            {
                uiThread = new Thread(() =>
                {
                    Application.ThreadException += (s, e) => failure = failure ?? e.Exception;
                    foreach (Action next in work.GetConsumingEnumerable()) next();
                });
                uiThread.IsBackground = true;
                uiThread.SetApartmentState(ApartmentState.STA);
                uiThread.Start();
            }
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                failure = null;
                try { body(); }
                catch (Exception e) { failure = failure ?? e; }
                error = failure;
                done.Set();
            });
            if (!done.WaitOne(TimeSpan.FromMinutes(2))) throw new TimeoutException("The UI thread hung.");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>
        /// Pumps the thread's messages until done() holds.
        /// </summary>
        public static void WaitFor(Func<bool> done, string what)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!done())
            {
                if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
                if (watch.Elapsed > TimeSpan.FromSeconds(15)) throw new TimeoutException("Waited in vain for " + what);
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Opens the main window and waits until its log panel has its page.
        /// </summary>
        public static dict StartMain()
        {
            dict main = new dict();
            main.Show();
            WaitFor(() => Find<WebBrowser>(main, "ctrLog").Document != null, "the log page");
            Application.DoEvents();
            return main;
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        public static string Log(dict main)
        {
            return Find<WebBrowser>(main, "ctrLog").Document.Body.InnerText ?? string.Empty;
        }

        /// <summary>
        /// Answers the next modal window of type T: a timer on this thread hands it over once it
        /// is open, inside the program's own ShowDialog.
        /// </summary>
        public static void OnDialog<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += (s, e) =>
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal && f.Visible);
                if (form == null) return;
                timer.Stop();
                timer.Dispose();
                try { answer(form); }
                catch (Exception error)
                {
                    failure = failure ?? error;
                    form.Close();
                }
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box with result, as its button does, and tells what it said.
        /// </summary>
        public static void OnMessageBox(DialogResult result, Action<string> seen)
        {
            OnDialog<Form>(box =>
            {
                seen((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.DialogResult = result;
            });
        }

        /// <summary>
        /// Raises a protected On... event method of a control, as a key or the mouse would.
        /// </summary>
        public static void Raise(Control control, string method, EventArgs args)
        {
            control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
                .Invoke(control, new object[] { args });
        }
    }
}
