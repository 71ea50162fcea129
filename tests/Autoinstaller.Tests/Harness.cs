/*
 * Shared test harness: a real order server run as a child process, a small static-file web server,
 * an automatic answerer for modal dialogs, and Ui helpers that reach into forms by reflection. Ui
 * starts one STA thread when first used and runs every test body there in turn, so windows, timers
 * and BeginInvoke calls all belong to that thread. Inside a body, a StandIn sets Program.URL and
 * clears the shared sign-in fields. A Dialogs timer ticks whenever that thread pumps messages,
 * answering message boxes and folder dialogs and running queued steps against the program's modal
 * forms. Disposing these objects kills the server and stops the answering.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Autoinstaller_2008;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Autoinstaller.Tests
{
    /// <summary>
    /// The order server stand-in, run on a free loopback port with the sample data; its
    /// localhost:8081 and localhost:8082 domains are moved to the given web server ports.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// Every stdout line of the server is appended from the reader's thread, so all access
        /// holds the list's lock.
        /// </summary>
        public readonly List<string> Lines = new List<string>();
        private readonly Process process;

        public StandIn(int port8081 = 8081, int port8082 = 8082)
        {
            // The sample data is copied to a temporary file with the two local domains rewritten;
            // with the default arguments the Replace calls change nothing.
            string dir = AppDomain.CurrentDomain.BaseDirectory, data = Path.GetTempFileName();
            File.WriteAllText(data, File.ReadAllText(Path.Combine(dir, "sample-data.xml"))
                .Replace("localhost:8081", "localhost:" + port8081).Replace("localhost:8082", "localhost:" + port8082));
            int port = Ui.FreePort();
            // The server runs under mono, with the data file and the listen prefix as its
            // arguments.
            process = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(dir, "OrderServer.exe") + "\" \"" + data + "\" http://localhost:" + port + "/")
                { UseShellExecute = false, RedirectStandardOutput = true });
            process.OutputDataReceived += (s, e) => { lock (Lines) if (e.Data != null) Lines.Add(e.Data); };
            process.BeginOutputReadLine();
            // The first output line is taken as the sign that the server is up; WaitFor fails
            // after 20 seconds without one.
            Ui.WaitFor(() => { lock (Lines) return Lines.Count > 0; });
            // Set only once the server is up; the mode flags and session fields are then cleared
            // so no state from an earlier test carries over.
            Program.URL = "http://localhost:" + port;
            Program.voucher = Program.is_remote = false;
            Form1.sLogin = Form1.sPass = Form1.sOrder = Form1.saspSessionID = "";
        }

        /// <summary>
        /// The last verification code that the stand-in printed for the domain.
        /// </summary>
        public string Code(string domain)
        {
            // For example, a line "verification code for localhost:8091 X1" gives "X1"; Last
            // throws if the domain has no such line yet.
            lock (Lines)
                return Lines.Last(l => l.StartsWith("verification code for " + domain + " ")).Split(' ').Last();
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    /// <summary>
    /// A loopback web server that serves the files of a new temporary folder.
    /// </summary>
    public sealed class FileServer : IDisposable
    {
        /// <summary>
        /// Overwritten in the constructor when a folder is passed.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        public readonly int Port;
        private readonly HttpListener listener = new HttpListener();

        public FileServer(int port = 0, string folder = null)
        {
            Folder = folder ?? Folder;
            Directory.CreateDirectory(Folder);
            // A port of 0 means a free one is picked.
            Port = port == 0 ? Ui.FreePort() : port;
            listener.Prefixes.Add("http://localhost:" + Port + "/");
            listener.Start();
            // Serves requests on a background thread until Close makes GetContext throw, which
            // ends the loop.
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    // The request path is appended to the folder, so "/a/b.txt" maps to Folder +
                    // "/a/b.txt".
                    string file = Folder + context.Request.Url.AbsolutePath;
                    context.Response.StatusCode = File.Exists(file) ? 200 : 404;
                    if (File.Exists(file))
                    {
                        byte[] bytes = File.ReadAllBytes(file);
                        context.Response.ContentLength64 = bytes.Length;
                        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    // Closing each response releases its connection, so repeated checks on one
                    // host are still answered.
                    context.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        /// <summary>
        /// Matches the domain that StandIn writes into the data when it is given this Port.
        /// </summary>
        public string Domain { get { return "localhost:" + Port; } }

        public void Dispose()
        {
            listener.Close();
        }
    }

    /// <summary>
    /// Answers the modal dialogs that come up while a test drives the forms: steps act on the
    /// forms of their type in turn, message boxes are recorded and answered, and folder dialogs
    /// pick Folder.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        /// <summary>
        /// The text of each message box, in the order the boxes appeared.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// Given to every message box unless a step has failed.
        /// </summary>
        public DialogResult Answer = DialogResult.OK;
        /// <summary>
        /// When null, folder dialogs are cancelled.
        /// </summary>
        public string Folder;
        /// <summary>
        /// Steps run in order; each waits at the front of the queue until a visible form of exactly
        /// its type appears.
        /// </summary>
        private readonly Queue<KeyValuePair<Type, Action<Form>>> steps = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// Forms already answered, so a box that stays open for another tick is not recorded twice.
        /// </summary>
        private readonly HashSet<Form> answered = new HashSet<Form>();
        /// <summary>
        /// A WinForms timer ticks on the thread that pumps messages, and that includes the loops of
        /// modal dialogs.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        private Exception error;
        /// <summary>
        /// True while a step is queued or running, so only one step runs at a time.
        /// </summary>
        private bool busy;

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>
        /// Returns this so that steps can be chained.
        /// </summary>
        public Dialogs On<T>(Action<T> step) where T : Form
        {
            steps.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => step((T)f)));
            return this;
        }

        private void Tick(object sender, EventArgs e)
        {
            // Copied to a list because answering forms can change OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
            {
                if (!busy && steps.Count > 0 && steps.Peek().Key == form.GetType())
                {
                    // Run from the message loop, not inside this tick, so that the timer goes on
                    // answering the dialogs that the step opens.
                    busy = true;
                    Action<Form> step = steps.Dequeue().Value;
                    form.BeginInvoke((Action)(() =>
                    {
                        try { step(form); }
                        catch (Exception ex)
                        {
                            // Keeps the first failure and aborts every open form, so each modal
                            // loop returns and the test unwinds.
                            error = error ?? ex;
                            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
                                open.DialogResult = DialogResult.Abort;
                        }
                        busy = false;
                    }));
                }
                else if (form is MyMessageBox && answered.Add(form))
                {
                    Messages.Add(((MyMessageBox)form).text.Text);
                    // Once a step has failed, message boxes are aborted too.
                    form.DialogResult = error != null ? DialogResult.Abort : Answer;
                }
                else if (form.GetType().Name == "DialogForm" && answered.Add(form))
                {
                    var tree = form.Controls.OfType<TreeView>().First();
                    if (Folder != null)
                        ((FolderBrowserDialog)tree.GetType().GetField("parentDialog", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tree)).SelectedPath = Folder;
                    // Clicks OK when a folder is set and Cancel when it isn't.
                    form.Controls.OfType<Button>().First(b => b.Text == (Folder != null ? "OK" : "Cancel")).PerformClick();
                }
            }
        }

        public void Dispose()
        {
            timer.Dispose();
            // Thrown from Dispose at the end of the using block, so a failed step fails the test.
            if (error != null)
                throw new Exception("A step failed", error);
        }
    }

    public static class Ui
    {
        /// <summary>
        /// Test bodies waiting for the UI thread.
        /// </summary>
        private static readonly BlockingCollection<Action> tests = new BlockingCollection<Action>();
        /// <summary>
        /// Starts the UI thread when the class is first used.
        /// </summary>
        private static readonly Thread ui = StartUi();

        /// <summary>
        /// Runs the test on the one thread that serves as the program's UI thread for all tests
        /// (WinForms under Mono hands background work back to the thread that it first saw).
        /// </summary>
        public static void Sta(Action test)
        {
            // The error is written on the UI thread and read here only after done is set.
            Exception error = null;
            var done = new ManualResetEventSlim();
            tests.Add(() =>
            {
                try { test(); }
                catch (Exception ex) { error = ex; }
                // Disposing every open form leaves none for the next test.
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                    form.Dispose();
                done.Set();
            });
            // Waits up to two minutes.
            Assert.True(done.Wait(120000), "the test did not end");
            if (error != null)
                throw new Exception(error.Message, error);
        }

        private static Thread StartUi()
        {
            var thread = new Thread(() =>
            {
                // Takes the tests one after another, blocking while none is queued.
                foreach (Action test in tests.GetConsumingEnumerable())
                    test();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        public static T Get<T>(object owner, string field)
        {
            // Looks up the field on the runtime type, public or not; a wrong name makes GetField
            // return null, which gives a NullReferenceException.
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// Clicks the button held in the field, as a user would.
        /// </summary>
        public static void Click(object owner, string field)
        {
            // The field is read as a Control, so any control with a click handler can be used.
            Raise(Get<Control>(owner, field), "OnClick", EventArgs.Empty);
        }

        /// <summary>
        /// Raises the control's event through its protected On... method, as the window system would.
        /// </summary>
        public static void Raise(Control control, string handler, EventArgs e)
        {
            // The method is found on Control and invoked virtually, so overrides in subclasses
            // such as MyButton run.
            typeof(Control).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        public static void Call(object owner, string method, params object[] args)
        {
            // Finds non-public instance methods of the runtime type; event handlers are passed
            // null for sender and arguments.
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        public static void WaitFor(Func<bool> condition)
        {
            var watch = Stopwatch.StartNew();
            // Pumps messages between checks so queued UI work and background results can arrive;
            // fails after 20 seconds.
            while (!condition())
            {
                Assert.True(watch.ElapsedMilliseconds < 20000, "timed out");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick an unused loopback port, which is read and then
            // released.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// Signs in through a shown Login_Form and opens the DCV window as Program.Main does.
        /// </summary>
        public static Complete_DCV_Form OpenDcv(string login, string pass, string order)
        {
            var signIn = new Login_Form();
            // Shown first so that its handle exists and Load has run before the fields are set.
            signIn.Show();
            Application.DoEvents();
            signIn.login.Text = login;
            signIn.pass.Text = pass;
            signIn.order.Text = order;
            Click(signIn, "button1");
            // Fails the test unless the sign-in succeeded.
            Assert.Equal(DialogResult.OK, signIn.DialogResult);
            // The login's status value is passed to the window's constructor.
            var dcv = new Complete_DCV_Form(signIn.status);
            dcv.Show();
            // Lets the window's Load run before the window is returned.
            Application.DoEvents();
            return dcv;
        }

        public static ListView List(Complete_DCV_Form dcv)
        {
            return Get<ListView>(dcv, "domain_names_lv");
        }

        public static string[] Rows(Complete_DCV_Form dcv)
        {
            // For example, "localhost:8091 | Validated".
            return List(dcv).Items.Cast<ListViewItem>().Select(i => i.Text + " | " + i.SubItems[1].Text).ToArray();
        }

        public static void Select(Complete_DCV_Form dcv, string domain)
        {
            // Selects the first row with exactly this text; throws if there is none.
            List(dcv).Items.Cast<ListViewItem>().First(i => i.Text == domain).Selected = true;
            // Lets the selection handlers run.
            Application.DoEvents();
        }
    }
}
