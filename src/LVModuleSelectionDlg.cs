using System;
using System.Windows.Forms;
using RaltaLia.Windows.Forms;

using RaltaLia.Localization;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// Represent a dialog that let the used select a module between
    /// multiple modules.
    /// </summary>
    public partial class LVModuleSelectionDlg : LVForm, ITranslatableContainer
    {
        private int moduleSelected;
        private LVRadioButton[] radioBtnModule;

        /// <summary>
        /// Creates a new instance of the LVModuleSelectionDlg class.
        /// </summary>
        /// <param name="nbModule">Number of module in the selection</param>
        public LVModuleSelectionDlg(int nbModule)
        {
            // nbModule must be at least 1: zero fails at the first-button check below, and a
            // negative count fails here.
            this.radioBtnModule = new LVRadioButton[nbModule];

            InitializeComponent();
            for (int i = 0; i < nbModule; i++)
            {
                this.radioBtnModule[i] = new LVRadioButton();
                // The handler unboxes this Tag back to an int, so it must stay an int.
                this.radioBtnModule[i].Tag = i;
                this.radioBtnModule[i].AutoSize = true;
                this.radioBtnModule[i].Checked = false;
                // Rows are 19 pixels apart, starting at 19 within the group box.
                this.radioBtnModule[i].Location = new System.Drawing.Point(6, 19 * (i + 1));
                this.radioBtnModule[i].Name = "radioBtnModule";
                this.radioBtnModule[i].Size = new System.Drawing.Size(98, 17);
                this.radioBtnModule[i].TabIndex = 2;
                this.radioBtnModule[i].TabStop = true;
                this.radioBtnModule[i].Text = "lvRadioButton1";
                this.radioBtnModule[i].UseVisualStyleBackColor = true;
                this.radioBtnModule[i].CheckedChanged += new System.EventHandler(this.OnRadioBtnModuleCheckedChanged);
                this.grpBoxModuleSelection.Controls.Add(this.radioBtnModule[i]);
            }

            // This is set after the handlers are attached, so the event records index 0 as the
            // default selection.
            this.radioBtnModule[0].Checked = true;

            // These sizes grow 19 pixels per module and match the designer layout at two modules:
            // 181, 72 and 146.
            this.ClientSize = new System.Drawing.Size(284, 19 * nbModule + 143);
            this.grpBoxModuleSelection.Height = 19 * nbModule + 34;
            this.btnOk.Top = 19 * nbModule + 108;
			// This form's provider is registered before SetLanguage applies the current UI
			// culture.
			LVLanguage.LanguagePropertyProviderHashtable.Add(this, this.lvLanguagePropertyProvider1);
            SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);            
        }

		public System.Resources.ResourceManager GetRessMgr()
		{
			return LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly());
		}

        #region Properties

        /// <summary>
        /// Gets the module selected
        /// </summary>
        public int ModuleSelected
        {
            get { return this.moduleSelected; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Sets the title of the dialog
        /// </summary>
        public void SetTitle(String text)
        {
            this.Text = text;
        }

        /// <summary>
        /// Sets the message
        /// </summary>
        public void SetMessage(String text)
        {
            this.lblModuleSelection.Text = text;
        }

        /// <summary>
        /// Sets the text of the radio button of a module
        /// </summary>
        /// <param name="index">The module's index</param>
        /// <param name="text">The text</param>
        public void SetModuleText(int index, String text)
        {
            // index must lie between 0 and nbModule - 1.
            this.radioBtnModule[index].Text = text;
        }

        #endregion

        #region UI Events Handlers

        private void OnRadioBtnModuleCheckedChanged(object sender, EventArgs e)
        {
            this.moduleSelected = (int)((LVRadioButton)sender).Tag;
        }

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
