// Stand-in for the maker's acquisition framework (RaltaLia.Acq, RaltaLia.Acq.Property,
// RaltaLia.AcqInterfaces): the factory and controller contracts, the acquisition data packets,
// the simulated-signal description and the acquisition client thread.
using System;
using System.Diagnostics;
using System.Threading;
using RaltaLia.Acq.Property;

namespace RaltaLia.AcqInterfaces
{
    /// <summary>
    /// Hands out objects by type, and by instance number for multi-instance types.
    /// </summary>
    public interface IFactory
    {
        object CreateInstance(Type type, object[] args);
        object CreateMultiInstance(Type type, int instance, object[] args);
        object GetMultiInstanceOf(Type type, int instance);
        int GetNbInstance(Type type);
    }

    /// <summary>
    /// A hardware controller.
    /// </summary>
    public interface IController
    {
    }

    public interface IAcqDataProvider
    {
    }

    public interface IBasicAcqDataProvider : IAcqDataProvider
    {
        /// <summary>
        /// Declares the packet type the client receives and how many of them a reception holds.
        /// </summary>
        void InitDataReception(Type dataType, int nbData);
    }
}

namespace RaltaLia.Acq.Property
{
    public enum LVAcqDataType
    {
        AcqDataGarmeTec
    }
}

namespace RaltaLia.Acq
{
    using RaltaLia.AcqInterfaces;

    [Serializable]
    public abstract class LVAcqData
    {
        protected LVAcqData(LVAcqDataType dataType, int nbBytes)
        {
        }

        public abstract object Clone();
    }

    /// <summary>
    /// One simulated signal: waveform, RMS amplitude, frequency (Hz), phase (rad) and DC offset.
    /// </summary>
    [Serializable]
    public class LVEmsSignal
    {
        public enum WaveForm
        {
            Sinus,
            Square,
            Triangle,
            SawTooth
        }

        public WaveForm waveForm;
        public double amplitude;
        public double frequency;
        public double phase;
        public double DC;
    }

    public delegate IAcqDataProvider InitializeAcq();
    public delegate void UpdateData(LVAcqData[] data);

    public interface IAcqClient
    {
    }

    /// <summary>
    /// Client thread of an acquisition: it asks InitializeAcq for its data provider once started,
    /// then waits for the data that the provider hands to UpdateData until it is stopped.
    /// </summary>
    public class LVAcqClient : IAcqClient
    {
        private InitializeAcq mInitialize;
        private UpdateData mUpdate;
        private Thread mThread;
        private ManualResetEvent mStop = new ManualResetEvent(false);
        private IAcqDataProvider mProvider;

        public LVAcqClient(InitializeAcq initialize, UpdateData update)
        {
            mInitialize = initialize;
            mUpdate = update;
            mThread = new Thread(new ThreadStart(Run));
            mThread.IsBackground = true;
        }

        private void Run()
        {
            try
            {
                mProvider = mInitialize();
            }
            catch (Exception e)
            {
                Trace.WriteLine("LVAcqClient: " + e.Message);
            }
            mStop.WaitOne();
        }

        public void ResumeThread()
        {
            if (!mThread.IsAlive)
                mThread.Start();
        }

        public void StopThread()
        {
            mStop.Set();
        }

        public void Exit()
        {
            mStop.Set();
            if (mThread.IsAlive)
                mThread.Join(1000);
        }
    }
}

namespace RaltaLia.SoftwareUpdater
{
    using System.Windows.Forms;

    /// <summary>
    /// Stand-in for the maker's software-update service: the latest version of a product is the
    /// one set in the environment variable &lt;PRODUCT&gt;_LATEST_VERSION; without it there is
    /// nothing to report.
    /// </summary>
    public static class LVSoftwareUpdater
    {
        /// <summary>
        /// Tells the user about a newer version; with showUpToDate, also that there is none.
        /// </summary>
        public static void CheckForUpdate(bool showUpToDate, string productName, string productVersion)
        {
            Version current = new Version(productVersion.Split('+')[0]);
            string latest = Environment.GetEnvironmentVariable(productName.ToUpperInvariant() + "_LATEST_VERSION");
            if (latest != null && new Version(latest) > current)
                MessageBox.Show("Version " + latest + " of " + productName + " is available (this is version " + current + ").", productName);
            else if (showUpToDate)
                MessageBox.Show(productName + " " + current + " is up to date.", productName);
        }
    }
}
