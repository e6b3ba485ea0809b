namespace RaltaLia.GarmeTec
{
    using RaltaLia;
    using RaltaLia.GarmeTec;
    using RaltaLia.GarmeTec.Resources.Translation;
    using RaltaLia.GarmeTec.LVEmsCommon;
    using RaltaLia.Localization;
    using RaltaLia.Windows.Forms;
    using System;
    using System.ComponentModel;
    using System.Threading;
    using System.Windows.Forms;
    using WeifenLuo.WinFormsUI.Docking;

    public partial class LVSimulationParametersForm : LVForm
    {
        /// <summary>
        /// There are 16 slots, one per simulated input: E1–E4 (4), I1–I4 (4) and AI1–AI8 (8), so 4
        /// + 4 + 8 = 16. The per-channel string arrays below have the same size. Adding a channel
        /// means growing every one of them.
        /// </summary>
        private int[] functionCurrentData = new int[0x10];
        /// <summary>
        /// This holds the source/load choice as an index into sourceLoadCombo, where 0 is Load and
        /// 1 is Source.
        /// </summary>
        private int loadSwitchCurrentData;
        private LVLabel lvLabel57;
        private LVLabel lvLabel56;
        private LVLabel lvLabel34;
        private LVLabel lvLabel33;
        private LVLabel lvLabel32;
        private LVLabel lvLabel31;
        private LVLabel lvLabel30;
        private LVLabel lvLabel29;
        private LVLabel lvLabel28;
        private LVLabel lvLabel27;
        private LVLabel lvLabel26;
        private LVLabel lvLabel37;
        private LVLabel lvLabel36;
        private LVLabel lvLabel35;
        private LVGroupBox lvGroupBox4;
        private LVGroupBox lvGroupBox3;
        private LVLabel lvLabel2;
        private LVLabel lvLabel1;
        private LVLabel lvLabel18;
        private LVLabel lvLabel19;
        private LVLabel lvLabel20;
        private LVLabel lvLabel21;
        private LVLabel lvLabel22;
        private LVLabel lvLabel23;
        private LVLabel lvLabel24;
        private LVLabel lvLabel25;
        private LVNumericTextBox AI8RmsText;
        private LVNumericTextBox AI7RmsText;
        private LVNumericTextBox AI6RmsText;
        private LVNumericTextBox AI5RmsText;
        private LVNumericTextBox AI4RmsText;
        private LVNumericTextBox AI3RmsText;
        private LVNumericTextBox AI2RmsText;
        private LVNumericTextBox AI1RmsText;

        private LVLabel lvLabel58;
        private LVLabel lvLabel59;
        private LVComboBox AI1FunctionCombo;
        private LVLabel lvLabel60;
        private LVLabel lvLabel61;
        private LVLabel lvLabel62;
        private LVLabel lvLabel63;
        private LVLabel lvLabel64;
        private LVLabel lvLabel65;
        private LVLabel lvLabel66;
        private LVLabel lvLabel67;
        private LVLabel lvLabel68;
        private LVLabel lvLabel69;
        private LVLabel lvLabel70;
        private LVLabel lvLabel71;
        private LVLabel lvLabel72;
        private LVLabel lvLabel73;
        private LVLanguagePropertyProvider languageProvider;
        private TabPage inputs8960Tab;
        private LVLabel lvLabel74;
        private LVComboBox sourceLoadCombo;
        private TabPage digitalInputsTab;
        private LVLabel lvLabel75;
        private LVNumericTextBox encoderText;
        private LVLabel lvLabel76;

        private IContainer components;
        private LVTabControl inputsTab;
        private TabPage baseInputsTab;
        private LVGroupBox lvGroupBox2;
        private LVGroupBox lvGroupBox1;
        private LVLabel lvLabel3;
        private TabPage analogInputsTab;
        private LVComboBox acNetworkCombo;
        private LVNumericTextBox I4RmsText;
        private LVNumericTextBox I3RmsText;
        private LVNumericTextBox I2RmsText;
        private LVNumericTextBox I1RmsText;
        private LVNumericTextBox E4RmsText;
        private LVNumericTextBox E3RmsText;
        private LVNumericTextBox E2RmsText;
        private LVNumericTextBox E1RmsText;
        private LVLabel lvLabel9;
        private LVLabel lvLabel8;
        private LVLabel lvLabel7;
        private LVLabel lvLabel6;
        private LVLabel lvLabel5;
        private LVLabel lvLabel4;
        private LVLabel lvLabel17;
        private LVLabel lvLabel16;
        private LVLabel lvLabel15;
        private LVLabel lvLabel14;
        private LVLabel lvLabel13;
        private LVLabel lvLabel12;
        private LVLabel lvLabel11;
        private LVLabel lvLabel10;
        private LVNumericTextBox I4DCText;
        private LVNumericTextBox I3DCText;
        private LVNumericTextBox I2DCText;
        private LVNumericTextBox I1DCText;
        private LVNumericTextBox E4DCText;
        private LVNumericTextBox E3DCText;
        private LVNumericTextBox E2DCText;
        private LVNumericTextBox E1DCText;
        private LVComboBox E1FunctionCombo;
        private LVNumericTextBox I4PhaseText;
        private LVNumericTextBox I3PhaseText;
        private LVNumericTextBox I2PhaseText;
        private LVNumericTextBox I1PhaseText;
        private LVNumericTextBox E4PhaseText;
        private LVNumericTextBox E3PhaseText;
        private LVNumericTextBox E2PhaseText;
        private LVNumericTextBox E1PhaseText;
        private LVNumericTextBox I4FreqText;
        private LVNumericTextBox I3FreqText;
        private LVNumericTextBox I2FreqText;
        private LVNumericTextBox I1FreqText;
        private LVNumericTextBox E4FreqText;
        private LVNumericTextBox E3FreqText;
        private LVNumericTextBox E2FreqText;
        private LVNumericTextBox E1FreqText;
        private LVComboBox I4FunctionCombo;
        private LVComboBox I3FunctionCombo;
        private LVComboBox I2FunctionCombo;
        private LVComboBox I1FunctionCombo;
        private LVComboBox E4FunctionCombo;
        private LVComboBox E3FunctionCombo;
        private LVComboBox E2FunctionCombo;
        private LVButton applyButton;
        private LVButton cancelButton;
        private LVButton okButton;
        private LVButton defaultButton;
        private LVLabel lvLabel38;
        private LVLabel lvLabel39;
        private LVLabel lvLabel40;
        private LVLabel lvLabel41;
        private LVLabel lvLabel42;
        private LVLabel lvLabel43;
        private LVLabel lvLabel44;
        private LVLabel lvLabel45;
        private LVNumericTextBox AI8DCText;
        private LVNumericTextBox AI7DCText;
        private LVNumericTextBox AI6DCText;
        private LVNumericTextBox AI5DCText;
        private LVNumericTextBox AI4DCText;
        private LVNumericTextBox AI3DCText;
        private LVNumericTextBox AI2DCText;
        private LVNumericTextBox AI1DCText;
        private LVLabel lvLabel46;
        private LVLabel lvLabel47;
        private LVLabel lvLabel48;
        private LVLabel lvLabel49;
        private LVLabel lvLabel50;
        private LVLabel lvLabel51;
        private LVLabel lvLabel52;
        private LVLabel lvLabel53;
        private LVComboBox AI8FunctionCombo;
        private LVComboBox AI7FunctionCombo;
        private LVComboBox AI6FunctionCombo;
        private LVComboBox AI5FunctionCombo;
        private LVComboBox AI4FunctionCombo;
        private LVComboBox AI3FunctionCombo;
        private LVComboBox AI2FunctionCombo;
        private LVLabel lvLabel54;
        private LVLabel lvLabel55;
        private LVNumericTextBox AI8PhaseText;
        private LVNumericTextBox AI7PhaseText;
        private LVNumericTextBox AI6PhaseText;
        private LVNumericTextBox AI5PhaseText;
        private LVNumericTextBox AI4PhaseText;
        private LVNumericTextBox AI3PhaseText;
        private LVNumericTextBox AI2PhaseText;
        private LVNumericTextBox AI1PhaseText;
        private LVNumericTextBox AI8FreqText;
        private LVNumericTextBox AI7FreqText;
        private LVNumericTextBox AI6FreqText;
        private LVNumericTextBox AI5FreqText;
        private LVNumericTextBox AI4FreqText;
        private LVNumericTextBox AI3FreqText;
        private LVNumericTextBox AI2FreqText;
        private LVNumericTextBox AI1FreqText;

        /// <summary>
        /// This returns the combo control itself, not a copy of its state. Callers can read or
        /// change the selection directly, and NetworkFreq is not updated when they do.
        /// </summary>
        public LVComboBox ACNetwork
        {
            get
            {
                return this.acNetworkCombo;
            }
        }

        /// <summary>
        /// The default button reruns the same Initialize the constructor uses.
        /// </summary>
        private void OnBtnDefaultClick(object sender, EventArgs e)
        {
            this.Initialize();
        }

        /// <summary>
        /// This reads and writes only the backing field. Setting it does not move the
        /// acNetworkCombo selection, so the two can disagree until something syncs them.
        /// </summary>
        public LVEmsGlobal.ACNetwork NetworkFreq
        {
            get
            {
                return this.network;
            }
            set
            {
                this.network = value;
            }
        }

        /// <summary>
        /// The base translation runs first, and then these lines replace the tab titles and combo
        /// item texts with strings from the Strings resources.
        /// </summary>
        public override void OnTranslate(object sender, EventArgs e)
        {
            base.OnTranslate(sender, e);
            // The resource lookup is keyed on this type, so all the keys below must exist in the
            // Strings resource set.
            Type typeInResourcesFile = typeof(Strings);
            LVThreadSafe.SetPropertyFromResKey(this.analogInputsTab, typeInResourcesFile, "LKEY_318", "Text");
            LVThreadSafe.SetPropertyFromResKey(this.baseInputsTab, typeInResourcesFile, "LKEY_312", "Text");
            LVThreadSafe.SetPropertyFromResKey(this.digitalInputsTab, typeInResourcesFile, "DigitalInputsTab", "Text");
            // Every function combo gets the same four keys at indices 0–3. Each combo must already
            // contain at least four items, because existing entries are replaced by position. Keep
            // the same key-to-index order on every channel, because the selected index is the
            // value the form works with, not the text.
            LVThreadSafe.SetPropertyFromResKey(this.E1FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.E1FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.E1FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.E1FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.E2FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.E2FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.E2FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.E2FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.E3FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.E3FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.E3FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.E3FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.E4FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.E4FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.E4FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.E4FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.I1FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.I1FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.I1FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.I1FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.I2FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.I2FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.I2FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.I2FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.I3FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.I3FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.I3FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.I3FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.I4FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.I4FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.I4FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.I4FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI1FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI1FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI1FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI1FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI2FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI2FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI2FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI2FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI3FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI3FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI3FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI3FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI4FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI4FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI4FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI4FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI5FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI5FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI5FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI5FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI6FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI6FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI6FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI6FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI7FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI7FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI7FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI7FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            LVThreadSafe.SetPropertyFromResKey(this.AI8FunctionCombo, typeInResourcesFile, "LKEY_322", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.AI8FunctionCombo, typeInResourcesFile, "LKEY_323", "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(this.AI8FunctionCombo, typeInResourcesFile, "LKEY_324", "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(this.AI8FunctionCombo, typeInResourcesFile, "LKEY_325", "Items", 3);
            // Index 0 is Load and index 1 is Source. Swapping these keys would swap the meaning of
            // a stored index shown to the user.
            LVThreadSafe.SetPropertyFromResKey(this.sourceLoadCombo, typeInResourcesFile, "Load", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.sourceLoadCombo, typeInResourcesFile, "Source", "Items", 1);
        }


        /// <summary>
        /// This holds the network selection as an index.
        /// </summary>
        private int networkCurrentData;

        public LVSimulationParametersForm()
        {
            this.InitializeComponent();
            // The provider is registered before SetLanguage so the translation pass can find it
            // for this form. Hashtable.Add throws if this form instance is already a key.
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, this.languageProvider);
            // Designer items are cleared first so the entries added next start at index 0. The
            // network enum is mapped onto these indices, so adding, removing or reordering an
            // entry changes which supply a stored value selects.
            this.acNetworkCombo.Items.Clear();
            this.acNetworkCombo.Items.Add("120 V - 60 Hz");
            this.acNetworkCombo.Items.Add("220 V - 50 Hz");
            this.acNetworkCombo.Items.Add("240 V - 50 Hz");
            this.acNetworkCombo.Items.Add("220 V - 60 Hz");
            this.network = LVEmsGlobal.ACNetwork.NETWORK_60;
            // Casting the enum to an index assumes the enum's underlying values follow the same
            // order as the four items added above. A value outside 0..3 makes SelectedIndex throw
            // ArgumentOutOfRangeException.
            this.acNetworkCombo.SelectedIndex = (int)this.network;
            // Initialize runs after the combo is filled and the network field is set, so anything
            // it reads from them is already in place.
            this.Initialize();

            // The language is applied last, once every combo holds its items. OnTranslate
            // overwrites items by index, so it needs those items to already exist.
            base.SetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// These arrays hold the entered RMS, frequency, phase and DC values as text, one entry per
        /// channel. They use the same 16-slot layout as functionCurrentData.
        /// </summary>
        private string[] rmsCurrentData = new string[0x10];
        private string[] freqCurrentData = new string[0x10];
        private string[] phaseCurrentData = new string[0x10];
        private string[] dcCurrentData = new string[0x10];
        private LVEmsGlobal.ACNetwork network;
        /// <summary>
        /// The encoder value is kept as text.
        /// </summary>
        private string encoderData;
    }
}
