/*
 * A Windows Forms dialog that holds simulation parameters. It exposes the AC network combo box and
 * a separate network setting, and it loads the combo with four voltage and frequency choices. When
 * the language changes, it relabels its tab pages and its input function combos from string
 * resources. The constructor works in a fixed order: build the controls, register the language
 * provider, fill and select the combo, call Initialize, and then apply the current UI culture. The
 * Default button calls Initialize again, and the sixteen-slot arrays and scalar fields keep
 * per-input state for the dialog.
 */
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
        /// Sixteen integer slots are allocated with the form, and every slot starts at zero.
        /// </summary>
        private int[] functionCurrentData = new int[0x10];
        /// <summary>
        /// Starts at zero, like every int field here, until code assigns it.
        /// </summary>
        private int loadSwitchCurrentData;

        /// <summary>
        /// Returns the combo box control itself, so a caller that changes its selection changes the
        /// form's visible state directly. This getter does not update the network field.
        /// </summary>
        public LVComboBox ACNetwork
        {
            get
            {
                return this.acNetworkCombo;
            }
        }

        /// <summary>
        /// Restores defaults only by calling Initialize, the same routine the constructor runs
        /// after filling the network combo.
        /// </summary>
        private void OnBtnDefaultClick(object sender, EventArgs e)
        {
            this.Initialize();
        }

        /// <summary>
        /// Reads and writes only the backing field. Setting it does not move
        /// acNetworkCombo.SelectedIndex, so the stored network and the shown selection can differ
        /// unless the caller keeps them in step.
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
        /// Calls the base handler first, then relabels controls from fixed resource keys. Sixteen
        /// function combos (E1–E4, I1–I4 and AI1–AI8) each get the same four keys at item positions
        /// 0 to 3, so each of those combos must already hold at least four items.
        /// </summary>
        public override void OnTranslate(object sender, EventArgs e)
        {
            base.OnTranslate(sender, e);
            // The resource class whose entries are looked up by key name for every call below.
            Type typeInResourcesFile = typeof(Strings);
            LVThreadSafe.SetPropertyFromResKey(this.analogInputsTab, typeInResourcesFile, "LKEY_318", "Text");
            LVThreadSafe.SetPropertyFromResKey(this.baseInputsTab, typeInResourcesFile, "LKEY_312", "Text");
            LVThreadSafe.SetPropertyFromResKey(this.digitalInputsTab, typeInResourcesFile, "DigitalInputsTab", "Text");
            // The four keys map to item positions 0 through 3 in this order. If the items in a
            // combo are reordered, each position gets a different caption.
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
            // In the source/load combo, item 0 takes the "Load" text and item 1 takes the "Source"
            // text. Only these two positions are relabelled.
            LVThreadSafe.SetPropertyFromResKey(this.sourceLoadCombo, typeInResourcesFile, "Load", "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(this.sourceLoadCombo, typeInResourcesFile, "Source", "Items", 1);
        }


        /// <summary>
        /// Starts at zero and is not set by the constructor.
        /// </summary>
        private int networkCurrentData;

        public LVSimulationParametersForm()
        {
            this.InitializeComponent();
            // Registers this form's language provider in the shared table, keyed by the form
            // instance, before any language is applied at the end of the constructor.
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, this.languageProvider);
            // Clearing first leaves exactly the four entries below, and their positions are what
            // the enum cast two lines later relies on.
            this.acNetworkCombo.Items.Clear();
            this.acNetworkCombo.Items.Add("120 V - 60 Hz");
            this.acNetworkCombo.Items.Add("220 V - 50 Hz");
            this.acNetworkCombo.Items.Add("240 V - 50 Hz");
            this.acNetworkCombo.Items.Add("220 V - 60 Hz");
            // The constructor always starts from the 120 V / 60 Hz network, whatever was selected
            // in the designer.
            this.network = LVEmsGlobal.ACNetwork.Freq_60Hz_120V;
            // The enum member's integer value is used as the list position. For example,
            // Freq_60Hz_120V selects "120 V - 60 Hz" only if its value is 0, so the item order
            // above must follow the enum order.
            this.acNetworkCombo.SelectedIndex = (int)this.network;
            // Runs after the network combo is filled and selected, so Initialize sees a valid
            // selection.
            this.Initialize();

            // Applies the current thread's UI culture name, such as "en-US", as the last step,
            // after every control and combo item exists.
            base.SetLanguage(Thread.CurrentThread.CurrentUICulture.Name);
        }

        /// <summary>
        /// Sixteen string slots for RMS values. Like the three arrays below, every slot starts as
        /// null.
        /// </summary>
        private string[] rmsCurrentData = new string[0x10];
        private string[] freqCurrentData = new string[0x10];
        private string[] phaseCurrentData = new string[0x10];
        private string[] dcCurrentData = new string[0x10];
        /// <summary>
        /// Backing field for NetworkFreq. The constructor sets it to 60 Hz / 120 V before choosing
        /// the combo index.
        /// </summary>
        private LVEmsGlobal.ACNetwork network;
        /// <summary>
        /// Starts as null, since the constructor never assigns it.
        /// </summary>
        private string encoderData;
    }
}
