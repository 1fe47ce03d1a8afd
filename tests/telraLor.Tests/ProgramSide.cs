using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace telraLor.Tests
{
    /// <summary>
    /// A test's side in telraLor.exe's domain: reaches the home window and the program's UI
    /// thread; every message box that the program shows is recorded and closed. A test calls a
    /// public method of its side with RunningProgram.Call&lt;TSide&gt;("Method", args): a new
    /// instance each call, plain values in, a string back.
    /// </summary>
    public abstract class ProgramSide : MarshalByRefObject
    {
        protected static readonly Type Program = typeof(HomeWin).Assembly.GetType("telraLor.Program");
        private static readonly List<string> s_messageBoxes = new List<string>();
        private static readonly System.Threading.Timer s_closer = new System.Threading.Timer(_ =>
        {
            Form[] open;
            try
            {
                open = Application.OpenForms.Cast<Form>().ToArray();
            }
            catch (InvalidOperationException)
            {
                // The UI thread opened or closed a form while this thread read the list: next tick.
                return;
            }
            foreach (Form box in open.Where(f => f.GetType().FullName.Contains("MessageBox")))
            {
                box.BeginInvoke((Action)(() =>
                {
                    // Mono's message box keeps its text in a private field.
                    FieldInfo text = box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    lock (s_messageBoxes) s_messageBoxes.Add((string)text?.GetValue(box) ?? box.Text);
                    box.Close();
                }));
            }
        }, null, 300, 300);

        public override object InitializeLifetimeService() => null;

        /// <summary>The message boxes shown since the last ClearMessageBoxes, " | " between them.</summary>
        public string MessageBoxes
        {
            get { lock (s_messageBoxes) return string.Join(" | ", s_messageBoxes); }
        }

        public void ClearMessageBoxes()
        {
            lock (s_messageBoxes) s_messageBoxes.Clear();
        }

        protected static HomeWin Home =>
            (HomeWin)Program.GetField("s_homeWin", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);

        /// <summary>Runs work on the program's UI thread and waits for it (60 s at most).</summary>
        protected static T OnUi<T>(Func<T> work)
        {
            IAsyncResult call = Home.BeginInvoke(work);
            if (!call.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(60)))
                throw new TimeoutException("the program's UI thread did not answer");
            return (T)Home.EndInvoke(call);
        }

        protected static void OnUi(Action work) => OnUi(() => { work(); return 0; });

        /// <summary>A private field of a program object, by name.</summary>
        protected static T Field<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                    return (T)field.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().FullName, name);
        }

        /// <summary>
        /// Clicks the home panel's label of a module ("Standards", "Spec", "Press", "Reports",
        /// "Query", "Match", "Admin") as a user does, once signed in (RunningProgram.SignIn), and
        /// returns the module's window once it is shown.
        /// </summary>
        protected static Form OpenModule(string label)
        {
            OnUi(() =>
            {
                Control panel = Field<Control>(Home, "homePanel1");
                Label button = panel.Controls.OfType<Label>().Single(l => l.Text == label);
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(button, new object[] { EventArgs.Empty });
            });
            string type = (label == "Reports" ? "Report" : label) + "Window";
            DateTime until = DateTime.Now.AddSeconds(60);
            Form window = null;
            while (window == null && DateTime.Now < until)
            {
                Thread.Sleep(200);
                window = OnUi(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.GetType().Name == type));
            }
            return window ?? throw new TimeoutException(label + " opened no window; message boxes: " + new Recorder().MessageBoxes);
        }

        private sealed class Recorder : ProgramSide
        {
        }
    }
}
