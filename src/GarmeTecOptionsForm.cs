/*
 * Shows a dialog where the user picks a language and a units scheme, and writes both choices back
 * to the running application. The constructor reads the stored language from the language file, or
 * writes "en" back when none is stored. It then fills the language combo and pushes the combo's
 * selection into the application's Language setting. On load, the units combo is translated and
 * set from the current module's UnitsType. OK and Apply both store the language and the units and
 * then re-translate the units items; OK and Cancel also close the dialog.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Resources;
using System.ComponentModel;
using System.Windows.Forms;
using System.Globalization;
using RaltaLia.GarmeTec;
using RaltaLia.Localization;
using RaltaLia.Windows.GuiComponents;
using RaltaLia.Windows.Forms;
using System.Reflection;
using System.Diagnostics;
using RaltaLia.GarmeTec.LVEmsCommon;

namespace RaltaLia.GarmeTec 
{
	/// <summary>
	/// Options dialog: language and units.
	/// </summary>
	public class GarmeTecOptionsForm : LVForm 
	{ 
		#region ATTRIBUTES

        /// <summary>
        /// Fallback culture name; the constructor always overwrites it with the stored value or
        /// with this same default.
        /// </summary>
        protected string initLanguage = "en";
        private LVGroupBox groupBoxLanguage;
        private LVLanguageComboBox comboBoxLanguage;
        private LVButton buttonOK;
        private LVButton buttonCancel;
        private LVButton buttonApply;
        private LVLanguagePropertyProvider languageProvider;
        private System.ComponentModel.IContainer components;
        private LVGroupBox groupBoxUnits;
        private LVComboBox comboBoxUnits;
        private RaltaLia.Windows.Forms.LVLabel lvLabel1;    

		#endregion ATTRIBUTES

		#region CONSTRUCTORS

        public GarmeTecOptionsForm()
        {

            // A null or empty stored value counts as missing, and the file is read again for each
            // check and once more for the value.
            if (LVApp.getLanguageFromFile("GARMETEC") != null && LVApp.getLanguageFromFile("GARMETEC") != "")
            {
                initLanguage = LVApp.getLanguageFromFile("GARMETEC");
            }
            else
            {
                initLanguage = "en";
                // Writing the default back means the next run finds a stored language instead of
                // taking this branch again.
                LVApp.setLanguageToFile("GARMETEC", initLanguage);
            }
            InitializeComponent();
            // Must come after InitializeComponent, because languageProvider is only created there.
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, languageProvider);
            string path;
            path = System.Windows.Forms.Application.StartupPath;
            try
            {
                // Fills the combo from the files under the startup folder and selects
                // initLanguage; any exception here is only traced.
                this.comboBoxLanguage.GenerateLanguage(path, initLanguage); 
            }
            catch
            {
                Trace.WriteLine("PROBLEME !!! : Probleme avec les cultures... Chercher le Tag \"!CULTURE_ID\" dans LVDctsOptionsDlg");
            }

           // Stores the combo's selection at construction time, so the setting matches what the
           // dialog shows before OK or Apply is pressed.
           RaltaLia.GarmeTec.GarmeTec.GetApp().Settings[((int)GarmeTecSettings.Setting.Language)].Value = this.comboBoxLanguage.SelectedCultureInfo.CultureInfo.Name;
        }
      
		#endregion CONSTRUCTORS

		#region GETTERS AND SETTERS

        /// <summary>
        /// Gets the ResourceManager of the current language
        /// </summary>
        /// <returns></returns>
        public ResourceManager GetRessMgr()
        {
            // Looks up the resources of the assembly that contains this form, not of its caller.
            return LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Gets the language data from the combo
        /// </summary>
        /// <returns>the language data from the combo</returns>
        public string GetLanguageInCombo()
        {
            // Returns the culture name of the current selection, such as "en".
            return this.comboBoxLanguage.SelectedCultureInfo.CultureInfo.Name;
        }

        /// <summary>
        /// Sets the language inside the combo
        /// </summary>
        /// <param name="language">language of the combo</param>
        public void SetLanguageInCombo(string language)
        {
            // Checks every item, so the last matching item wins; with no match the selection stays
            // as it was, and any item that is not an LVCultureInfo makes the cast throw.
            for (int i = 0; i < this.comboBoxLanguage.Items.Count; i++)
            {
                if (((LVCultureInfo)this.comboBoxLanguage.Items[i]).CultureInfo.Name == language)
                {
                    this.comboBoxLanguage.SelectedIndex = i;
                }
            }
        }

        #endregion GETTERS AND SETTERS

		#region METHODS

        public void TranslateUnitsComboBox()
        {
            // Item i must stay the entry for UnitsEnum value i, because the handlers cast
            // SelectedIndex straight to UnitsEnum and OnLoad does the reverse.
            Type type = typeof(RaltaLia.GarmeTec.Resources.Translation.Strings);

            LVThreadSafe.SetPropertyFromResKey(comboBoxUnits, type, "UnitsSI",
                    "Items", 0);
            LVThreadSafe.SetPropertyFromResKey(comboBoxUnits, type, "UnitsSI_PmHP",
                    "Items", 1);
            LVThreadSafe.SetPropertyFromResKey(comboBoxUnits, type, "UnitsImperial_PmW",
                    "Items", 2);
            LVThreadSafe.SetPropertyFromResKey(comboBoxUnits, type, "UnitsImperial",
                    "Items", 3);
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

        private void OnBtnOkClick(object sender, System.EventArgs e)
        {
            // DialogResult is set before Close so the code that opened the dialog sees OK.
            this.DialogResult = DialogResult.OK;

            // Saves the selected language
            GarmeTec.GetApp().Settings[((int)GarmeTecSettings.Setting.Language)].Value = this.GetLanguageInCombo();

            ((GarmeTecModule)GarmeTec.GetApp().CurrentModule).UnitsType = (LVEmsGlobal.UnitsEnum)this.comboBoxUnits.SelectedIndex;

            // Reloads the four units texts from the resources after the new settings are stored.
            TranslateUnitsComboBox();

            this.Close();
        }

        private void OnBtnApplyClick(object sender, System.EventArgs e)
        {
            // Makes the same writes as OK but keeps the dialog open; reading the combo directly
            // gives the same value as GetLanguageInCombo.
            GarmeTec.GetApp().Settings[((int)GarmeTecSettings.Setting.Language)].Value = this.comboBoxLanguage.SelectedCultureInfo.CultureInfo.Name;
            ((GarmeTecModule)GarmeTec.GetApp().CurrentModule).UnitsType = (LVEmsGlobal.UnitsEnum)this.comboBoxUnits.SelectedIndex;
            TranslateUnitsComboBox();
        }

        private void OnBtnCancelClick(object sender, System.EventArgs e)
        {
            // Cancel stores nothing, so only what Apply or the constructor already wrote remains.
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The items are translated before the selection is set; an enum value of 2, for
            // example, selects the third item.
            TranslateUnitsComboBox();
            this.comboBoxUnits.SelectedIndex = (int)((GarmeTecModule)GarmeTec.GetApp().CurrentModule).UnitsType;

        }

        #region Designer Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GarmeTecOptionsForm));
            this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
            this.groupBoxLanguage = new RaltaLia.Windows.Forms.LVGroupBox();
            this.comboBoxLanguage = new RaltaLia.Windows.Forms.LVLanguageComboBox();
            this.buttonOK = new RaltaLia.Windows.Forms.LVButton();
            this.buttonCancel = new RaltaLia.Windows.Forms.LVButton();
            this.buttonApply = new RaltaLia.Windows.Forms.LVButton();
            this.groupBoxUnits = new RaltaLia.Windows.Forms.LVGroupBox();
            this.comboBoxUnits = new RaltaLia.Windows.Forms.LVComboBox();
            this.lvLabel1 = new RaltaLia.Windows.Forms.LVLabel();
            this.groupBoxLanguage.SuspendLayout();
            this.groupBoxUnits.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxLanguage
            // 
            this.groupBoxLanguage.Controls.Add(this.comboBoxLanguage);
            this.groupBoxLanguage.Location = new System.Drawing.Point(12, 12);
            this.groupBoxLanguage.Name = "groupBoxLanguage";
            this.groupBoxLanguage.Size = new System.Drawing.Size(320, 53);
            this.groupBoxLanguage.TabIndex = 1;
            this.groupBoxLanguage.TabStop = false;
            this.groupBoxLanguage.Text = "Language";
            this.languageProvider.SetTranslationID(this.groupBoxLanguage, "LKEY_302");
            // 
            // comboBoxLanguage
            // 
            this.comboBoxLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLanguage.FormattingEnabled = true;
            this.comboBoxLanguage.Location = new System.Drawing.Point(6, 19);
            this.comboBoxLanguage.Name = "comboBoxLanguage";
            this.comboBoxLanguage.Size = new System.Drawing.Size(150, 21);
            this.comboBoxLanguage.TabIndex = 0;
            // 
            // buttonOK
            // 
            this.buttonOK.Location = new System.Drawing.Point(95, 232);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 23);
            this.buttonOK.TabIndex = 2;
            this.buttonOK.Text = "OK";
            this.languageProvider.SetTranslationID(this.buttonOK, "LKEY_184");
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(176, 232);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.languageProvider.SetTranslationID(this.buttonCancel, "LKEY_303");
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new System.EventHandler(this.OnBtnCancelClick);
            // 
            // buttonApply
            // 
            this.buttonApply.Location = new System.Drawing.Point(257, 232);
            this.buttonApply.Name = "buttonApply";
            this.buttonApply.Size = new System.Drawing.Size(75, 23);
            this.buttonApply.TabIndex = 4;
            this.buttonApply.Text = "Apply";
            this.languageProvider.SetTranslationID(this.buttonApply, "LKEY_298");
            this.buttonApply.UseVisualStyleBackColor = true;
            this.buttonApply.Click += new System.EventHandler(this.OnBtnApplyClick);
            // 
            // groupBoxUnits
            // 
            this.groupBoxUnits.Controls.Add(this.comboBoxUnits);
            this.groupBoxUnits.Location = new System.Drawing.Point(12, 71);
            this.groupBoxUnits.Name = "groupBoxUnits";
            this.groupBoxUnits.Size = new System.Drawing.Size(320, 53);
            this.groupBoxUnits.TabIndex = 5;
            this.groupBoxUnits.TabStop = false;
            this.groupBoxUnits.Text = "Units";
            this.languageProvider.SetTranslationID(this.groupBoxUnits, "LKEY_326");
            // 
            // comboBoxUnits
            // 
            this.comboBoxUnits.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits.FormattingEnabled = true;
            this.comboBoxUnits.Items.AddRange(new object[] {
            "SI",
            "SI - Pm(Hp)",
            "Imperial - Pm(W)",
            "Imperial"});
            this.comboBoxUnits.Location = new System.Drawing.Point(6, 19);
            this.comboBoxUnits.Name = "comboBoxUnits";
            this.comboBoxUnits.Size = new System.Drawing.Size(150, 21);
            this.comboBoxUnits.TabIndex = 0;
            // 
            // lvLabel1
            // 
            this.lvLabel1.Location = new System.Drawing.Point(12, 139);
            this.lvLabel1.Name = "lvLabel1";
            this.lvLabel1.Size = new System.Drawing.Size(320, 77);
            this.lvLabel1.TabIndex = 6;
            this.lvLabel1.Text = "lvLabel1";
            this.languageProvider.SetTranslationID(this.lvLabel1, "Msg8960");
            // 
            // GarmeTecOptionsForm
            // 
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(344, 267);
            this.ControlBox = false;
            this.Controls.Add(this.lvLabel1);
            this.Controls.Add(this.groupBoxUnits);
            this.Controls.Add(this.buttonApply);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.groupBoxLanguage);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "GarmeTecOptionsForm";
            this.mHelpProvider.SetShowHelp(this, true);
            this.ShowInTaskbar = false;
            this.Text = "Options";
            this.languageProvider.SetTranslationID(this, "LKEY_304");
            this.groupBoxLanguage.ResumeLayout(false);
            this.groupBoxUnits.ResumeLayout(false);
            this.ResumeLayout(false);

        }


        #endregion

		#endregion METHODS

    }
}
