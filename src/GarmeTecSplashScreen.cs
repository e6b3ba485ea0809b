/*
 * Shows a splash form on its own background STA thread while the application starts, and closes it
 * later from the caller's thread. GarmeTecSplasher keeps a single form and thread in static
 * fields. Show starts the thread once to run a message loop for the form. Close marshals Close
 * onto that thread with Invoke and clears both fields, so Show can run again. SetMinimumTime arms
 * a timer that keeps a wait handle reset, and the form's closing handler blocks on that handle, so
 * closing cannot finish until the minimum time has passed.
 */
using System.Threading;
using System.Reflection;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RaltaLia.GarmeTec;
using System.Timers;

namespace RaltaLia.GarmeTec
{
    public class GarmeTecSplasher
    {
        #region ATTRIBUTES

        // Splash
        private static GarmeTecSplashScreen mSplashScreen;
        /// <summary>
        /// A non-null thread marks a splash as shown, and Show does nothing while it is set.
        /// </summary>
        private static Thread mThread;
        private static string mVersion, mCopyright;
        private static Image mBitmap;
        #endregion ATTRIBUTES

        public GarmeTecSplasher()
        {
        }

        public static void Show(string ver, string copyright, Image bitmap)
        {
            if (mThread == null)
            {
                if (ver == null)
                {
                    // A null version becomes an empty string, so the version label is left blank.
                    ver = "";
                }
                mVersion = ver;
                mCopyright = copyright;
                mBitmap = bitmap;
                // The form is built only when a bitmap is given; Close and SetMinimumTime do
                // nothing while there is no form.
                if (mBitmap != null)
                {
                    mSplashScreen = new GarmeTecSplashScreen(mVersion, mCopyright, mBitmap);
                }
                mThread = new Thread(new ThreadStart(ShowThread));
                mThread.IsBackground = true;
                // The apartment state must be set before Start, because Windows Forms needs an STA
                // thread for its UI.
                mThread.SetApartmentState(ApartmentState.STA);
                mThread.Start();
                // Gives the new thread half a second to start its message loop before the caller
                // goes on.
                Thread.Sleep(500);
            }
        }

        public static void Close()
        {
            if (mSplashScreen != null && mThread != null)
            {
                try
                {
                    // Invoke runs Close on the splash thread that owns the form, and it waits
                    // there for the closing handler. Any exception is swallowed, and the fields
                    // are cleared either way.
                    mSplashScreen.Invoke(new MethodInvoker(mSplashScreen.Close));
                }
                catch { }
                mThread = null;
                mSplashScreen = null;
            }
        }

        public static void SetMinimumTime(int milliseconds)
        {
            if (mSplashScreen != null)
            {
                mSplashScreen.SetMinimumTime(milliseconds);
            }
        }

        private static void ShowThread()
        {
            Application.DoEvents();
            // Run blocks this thread until the form closes, so the thread ends together with the
            // form.
            Application.Run(mSplashScreen);
        }


    }

    public class GarmeTecSplashScreen : Form
    {
        #region ATTRIBUTES

        /// <summary>
        /// Signalled means closing may go ahead; it starts signalled, so with no minimum time the
        /// form closes at once.
        /// </summary>
        private System.Threading.ManualResetEvent shouldWait;
        private System.Timers.Timer timer = new System.Timers.Timer();
        private System.ComponentModel.IContainer components;
        private Label labelVersion;
        private Label labelCopyright;

        #endregion ATTRIBUTES

        #region CONSTRUCTORS

        public GarmeTecSplashScreen(string appVersion, string appCopyright, string bitmap)
        {
            shouldWait = new ManualResetEvent(true);
            if (bitmap != null)
            {
                try
                {
                    // If the file cannot be loaded as an image, the error is swallowed and the
                    // form has no background image.
                    BackgroundImage = Image.FromFile(bitmap);
                }
                catch { }
            }
            InitializeComponent();
            labelVersion.Text = appVersion;
            labelCopyright.Text = appCopyright;
        }

        public GarmeTecSplashScreen(string appVersion, string appCopyright, Image bitmap)
        {
            shouldWait = new ManualResetEvent(true);
            if (bitmap != null)
            {
                try
                {
                    BackgroundImage = bitmap;
                }
                catch { }
            }
            InitializeComponent();
            labelVersion.Text = appVersion;
            labelCopyright.Text = appCopyright;
        }

        #endregion CONSTRUCTORS

        #region GETTERS AND SETTERS


        #endregion GETTERS AND SETTERS

        #region METHODS
        /// <summary>
        /// Resets the handle and starts the timer; for example, 2000 keeps the form open for at
        /// least two seconds after this call. Each call attaches one more Elapsed handler.
        /// </summary>
        public void SetMinimumTime(int milliseconds)
        {
            shouldWait.Reset();
            timer.Interval = milliseconds;
            timer.Elapsed += new ElapsedEventHandler(OnTimer);
            timer.Start();
        }

        private void OnTimer(object sender, ElapsedEventArgs e)
        {
            // This runs on a timer thread; stopping first makes the timer fire only once before
            // the handle is released.
            timer.Stop();
            shouldWait.Set();
        }

        private void GarmeTecSplashScreen_Closing(object sender, FormClosingEventArgs e)
        {
            // Blocks the form's thread until the minimum time is over, and so also holds the
            // caller's Invoke in GarmeTecSplasher.Close.
            shouldWait.WaitOne();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelVersion
            // 
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Font = new System.Drawing.Font("Verdana", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelVersion.Location = new System.Drawing.Point(367, 406);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(261, 33);
            this.labelVersion.TabIndex = 0;
            this.labelVersion.Text = "1.0";
            this.labelVersion.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // labelCopyright
            // 
            this.labelCopyright.BackColor = System.Drawing.Color.Transparent;
            this.labelCopyright.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelCopyright.Location = new System.Drawing.Point(74, 449);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(559, 22);
            this.labelCopyright.TabIndex = 1;
            this.labelCopyright.Text = "© Copyright Northwind Trainers - 2009, 2010. All rights reserved";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // GarmeTecSplashScreen
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(639, 479);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GarmeTecSplashScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "GarmeTecSplashScreen";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.GarmeTecSplashScreen_Closing);
            this.ResumeLayout(false);

        }


        #endregion

        #endregion METHODS





    }
}
