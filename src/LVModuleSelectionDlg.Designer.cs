namespace RaltaLia.GarmeTec
{
    partial class LVModuleSelectionDlg
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnOk = new RaltaLia.Windows.Forms.LVButton();
            this.grpBoxModuleSelection = new RaltaLia.Windows.Forms.LVGroupBox();
            this.lblModuleSelection = new RaltaLia.Windows.Forms.LVLabel();
            this.lvLanguagePropertyProvider1 = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(197, 146);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "lvButton1";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.btnOk, "ModuleSelectionBtnOk");
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.OnBtnOkClick);
            // 
            // grpBoxModuleSelection
            // 
            this.grpBoxModuleSelection.Location = new System.Drawing.Point(12, 62);
            this.grpBoxModuleSelection.Name = "grpBoxModuleSelection";
            this.grpBoxModuleSelection.Size = new System.Drawing.Size(260, 72);
            this.grpBoxModuleSelection.TabIndex = 4;
            this.grpBoxModuleSelection.TabStop = false;
            this.grpBoxModuleSelection.Text = "lvGroupBox1";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.grpBoxModuleSelection, "ModuleSelectionGrpBox");
            // 
            // lblModuleSelection
            // 
            this.lblModuleSelection.Location = new System.Drawing.Point(12, 9);
            this.lblModuleSelection.Name = "lblModuleSelection";
            this.lblModuleSelection.Size = new System.Drawing.Size(260, 50);
            this.lblModuleSelection.TabIndex = 5;
            this.lblModuleSelection.Text = "lvLabel1";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.lblModuleSelection, "ModuleSelectionLabel");
            // 
            // LVModuleSelectionDlg
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 181);
            this.ControlBox = false;
            this.Controls.Add(this.lblModuleSelection);
            this.Controls.Add(this.grpBoxModuleSelection);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LVModuleSelectionDlg";
            this.mHelpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LVModuleSelectionDlg";
            this.lvLanguagePropertyProvider1.SetTranslationID(this, "ModuleSelectionTitle");
            this.ResumeLayout(false);

        }

        #endregion

        private RaltaLia.Windows.Forms.LVButton btnOk;
        private RaltaLia.Windows.Forms.LVGroupBox grpBoxModuleSelection;
        private RaltaLia.Windows.Forms.LVLabel lblModuleSelection;
        private RaltaLia.Windows.Forms.LVLanguagePropertyProvider lvLanguagePropertyProvider1;
    }
}
