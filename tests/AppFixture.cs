using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.GarmeTec;
using RaltaLia.GarmeTec.LVEmsCommon;
using Xunit;

namespace GarmeTec.Tests
{
    /// <summary>
    /// One GarmeTec for the whole run, started as GarmeTec.Main starts it for
    /// "virtual 1 en x" (no dialog, three simulated 9063 slots), with its message loop on its
    /// own thread and its user files in a folder of its own.
    /// </summary>
    public sealed class AppFixture : IDisposable
    {
        public readonly string ConfigFolder = Path.Combine(Path.GetTempPath(), "garmetec-tests-" + Guid.NewGuid().ToString("N"));
        private Thread uiThread;

        internal RaltaLia.GarmeTec.GarmeTec App { get; private set; }

        /// <summary>
        /// The module's window, which is the program's main window.
        /// </summary>
        public GarmeTecModuleFrm Form
        {
            get { return App == null ? null : (GarmeTecModuleFrm)((RaltaLia.LVModule)App.CurrentModule).ModuleForm; }
        }

        public AppFixture()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", ConfigFolder);
            Environment.SetEnvironmentVariable("GARMETEC_MODULES", Path.Combine(ConfigFolder, "modules.txt"));
            ManualResetEvent ready = new ManualResetEvent(false);
            Exception failure = null;
            uiThread = new Thread(delegate ()
            {
                try
                {
                    App = new RaltaLia.GarmeTec.GarmeTec();
                    Set(App, "isVirtual", true);
                    Set(App, "acNetwork", LVEmsGlobal.ACNetwork.Freq_50Hz_220V);
                    App.StartApp();
                }
                catch (Exception e)
                {
                    failure = e;
                }
                ready.Set();
                if (Form != null)
                    Application.Run(App.ApplicationContext);
            });
            uiThread.SetApartmentState(ApartmentState.STA);
            uiThread.IsBackground = true;
            uiThread.Start();
            ready.WaitOne();
            if (failure != null)
                throw failure;
        }

        public GarmeTecModule Module
        {
            get { return (GarmeTecModule)App.CurrentModule; }
        }

        public static void Set(object target, string field, object value)
        {
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
        }

        public static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        /// <summary>
        /// The main window's menu item that opens the named instrument.
        /// </summary>
        public ToolStripMenuItem MenuItem(string name, int indexInModule)
        {
            foreach (object command in (System.Collections.IList)Get(Form, "commands"))
            {
                if ((string)command.GetType().GetField("Name").GetValue(command) == name && (int)command.GetType().GetField("IndexInModule").GetValue(command) == indexInModule)
                    return (ToolStripMenuItem)command.GetType().GetField("MenuItem").GetValue(command);
            }
            return null;
        }

        /// <summary>
        /// Runs on the program's window thread.
        /// </summary>
        public T Ui<T>(Func<T> action)
        {
            return (T)Form.Invoke(action);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        /// <summary>
        /// How long a test waits for what the program does on its own: a generous limit, for
        /// slow machines.
        /// </summary>
        public const int WAIT_LIMIT = 30000;

        /// <summary>
        /// Waits until the condition holds; fails, naming what it waited for, after WAIT_LIMIT ms.
        /// </summary>
        public static void Until(Func<bool> condition, string what)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(waited.ElapsedMilliseconds < WAIT_LIMIT, "Waited " + WAIT_LIMIT / 1000 + " s for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Waits for a shown window of that type that matches.
        /// </summary>
        public T WaitFor<T>(Func<T, bool> match, string what) where T : Form
        {
            T found = null;
            Until(() => (found = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(form => form.Visible && match(form)))) != null, what);
            return found;
        }

        public void Dispose()
        {
            if (Form != null && !Form.IsDisposed)
                Ui(delegate { Form.Close(); });
            uiThread.Join(10000);
            Directory.Delete(ConfigFolder, true);
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
