/*
 * Builds the main window and keeps it in step with the acquisition side. The constructor fills an
 * ordered command list, and InitializeComponent turns each command into a menu item and a toolbar
 * button. OnTranslate later gives every item its text from a key. Module state arrives through
 * public setters that may run on other threads; they change controls only through OnUiThread.
 * Set9063Module enables the commands whose feature a listed 9063 reports. Experiment files are
 * XML; INSTRUMENT_STATES maps each instrument name to the experiment property that holds its
 * state, and that property is read or written by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.GarmeTec.Resources.Translation;
using RaltaLia.GarmeTecHardwareUpdater;
using RaltaLia.Instruments;
using RaltaLia.Localization;
using RaltaLia.Windows.Forms;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// The main window: menus and toolbar to open the instruments and control functions, the
    /// experiment file, the dialogs, the module settings panel and the state of the modules.
    /// </summary>
    public class GarmeTecModuleFrm : LVModuleForm
    {
        /// <summary>
        /// Experiment files are GarmeTecSerializable documents with this extension.
        /// </summary>
        public const string FILE_FILTER = "GarmeTec experiment (*.gtx)|*.gtx";

        /// <summary>
        /// One command per instrument: type name, assembly-qualified type, menu text key, image,
        /// 9063 feature it needs (-1: none) and index in the module (analog outputs).
        /// </summary>
        private class Command
        {
            public string Name;
            public string TypeName;
            public string TextKey;
            public Image Image;
            /// <summary>
            /// Three cases: -1 means always enabled; 0 or more means enabled only when some listed
            /// 9063 reports that function. A value above 0 also puts the command in the functions
            /// menu.
            /// </summary>
            public int Feature;
            public int IndexInModule;
            /// <summary>
            /// Set by InitializeComponent; Set9063Module enables or disables the menu item and the
            /// button together.
            /// </summary>
            public ToolStripMenuItem MenuItem;
            public ToolStripButton Button;

            public Command(string typeName, string textKey, Image image, int feature, int indexInModule)
            {
                TypeName = typeName;
                // The short name is taken from the text between the last '.' and the first ','.
                // For "...LVPhasor.LVPhasor, LVPhasor" that gives "LVPhasor". This name is matched
                // against INSTRUMENT_STATES and the running-instrument checks.
                Name = typeName.Substring(typeName.LastIndexOf('.') + 1).Split(',')[0];
                TextKey = textKey;
                Image = image;
                Feature = feature;
                IndexInModule = indexInModule;
            }
        }

        /// <summary>
        /// Order matters: RunMessageCommand picks commands by position (0 to 4, 6 and 7).
        /// </summary>
        private List<Command> commands = new List<Command>();
        /// <summary>
        /// Each menu item, button or label is mapped to its resource key, so OnTranslate can set
        /// its text again whenever the language changes.
        /// </summary>
        private Dictionary<ToolStripItem, string> menuTexts = new Dictionary<ToolStripItem, string>();
        private LVSimulationParametersForm simParamForm;
        private GarmeTecSettingsPanel settingsPanel;
        /// <summary>
        /// One slot per 9063 position. Its length is set by SetModule9063Index, and each slot is
        /// filled lazily by GetNewSettings. It stays empty until then, so GetNewSettings(0) gives
        /// null.
        /// </summary>
        private GarmeTecNewSettings[] newSettings = new GarmeTecNewSettings[0];
        /// <summary>
        /// The last experiment saved or opened. SaveFile falls back on its instrument states, and
        /// SaveInstrumentState writes into it.
        /// </summary>
        private GarmeTecSerializable experiment = new GarmeTecSerializable();
        /// <summary>
        /// Null until a save or an open succeeds; while it is null, Save asks for a path.
        /// </summary>
        private string experimentPath;
        /// <summary>
        /// Kept so that OnTranslate can rebuild the 9063 rows with their function names in the new
        /// language.
        /// </summary>
        private List<LVEmsFunctionality> shownModule9063;
        /// <summary>
        /// -1 until UpdateSerialNumber runs. After that, OnTranslate rebuilds the serial label for
        /// this position.
        /// </summary>
        private int serialNumberPosition = -1;
        private ListView modulesView;
        private MenuStrip menu;
        private ToolStrip toolBar;
        private StatusStrip statusBar;
        private ToolStripMenuItem functionSetUpgradeMenu;
        private ToolStripStatusLabel connectionModeLabel;
        private ToolStripStatusLabel serialNumberLabel;
        private ToolStripStatusLabel networkLabel;
        private ToolStripStatusLabel deconnection9063Label;
        private ToolStripStatusLabel deconnection8960Label;
        /// <summary>
        /// One bordered status label per value of the Instrument enum, created in
        /// InitializeComponent.
        /// </summary>
        private Dictionary<LVEmsGlobal.Instrument, ToolStripStatusLabel> instrumentStates = new Dictionary<LVEmsGlobal.Instrument, ToolStripStatusLabel>();

        /// <summary>
        /// The commands must exist before InitializeComponent, which builds the menus from them.
        /// OnTranslate comes last because each item first shows its raw key.
        /// </summary>
        public GarmeTecModuleFrm()
        {
            Text = "GARMETEC";
            Icon = Properties.Resources.GarmeTecModule;
            ClientSize = new Size(760, 420);
            StartPosition = FormStartPosition.CenterScreen;

            commands.Add(new Command("RaltaLia.GarmeTec.LVScopeEms.LVScopeEms, LVScopeEms", "LKEY_170", Properties.Resources.scope, 0, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVPhasor.LVPhasor, LVPhasor", "LKEY_171", Properties.Resources.phasor, 0, 0));
            commands.Add(new Command("RaltaLia.GarmeTec.LVMeteringEms.LVMeteringEms, LVMeteringEms", "LKEY_172", Properties.Resources.metering, 0, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVHarmonic.LVHarmonic, LVHarmonic", "LKEY_173", Properties.Resources.scope, 0, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVDataTable.LVDataTable, LVDataTable", "LKEY_174", Properties.Resources.dataTable, -1, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVGraph.LVGraph, LVGraph", "LKEY_175", Properties.Resources.graph, -1, 0));
            // Both analog outputs share one type and differ only by IndexInModule (0 and 1). That
            // index decides which output is checked, started and saved.
            commands.Add(new Command("RaltaLia.Instruments.LVAnalogOutput.LVAnalogOutput, LVAnalogOutput", "AnalogOutput1", Properties.Resources.analogOutput1, 0, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVAnalogOutput.LVAnalogOutput, LVAnalogOutput", "AnalogOutput2", Properties.Resources.analogOutput2, 0, 1));
            commands.Add(new Command("RaltaLia.Instruments.LVChopperCTRL.LVChopperCTRL, LVChopperCTRL", "LKEY_176", Properties.Resources.chopper, (int)LVEmsGlobal.Features.ChopperCTRL, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVThyristorCtrl.LVThyristorCtrl, LVThyristorCtrl", "MenuThyristorCtrlFunction", Properties.Resources.thyristor, (int)LVEmsGlobal.Features.Thyristor, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVHomeEnergy.LVHomeEnergy, LVHomeEnergy", "HomeEnergyControl", Properties.Resources.homeEnergy, (int)LVEmsGlobal.Features.HomeEnergy, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVSeriesCompensation.LVSeriesCompensation, LVSeriesCompensation", "SeriesCompensation", Properties.Resources.seriesCompensation, (int)LVEmsGlobal.Features.SeriesComp, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVPwmRectifier.LVPwmRectifier, LVPwmRectifier", "MenuPWMRectifierFunction", Properties.Resources.pwmRectifier, (int)LVEmsGlobal.Features.PWMRectifier, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVPmsm.LVPmsm, LVPmsm", "Pmsm", Properties.Resources.pmsm, (int)LVEmsGlobal.Features.PMSG, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVHvdc.LVHvdc, LVHvdc", "MenuHvdcFunction", Properties.Resources.hvdc, (int)LVEmsGlobal.Features.HVDC, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVSvc.LVSvc, LVSvc", "MenuSvcFunction", Properties.Resources.svc, (int)LVEmsGlobal.Features.SVC, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVGeneratorCtrl.LVGeneratorCtrl, LVGeneratorCtrl", "GeneratorCtrl", Properties.Resources.generatorCtrl, (int)LVEmsGlobal.Features.Generator, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVStatCom.LVStatCom, LVStatCom", "MenuStatComFunction", Properties.Resources.statCom, (int)LVEmsGlobal.Features.StatCom, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVSynchroscope.LVSynchroscope, LVSynchroscope", "MenuSynchroscopeFunction", Properties.Resources.synchroscope, (int)LVEmsGlobal.Features.Synchroscope, 0));
            commands.Add(new Command("RaltaLia.Instruments.LVDfig.LVDfig, LVDfig", "Dfig", Properties.Resources.dfig, (int)LVEmsGlobal.Features.DFIG, 0));
            // A feature of -1 keeps these always enabled. Their "Model" and "Dynamometer" key
            // prefixes send them to the dynamometer menu.
            commands.Add(new Command("RaltaLia.Instruments.LV8960Ctrl.LV8960Ctrl, LV8960Ctrl", "Model8960", Properties.Resources._8960ctrl, -1, 0));
            commands.Add(new Command("RaltaLia.Instruments.LV8540Ctrl.LV8540Ctrl, LV8540Ctrl", "Dynamometer8540", Properties.Resources._8540ctrl, -1, 0));

            InitializeComponent();
            simParamForm = new LVSimulationParametersForm();
            OnTranslate(this, EventArgs.Empty);
        }

        private ToolStripMenuItem AddMenu(ToolStripItemCollection items, string textKey, EventHandler onClick)
        {
            // The key serves as the placeholder text until OnTranslate looks it up.
            ToolStripMenuItem item = new ToolStripMenuItem(textKey, null, onClick);
            menuTexts[item] = textKey;
            items.Add(item);
            return item;
        }

        /// <summary>
        /// Commands with a positive feature go to the functions menu. Commands whose key starts
        /// with "Model" or "Dynamometer" go to the dynamometer menu, and all others go to the
        /// instruments menu. Every command also gets an image-only toolbar button. The function set
        /// upgrade item starts disabled until SetToolFunctionSetUpgrateMenu enables it. The
        /// fill-docked list is added first so that it takes only the space the docked bars and
        /// panel leave. ResetSystem then clears the indicators and counters.
        /// </summary>
        private void InitializeComponent()
        {
            menu = new MenuStrip();
            toolBar = new ToolStrip();
            statusBar = new StatusStrip();
            modulesView = new ListView();
            settingsPanel = new GarmeTecSettingsPanel();

            ToolStripMenuItem fileMenu = AddMenu(menu.Items, "LKEY_157", null);
            AddMenu(fileMenu.DropDownItems, "LKEY_159", OnFileOpen);
            AddMenu(fileMenu.DropDownItems, "LKEY_160", OnFileSave);
            AddMenu(fileMenu.DropDownItems, "LKEY_161", OnFileSaveAs);
            fileMenu.DropDownItems.Add(new ToolStripSeparator());
            AddMenu(fileMenu.DropDownItems, "LKEY_163", delegate { Close(); });

            ToolStripMenuItem instrumentsMenu = AddMenu(menu.Items, "LKEY_169", null);
            ToolStripMenuItem functionsMenu = AddMenu(menu.Items, "DAIAndControl", null);
            ToolStripMenuItem dynamometerMenu = AddMenu(menu.Items, "MenuDynamometer", null);
            foreach (Command command in commands)
            {
                ToolStripItemCollection items = command.Feature > 0 ? functionsMenu.DropDownItems : (command.TextKey.StartsWith("Model") || command.TextKey.StartsWith("Dynamometer")) ? dynamometerMenu.DropDownItems : instrumentsMenu.DropDownItems;
                command.MenuItem = AddMenu(items, command.TextKey, delegate { OpenInstrument(command); });
                command.MenuItem.Image = command.Image;
                command.Button = new ToolStripButton(null, command.Image, delegate { OpenInstrument(command); });
                command.Button.DisplayStyle = ToolStripItemDisplayStyle.Image;
                menuTexts[command.Button] = command.TextKey;
                toolBar.Items.Add(command.Button);
            }

            ToolStripMenuItem toolsMenu = AddMenu(menu.Items, "LKEY_177", null);
            AddMenu(toolsMenu.DropDownItems, "LKEY_178", OnOptions);
            AddMenu(toolsMenu.DropDownItems, "LKEY_179", OnOffsets);
            AddMenu(toolsMenu.DropDownItems, "LKEY_180", OnSimulationParameters);
            functionSetUpgradeMenu = AddMenu(toolsMenu.DropDownItems, "MenuFunctionSetUpgrade", OnFunctionSetUpgrade);
            functionSetUpgradeMenu.Enabled = false;

            connectionModeLabel = new ToolStripStatusLabel();
            serialNumberLabel = new ToolStripStatusLabel();
            networkLabel = new ToolStripStatusLabel();
            deconnection9063Label = new ToolStripStatusLabel();
            deconnection8960Label = new ToolStripStatusLabel();
            statusBar.Items.AddRange(new ToolStripItem[] { connectionModeLabel, serialNumberLabel, networkLabel, deconnection9063Label, deconnection8960Label });
            foreach (LVEmsGlobal.Instrument instrument in Enum.GetValues(typeof(LVEmsGlobal.Instrument)))
            {
                ToolStripStatusLabel state = new ToolStripStatusLabel(instrument.ToString());
                state.BorderSides = ToolStripStatusLabelBorderSides.All;
                instrumentStates[instrument] = state;
                statusBar.Items.Add(state);
            }

            modulesView.Dock = DockStyle.Fill;
            modulesView.View = View.Details;
            modulesView.Columns.Add("", 180);
            modulesView.Columns.Add("", 360);

            settingsPanel.Dock = DockStyle.Right;
            settingsPanel.Width = 300;
            settingsPanel.Visible = false;

            Controls.Add(modulesView);
            Controls.Add(settingsPanel);
            Controls.Add(toolBar);
            Controls.Add(menu);
            Controls.Add(statusBar);
            MainMenuStrip = menu;
            ResetSystem();
        }

        /// <summary>
        /// Menu, toolbar and panel texts follow the language.
        /// </summary>
        public override void OnTranslate(object sender, EventArgs e)
        {
            // The base runs before the thread check. A call from another thread therefore runs it
            // there, and again when the call is re-posted to the UI thread.
            base.OnTranslate(sender, e);
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(delegate { OnTranslate(sender, e); }));
                return;
            }
            foreach (KeyValuePair<ToolStripItem, string> text in menuTexts)
            {
                // A key with no resource string is shown as the key itself.
                string value = Strings.ResourceManager.GetString(text.Value);
                if (value == null)
                    value = text.Value;
                // Buttons show only an image, so their text goes to the tooltip.
                if (text.Key is ToolStripButton)
                    text.Key.ToolTipText = value;
                else
                    text.Key.Text = value;
            }
            modulesView.Columns[0].Text = Strings.LKEY_340;
            modulesView.Columns[1].Text = Strings.LKEY_350;
            // Passing null for the selection rebuilds the 9063 rows, so the function names follow
            // the new language.
            if (shownModule9063 != null)
                Set9063Module(shownModule9063, null);
            // The serial label starts with a translated prefix, so it is rebuilt for the
            // remembered position.
            if (serialNumberPosition >= 0)
                UpdateSerialNumber(serialNumberPosition);
        }

        private static GarmeTecModule Module
        {
            // Casts the application's current module; any other module type makes this throw.
            get { return (GarmeTecModule)GarmeTec.GetApp().CurrentModule; }
        }

        /// <summary>
        /// An open instrument is brought forward; otherwise it is started, when its module can be
        /// had.
        /// </summary>
        private void OpenInstrument(Command command)
        {
            // The assembly-qualified name loads the instrument's assembly. A null result means the
            // type could not be found, and the user gets a message instead.
            Type type = Type.GetType(command.TypeName);
            if (type == null)
            {
                MessageBox.Show(Strings.MsgModuleUnavailable, Strings.LKEY_156);
                return;
            }
            // Both analog outputs have the same name, so they are tracked by index instead of by
            // name.
            bool analogOutput = command.Name == "LVAnalogOutput";
            // A running instrument is only brought forward. Otherwise it is started, and an analog
            // output is marked running only when the start reports success.
            if (analogOutput ? Module.IsAnalogOutputRunning(command.IndexInModule) : Module.IsInstrumentRunning(command.Name))
            {
                Module.ActivateInstrument(command.Name, command.IndexInModule);
            }
            else if (Module.StartInstrumentIfAvailable(type, command.IndexInModule, command.IndexInModule) && analogOutput)
            {
                Module.SetAnalogOutputRunning(command.IndexInModule, true);
            }
        }

        public LVSimulationParametersForm SimParamForm
        {
            get { return simParamForm; }
        }

        public GarmeTecSettingsPanel GetNewSettingsPanel()
        {
            return settingsPanel;
        }

        /// <summary>
        /// Each 9063 position gets its own settings, which write to that position's controller.
        /// </summary>
        public void SetModule9063Index(int[] module9063Index)
        {
            // Replaces all per-position settings. The new ones are created on first use.
            newSettings = new GarmeTecNewSettings[module9063Index.Length];
            // The panel shows position 0. With no positions, the grid is left as it was.
            if (newSettings.Length > 0)
                settingsPanel.InitGrid(GetNewSettings(0));
        }

        public GarmeTecNewSettings GetNewSettings(int position)
        {
            // Out-of-range positions give null; RunMessageCommand relies on this when there is no
            // 9063.
            if (position < 0 || position >= newSettings.Length)
                return null;
            if (newSettings[position] == null)
            {
                // Created once per position and bound to that position. It writes all its values
                // when created.
                newSettings[position] = new GarmeTecNewSettings();
                newSettings[position].SetModule9063Index(position);
                newSettings[position].WriteAllSettings();
            }
            return newSettings[position];
        }

        public void SetSettingsPanelVisible(bool visible)
        {
            // May be called from any thread.
            OnUiThread(delegate { settingsPanel.Visible = visible; });
        }

        public void UpdateSerialNumber(int position)
        {
            // Remembered so that OnTranslate can rebuild the text.
            serialNumberPosition = position;
            // When no controller is found at that position, only the prefix is shown.
            IEmsDaiController controller = (IEmsDaiController)Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), position);
            string text = Strings.Statusbar9063 + " " + (controller == null ? "" : controller.GetModuleSerialNumber());
            OnUiThread(delegate { serialNumberLabel.Text = text; });
            settingsPanel.SetSerialNumber(text);
        }

        public void SetConnectionMode(ModuleConnectionMode mode)
        {
            // REAL and STANDALONE have their own keys; any other mode (VIRTUAL) uses the default
            // key.
            string textKey = "LKEY_346";
            if (mode == ModuleConnectionMode.REAL)
                textKey = "LKEY_343";
            else if (mode == ModuleConnectionMode.STANDALONE)
                textKey = "LKEY_345";
            OnUiThread(delegate
            {
                // Registering the key keeps this label translated on later language changes.
                // OnTranslate sets it as Text because the label is not a button.
                menuTexts[connectionModeLabel] = textKey;
                connectionModeLabel.Text = Strings.ResourceManager.GetString(textKey);
            });
        }

        public void SetACNetwork(LVEmsGlobal.ACNetwork network)
        {
            // Takes the simulation form's item at the enum's numeric value, so that list follows
            // the enum's order.
            OnUiThread(delegate { networkLabel.Text = simParamForm.ACNetwork.Items[(int)network].ToString(); });
        }

        public void Set9063NbDeconnection(int nbDeconnection)
        {
            // Plain counter text with no resource key, so it is not translated.
            OnUiThread(delegate { deconnection9063Label.Text = "9063: " + nbDeconnection; });
        }

        public void Set8960NbDeconnection(int nbDeconnection)
        {
            OnUiThread(delegate { deconnection8960Label.Text = "8960: " + nbDeconnection; });
        }

        /// <summary>
        /// Back to the state of a new connection: indicators off, no disconnection counted.
        /// </summary>
        public void ResetSystem()
        {
            // Every indicator is cleared and both disconnection counters go back to 0.
            foreach (LVEmsGlobal.Instrument instrument in instrumentStates.Keys)
                UpdateInstrumentState(instrument, false);
            Set9063NbDeconnection(0);
            Set8960NbDeconnection(0);
        }

        /// <summary>
        /// Lights (true) or clears the indicator of an instrument of the 9063.
        /// </summary>
        public void UpdateInstrumentState(LVEmsGlobal.Instrument instrument, bool state)
        {
            // LimeGreen marks an active instrument; the control color clears it.
            OnUiThread(delegate { instrumentStates[instrument].BackColor = state ? Color.LimeGreen : SystemColors.Control; });
        }

        /// <summary>
        /// Lists the 9063 modules with their functions; the control functions follow them.
        /// </summary>
        public void Set9063Module(List<LVEmsFunctionality> module9063, ArrayList[] selectedFunctionalityList)
        {
            // Collects the functions of all listed modules. It is filled inside the UI delegate
            // before the command loop reads it.
            List<int> features = new List<int>();
            shownModule9063 = module9063;
            OnUiThread(delegate
            {
                // Iterates over a copy so rows can be removed. Only rows tagged 9063 go; the 8960
                // and 8540 rows stay.
                foreach (ListViewItem item in new ArrayList(modulesView.Items))
                {
                    if (item.Tag is int && (int)item.Tag == 9063)
                        modulesView.Items.Remove(item);
                }
                // With a null list, no 9063 rows remain and features stays empty, so only commands
                // with feature -1 stay enabled.
                if (module9063 != null)
                {
                    foreach (LVEmsFunctionality module in module9063)
                    {
                        string functions = "";
                        foreach (int function in module.functionality)
                        {
                            // Functions outside 0..DFIG are neither listed nor used to enable
                            // commands.
                            if (function < 0 || function > (int)LVEmsGlobal.Features.DFIG)
                                continue;
                            features.Add(function);
                            // The resource key is "Feature_9069_" followed by the enum name
                            // without its first five characters. Names are joined with ", ".
                            functions += (functions == "" ? "" : ", ") + Strings.ResourceManager.GetString("Feature_9069_" + ((LVEmsGlobal.Module9063Functionalities)function).ToString().Substring(5));
                        }
                        ListViewItem item = new ListViewItem(new string[] { "LV-9063 " + module.ExtractSerialNumber(), functions });
                        item.Tag = 9063;
                        modulesView.Items.Add(item);
                    }
                }
                foreach (Command command in commands)
                {
                    // Example: the data table (-1) is always enabled. The scope (0) is enabled
                    // only when some module lists function 0.
                    bool enabled = command.Feature < 0 || features.Contains(command.Feature);
                    command.MenuItem.Enabled = enabled;
                    command.Button.Enabled = enabled;
                }
            });
        }

        public void Set8960Module(LVEmsFunctionality module8960)
        {
            // Null removes the 8960 row; otherwise the row is replaced.
            SetModuleRow(8960, module8960 == null ? null : "LV-8960 " + module8960.ExtractSerialNumber());
        }

        public void Set8540Module(bool connected)
        {
            SetModuleRow(8540, connected ? "LV-8540" : null);
        }

        private void SetModuleRow(int model, string text)
        {
            OnUiThread(delegate
            {
                // Rows of this model are removed before one is added, so each model has at most
                // one row.
                foreach (ListViewItem item in new ArrayList(modulesView.Items))
                {
                    if (item.Tag is int && (int)item.Tag == model)
                        modulesView.Items.Remove(item);
                }
                if (text != null)
                {
                    ListViewItem row = new ListViewItem(text);
                    row.Tag = model;
                    modulesView.Items.Add(row);
                }
            });
        }

        public void SetToolFunctionSetUpgrateMenu(bool enabled)
        {
            OnUiThread(delegate { functionSetUpgradeMenu.Enabled = enabled; });
        }

        /// <summary>
        /// Keeps the state an instrument saved, for the next experiment file.
        /// </summary>
        public void SaveInstrumentState(IEmsSerializable savedState, Type instrumentType, int index)
        {
            // Analog outputs are stored by number. Index 1 gives "LVAnalogOutput2", which maps to
            // the AnalogOutput2 property.
            string name = instrumentType.Name == "LVAnalogOutput" ? "LVAnalogOutput" + (index + 1) : instrumentType.Name;
            foreach (string[] entry in INSTRUMENT_STATES)
            {
                // Names with no entry change nothing.
                if (entry[0] == name)
                    typeof(GarmeTecSerializable).GetProperty(entry[1]).SetValue(experiment, savedState, null);
            }
        }

        /// <summary>
        /// The experiment's property that holds the state of the named instrument.
        /// </summary>
        private static readonly string[][] INSTRUMENT_STATES = new string[][]
        {
            new string[] { "LVPhasor", "Phasor" }, new string[] { "LV8960Ctrl", "LV8960Ctrl" }, new string[] { "LV8540Ctrl", "LV8540Ctrl" },
            new string[] { "LVHarmonic", "Harmonic" }, new string[] { "LVScopeEms", "Scope" }, new string[] { "LVMeteringEms", "Metering" },
            new string[] { "LVChopperCTRL", "Chopper" }, new string[] { "LVPmsm", "Pmsm" }, new string[] { "LVGeneratorCtrl", "GeneratorCtrl" },
            new string[] { "LVHomeEnergy", "HomeEnergy" }, new string[] { "LVThyristorCtrl", "Thyristor" }, new string[] { "LVSvc", "Svc" },
            new string[] { "LVStatCom", "StatCom" }, new string[] { "LVDfig", "Dfig" }, new string[] { "LVHvdc", "Hvdc" },
            new string[] { "LVAnalogOutput1", "AnalogOutput1" }, new string[] { "LVAnalogOutput2", "AnalogOutput2" },
            new string[] { "LVSeriesCompensation", "SeriesCompensation" }, new string[] { "LVPwmRectifier", "PwmRectifier" },
            new string[] { "LVSynchroscope", "Synchroscope" }, new string[] { "LVDataTable", "DataTable" }
        };

        /// <summary>
        /// Writes the experiment: the settings shown in the panel and the state of every open
        /// instrument.
        /// </summary>
        public void SaveFile(string path)
        {
            // Starts from the panel's settings. Each instrument's state comes from
            // Module.Serialize; when that gives null, the state kept in experiment is used. This
            // way, a state from the last open or save carries over.
            GarmeTecSerializable saved = new GarmeTecSerializable(settingsPanel.Settings);
            foreach (string[] entry in INSTRUMENT_STATES)
            {
                PropertyInfo state = typeof(GarmeTecSerializable).GetProperty(entry[1]);
                object savedState = Module.Serialize(entry[0]);
                if (savedState == null)
                    savedState = state.GetValue(experiment, null);
                state.SetValue(saved, savedState, null);
            }
            // Overwrites the file. A write error propagates to the caller, before experiment and
            // experimentPath change.
            using (StreamWriter writer = new StreamWriter(path))
            {
                new XmlSerializer(typeof(GarmeTecSerializable)).Serialize(writer, saved);
            }
            // The written document becomes the fallback for the next save, and its path becomes
            // the target of Save.
            experiment = saved;
            experimentPath = path;
        }

        /// <summary>
        /// Reads an experiment: its settings go to the panel's module and its instruments are
        /// opened with their states. A file that cannot be read changes nothing.
        /// </summary>
        public void OpenFile(string path)
        {
            GarmeTecSerializable loaded;
            // Any failure while reading or deserializing shows a message and returns before
            // settings, instruments or the remembered path change.
            try
            {
                using (StreamReader reader = new StreamReader(path))
                {
                    loaded = (GarmeTecSerializable)new XmlSerializer(typeof(GarmeTecSerializable)).Deserialize(reader);
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Strings.MsgFileOpeningError, Strings.MsgFileErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            GarmeTecNewSettings settings = settingsPanel.Settings;
            // The returned version string is handed to each instrument's Deserialize.
            string daiVersion = loaded.AssignValuesToSettings(ref settings, loaded);
            foreach (string[] entry in INSTRUMENT_STATES)
            {
                IEmsSerializable state = (IEmsSerializable)typeof(GarmeTecSerializable).GetProperty(entry[1]).GetValue(loaded, null);
                // Instruments absent from the file (null property) are not opened.
                if (state != null)
                    Module.Deserialize(entry[0], state, daiVersion);
            }
            // The grid is redrawn because the settings values may have changed.
            settingsPanel.RefreshGrid();
            experiment = loaded;
            experimentPath = path;
        }

        private void OnFileOpen(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = FILE_FILTER;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    OpenFile(dialog.FileName);
            }
        }

        private void OnFileSave(object sender, EventArgs e)
        {
            // With no remembered path, Save behaves as Save As.
            if (experimentPath == null)
                OnFileSaveAs(sender, e);
            else
                SaveFile(experimentPath);
        }

        private void OnFileSaveAs(object sender, EventArgs e)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = FILE_FILTER;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SaveFile(dialog.FileName);
            }
        }

        private void OnOptions(object sender, EventArgs e)
        {
            using (GarmeTecOptionsForm options = new GarmeTecOptionsForm())
            {
                options.ShowDialog(this);
            }
            // Runs after the dialog closes, whatever button closed it.
            Module.SaveUnitsType();
        }

        private void OnOffsets(object sender, EventArgs e)
        {
            using (LVOffsetsForm offsets = new LVOffsetsForm())
            {
                offsets.ShowDialog(this);
            }
        }

        private void OnSimulationParameters(object sender, EventArgs e)
        {
            // One modeless form is reused; Show then Activate brings it forward if it is already
            // open.
            simParamForm.Show();
            simParamForm.Activate();
        }

        /// <summary>
        /// Activates a function set on a chosen module from a .dfu file the user picks: the module's
        /// controller lets go of it for the updater; then the modules are selected again, as after
        /// an automatic update.
        /// </summary>
        private void OnFunctionSetUpgrade(object sender, EventArgs e)
        {
            // Three parallel lists: the same index names a module, its type and the controller
            // that holds it. The 9063 positions come first, then the 8960 of controller 0 if it
            // has one.
            List<string> serials = new List<string>();
            List<int> types = new List<int>();
            List<IEmsDaiController> controllers = new List<IEmsDaiController>();
            for (int i = 0; i < newSettings.Length; i++)
            {
                controllers.Add((IEmsDaiController)Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), i));
                serials.Add("LV-9063 " + controllers[i].GetModuleSerialNumber());
                types.Add(9063);
            }
            IEmsDaiController controller0 = (IEmsDaiController)Module.AcqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
            string serial8960 = controller0.GetModule8960SerialNumber();
            // An empty serial means controller 0 has no 8960 bound in REAL mode, so the 8960 is
            // not offered.
            if (serial8960 != "")
            {
                serials.Add("LV-8960 " + serial8960);
                types.Add(8960);
                controllers.Add(controller0);
            }
            // Nothing to upgrade, so no dialog is shown.
            if (serials.Count == 0)
                return;
            LVModuleSelectionDlg dialog = new LVModuleSelectionDlg(serials.Count);
            dialog.SetTitle(Strings.MenuFunctionSetUpgrade);
            dialog.SetMessage(Strings.ModuleSelectionLabel);
            for (int i = 0; i < serials.Count; i++)
                dialog.SetModuleText(i, serials[i]);
            dialog.ShowDialog(this);
            // Example: with two 9063 positions and an 8960, selection 2 is the 8960, held by
            // controller 0.
            int moduleType = types[dialog.ModuleSelected];
            using (OpenFileDialog file = new OpenFileDialog())
            {
                file.Filter = "Function set (*.dfu)|*.dfu";
                file.Title = Strings.CaptionUpgradeFile;
                if (file.ShowDialog(this) != DialogResult.OK)
                    return;
                // The chosen controller releases its bound modules, so the updater can take them.
                controllers[dialog.ModuleSelected].CloseLVDAM();
                ErrorCode errorCode = new FirmwareUpdater(moduleType, file.FileName).LaunchUpdateProcedure();
                GarmeTec.GetApp().ValidateErrorCode(errorCode, moduleType, false);
            }
            // Skipped when no file is picked. After an update, the modules are selected again.
            GarmeTec.GetApp().SelectModule();
        }

        /// <summary>
        /// Registered window messages name an instrument to open or a command to run.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // 0xC000 to 0xFFFF is the range of registered window messages. An empty command falls
            // through to normal handling.
            if (m.Msg >= 0xC000 && m.Msg <= 0xFFFF)
            {
                string command = GarmeTecMessageToInstrument.GetInstrumentFromMsg(m);
                if (command != "")
                {
                    RunMessageCommand(command);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        private void RunMessageCommand(string command)
        {
            switch (command)
            {
                // Commands are picked by their position in the list built by the constructor.
                // Position 5 (graph) is not reachable this way.
                case "Instruments.Oscilloscope": OpenInstrument(commands[0]); break;
                case "Instruments.Phasor": OpenInstrument(commands[1]); break;
                case "Instruments.Metering": OpenInstrument(commands[2]); break;
                case "Instruments.Harmonic": OpenInstrument(commands[3]); break;
                case "Tools.DataTable": OpenInstrument(commands[4]); break;
                case "DACI.AnalogOutput1": OpenInstrument(commands[6]); break;
                case "DACI.AnalogOutput2": OpenInstrument(commands[7]); break;
                case "File.Open": OnFileOpen(this, EventArgs.Empty); break;
                case "File.Exit": Close(); break;
                case "VirtualSetting": OnSimulationParameters(this, EventArgs.Empty); break;
                // Any command not matched above is taken as an input-range command.
                default:
                    // VirtualSetting.InputRange.<six base-3 digits>: the ranges of E1-E3 then I1-I3
                    // of the first 9063.
                    string digits = command.Substring("VirtualSetting.InputRange.".Length);
                    // Example: digits "012210" set E1=0, E2=1, E3=2 and I1=2, I2=1, I3=0, each as
                    // the digit minus '0' cast to its enum. With no 9063 position, settings is
                    // null and only the grid refresh runs.
                    GarmeTecNewSettings settings = GetNewSettings(0);
                    for (int i = 0; i < 3 && settings != null; i++)
                    {
                        settings["RangeE" + (i + 1)].Value = (LVEmsGlobal.InputRangeE)(digits[i] - '0');
                        settings["RangeI" + (i + 1)].Value = (LVEmsGlobal.InputRangeI)(digits[i + 3] - '0');
                    }
                    settingsPanel.RefreshGrid();
                    break;
            }
        }

        /// <summary>
        /// The instruments are closed before the window.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The base runs first so a Closing handler can cancel. Instruments are closed only
            // when closing goes on and an application and module exist.
            base.OnFormClosing(e);
            if (!e.Cancel && GarmeTec.GetApp() != null && Module != null)
                Module.CloseAllInstruments();
        }

        private void OnUiThread(MethodInvoker action)
        {
            // From another thread, the action is queued with BeginInvoke and the caller does not
            // wait. On the UI thread, it runs at once.
            if (InvokeRequired)
                BeginInvoke(action);
            else
                action();
        }
    }
}
