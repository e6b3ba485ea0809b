// Stand-in for the maker's instrument contracts (RaltaLia.Instruments): the events an instrument
// raises to its module, the proxies through which the module drives it, and the saved states
// (LV...Serializable) an experiment file holds. Written from what GarmeTecModule calls.
using System;
using System.Collections;
using System.Reflection;
using RaltaLia.GarmeTec.LVEmsCommon;

namespace RaltaLia.Instruments
{
    /// <summary>
    /// Marks the saved state of an instrument or of the whole experiment.
    /// </summary>
    public interface IEmsSerializable
    {
    }

    public interface IGarmeTecSerializable
    {
    }

    [Serializable]
    public class LVInstrumentEventArgs : EventArgs
    {
        private Type mInstrumentType;
        private int mInstance;

        public LVInstrumentEventArgs(Type instrumentType, int instance)
        {
            mInstrumentType = instrumentType;
            mInstance = instance;
        }

        public Type InstrumentType
        {
            get { return mInstrumentType; }
        }

        public int Instance
        {
            get { return mInstance; }
        }
    }

    [Serializable]
    public class LVSavedStateEventArgs : EventArgs
    {
        private IEmsSerializable mSavedState;
        private Type mInstrumentType;
        private int mIndex;

        public LVSavedStateEventArgs(IEmsSerializable savedState, Type instrumentType, int index)
        {
            mSavedState = savedState;
            mInstrumentType = instrumentType;
            mIndex = index;
        }

        public IEmsSerializable SavedState
        {
            get { return mSavedState; }
        }

        public Type InstrumentType
        {
            get { return mInstrumentType; }
        }

        public int Index
        {
            get { return mIndex; }
        }
    }

    public delegate void InstrumentClosingHandler(LVInstrumentEventArgs e);
    public delegate void InstrumentLoadedHandler(LVInstrumentEventArgs e);
    public delegate void InstrumentSavingStateHandler(LVSavedStateEventArgs e);
    public delegate void InstrumentAskingHandler(LVInstrumentEventArgs e);
    public delegate void InstrumentSettingsForDataTableChangedHandler();
    public delegate void Instrument8960CtrlOpModeChangedHandler();
    public delegate void InstrumentAskingAI(LVInstrumentEventArgs e);
    public delegate void InstrumentRangeUpdateNeededHandler(int value, int index);

    public interface IInstrument
    {
        event InstrumentClosingHandler Closing;
        event InstrumentLoadedHandler Loaded;
    }

    public interface ISavingStateInstrument
    {
        event InstrumentSavingStateHandler SavingState;
    }

    public interface IDataTable
    {
        event InstrumentAskingHandler AskingData;
    }

    public interface IDataTableEms
    {
        event InstrumentSettingsForDataTableChangedHandler SettingsForDataTableChanged;
    }

    public interface I8960CtrlOperationMode
    {
        event Instrument8960CtrlOpModeChangedHandler OpModeChanged;
    }

    public interface IMetering
    {
        event InstrumentAskingAI AskingAI;
    }

    /// <summary>
    /// Raises RangeUpdateNeeded with an LVEmsGlobal.RangeSelection and the position of the 9063
    /// module whose ranges are to be preset.
    /// </summary>
    public interface IRangeEI
    {
        event InstrumentRangeUpdateNeededHandler RangeUpdateNeeded;
    }

    public interface IWindowsFormProxy
    {
        void Activate();
        void Close();
        void ResetSettings();
        void SetLanguage(string language);
    }

    public interface ISerializableProxy
    {
        IEmsSerializable GetSettings();
        void SetSettings(IEmsSerializable settings, string daiVersion);
    }

    public interface IDataTableProxy
    {
        void AddTableSetting(string header, string footer, ArrayList record);
        void RemoveTableSettings(string typeName);
        void AddTableData(ArrayList data);
        void DataAdded();
        void GetGraphSetting(ref ArrayList xAxisPoints, ref ArrayList yAxisPoints);
        void GetGraphData(ref ArrayList yAxisData);
    }

    public interface IDataInstrumentProxy
    {
        void GetTableSetting(ref string header, ref string footer, ref ArrayList record);
        void GetTableData(ref ArrayList data);
    }

    public interface IGraphProxy
    {
        void AddGraphSetting(ArrayList xAxisPoints, ArrayList yAxisPoints);
        void AddGraphData(ArrayList yAxisData);
    }

    /// <summary>
    /// What the module pushes to every instrument; each ignores what does not concern it.
    /// </summary>
    public interface IEmsProxy
    {
        int GetIndex();
        void AIChanged(int[] aiTypes);
        void AIMaxChanged(float[] aiMax);
        void AIMinChanged(float[] aiMin);
        void UnitsChanged(int units);
        void SetACNetwork(LVEmsGlobal.ACNetwork network);
        void AvailablePackages(int[] lv9063Packages, int lv8960Packages);
        void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state);
        LVEmsGlobal.ConnectionState GetConnectionState();
        void StopChopper();
        void StopPmsm();
        void StopVelo();
        void StopGeneratorCtrl();
        void StopHomeEnergy();
        void StopThyristor();
        void StopSvc();
        void StopHvdc();
        void StopPWMRectifier();
        void StopSynchroscope();
        void StopStatCom();
        void StopDfig();
        void Stop8960();
        void Stop8540();
        void Reconnect8960();
        void ReconnectChopper();
        void ReconnectThyristor();
        void ReconnectHomeEnergy();
        void ReconnectPWMRectifier();
        void ReconnectPmsm();
        void ReconnectGeneratorCtrl();
        void ReconnectHvdc();
        void ReconnectSvc();
        void ReconnectStatCom();
        void ReconnectDfig();
        void SetModuleIndexForScadaStatCom(int module);
        void SetModuleIndexForPMSG(int module);
        void SetModuleIndexForDFIGDual(int module);
        void EnablePmsg(bool enable);
        void EnableDfigDual(bool enable);
        void Set8960Available();
        void Set8960NotAvailable();
        void SetDAIOpened(int module);
        void SetDAIClosed();
        void DAISlaveAvailable(bool available);
    }

    /// <summary>
    /// Saved state of a stand-in instrument: its window bounds and what it shows. Equal by value.
    /// </summary>
    [Serializable]
    public abstract class LVInstrumentSerializable : IEmsSerializable
    {
        public int Left { get; set; }
        public int Top { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Note { get; set; }

        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType())
                return false;
            foreach (PropertyInfo property in GetType().GetProperties())
            {
                if (!Equals(property.GetValue(this, null), property.GetValue(obj, null)))
                    return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            return (Note ?? "").GetHashCode() ^ Left ^ Top ^ Width ^ Height;
        }
    }

    [Serializable] public class LVPhasorEmsSerializable : LVInstrumentSerializable { }
    [Serializable] public class LV8960CtrlSerializable : LVInstrumentSerializable { }
    [Serializable] public class LV8540CtrlSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVHarmonicEmsSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVScopeEmsSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVMeteringEmsSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVChopperCtrlSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVPmsmSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVGeneratorCtrlSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVHomeEnergySerializable : LVInstrumentSerializable { }
    [Serializable] public class LVThyristorCtrlSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVSvcSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVStatComSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVHvdcSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVAnalogOutputSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVSeriesCompensationSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVPwmRectifierSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVSynchroscopeSerializable : LVInstrumentSerializable { }
    [Serializable] public class LVDfigSerializable : LVInstrumentSerializable { }
}

namespace LVDataTable
{
    [Serializable]
    public class LVDataTableSerializable : RaltaLia.Instruments.LVInstrumentSerializable
    {
    }
}
