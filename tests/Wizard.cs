/*
 * Runs each test against an UploadOSTFile form on one shared STA thread. Run queues the test
 * there, blocks until it ends and rethrows any failure on the caller. Each Wizard gives the
 * program a new temporary home, points its service at a folder store inside it, and answers
 * message boxes and the open dialog from a timer. The helpers reach private fields and handlers by
 * reflection, drive the steps with Read and then Upload, and read results back from the SQLite
 * files in the data folder and the item files in the store.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using AldaNo.Upload;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// The wizard as Program starts it, on a UI thread of its own, with its data folder and the
    /// mailbox store in a new temporary folder. Message boxes are answered and their texts kept.
    /// </summary>
    public sealed class Wizard : IDisposable
    {
        public const string Completed = "Saving process has been completed successfully";
        /// <summary>
        /// It is new for each instance, so no test sees another test's files; Dispose deletes it.
        /// </summary>
        public readonly string Home = Path.Combine(Path.GetTempPath(), "wizard-" + Guid.NewGuid().ToString("N"));
        public readonly List<string> Messages = new List<string>();
        public UploadOSTFile Form;
        public string FileToOpen;
        /// <summary>
        /// A WinForms timer ticks on the UI thread only while messages are pumped. A modal dialog
        /// runs such a loop, so dialogs that are open get answered while the form waits on them.
        /// </summary>
        private readonly System.Windows.Forms.Timer dialogs = new System.Windows.Forms.Timer { Interval = 50 };

        /// <summary>
        /// Runs the test on the one UI thread that all tests share: under Mono the WinForms
        /// synchronization context stays bound to the first thread that used it.
        /// </summary>
        public static void Run(Action<Wizard> test)
        {
            ExceptionDispatchInfo failure = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Work.Add(() =>
                {
                    try
                    {
                        using (Wizard wizard = new Wizard())
                        {
                            test(wizard);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Captured so it can be rethrown on the test thread with its original
                        // stack trace.
                        failure = ExceptionDispatchInfo.Capture(ex);
                    }
                    // Set after the catch, so the caller is released whether the test passed or
                    // failed.
                    done.Set();
                });
                done.WaitOne();
            }
            if (failure != null)
                failure.Throw();
        }

        private static readonly BlockingCollection<Action> Work = StartUiThread();

        private static BlockingCollection<Action> StartUiThread()
        {
            BlockingCollection<Action> work = new BlockingCollection<Action>();
            Thread thread = new Thread(() =>
            {
                // GetConsumingEnumerable blocks while the queue is empty, so this thread runs the
                // tests in arrival order and never ends. As a background thread it does not keep
                // the process alive.
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return work;
        }

        private Wizard()
        {
            // Set before the form exists, so the program's data folder lands under Home, where
            // DataFolder expects it.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Home);
            Directory.CreateDirectory(Store);
            dialogs.Tick += AnswerDialogs;
            dialogs.Start();
            // The form starts at once, so snap.db exists before the test body runs.
            Start();
        }

        public string DataFolder { get { return Path.Combine(Home, "talrorel"); } }
        public string Store { get { return Path.Combine(Home, "store"); } }
        public string Mailbox { get { return Path.Combine(Store, "user@example.com"); } }

        /// <summary>
        /// Starts the wizard again, as a new run of the program on the same data folder.
        /// </summary>
        public void Start()
        {
            if (Form != null)
                Form.Dispose();
            Form = Program.CreateForm();
            // Points the service at the folder store, so uploaded items land in files under Store.
            Form.exservices.Url = new Uri(Store + "/");
            Form.Show();
            // Lets the form's load and show handlers run before the test touches it.
            Application.DoEvents();
        }

        public string Sample(string name = "sample.pst")
        {
            string path = Path.Combine(Home, name);
            // File.Copy throws if the target already exists, so each name can be used only once
            // per test; a second file needs a name of its own.
            File.Copy(Path.Combine(Path.GetDirectoryName(typeof(Wizard).Assembly.Location), "sample.pst"), path);
            return path;
        }

        public T Get<T>(string field)
        {
            return (T)typeof(UploadOSTFile).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                // GetMethod matches the argument types exactly, so every argument must be non-null
                // and of the parameter's declared type.
                return typeof(UploadOSTFile).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(Form, args);
            }
            catch (TargetInvocationException ex)
            {
                // Rethrows the handler's own exception so that asserts on it still work, at the
                // cost of its original stack trace.
                throw ex.InnerException;
            }
        }

        public void Click(string handler)
        {
            Call(handler, Form, EventArgs.Empty);
        }

        /// <summary>
        /// The tab index: 0 is the file choice, 1 the folder tree and 2 the upload result.
        /// </summary>
        public int Step { get { return Get<TabControl>("dotNetBarTabControl1").SelectedIndex; } }

        /// <summary>
        /// Step 1 with a new file: the path typed in, then Next.
        /// </summary>
        public void Read(string path)
        {
            Get<TextBox>("textBoxSource").Text = path;
            Click("buttonMigrate_Click");
        }

        /// <summary>
        /// Next on step 2, then waits while the upload runs.
        /// </summary>
        public void Upload()
        {
            // Cleared first so that the Completed text of an earlier upload cannot end the wait at
            // once.
            Get<Label>("labelStatus").Text = "";
            Click("buttonUpload_Click");
            WaitFor(() => Get<Label>("labelStatus").Text == Completed);
        }

        public void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(60);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                // Pumping lets the upload's UI updates, the dialog timer and any handlers run
                // during the wait; after 60 seconds the assert fails the test.
                Application.DoEvents();
                Thread.Sleep(5);
            }
        }

        public TreeNode Node(string path)
        {
            // Node keys are folder paths with a trailing separator. The search covers only the
            // subtree of the first root, and Single fails when no node or more than one matches.
            return Get<TreeView>("treeView1").Nodes[0].Nodes.Find(path.Replace('\\', Path.DirectorySeparatorChar), true).Single();
        }

        public List<string[]> Rows(string database, string sql)
        {
            List<string[]> rows = new List<string[]>();
            using (SQLiteConnection conn = new SQLiteConnection("Data Source=" + Path.Combine(DataFolder, database) + ";Version=3;"))
            {
                conn.Open();
                SQLiteCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        rows.Add(Enumerable.Range(0, reader.FieldCount).Select(i => Convert.ToString(reader.GetValue(i))).ToArray());
                }
            }
            return rows;
        }

        /// <summary>
        /// The items saved in a folder of the store, as the fields of their .xml files.
        /// </summary>
        public List<Dictionary<string, string>> Items(string folder)
        {
            return Directory.GetFiles(Path.Combine(Mailbox, folder), "*.xml").OrderBy(f => f).Select(f => System.Xml.Linq.XElement.Load(f).Elements("Field").ToDictionary(e => (string)e.Attribute("Name"), e => e.Value)).ToList();
        }

        private void AnswerDialogs(object sender, EventArgs e)
        {
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // Any form with a private msgbox_text field is taken as a message box: its text is
                // kept and the form is closed.
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null)
                {
                    Messages.Add((string)text.GetValue(open));
                    open.Close();
                }
                else if (open.Text == "Please select an Outlook PST File" && FileToOpen != null)
                {
                    // Types the path into the plain combo box whose text does not start with
                    // Outlook, then presses Open. FileToOpen is cleared so the dialog is answered
                    // only once.
                    open.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && !c.Text.StartsWith("Outlook")).Text = FileToOpen;
                    open.Controls.OfType<Button>().Single(b => b.Text == "Open").PerformClick();
                    FileToOpen = null;
                }
            }
        }

        public void Dispose()
        {
            dialogs.Dispose();
            Form.Dispose();
            Directory.Delete(Home, true);
        }
    }
}
