// Stand-in for the maker's instrument programs: a plain window that shows its name, its instance,
// the 9063 module(s) its module gave it (the " n" arguments) and what its module last pushed to
// it. Its factory hands out two remote objects: the instrument, which raises the events, and the
// proxy, through which the module drives it. Remoting calls arrive on other threads while the
// module's window thread may be waiting for them, so they only queue their window changes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.AcqInterfaces;
using RaltaLia.GarmeTec.LVEmsCommon;

namespace RaltaLia.Instruments
{
    /// <summary>
    /// What an instrument does besides showing what it is pushed.
    /// </summary>
    public enum StandInRole
    {
        /// <summary>Nothing more.</summary>
        Plain,
        /// <summary>A control function: asks for range presets (IRangeEI).</summary>
        Control,
        /// <summary>A data instrument: range presets, asks for the AI settings, gives its values to the data table.</summary>
        Data,
        /// <summary>The data table: records rows of the data instruments' values.</summary>
        DataTable,
        /// <summary>The graph: takes the data table's columns and rows.</summary>
        Graph
    }

    public class LVInstrumentStandIn : Form, IInstrumentProgram
    {
        private Type stateType;
        private StandInRole role;
        private int instance;
        private int indexInModule;
        private List<int> modules = new List<int>();
        private StandInInstrument instrument;
        private StandInProxy proxy;
        private int closingRaised;
        private Dictionary<string, string> pushed = new Dictionary<string, string>();
        private LVEmsGlobal.ConnectionState connectionState = LVEmsGlobal.ConnectionState.DISCONNECTED;
        private Rectangle bounds;
        private string note = "";
        private string[] meters = { "E1", "I1" };
        private double[] values = new double[2];
        private List<string> columns = new List<string>();
        private Dictionary<string, ArrayList> tableSettings = new Dictionary<string, ArrayList>();
        private List<Dictionary<string, ArrayList>> rows = new List<Dictionary<string, ArrayList>>();
        private Dictionary<string, ArrayList> pendingRow = new Dictionary<string, ArrayList>();
        private Label title = new Label() { Name = "title" };
        private ListView pushedView = new ListView();
        private ListView tableView = new ListView() { Name = "table" };
        private FlowLayoutPanel tools = new FlowLayoutPanel();
        private TextBox noteBox = new TextBox() { Name = "note" };
        private ComboBox rangeBox = new ComboBox() { Name = "range" };
        private ComboBox moduleBox = new ComboBox() { Name = "module" };

        public LVInstrumentStandIn(Type stateType, StandInRole role)
        {
            this.stateType = stateType;
            this.role = role;
            ClientSize = new Size(460, 420);
            title.Dock = DockStyle.Top;
            title.Height = 36;
            pushedView.Dock = DockStyle.Fill;
            pushedView.View = View.Details;
            pushedView.Columns.Add("Pushed", 130);
            pushedView.Columns.Add("Value", 300);
            tools.Dock = DockStyle.Bottom;
            tools.AutoSize = true;
            tools.Controls.Add(new Label() { Text = "Note", AutoSize = true });
            noteBox.Width = 200;
            noteBox.TextChanged += delegate { note = noteBox.Text; RaiseSavingState(); };
            tools.Controls.Add(noteBox);
            if (role == StandInRole.Control || role == StandInRole.Data)
            {
                rangeBox.DropDownStyle = moduleBox.DropDownStyle = ComboBoxStyle.DropDownList;
                rangeBox.Items.AddRange(Enum.GetNames(typeof(LVEmsGlobal.RangeSelection)));
                rangeBox.SelectedIndex = 0;
                moduleBox.Width = 50;
                tools.Controls.Add(rangeBox);
                tools.Controls.Add(moduleBox);
                AddButton("Preset ranges", delegate { PresetRanges(rangeBox.SelectedIndex, moduleBox.SelectedItem); });
            }
            if (role == StandInRole.Data)
            {
                for (int i = 0; i < meters.Length; i++)
                {
                    int meter = i;
                    NumericUpDown value = new NumericUpDown() { Minimum = -1000, Maximum = 1000, DecimalPlaces = 1, Width = 70, Name = meters[i] };
                    value.ValueChanged += delegate { lock (values) values[meter] = (double)value.Value; };
                    tools.Controls.Add(new Label() { Text = meters[i], AutoSize = true });
                    tools.Controls.Add(value);
                }
            }
            if (role == StandInRole.DataTable)
                AddButton("Record", delegate { Raise(delegate { ((StandInDataTable)instrument).RaiseAskingData(new LVInstrumentEventArgs(GetType(), instance)); }); });
            if (role == StandInRole.DataTable || role == StandInRole.Graph)
            {
                tableView.Dock = DockStyle.Bottom;
                tableView.Height = 180;
                tableView.View = View.Details;
                Controls.Add(tableView);
            }
            Controls.Add(pushedView);
            Controls.Add(title);
            Controls.Add(tools);
            Move += delegate { bounds = Bounds; };
            Resize += delegate { bounds = Bounds; };
        }

        private void AddButton(string text, EventHandler onClick)
        {
            Button button = new Button() { Text = text, Name = text, AutoSize = true };
            button.Click += onClick;
            tools.Controls.Add(button);
        }

        /// <summary>
        /// Takes the instance, the index in the module and the " n" modules, and builds the
        /// objects the module will ask the factory for.
        /// </summary>
        public MarshalByRefObject Start(int instance, int indexInModule, string arguments)
        {
            this.instance = instance;
            this.indexInModule = indexInModule;
            Text = GetType().Name + " " + (instance + 1);
            foreach (string module in (arguments ?? "").Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                AddModule(int.Parse(module));
            title.Text = GetType().Name + "   instance " + instance + ", index in module " + indexInModule + Environment.NewLine
                + "9063 module: " + (modules.Count == 0 ? "none" : string.Join(", ", modules));
            if (role == StandInRole.Data || role == StandInRole.Control)
                instrument = role == StandInRole.Data ? new StandInMetering(this) : new StandInRangeInstrument(this);
            else
                instrument = role == StandInRole.DataTable ? new StandInDataTable(this) : new StandInInstrument(this);
            proxy = role == StandInRole.Data ? new StandInDataProxy(this) : role == StandInRole.DataTable ? new StandInDataTableProxy(this)
                : role == StandInRole.Graph ? new StandInGraphProxy(this) : new StandInProxy(this);
            bounds = Bounds;
            // The module feeds a new data table or graph before it shows: the window's handle
            // must be there for what it queues.
            CreateHandle();
            return new StandInFactory(instrument, proxy);
        }

        private void AddModule(int module)
        {
            if (module >= 0 && !modules.Contains(module))
            {
                modules.Add(module);
                moduleBox.Items.Add(module);
                moduleBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows the window, then raises Loaded from another thread (the module's handler calls
        /// back into the window) and waits for the handler, so that instruments started one after
        /// another load in turn.
        /// </summary>
        void IInstrumentProgram.Show()
        {
            Show();
            ManualResetEvent loaded = new ManualResetEvent(false);
            Raise(delegate
            {
                try
                {
                    instrument.RaiseLoaded(new LVInstrumentEventArgs(GetType(), instance));
                    if (instrument is StandInMetering)
                        ((StandInMetering)instrument).RaiseAskingAI(new LVInstrumentEventArgs(GetType(), instance));
                }
                finally
                {
                    loaded.Set();
                }
            });
            loaded.WaitOne(10000);
        }

        /// <summary>
        /// Closed by its close box: Closing is raised from another thread, unless the module
        /// closed it.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            base.OnFormClosed(e);
            if (Interlocked.Exchange(ref closingRaised, 1) == 0)
                RaiseClosing();
        }

        /// <summary>
        /// Closed by the module, which waits for Closing: it is raised from another thread, and the
        /// window closes later.
        /// </summary>
        internal void CloseFromModule()
        {
            closingRaised = 1;
            RaiseClosing();
            Queue(Close);
        }

        private void RaiseClosing()
        {
            Raise(delegate { instrument.RaiseClosing(new LVInstrumentEventArgs(GetType(), instance)); });
        }

        private void RaiseSavingState()
        {
            if (instrument != null)
                Raise(delegate { instrument.RaiseSavingState(new LVSavedStateEventArgs(GetSettings(), GetType(), indexInModule)); });
        }

        private void PresetRanges(int range, object module)
        {
            if (module != null)
                Raise(delegate { ((StandInRangeInstrument)instrument).RaiseRangeUpdateNeeded(range, (int)module); });
        }

        /// <summary>
        /// Raises on another thread; what the module's handler throws is reported, not thrown.
        /// </summary>
        private void Raise(WaitCallback action)
        {
            ThreadPool.QueueUserWorkItem(delegate (object state)
            {
                try
                {
                    action(state);
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(Text + ": " + e);
                }
            });
        }

        /// <summary>
        /// Runs on the window's thread later, if the window is still there.
        /// </summary>
        internal void Queue(MethodInvoker action)
        {
            try
            {
                if (IsHandleCreated && !IsDisposed)
                    BeginInvoke(action);
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// What the module last pushed for the item, or null.
        /// </summary>
        public string Pushed(string item)
        {
            lock (pushed)
            {
                string value;
                return pushed.TryGetValue(item, out value) ? value : null;
            }
        }

        internal void Push(string item, object value)
        {
            string text = value is IEnumerable && !(value is string) ? Join((IEnumerable)value) : Convert.ToString(value);
            lock (pushed)
                pushed[item] = text;
            Queue(delegate
            {
                ListViewItem row = pushedView.Items[item] ?? pushedView.Items.Add(item, item, 0);
                if (row.SubItems.Count < 2)
                    row.SubItems.Add(text);
                row.SubItems[1].Text = text;
            });
        }

        private static string Join(IEnumerable values)
        {
            List<string> texts = new List<string>();
            foreach (object value in values)
                texts.Add(Convert.ToString(value));
            return string.Join(" ", texts);
        }

        internal int IndexInModule
        {
            get { return indexInModule; }
        }

        internal LVEmsGlobal.ConnectionState ConnectionState
        {
            get { return connectionState; }
        }

        internal void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state)
        {
            connectionState = state;
            Push("Connection", serialNumber + " " + state);
        }

        /// <summary>
        /// A module reserved for this instrument (PMSG, dual DFIG, SCADA STATCOM) can take range
        /// presets too.
        /// </summary>
        internal void SetReservedModule(string item, int module)
        {
            Push(item, module);
            Queue(delegate { AddModule(module); });
        }

        internal IEmsSerializable GetSettings()
        {
            if (stateType == null)
                return null;
            LVInstrumentSerializable state = (LVInstrumentSerializable)Activator.CreateInstance(stateType);
            state.Left = bounds.Left;
            state.Top = bounds.Top;
            state.Width = bounds.Width;
            state.Height = bounds.Height;
            state.Note = note;
            return state;
        }

        internal void SetSettings(IEmsSerializable settings)
        {
            LVInstrumentSerializable state = settings as LVInstrumentSerializable;
            if (state == null)
                return;
            Queue(delegate
            {
                if (state.Width > 0 && state.Height > 0)
                    Bounds = new Rectangle(state.Left, state.Top, state.Width, state.Height);
                noteBox.Text = state.Note ?? "";
            });
        }

        internal void ResetSettings()
        {
            Queue(delegate { noteBox.Text = ""; });
        }

        internal void GetTableSetting(ref string header, ref string footer, ref ArrayList record)
        {
            header = GetType().Name;
            footer = "9063 module " + string.Join(", ", modules);
            record = new ArrayList(meters);
        }

        internal void GetTableData(ref ArrayList data)
        {
            data = new ArrayList();
            data.Add(GetType().Name);
            lock (values)
                data.AddRange(values);
        }

        internal void AddTableSetting(string header, ArrayList record)
        {
            lock (rows)
                tableSettings[header] = record;
            Queue(ShowTable);
        }

        internal void RemoveTableSettings(string header)
        {
            lock (rows)
                tableSettings.Remove(header);
            Queue(ShowTable);
        }

        /// <summary>
        /// Data come as the instrument's name then its values, one instrument at a time; DataAdded
        /// ends the row.
        /// </summary>
        internal void AddTableData(ArrayList data)
        {
            lock (rows)
                pendingRow[(string)data[0]] = data.GetRange(1, data.Count - 1);
        }

        internal void DataAdded()
        {
            lock (rows)
            {
                rows.Add(pendingRow);
                pendingRow = new Dictionary<string, ArrayList>();
            }
            Queue(ShowTable);
        }

        /// <summary>
        /// The graph plots the first column against the others.
        /// </summary>
        internal void GetGraphSetting(ref ArrayList xAxisPoints, ref ArrayList yAxisPoints)
        {
            ArrayList all = new ArrayList();
            lock (rows)
            {
                foreach (KeyValuePair<string, ArrayList> setting in tableSettings)
                {
                    foreach (object name in setting.Value)
                        all.Add(setting.Key + " " + name);
                }
            }
            xAxisPoints = all.GetRange(0, Math.Min(1, all.Count));
            yAxisPoints = all.GetRange(xAxisPoints.Count, all.Count - xAxisPoints.Count);
        }

        internal void GetGraphData(ref ArrayList yAxisData)
        {
            yAxisData = new ArrayList();
            lock (rows)
            {
                foreach (Dictionary<string, ArrayList> row in rows)
                {
                    ArrayList line = new ArrayList();
                    foreach (KeyValuePair<string, ArrayList> setting in tableSettings)
                    {
                        ArrayList data;
                        if (row.TryGetValue(setting.Key, out data))
                            line.AddRange(data);
                        else
                            line.AddRange(new object[setting.Value.Count]);
                    }
                    yAxisData.Add(line);
                }
            }
        }

        private void ShowTable()
        {
            ArrayList x = null, y = null, data = null;
            GetGraphSetting(ref x, ref y);
            GetGraphData(ref data);
            x.AddRange(y);
            ShowRows(x, data);
        }

        internal void AddGraph(ArrayList names, ArrayList data)
        {
            lock (rows)
            {
                if (names != null)
                    columns.AddRange((string[])names.ToArray(typeof(string)));
            }
            Queue(delegate { ShowRows(new ArrayList(columns), data); });
        }

        private void ShowRows(ArrayList names, ArrayList data)
        {
            if (tableView.Columns.Count != names.Count)
            {
                tableView.Columns.Clear();
                foreach (string name in names)
                    tableView.Columns.Add(name, 90);
            }
            if (data == null)
                return;
            if (role == StandInRole.DataTable)
                tableView.Items.Clear();
            foreach (ArrayList line in data)
            {
                string[] texts = new string[line.Count];
                for (int i = 0; i < line.Count; i++)
                    texts[i] = Convert.ToString(line[i]);
                tableView.Items.Add(new ListViewItem(texts));
            }
        }
    }

    /// <summary>
    /// Hands out the instrument and its proxy by the contract asked for.
    /// </summary>
    public class StandInFactory : MarshalByRefObject, IFactory
    {
        private object[] objects;

        public StandInFactory(params object[] objects)
        {
            this.objects = objects;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public object CreateInstance(Type type, object[] args)
        {
            foreach (object created in objects)
            {
                if (type.IsInstanceOfType(created))
                    return created;
            }
            return null;
        }

        public object CreateMultiInstance(Type type, int instance, object[] args)
        {
            return CreateInstance(type, args);
        }

        public object GetMultiInstanceOf(Type type, int instance)
        {
            return CreateInstance(type, null);
        }

        public int GetNbInstance(Type type)
        {
            return CreateInstance(type, null) == null ? 0 : 1;
        }
    }

    /// <summary>
    /// The instrument's side of the events it raises to its module.
    /// </summary>
    public class StandInInstrument : MarshalByRefObject, IInstrument, ISavingStateInstrument
    {
        protected LVInstrumentStandIn form;

        public event InstrumentClosingHandler Closing;
        public event InstrumentLoadedHandler Loaded;
        public event InstrumentSavingStateHandler SavingState;

        public StandInInstrument(LVInstrumentStandIn form)
        {
            this.form = form;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        internal void RaiseLoaded(LVInstrumentEventArgs e)
        {
            if (Loaded != null)
                Loaded(e);
        }

        internal void RaiseClosing(LVInstrumentEventArgs e)
        {
            if (Closing != null)
                Closing(e);
        }

        internal void RaiseSavingState(LVSavedStateEventArgs e)
        {
            if (SavingState != null)
                SavingState(e);
        }
    }

    public class StandInRangeInstrument : StandInInstrument, IRangeEI
    {
        public event InstrumentRangeUpdateNeededHandler RangeUpdateNeeded;

        public StandInRangeInstrument(LVInstrumentStandIn form) : base(form)
        {
        }

        internal void RaiseRangeUpdateNeeded(int value, int module)
        {
            if (RangeUpdateNeeded != null)
                RangeUpdateNeeded(value, module);
        }
    }

    public class StandInMetering : StandInRangeInstrument, IMetering
    {
        public event InstrumentAskingAI AskingAI;

        public StandInMetering(LVInstrumentStandIn form) : base(form)
        {
        }

        internal void RaiseAskingAI(LVInstrumentEventArgs e)
        {
            if (AskingAI != null)
                AskingAI(e);
        }
    }

    public class StandInDataTable : StandInInstrument, IDataTable
    {
        public event InstrumentAskingHandler AskingData;

        public StandInDataTable(LVInstrumentStandIn form) : base(form)
        {
        }

        internal void RaiseAskingData(LVInstrumentEventArgs e)
        {
            if (AskingData != null)
                AskingData(e);
        }
    }

    /// <summary>
    /// What the module calls on the instrument: the window, its saved state and the 44 pushes,
    /// each shown as it comes.
    /// </summary>
    public class StandInProxy : MarshalByRefObject, IWindowsFormProxy, ISerializableProxy, IEmsProxy
    {
        protected LVInstrumentStandIn form;

        public StandInProxy(LVInstrumentStandIn form)
        {
            this.form = form;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Activate() { form.Queue(delegate { form.Activate(); }); }

        /// <summary>
        /// Returns at once: the module waits for Closing, which comes from another thread.
        /// </summary>
        public void Close()
        {
            form.CloseFromModule();
        }

        public void ResetSettings() { form.ResetSettings(); }
        public void SetLanguage(string language) { form.Push("Language", language); }
        public IEmsSerializable GetSettings() { return form.GetSettings(); }
        public void SetSettings(IEmsSerializable settings, string daiVersion) { form.SetSettings(settings); }
        public int GetIndex() { return form.IndexInModule; }
        public void AIChanged(int[] aiTypes) { form.Push("AI types", aiTypes); }
        public void AIMaxChanged(float[] aiMax) { form.Push("AI max", aiMax); }
        public void AIMinChanged(float[] aiMin) { form.Push("AI min", aiMin); }
        public void UnitsChanged(int units) { form.Push("Units", (LVEmsGlobal.UnitsEnum)units); }
        public void SetACNetwork(LVEmsGlobal.ACNetwork network) { form.Push("AC network", network); }
        public void AvailablePackages(int[] lv9063Packages, int lv8960Packages) { form.Push("Packages", (lv9063Packages == null ? "" : string.Join(" ", lv9063Packages)) + " / 8960: " + lv8960Packages); }
        public void SetConnectionState(string serialNumber, LVEmsGlobal.ConnectionState state) { form.SetConnectionState(serialNumber, state); }
        public LVEmsGlobal.ConnectionState GetConnectionState() { return form.ConnectionState; }
        public void StopChopper() { form.Push("Command", "StopChopper"); }
        public void StopPmsm() { form.Push("Command", "StopPmsm"); }
        public void StopVelo() { form.Push("Command", "StopVelo"); }
        public void StopGeneratorCtrl() { form.Push("Command", "StopGeneratorCtrl"); }
        public void StopHomeEnergy() { form.Push("Command", "StopHomeEnergy"); }
        public void StopThyristor() { form.Push("Command", "StopThyristor"); }
        public void StopSvc() { form.Push("Command", "StopSvc"); }
        public void StopHvdc() { form.Push("Command", "StopHvdc"); }
        public void StopPWMRectifier() { form.Push("Command", "StopPWMRectifier"); }
        public void StopSynchroscope() { form.Push("Command", "StopSynchroscope"); }
        public void StopStatCom() { form.Push("Command", "StopStatCom"); }
        public void StopDfig() { form.Push("Command", "StopDfig"); }
        public void Stop8960() { form.Push("Command", "Stop8960"); }
        public void Stop8540() { form.Push("Command", "Stop8540"); }
        public void Reconnect8960() { form.Push("Command", "Reconnect8960"); }
        public void ReconnectChopper() { form.Push("Command", "ReconnectChopper"); }
        public void ReconnectThyristor() { form.Push("Command", "ReconnectThyristor"); }
        public void ReconnectHomeEnergy() { form.Push("Command", "ReconnectHomeEnergy"); }
        public void ReconnectPWMRectifier() { form.Push("Command", "ReconnectPWMRectifier"); }
        public void ReconnectPmsm() { form.Push("Command", "ReconnectPmsm"); }
        public void ReconnectGeneratorCtrl() { form.Push("Command", "ReconnectGeneratorCtrl"); }
        public void ReconnectHvdc() { form.Push("Command", "ReconnectHvdc"); }
        public void ReconnectSvc() { form.Push("Command", "ReconnectSvc"); }
        public void ReconnectStatCom() { form.Push("Command", "ReconnectStatCom"); }
        public void ReconnectDfig() { form.Push("Command", "ReconnectDfig"); }
        public void SetModuleIndexForScadaStatCom(int module) { form.SetReservedModule("SCADA STATCOM module", module); }
        public void SetModuleIndexForPMSG(int module) { form.SetReservedModule("PMSG module", module); }
        public void SetModuleIndexForDFIGDual(int module) { form.SetReservedModule("Dual DFIG module", module); }
        public void EnablePmsg(bool enable) { form.Push("PMSG enabled", enable); }
        public void EnableDfigDual(bool enable) { form.Push("Dual DFIG enabled", enable); }
        public void Set8960Available() { form.Push("8960", "available"); }
        public void Set8960NotAvailable() { form.Push("8960", "not available"); }
        public void SetDAIOpened(int module) { form.Push("DAI", "opened on module " + module); }
        public void SetDAIClosed() { form.Push("DAI", "closed"); }
        public void DAISlaveAvailable(bool available) { form.Push("DAI slave", available); }
    }

    public class StandInDataProxy : StandInProxy, IDataInstrumentProxy
    {
        public StandInDataProxy(LVInstrumentStandIn form) : base(form)
        {
        }

        public void GetTableSetting(ref string header, ref string footer, ref ArrayList record) { form.GetTableSetting(ref header, ref footer, ref record); }
        public void GetTableData(ref ArrayList data) { form.GetTableData(ref data); }
    }

    public class StandInDataTableProxy : StandInProxy, IDataTableProxy
    {
        public StandInDataTableProxy(LVInstrumentStandIn form) : base(form)
        {
        }

        public void AddTableSetting(string header, string footer, ArrayList record) { form.AddTableSetting(header, record); }
        public void RemoveTableSettings(string typeName) { form.RemoveTableSettings(typeName); }
        public void AddTableData(ArrayList data) { form.AddTableData(data); }
        public void DataAdded() { form.DataAdded(); }
        public void GetGraphSetting(ref ArrayList xAxisPoints, ref ArrayList yAxisPoints) { form.GetGraphSetting(ref xAxisPoints, ref yAxisPoints); }
        public void GetGraphData(ref ArrayList yAxisData) { form.GetGraphData(ref yAxisData); }
    }

    public class StandInGraphProxy : StandInProxy, IGraphProxy
    {
        public StandInGraphProxy(LVInstrumentStandIn form) : base(form)
        {
        }

        public void AddGraphSetting(ArrayList xAxisPoints, ArrayList yAxisPoints)
        {
            ArrayList names = new ArrayList(xAxisPoints);
            names.AddRange(yAxisPoints);
            form.AddGraph(names, null);
        }

        public void AddGraphData(ArrayList yAxisData) { form.AddGraph(null, yAxisData); }
    }
}
