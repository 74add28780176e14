using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using InfoPortalEX2;
using Xunit;

// Windows of two tests drawn at once have crashed Mono's libgdiplus: no two tests run together.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests.Service
{
    /// <summary>
    /// The service-menu tests change what the whole test host shares (the user settings,
    /// application.cfg beside the host, the registry store), so they run alone.
    /// </summary>
    [CollectionDefinition("Service menus", DisableParallelization = true)]
    public class ServiceMenusCollection { }

    /// <summary>
    /// Window code on an STA thread, menu items clicked as the user does, and the modal windows
    /// they open answered from a timer of the same thread.
    /// </summary>
    internal static class Ui
    {
        public static void RunSta(Action body)
        {
            Exception failure = null;
            var thread = new Thread(() =>
            {
                try { body(); }
                catch (Exception e) { failure = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            // A modal window nothing answers would hold the test run: it fails instead.
            if (!thread.Join(TimeSpan.FromMinutes(3)))
                throw new TimeoutException("the window thread did not end (a modal window left open?)");
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
        }

        public static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        /// <summary>Calls a method of a window by name; what it throws is thrown as it is.</summary>
        public static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The program's user settings (Properties.Settings.Default).</summary>
        public static ApplicationSettingsBase UserSettings
        {
            get
            {
                return (ApplicationSettingsBase)typeof(MainForm).Assembly.GetType("InfoPortalEX2.Properties.Settings")
                    .GetProperty("Default", BindingFlags.Static | BindingFlags.Public).GetValue(null);
            }
        }

        /// <summary>Starts the program as it starts itself, with the given arguments, on an STA thread; the window is disposed after the body.</summary>
        public static void WithMainWindow(Action<MainForm> body, params string[] args)
        {
            RunSta(() =>
            {
                MainForm form = InfoPortalEX2.Program.Start(args);
                try { body(form); }
                finally { form.Dispose(); }
            });
        }

        /// <summary>Lets the window's thread run until <paramref name="done"/> holds; fails after 60 s.</summary>
        public static void WaitFor(Func<bool> done, string what)
        {
            DateTime deadline = DateTime.Now.AddSeconds(60);
            while (!done() && DateTime.Now < deadline)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(done(), what);
        }

        public static bool IsMessageBox(Form form)
        {
            return form.GetType().FullName == "System.Windows.Forms.MessageBox+MessageBoxForm";
        }

        public static bool IsFileDialog(Form form)
        {
            return form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm";
        }

        /// <summary>
        /// Runs a save command that asks for the file name, and answers its save dialog with
        /// <paramref name="path"/> as the user types it.
        /// </summary>
        public static void SaveAs(Action command, string path)
        {
            Answer(command, IsFileDialog, dialog =>
            {
                // Mono's dialog: the editable combo box is the file name, the other one the filter.
                dialog.Controls.OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            Assert.True(File.Exists(path), "nothing was saved");
        }

        /// <summary>Clicks the menu item or button the form keeps in the field <paramref name="name"/>.</summary>
        public static void Click(object form, string name)
        {
            object item = Field<object>(form, name);
            if (item is ToolStripItem toolStripItem)
                toolStripItem.PerformClick();
            else
                ((Button)item).PerformClick();
        }

        /// <summary>
        /// Runs <paramref name="open"/>, which shows a modal window; each new visible window that
        /// <paramref name="match"/> accepts while it runs goes to <paramref name="answer"/> (a window
        /// still open after it is closed). Fails when no such window was shown; after 30 s the new windows
        /// are closed, so a window nobody answers cannot hold the test.
        /// </summary>
        public static void Answer(Action open, Func<Form, bool> match, Action<Form> answer)
        {
            var before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            bool answered = false;
            Exception failure = null;
            DateTime deadline = DateTime.Now.AddSeconds(30);
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form[] shown = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !before.Contains(f)).ToArray();
                Form form = shown.FirstOrDefault(match);
                if (form == null)
                {
                    if (DateTime.Now > deadline)
                    {
                        timer.Stop();
                        foreach (Form f in shown)
                            f.Close();
                    }
                    return;
                }
                timer.Stop();
                answered = true;
                before.Add(form);
                try { answer(form); }
                catch (Exception ex) { failure = failure ?? ex; }
                if (!form.IsDisposed && form.Visible)
                    form.Close();
                timer.Start();
            };
            timer.Start();
            try { open(); }
            finally { timer.Dispose(); }
            if (failure != null)
                ExceptionDispatchInfo.Capture(failure).Throw();
            Assert.True(answered, "no window was shown");
        }

        public static void Answer<T>(Action open, Action<T> answer) where T : Form
        {
            Answer(open, f => f is T, f => answer((T)f));
        }

        /// <summary>
        /// Queues a press of the left mouse button at one point of a control, a move to another and the
        /// release there (the same point for a click), as the window system hands them to the program.
        /// </summary>
        public static void PostMouse(Control control, Point down, Point up)
        {
            Type xplat = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUI");
            Type msg = typeof(Control).Assembly.GetType("System.Windows.Forms.Msg");
            MethodInfo post = xplat.GetMethod("PostMessage", BindingFlags.Static | BindingFlags.NonPublic, null, new[] { typeof(IntPtr), msg, typeof(IntPtr), typeof(IntPtr) }, null);
            Action<int, int, Point> send = (message, buttons, at) => post.Invoke(null, new object[] { control.Handle, Enum.ToObject(msg, message), (IntPtr)buttons, (IntPtr)(at.Y << 16 | at.X) });
            send(0x201, 1, down); // WM_LBUTTONDOWN, MK_LBUTTON
            send(0x200, 1, up);   // WM_MOUSEMOVE
            send(0x202, 0, up);   // WM_LBUTTONUP
        }

        /// <summary>Opens an archive in the main window as the program does and waits until it is shown.</summary>
        public static void Open(MainForm form, string archive)
        {
            Call(form, "ImportFromFile", archive);
            WaitLoaded(form);
        }

        /// <summary>Waits until the main window has shown the archive it is opening.</summary>
        public static void WaitLoaded(MainForm form)
        {
            WaitFor(() => Field<bool>(form, "_isMainTabControlExLoaded"), "the archive was not loaded");
        }
    }
}
