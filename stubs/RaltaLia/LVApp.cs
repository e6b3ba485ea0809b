// Stand-in for the maker's shared application framework (RaltaLia): the application base classes
// (LVApp, LVModularApp) and the "please wait" popper. Written from what GarmeTec calls.
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;

namespace RaltaLia
{
    /// <summary>
    /// Base of every application: its settings, its execution mode and the language kept per
    /// application key.
    /// </summary>
    public class LVApp : IDisposable
    {
        public enum ExecutingMode
        {
            NORMAL,
            LVQC,
            HARDWARE_VALIDATION
        }

        private static LVApp mApp;

        protected LVCommonSettings mSettings;
        private ExecutingMode mProgramMode = ExecutingMode.NORMAL;

        public LVApp()
        {
            mApp = this;
        }

        public static LVApp GetApp()
        {
            return mApp;
        }

        /// <summary>
        /// The application's settings, indexed by setting id.
        /// </summary>
        public LVCommonSettings Settings
        {
            get { return mSettings; }
        }

        public ExecutingMode ProgramMode
        {
            get { return mProgramMode; }
            set { mProgramMode = value; }
        }

        /// <summary>
        /// Folder of the application key under the user's application data, created on demand.
        /// </summary>
        public static string GetAppDataFolder(string appKey)
        {
            string folder = Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RaltaLia"), appKey);
            Directory.CreateDirectory(folder);
            return folder;
        }

        public static string getLanguageFromFile(string appKey)
        {
            string file = Path.Combine(GetAppDataFolder(appKey), "Language.txt");
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        public static void setLanguageToFile(string appKey, string language)
        {
            File.WriteAllText(Path.Combine(GetAppDataFolder(appKey), "Language.txt"), language);
        }

        public virtual void Dispose()
        {
            if (mApp == this)
            {
                mApp = null;
            }
        }
    }

    /// <summary>
    /// Application made of modules: the first registered module is created, its functions are
    /// selected and its form becomes the main window.
    /// </summary>
    public class LVModularApp : LVApp
    {
        protected ArrayList mModules = new ArrayList();
        protected object mCurrentModule;
        protected Form mMainForm;
        protected string helpNamespace;
        protected string helpFileName;
        protected string helpKeyword;
        protected HelpNavigator helpNavigator = HelpNavigator.TableOfContents;
        protected System.Drawing.Icon icon;

        public static LVApp GetApp(Type type)
        {
            LVApp app = LVApp.GetApp();
            return (app != null && type.IsInstanceOfType(app)) ? app : null;
        }

        public object CurrentModule
        {
            get { return mCurrentModule; }
        }

        public Form MainForm
        {
            get { return mMainForm; }
            set { mMainForm = value; }
        }

        private ApplicationContext mApplicationContext;

        /// <summary>
        /// The application is disposed when the thread of its context exits.
        /// </summary>
        public ApplicationContext ApplicationContext
        {
            get { return mApplicationContext; }
            set
            {
                mApplicationContext = value;
                mApplicationContext.ThreadExit += delegate { Dispose(); };
            }
        }

        public virtual Form StartApp()
        {
            return null;
        }

        public virtual bool DoFunctSelection()
        {
            return false;
        }

        public override void Dispose()
        {
            if (mCurrentModule is IDisposable)
            {
                ((IDisposable)mCurrentModule).Dispose();
            }
            mCurrentModule = null;
            base.Dispose();
        }
    }

    /// <summary>
    /// The non-modal "please wait" window shown while modules are being prepared.
    /// </summary>
    public static class LVMessagePopper
    {
        private static Form mForm;
        private static Label mLabel;

        public static void Show(string message)
        {
            if (mForm == null || mForm.IsDisposed)
            {
                mForm = new Form();
                mForm.FormBorderStyle = FormBorderStyle.FixedToolWindow;
                mForm.StartPosition = FormStartPosition.CenterScreen;
                mForm.ControlBox = false;
                mForm.ShowInTaskbar = false;
                mForm.TopMost = true;
                mForm.Size = new System.Drawing.Size(360, 90);
                mLabel = new Label();
                mLabel.Dock = DockStyle.Fill;
                mLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                mForm.Controls.Add(mLabel);
            }
            SetMessage(message);
            mForm.Show();
            Application.DoEvents();
        }

        public static void SetMessage(string message)
        {
            if (mLabel != null)
            {
                mLabel.Text = message;
            }
        }

        public static void Close()
        {
            if (mForm != null)
            {
                mForm.Close();
                mForm.Dispose();
                mForm = null;
                mLabel = null;
            }
        }
    }
}
