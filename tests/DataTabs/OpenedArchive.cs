using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using brasavel;
using brasavel.CustomGUIComponent;
using InfoPortalEX2;
using Syncfusion.Windows.Forms.Tools;
using Tests.Service;
using Xunit;

namespace Tests.DataTabs
{
    /// <summary>
    /// The data-tab tests put the sample configuration in Configs beside the program (the test host),
    /// keep the journal view files of that folder away while they run and change the user settings
    /// of the whole host, so they run alone.
    /// </summary>
    [CollectionDefinition("Data tabs", DisableParallelization = true)]
    public class DataTabsCollection { }

    /// <summary>
    /// The main window as the program starts it with a sample archive as argument, opened on an STA
    /// thread and shown, with the load completed; and access to its handlers and controls by name.
    /// </summary>
    class OpenedArchive
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        public MainForm Form { get; private set; }
        public TabControlAdvEx Tabs { get { return Get<TabControlAdvEx>("MainTabControlExt"); } }

        /// <summary>Opens data/&lt;relative path&gt; and runs the body on the window's thread.</summary>
        public static void Run(string relativePath, Action<OpenedArchive> body)
        {
            string data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            string archive = Path.Combine(data, relativePath);
            string configs = Path.Combine(Application.StartupPath, "Configs");
            string[] kept = { "sample_isa1234.xml", "ColoringJournalRows.dat", "JournalVisibleColumns.dat", "FilterButtons.dat", "FiltersForm.dat" };
            var before = kept.ToDictionary(f => f, f => File.Exists(Path.Combine(configs, f)) ? File.ReadAllBytes(Path.Combine(configs, f)) : null);
            Directory.CreateDirectory(configs);
            foreach (string f in kept) File.Delete(Path.Combine(configs, f));
            File.Copy(Path.Combine(data, "parser", "sample_isa1234.xml"), Path.Combine(configs, kept[0]));
            object maxRows = Ui.UserSettings["MaxOpenJournalRows"];
            try
            {
                Ui.RunSta(() =>
                {
                    // The user settings are shared by every run of the test host: no journal part choice.
                    Ui.UserSettings["MaxOpenJournalRows"] = 100000;
                    // A message shown while the archive opens fails the test with its text.
                    System.Windows.Forms.Timer watch;
                    Func<string> message = CloseNextDialog(null, out watch);
                    var opened = new OpenedArchive { Form = InfoPortalEX2.Program.Start(new[] { archive }) };
                    watch.Stop();
                    Exception failure = null;
                    try
                    {
                        if (message() != null) throw new Exception("The archive opened with a message: " + message());
                        // As in the program, the window runs in Application.Run; the body runs from
                        // its message loop once the load has completed.
                        DateTime deadline = DateTime.Now.AddSeconds(60);
                        var start = new System.Windows.Forms.Timer { Interval = 50 };
                        start.Tick += (s, e) =>
                        {
                            if (!Ui.Field<bool>(opened.Form, "_isMainTabControlExLoaded") && DateTime.Now < deadline) return;
                            start.Stop();
                            try
                            {
                                opened.Pump(200);
                                body(opened);
                            }
                            catch (Exception ex)
                            {
                                failure = ex;
                            }
                            Application.ExitThread();
                        };
                        start.Start();
                        Application.Run(opened.Form);
                    }
                    finally
                    {
                        // Watchers left waiting must not answer windows of later tests.
                        foreach (System.Windows.Forms.Timer t in watchers) t.Dispose();
                        watchers.Clear();
                        opened.Form.Dispose();
                    }
                    if (failure != null)
                        ExceptionDispatchInfo.Capture(failure).Throw();
                });
            }
            finally
            {
                Ui.UserSettings["MaxOpenJournalRows"] = maxRows;
                foreach (var f in before)
                {
                    string path = Path.Combine(configs, f.Key);
                    if (f.Value == null) File.Delete(path);
                    else File.WriteAllBytes(path, f.Value);
                }
            }
        }

        /// <summary>Opens an archive of data/ again in the same window, as File > Open does, and waits for the load.</summary>
        public void Open(string relativePath)
        {
            Ui.Open(Form, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", relativePath));
            Pump(200);
        }

        /// <summary>Pumps the window's messages until the condition holds (work the loader hands on later), for at most 10 s.</summary>
        public void WaitFor(Func<bool> condition)
        {
            DateTime deadline = DateTime.Now.AddSeconds(10);
            while (!condition() && DateTime.Now < deadline) Pump(20);
        }

        public void Pump(int milliseconds)
        {
            DateTime until = DateTime.Now.AddMilliseconds(milliseconds);
            do { Application.DoEvents(); Thread.Sleep(10); } while (DateTime.Now < until);
        }

        public T Get<T>(string field) { return Ui.Field<T>(Form, field); }

        /// <summary>Calls a handler of the main window as its menu item or button does.</summary>
        public void Call(string handler)
        {
            Ui.Call(Form, handler, null, EventArgs.Empty);
            Pump(50);
        }

        /// <summary>Double-clicks a record row of a grid (grid row numbering: 4 is the first record).</summary>
        public void DoubleClick(global::Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid, int rowIndex)
        {
            var view = (DataGridView)grid.TableControl.Controls[0];
            int viewRow = rowIndex - 4 + (grid.TopLevelGroupOptions.ShowFilterBar ? 1 : 0);
            typeof(DataGridView).GetMethod("OnCellDoubleClick", Any).Invoke(view, new object[] { new DataGridViewCellEventArgs(0, viewRow) });
            Pump(50);
        }

        /// <summary>Puts a grid's current cell on grid row rowIndex (4 is the first record), column colIndex, as a click does.</summary>
        public void SetCurrentCell(global::Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid, int rowIndex, int colIndex)
        {
            var view = (DataGridView)grid.TableControl.Controls[0];
            view.CurrentCell = view[colIndex - 1, rowIndex - 4 + (grid.TopLevelGroupOptions.ShowFilterBar ? 1 : 0)];
            Pump(20);
        }

        /// <summary>Clicks a cell of a grid (grid row numbering: 4 is the first record): it becomes current, then the click is raised.</summary>
        public void Click(global::Syncfusion.Windows.Forms.Grid.Grouping.GridGroupingControl grid, int rowIndex, int colIndex)
        {
            SetCurrentCell(grid, rowIndex, colIndex);
            var view = (DataGridView)grid.TableControl.Controls[0];
            Raise(view, "OnCellClick", new DataGridViewCellEventArgs(colIndex - 1, rowIndex - 4 + (grid.TopLevelGroupOptions.ShowFilterBar ? 1 : 0)));
            Pump(50);
        }

        /// <summary>
        /// Lets a message loop as the program's (Application.Run) handle what is queued, for the given time:
        /// unlike DoEvents it first hands a click to the drop-down that holds the keyboard. It is the loop of
        /// a small modal window, closed by a timer.
        /// </summary>
        public void RunLoop(int milliseconds)
        {
            using (var wait = new Form { ShowInTaskbar = false, StartPosition = FormStartPosition.Manual, Location = new System.Drawing.Point(-50, -50), Size = new System.Drawing.Size(10, 10) })
            using (var timer = new System.Windows.Forms.Timer { Interval = milliseconds })
            {
                timer.Tick += (s, e) => wait.Close();
                timer.Start();
                wait.ShowDialog();
            }
        }

        /// <summary>Raises a protected event method (OnMouseMove, OnCellClick, ...) of a control.</summary>
        public static void Raise(Control control, string method, EventArgs e)
        {
            for (Type t = control.GetType(); t != null; t = t.BaseType)
            {
                MethodInfo m = t.GetMethod(method, Any, null, new[] { e.GetType() }, null);
                if (m != null) { m.Invoke(control, new object[] { e }); return; }
            }
            throw new MissingMethodException(control.GetType().Name, method);
        }

        /// <summary>The controls of type T inside a control, at any depth.</summary>
        public System.Collections.Generic.IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T t in Find<T>(c)) yield return t;
            }
        }

        public TabPageAdv Page<T>() where T : Control
        {
            return Tabs.TabPages.Cast<TabPageAdv>().FirstOrDefault(p => p.Controls.Count > 0 && p.Controls[0] is T);
        }

        public JournalControl Journal { get { return (JournalControl)Page<JournalControl>().Controls[0]; } }

        /// <summary>Closes the next modal window that opens (a message box or a dialog) and returns its text.</summary>
        public static Func<string> CloseNextDialog(Action<Form> act = null)
        {
            System.Windows.Forms.Timer timer;
            return CloseNextDialog(act, out timer);
        }

        [ThreadStatic]
        static System.Collections.Generic.List<System.Windows.Forms.Timer> watchersOfThread;
        static System.Collections.Generic.List<System.Windows.Forms.Timer> watchers
        {
            get { return watchersOfThread ?? (watchersOfThread = new System.Collections.Generic.List<System.Windows.Forms.Timer>()); }
        }

        static Func<string> CloseNextDialog(Action<Form> act, out System.Windows.Forms.Timer timer)
        {
            string seen = null;
            timer = new System.Windows.Forms.Timer { Interval = 50 };
            watchers.Add(timer);
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            System.Windows.Forms.Timer ticking = timer;
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible && f.Modal);
                if (dialog == null) return;
                ticking.Stop();
                // A message box draws its text: it is read from the box's own string fields.
                var fields = dialog.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(string) && f.DeclaringType == dialog.GetType());
                seen = dialog.GetType().Name + ": " + dialog.Text + "\n" + string.Join("\n", AllTexts(dialog).Concat(fields.Select(f => (string)f.GetValue(dialog))));
                if (act != null) act(dialog);
                else dialog.Close();
            };
            timer.Start();
            return () => seen;
        }

        static System.Collections.Generic.IEnumerable<string> AllTexts(Control c)
        {
            foreach (Control child in c.Controls)
            {
                if (!string.IsNullOrEmpty(child.Text)) yield return child.Text;
                foreach (string s in AllTexts(child)) yield return s;
            }
        }
    }
}
