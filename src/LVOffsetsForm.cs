/*
 * Builds a fixed-size offsets dialog with two side-by-side group boxes of eight rows each. The
 * left box holds E1–E4 in volts and I1–I4 in amps, and the right box holds AI1–AI8 in volts. Each
 * row has a channel name, a black-and-lime readout starting at "0", a unit letter, a "->" button
 * and a text box. Under the boxes sit Calibrate All, Reset, OK, Cancel and Apply. Group titles,
 * column headers, the five buttons and the caption get translation IDs from languageProvider,
 * while row labels keep their fixed text in every language.
 */
using System.Drawing;
using System.Windows.Forms;
using RaltaLia;
using RaltaLia.Acq;
using RaltaLia.Windows.Forms;
using RaltaLia.Localization;

namespace RaltaLia.GarmeTec
{
	/// <summary>
	/// A form with no members beyond its constructor, resource accessor, disposal and layout code;
	/// values reach the rows only through the control fields.
	/// </summary>
	public class LVOffsetsForm : LVForm
	{
		private System.ComponentModel.IContainer components;
		private RaltaLia.Windows.Forms.LVGroupBox lvGroupBox1;
		private RaltaLia.Windows.Forms.LVGroupBox lvGroupBox2;
		private RaltaLia.Windows.Forms.LVButton applyButton;
		private RaltaLia.Windows.Forms.LVButton cancelButton;
		private RaltaLia.Windows.Forms.LVButton okButton;
		private RaltaLia.Windows.Forms.LVButton resetButton;
		private RaltaLia.Windows.Forms.LVButton calibratebutton;
		private RaltaLia.Windows.Forms.LVButton lvButton1;
		/// <summary>
		/// Row fields are numbered by position, not by channel. E1 is lvLabel2, lvLabel25,
		/// lvButton1 and E1DCText, and each later field number moves one row down, so I4 is
		/// lvLabel15, lvLabel16, lvButton8 and lvTextBox7. On the right, AI1 is lvLabel42,
		/// lvLabel44, lvButton16 and lvTextBox15, and AI8 is lvLabel19, lvLabel20, lvButton9 and
		/// lvTextBox8.
		/// </summary>
		private RaltaLia.Windows.Forms.LVLabel lvLabel1;
		private RaltaLia.Windows.Forms.LVLabel lvLabel25;
		private RaltaLia.Windows.Forms.LVTextBox E1DCText;
		private RaltaLia.Windows.Forms.LVLabel lvLabel26;
		private RaltaLia.Windows.Forms.LVLabel lvLabel27;
		private RaltaLia.Windows.Forms.LVLabel lvLabel28;
		private RaltaLia.Windows.Forms.LVLabel lvLabel29;
		private RaltaLia.Windows.Forms.LVLabel lvLabel30;
		private RaltaLia.Windows.Forms.LVLabel lvLabel31;
		private RaltaLia.Windows.Forms.LVLabel lvLabel32;
		private RaltaLia.Windows.Forms.LVLabel lvLabel33;
		private RaltaLia.Windows.Forms.LVLabel lvLabel2;
		private RaltaLia.Windows.Forms.LVLabel lvLabel11;
		private RaltaLia.Windows.Forms.LVButton lvButton6;
		private RaltaLia.Windows.Forms.LVLabel lvLabel12;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox5;
		private RaltaLia.Windows.Forms.LVLabel lvLabel9;
		private RaltaLia.Windows.Forms.LVButton lvButton5;
		private RaltaLia.Windows.Forms.LVLabel lvLabel10;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox4;
		private RaltaLia.Windows.Forms.LVLabel lvLabel7;
		private RaltaLia.Windows.Forms.LVButton lvButton4;
		private RaltaLia.Windows.Forms.LVLabel lvLabel8;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox3;
		private RaltaLia.Windows.Forms.LVLabel lvLabel5;
		private RaltaLia.Windows.Forms.LVButton lvButton3;
		private RaltaLia.Windows.Forms.LVLabel lvLabel6;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox2;
		private RaltaLia.Windows.Forms.LVLabel lvLabel3;
		private RaltaLia.Windows.Forms.LVButton lvButton2;
		private RaltaLia.Windows.Forms.LVLabel lvLabel4;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox1;
		private RaltaLia.Windows.Forms.LVLabel lvLabel17;
		private RaltaLia.Windows.Forms.LVLabel lvLabel15;
		private RaltaLia.Windows.Forms.LVButton lvButton8;
		private RaltaLia.Windows.Forms.LVLabel lvLabel16;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox7;
		private RaltaLia.Windows.Forms.LVLabel lvLabel13;
		private RaltaLia.Windows.Forms.LVButton lvButton7;
		private RaltaLia.Windows.Forms.LVLabel lvLabel14;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox6;
		private RaltaLia.Windows.Forms.LVLabel lvLabel18;
		private RaltaLia.Windows.Forms.LVLabel lvLabel19;
		private RaltaLia.Windows.Forms.LVButton lvButton9;
		private RaltaLia.Windows.Forms.LVLabel lvLabel20;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox8;
		private RaltaLia.Windows.Forms.LVLabel lvLabel21;
		private RaltaLia.Windows.Forms.LVButton lvButton10;
		private RaltaLia.Windows.Forms.LVLabel lvLabel22;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox9;
		private RaltaLia.Windows.Forms.LVLabel lvLabel23;
		private RaltaLia.Windows.Forms.LVButton lvButton11;
		private RaltaLia.Windows.Forms.LVLabel lvLabel24;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox10;
		private RaltaLia.Windows.Forms.LVLabel lvLabel34;
		private RaltaLia.Windows.Forms.LVButton lvButton12;
		private RaltaLia.Windows.Forms.LVLabel lvLabel35;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox11;
		private RaltaLia.Windows.Forms.LVLabel lvLabel36;
		private RaltaLia.Windows.Forms.LVButton lvButton13;
		private RaltaLia.Windows.Forms.LVLabel lvLabel37;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox12;
		private RaltaLia.Windows.Forms.LVLabel lvLabel38;
		private RaltaLia.Windows.Forms.LVButton lvButton14;
		private RaltaLia.Windows.Forms.LVLabel lvLabel39;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox13;
		private RaltaLia.Windows.Forms.LVLabel lvLabel40;
		private RaltaLia.Windows.Forms.LVButton lvButton15;
		private RaltaLia.Windows.Forms.LVLabel lvLabel41;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox14;
		private RaltaLia.Windows.Forms.LVLabel lvLabel42;
		private RaltaLia.Windows.Forms.LVButton lvButton16;
		private RaltaLia.Windows.Forms.LVLabel lvLabel43;
		private RaltaLia.Windows.Forms.LVLabel lvLabel44;
		private RaltaLia.Windows.Forms.LVTextBox lvTextBox15;
		private RaltaLia.Windows.Forms.LVLabel lvLabel45;
		private RaltaLia.Windows.Forms.LVLabel lvLabel46;
		private RaltaLia.Windows.Forms.LVLabel lvLabel47;
		private RaltaLia.Windows.Forms.LVLabel lvLabel48;
		private RaltaLia.Windows.Forms.LVLabel lvLabel49;
		private RaltaLia.Windows.Forms.LVLabel lvLabel50;
		private RaltaLia.Windows.Forms.LVLabel lvLabel51;
		private RaltaLia.Windows.Forms.LVLabel lvLabel52;
		/// <summary>
		/// Built with the components container, so disposing components in Dispose also releases
		/// this provider.
		/// </summary>
		private RaltaLia.Windows.Forms.LVLanguagePropertyProvider languageProvider;

		public LVOffsetsForm()
		{
			this.InitializeComponent();

			LVLanguage.LanguagePropertyProviderHashtable.Add(this, this.languageProvider);
			// This must run after InitializeComponent, so that languageProvider exists and every
			// translation ID is already set. The form instance is the key, so each new form adds
			// its own entry.
			this.SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
		}

		/// <summary>
		/// Resolves translations from the assembly holding this form, not from the caller's
		/// assembly.
		/// </summary>
		public System.Resources.ResourceManager GetRessMgr()
		{
			return LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly());
		}

		protected override void Dispose(bool disposing)
		{
			// components is null until InitializeComponent reaches the line that creates it.
			if (disposing && components != null)
			{
				components.Dispose();
			}

			// The base form disposes the child controls added in InitializeComponent.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Tab indices run by column inside each group: names 0–7, readouts 8–15, units 16–23,
		/// buttons 24–31, text boxes 32–39, headers 40–41. So Tab passes all eight "-&gt;" buttons
		/// before any text box, and the bottom buttons (0–4) come before the groups (5, 6). Rows
		/// are 30 pixels apart, starting near y = 53.
		/// </summary>
		private void InitializeComponent()
		{
			this.lvGroupBox1 = new RaltaLia.Windows.Forms.LVGroupBox();
			this.lvLabel17 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel15 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton8 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel16 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox7 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel13 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton7 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel14 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox6 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel11 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton6 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel12 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox5 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel9 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton5 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel10 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox4 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel7 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton4 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel8 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox3 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel5 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton3 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel6 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox2 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel3 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton2 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel4 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox1 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel2 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton1 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel1 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel25 = new RaltaLia.Windows.Forms.LVLabel();
			this.E1DCText = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel26 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel27 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel28 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel29 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel30 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel31 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel32 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel33 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvGroupBox2 = new RaltaLia.Windows.Forms.LVGroupBox();
			this.lvLabel18 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel19 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton9 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel20 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox8 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel21 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton10 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel22 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox9 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel23 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton11 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel24 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox10 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel34 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton12 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel35 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox11 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel36 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton13 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel37 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox12 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel38 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton14 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel39 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox13 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel40 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton15 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel41 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox14 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel42 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvButton16 = new RaltaLia.Windows.Forms.LVButton();
			this.lvLabel43 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel44 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvTextBox15 = new RaltaLia.Windows.Forms.LVTextBox();
			this.lvLabel45 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel46 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel47 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel48 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel49 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel50 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel51 = new RaltaLia.Windows.Forms.LVLabel();
			this.lvLabel52 = new RaltaLia.Windows.Forms.LVLabel();
			this.applyButton = new RaltaLia.Windows.Forms.LVButton();
			this.cancelButton = new RaltaLia.Windows.Forms.LVButton();
			this.okButton = new RaltaLia.Windows.Forms.LVButton();
			this.resetButton = new RaltaLia.Windows.Forms.LVButton();
			this.calibratebutton = new RaltaLia.Windows.Forms.LVButton();
			this.components = new System.ComponentModel.Container();
			this.languageProvider = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
			this.lvGroupBox1.SuspendLayout();
			this.lvGroupBox2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvGroupBox1
			// 
			this.lvGroupBox1.Controls.Add(this.lvLabel17);
			this.lvGroupBox1.Controls.Add(this.lvLabel15);
			this.lvGroupBox1.Controls.Add(this.lvButton8);
			this.lvGroupBox1.Controls.Add(this.lvLabel16);
			this.lvGroupBox1.Controls.Add(this.lvTextBox7);
			this.lvGroupBox1.Controls.Add(this.lvLabel13);
			this.lvGroupBox1.Controls.Add(this.lvButton7);
			this.lvGroupBox1.Controls.Add(this.lvLabel14);
			this.lvGroupBox1.Controls.Add(this.lvTextBox6);
			this.lvGroupBox1.Controls.Add(this.lvLabel11);
			this.lvGroupBox1.Controls.Add(this.lvButton6);
			this.lvGroupBox1.Controls.Add(this.lvLabel12);
			this.lvGroupBox1.Controls.Add(this.lvTextBox5);
			this.lvGroupBox1.Controls.Add(this.lvLabel9);
			this.lvGroupBox1.Controls.Add(this.lvButton5);
			this.lvGroupBox1.Controls.Add(this.lvLabel10);
			this.lvGroupBox1.Controls.Add(this.lvTextBox4);
			this.lvGroupBox1.Controls.Add(this.lvLabel7);
			this.lvGroupBox1.Controls.Add(this.lvButton4);
			this.lvGroupBox1.Controls.Add(this.lvLabel8);
			this.lvGroupBox1.Controls.Add(this.lvTextBox3);
			this.lvGroupBox1.Controls.Add(this.lvLabel5);
			this.lvGroupBox1.Controls.Add(this.lvButton3);
			this.lvGroupBox1.Controls.Add(this.lvLabel6);
			this.lvGroupBox1.Controls.Add(this.lvTextBox2);
			this.lvGroupBox1.Controls.Add(this.lvLabel3);
			this.lvGroupBox1.Controls.Add(this.lvButton2);
			this.lvGroupBox1.Controls.Add(this.lvLabel4);
			this.lvGroupBox1.Controls.Add(this.lvTextBox1);
			this.lvGroupBox1.Controls.Add(this.lvLabel2);
			this.lvGroupBox1.Controls.Add(this.lvButton1);
			this.lvGroupBox1.Controls.Add(this.lvLabel1);
			this.lvGroupBox1.Controls.Add(this.lvLabel25);
			this.lvGroupBox1.Controls.Add(this.E1DCText);
			this.lvGroupBox1.Controls.Add(this.lvLabel26);
			this.lvGroupBox1.Controls.Add(this.lvLabel27);
			this.lvGroupBox1.Controls.Add(this.lvLabel28);
			this.lvGroupBox1.Controls.Add(this.lvLabel29);
			this.lvGroupBox1.Controls.Add(this.lvLabel30);
			this.lvGroupBox1.Controls.Add(this.lvLabel31);
			this.lvGroupBox1.Controls.Add(this.lvLabel32);
			this.lvGroupBox1.Controls.Add(this.lvLabel33);
			this.lvGroupBox1.Location = new System.Drawing.Point(13, 13);
			this.lvGroupBox1.Name = "lvGroupBox1";
			this.lvGroupBox1.Size = new System.Drawing.Size(236, 297);
			this.lvGroupBox1.TabIndex = 5;
			this.lvGroupBox1.TabStop = false;
			this.lvGroupBox1.Text = "Standards Inputs";
			this.languageProvider.SetTranslationID(this.lvGroupBox1, "LKEY_305");
			// 
			// lvLabel17
			// 
			this.lvLabel17.Location = new System.Drawing.Point(163, 20);
			this.lvLabel17.Name = "lvLabel17";
			this.lvLabel17.Size = new System.Drawing.Size(62, 31);
			this.lvLabel17.TabIndex = 41;
			this.lvLabel17.Text = "Offset Correction";
			this.lvLabel17.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.languageProvider.SetTranslationID(this.lvLabel17, "LKEY_306");
			// 
			// lvLabel15
			// 
			this.lvLabel15.BackColor = System.Drawing.Color.Black;
			this.lvLabel15.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel15.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel15.Location = new System.Drawing.Point(34, 263);
			this.lvLabel15.Name = "lvLabel15";
			this.lvLabel15.Size = new System.Drawing.Size(40, 20);
			this.lvLabel15.TabIndex = 15;
			this.lvLabel15.Text = "0";
			this.lvLabel15.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton8
			// 
			this.lvButton8.Location = new System.Drawing.Point(129, 262);
			this.lvButton8.Name = "lvButton8";
			this.lvButton8.Size = new System.Drawing.Size(30, 23);
			this.lvButton8.TabIndex = 31;
			this.lvButton8.Text = "->";
			this.lvButton8.UseVisualStyleBackColor = true;
			// 
			// lvLabel16
			// 
			this.lvLabel16.AutoSize = true;
			this.lvLabel16.Location = new System.Drawing.Point(85, 268);
			this.lvLabel16.Name = "lvLabel16";
			this.lvLabel16.Size = new System.Drawing.Size(14, 13);
			this.lvLabel16.TabIndex = 23;
			this.lvLabel16.Text = "A";
			// 
			// lvTextBox7
			// 
			this.lvTextBox7.Location = new System.Drawing.Point(175, 264);
			this.lvTextBox7.Name = "lvTextBox7";
			this.lvTextBox7.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox7.TabIndex = 39;
			// 
			// lvLabel13
			// 
			this.lvLabel13.BackColor = System.Drawing.Color.Black;
			this.lvLabel13.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel13.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel13.Location = new System.Drawing.Point(34, 233);
			this.lvLabel13.Name = "lvLabel13";
			this.lvLabel13.Size = new System.Drawing.Size(40, 20);
			this.lvLabel13.TabIndex = 14;
			this.lvLabel13.Text = "0";
			this.lvLabel13.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton7
			// 
			this.lvButton7.Location = new System.Drawing.Point(129, 232);
			this.lvButton7.Name = "lvButton7";
			this.lvButton7.Size = new System.Drawing.Size(30, 23);
			this.lvButton7.TabIndex = 30;
			this.lvButton7.Text = "->";
			this.lvButton7.UseVisualStyleBackColor = true;
			// 
			// lvLabel14
			// 
			this.lvLabel14.AutoSize = true;
			this.lvLabel14.Location = new System.Drawing.Point(85, 238);
			this.lvLabel14.Name = "lvLabel14";
			this.lvLabel14.Size = new System.Drawing.Size(14, 13);
			this.lvLabel14.TabIndex = 22;
			this.lvLabel14.Text = "A";
			// 
			// lvTextBox6
			// 
			this.lvTextBox6.Location = new System.Drawing.Point(175, 234);
			this.lvTextBox6.Name = "lvTextBox6";
			this.lvTextBox6.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox6.TabIndex = 38;
			// 
			// lvLabel11
			// 
			this.lvLabel11.BackColor = System.Drawing.Color.Black;
			this.lvLabel11.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel11.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel11.Location = new System.Drawing.Point(34, 203);
			this.lvLabel11.Name = "lvLabel11";
			this.lvLabel11.Size = new System.Drawing.Size(40, 20);
			this.lvLabel11.TabIndex = 13;
			this.lvLabel11.Text = "0";
			this.lvLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton6
			// 
			this.lvButton6.Location = new System.Drawing.Point(129, 202);
			this.lvButton6.Name = "lvButton6";
			this.lvButton6.Size = new System.Drawing.Size(30, 23);
			this.lvButton6.TabIndex = 29;
			this.lvButton6.Text = "->";
			this.lvButton6.UseVisualStyleBackColor = true;
			// 
			// lvLabel12
			// 
			this.lvLabel12.AutoSize = true;
			this.lvLabel12.Location = new System.Drawing.Point(85, 208);
			this.lvLabel12.Name = "lvLabel12";
			this.lvLabel12.Size = new System.Drawing.Size(14, 13);
			this.lvLabel12.TabIndex = 21;
			this.lvLabel12.Text = "A";
			// 
			// lvTextBox5
			// 
			this.lvTextBox5.Location = new System.Drawing.Point(175, 204);
			this.lvTextBox5.Name = "lvTextBox5";
			this.lvTextBox5.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox5.TabIndex = 37;
			// 
			// lvLabel9
			// 
			this.lvLabel9.BackColor = System.Drawing.Color.Black;
			this.lvLabel9.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel9.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel9.Location = new System.Drawing.Point(34, 173);
			this.lvLabel9.Name = "lvLabel9";
			this.lvLabel9.Size = new System.Drawing.Size(40, 20);
			this.lvLabel9.TabIndex = 12;
			this.lvLabel9.Text = "0";
			this.lvLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton5
			// 
			this.lvButton5.Location = new System.Drawing.Point(129, 172);
			this.lvButton5.Name = "lvButton5";
			this.lvButton5.Size = new System.Drawing.Size(30, 23);
			this.lvButton5.TabIndex = 28;
			this.lvButton5.Text = "->";
			this.lvButton5.UseVisualStyleBackColor = true;
			// 
			// lvLabel10
			// 
			this.lvLabel10.AutoSize = true;
			this.lvLabel10.Location = new System.Drawing.Point(85, 178);
			this.lvLabel10.Name = "lvLabel10";
			this.lvLabel10.Size = new System.Drawing.Size(14, 13);
			this.lvLabel10.TabIndex = 20;
			this.lvLabel10.Text = "A";
			// 
			// lvTextBox4
			// 
			this.lvTextBox4.Location = new System.Drawing.Point(175, 174);
			this.lvTextBox4.Name = "lvTextBox4";
			this.lvTextBox4.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox4.TabIndex = 36;
			// 
			// lvLabel7
			// 
			this.lvLabel7.BackColor = System.Drawing.Color.Black;
			this.lvLabel7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel7.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel7.Location = new System.Drawing.Point(34, 143);
			this.lvLabel7.Name = "lvLabel7";
			this.lvLabel7.Size = new System.Drawing.Size(40, 20);
			this.lvLabel7.TabIndex = 11;
			this.lvLabel7.Text = "0";
			this.lvLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton4
			// 
			this.lvButton4.Location = new System.Drawing.Point(129, 142);
			this.lvButton4.Name = "lvButton4";
			this.lvButton4.Size = new System.Drawing.Size(30, 23);
			this.lvButton4.TabIndex = 27;
			this.lvButton4.Text = "->";
			this.lvButton4.UseVisualStyleBackColor = true;
			// 
			// lvLabel8
			// 
			this.lvLabel8.AutoSize = true;
			this.lvLabel8.Location = new System.Drawing.Point(85, 148);
			this.lvLabel8.Name = "lvLabel8";
			this.lvLabel8.Size = new System.Drawing.Size(14, 13);
			this.lvLabel8.TabIndex = 19;
			this.lvLabel8.Text = "V";
			// 
			// lvTextBox3
			// 
			this.lvTextBox3.Location = new System.Drawing.Point(175, 144);
			this.lvTextBox3.Name = "lvTextBox3";
			this.lvTextBox3.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox3.TabIndex = 35;
			// 
			// lvLabel5
			// 
			this.lvLabel5.BackColor = System.Drawing.Color.Black;
			this.lvLabel5.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel5.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel5.Location = new System.Drawing.Point(34, 113);
			this.lvLabel5.Name = "lvLabel5";
			this.lvLabel5.Size = new System.Drawing.Size(40, 20);
			this.lvLabel5.TabIndex = 10;
			this.lvLabel5.Text = "0";
			this.lvLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton3
			// 
			this.lvButton3.Location = new System.Drawing.Point(129, 112);
			this.lvButton3.Name = "lvButton3";
			this.lvButton3.Size = new System.Drawing.Size(30, 23);
			this.lvButton3.TabIndex = 26;
			this.lvButton3.Text = "->";
			this.lvButton3.UseVisualStyleBackColor = true;
			// 
			// lvLabel6
			// 
			this.lvLabel6.AutoSize = true;
			this.lvLabel6.Location = new System.Drawing.Point(85, 118);
			this.lvLabel6.Name = "lvLabel6";
			this.lvLabel6.Size = new System.Drawing.Size(14, 13);
			this.lvLabel6.TabIndex = 18;
			this.lvLabel6.Text = "V";
			// 
			// lvTextBox2
			// 
			this.lvTextBox2.Location = new System.Drawing.Point(175, 114);
			this.lvTextBox2.Name = "lvTextBox2";
			this.lvTextBox2.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox2.TabIndex = 34;
			// 
			// lvLabel3
			// 
			this.lvLabel3.BackColor = System.Drawing.Color.Black;
			this.lvLabel3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel3.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel3.Location = new System.Drawing.Point(34, 83);
			this.lvLabel3.Name = "lvLabel3";
			this.lvLabel3.Size = new System.Drawing.Size(40, 20);
			this.lvLabel3.TabIndex = 9;
			this.lvLabel3.Text = "0";
			this.lvLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton2
			// 
			this.lvButton2.Location = new System.Drawing.Point(129, 82);
			this.lvButton2.Name = "lvButton2";
			this.lvButton2.Size = new System.Drawing.Size(30, 23);
			this.lvButton2.TabIndex = 25;
			this.lvButton2.Text = "->";
			this.lvButton2.UseVisualStyleBackColor = true;
			// 
			// lvLabel4
			// 
			this.lvLabel4.AutoSize = true;
			this.lvLabel4.Location = new System.Drawing.Point(85, 88);
			this.lvLabel4.Name = "lvLabel4";
			this.lvLabel4.Size = new System.Drawing.Size(14, 13);
			this.lvLabel4.TabIndex = 17;
			this.lvLabel4.Text = "V";
			// 
			// lvTextBox1
			// 
			this.lvTextBox1.Location = new System.Drawing.Point(175, 84);
			this.lvTextBox1.Name = "lvTextBox1";
			this.lvTextBox1.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox1.TabIndex = 33;
			// 
			// lvLabel2
			// 
			this.lvLabel2.BackColor = System.Drawing.Color.Black;
			this.lvLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel2.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel2.Location = new System.Drawing.Point(34, 53);
			this.lvLabel2.Name = "lvLabel2";
			this.lvLabel2.Size = new System.Drawing.Size(40, 20);
			this.lvLabel2.TabIndex = 8;
			this.lvLabel2.Text = "0";
			this.lvLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton1
			// 
			this.lvButton1.Location = new System.Drawing.Point(129, 52);
			this.lvButton1.Name = "lvButton1";
			this.lvButton1.Size = new System.Drawing.Size(30, 23);
			this.lvButton1.TabIndex = 24;
			this.lvButton1.Text = "->";
			this.lvButton1.UseVisualStyleBackColor = true;
			// 
			// lvLabel1
			// 
			this.lvLabel1.Location = new System.Drawing.Point(11, 19);
			this.lvLabel1.Name = "lvLabel1";
			this.lvLabel1.Size = new System.Drawing.Size(84, 31);
			this.lvLabel1.TabIndex = 40;
			this.lvLabel1.Text = "Current Average Value";
			this.lvLabel1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.languageProvider.SetTranslationID(this.lvLabel1, "LKEY_307");
			// 
			// lvLabel25
			// 
			this.lvLabel25.AutoSize = true;
			this.lvLabel25.Location = new System.Drawing.Point(85, 58);
			this.lvLabel25.Name = "lvLabel25";
			this.lvLabel25.Size = new System.Drawing.Size(14, 13);
			this.lvLabel25.TabIndex = 16;
			this.lvLabel25.Text = "V";
			// 
			// E1DCText
			// 
			this.E1DCText.Location = new System.Drawing.Point(175, 54);
			this.E1DCText.Name = "E1DCText";
			this.E1DCText.Size = new System.Drawing.Size(39, 20);
			this.E1DCText.TabIndex = 32;
			// 
			// lvLabel26
			// 
			this.lvLabel26.AutoSize = true;
			this.lvLabel26.Location = new System.Drawing.Point(8, 266);
			this.lvLabel26.Name = "lvLabel26";
			this.lvLabel26.Size = new System.Drawing.Size(16, 13);
			this.lvLabel26.TabIndex = 7;
			this.lvLabel26.Text = "I4";
			// 
			// lvLabel27
			// 
			this.lvLabel27.AutoSize = true;
			this.lvLabel27.Location = new System.Drawing.Point(8, 236);
			this.lvLabel27.Name = "lvLabel27";
			this.lvLabel27.Size = new System.Drawing.Size(16, 13);
			this.lvLabel27.TabIndex = 6;
			this.lvLabel27.Text = "I3";
			// 
			// lvLabel28
			// 
			this.lvLabel28.AutoSize = true;
			this.lvLabel28.Location = new System.Drawing.Point(8, 206);
			this.lvLabel28.Name = "lvLabel28";
			this.lvLabel28.Size = new System.Drawing.Size(16, 13);
			this.lvLabel28.TabIndex = 5;
			this.lvLabel28.Text = "I2";
			// 
			// lvLabel29
			// 
			this.lvLabel29.AutoSize = true;
			this.lvLabel29.Location = new System.Drawing.Point(8, 176);
			this.lvLabel29.Name = "lvLabel29";
			this.lvLabel29.Size = new System.Drawing.Size(16, 13);
			this.lvLabel29.TabIndex = 4;
			this.lvLabel29.Text = "I1";
			// 
			// lvLabel30
			// 
			this.lvLabel30.AutoSize = true;
			this.lvLabel30.Location = new System.Drawing.Point(8, 147);
			this.lvLabel30.Name = "lvLabel30";
			this.lvLabel30.Size = new System.Drawing.Size(20, 13);
			this.lvLabel30.TabIndex = 3;
			this.lvLabel30.Text = "E4";
			// 
			// lvLabel31
			// 
			this.lvLabel31.AutoSize = true;
			this.lvLabel31.Location = new System.Drawing.Point(8, 116);
			this.lvLabel31.Name = "lvLabel31";
			this.lvLabel31.Size = new System.Drawing.Size(20, 13);
			this.lvLabel31.TabIndex = 2;
			this.lvLabel31.Text = "E3";
			// 
			// lvLabel32
			// 
			this.lvLabel32.AutoSize = true;
			this.lvLabel32.Location = new System.Drawing.Point(8, 86);
			this.lvLabel32.Name = "lvLabel32";
			this.lvLabel32.Size = new System.Drawing.Size(20, 13);
			this.lvLabel32.TabIndex = 1;
			this.lvLabel32.Text = "E2";
			// 
			// lvLabel33
			// 
			this.lvLabel33.AutoSize = true;
			this.lvLabel33.Location = new System.Drawing.Point(8, 56);
			this.lvLabel33.Name = "lvLabel33";
			this.lvLabel33.Size = new System.Drawing.Size(20, 13);
			this.lvLabel33.TabIndex = 0;
			this.lvLabel33.Text = "E1";
			// 
			// lvGroupBox2
			// 
			this.lvGroupBox2.Controls.Add(this.lvLabel18);
			this.lvGroupBox2.Controls.Add(this.lvLabel19);
			this.lvGroupBox2.Controls.Add(this.lvButton9);
			this.lvGroupBox2.Controls.Add(this.lvLabel20);
			this.lvGroupBox2.Controls.Add(this.lvTextBox8);
			this.lvGroupBox2.Controls.Add(this.lvLabel21);
			this.lvGroupBox2.Controls.Add(this.lvButton10);
			this.lvGroupBox2.Controls.Add(this.lvLabel22);
			this.lvGroupBox2.Controls.Add(this.lvTextBox9);
			this.lvGroupBox2.Controls.Add(this.lvLabel23);
			this.lvGroupBox2.Controls.Add(this.lvButton11);
			this.lvGroupBox2.Controls.Add(this.lvLabel24);
			this.lvGroupBox2.Controls.Add(this.lvTextBox10);
			this.lvGroupBox2.Controls.Add(this.lvLabel34);
			this.lvGroupBox2.Controls.Add(this.lvButton12);
			this.lvGroupBox2.Controls.Add(this.lvLabel35);
			this.lvGroupBox2.Controls.Add(this.lvTextBox11);
			this.lvGroupBox2.Controls.Add(this.lvLabel36);
			this.lvGroupBox2.Controls.Add(this.lvButton13);
			this.lvGroupBox2.Controls.Add(this.lvLabel37);
			this.lvGroupBox2.Controls.Add(this.lvTextBox12);
			this.lvGroupBox2.Controls.Add(this.lvLabel38);
			this.lvGroupBox2.Controls.Add(this.lvButton14);
			this.lvGroupBox2.Controls.Add(this.lvLabel39);
			this.lvGroupBox2.Controls.Add(this.lvTextBox13);
			this.lvGroupBox2.Controls.Add(this.lvLabel40);
			this.lvGroupBox2.Controls.Add(this.lvButton15);
			this.lvGroupBox2.Controls.Add(this.lvLabel41);
			this.lvGroupBox2.Controls.Add(this.lvTextBox14);
			this.lvGroupBox2.Controls.Add(this.lvLabel42);
			this.lvGroupBox2.Controls.Add(this.lvButton16);
			this.lvGroupBox2.Controls.Add(this.lvLabel43);
			this.lvGroupBox2.Controls.Add(this.lvLabel44);
			this.lvGroupBox2.Controls.Add(this.lvTextBox15);
			this.lvGroupBox2.Controls.Add(this.lvLabel45);
			this.lvGroupBox2.Controls.Add(this.lvLabel46);
			this.lvGroupBox2.Controls.Add(this.lvLabel47);
			this.lvGroupBox2.Controls.Add(this.lvLabel48);
			this.lvGroupBox2.Controls.Add(this.lvLabel49);
			this.lvGroupBox2.Controls.Add(this.lvLabel50);
			this.lvGroupBox2.Controls.Add(this.lvLabel51);
			this.lvGroupBox2.Controls.Add(this.lvLabel52);
			this.lvGroupBox2.Location = new System.Drawing.Point(260, 12);
			this.lvGroupBox2.Name = "lvGroupBox2";
			this.lvGroupBox2.Size = new System.Drawing.Size(236, 297);
			this.lvGroupBox2.TabIndex = 6;
			this.lvGroupBox2.TabStop = false;
			this.lvGroupBox2.Text = "Aux. Analog Inputs";
			this.languageProvider.SetTranslationID(this.lvGroupBox2, "LKEY_308");
			// 
			// lvLabel18
			// 
			this.lvLabel18.Location = new System.Drawing.Point(161, 21);
			this.lvLabel18.Name = "lvLabel18";
			this.lvLabel18.Size = new System.Drawing.Size(62, 31);
			this.lvLabel18.TabIndex = 41;
			this.lvLabel18.Text = "Offset Correction";
			this.lvLabel18.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.languageProvider.SetTranslationID(this.lvLabel18, "LKEY_306");
			// 
			// lvLabel19
			// 
			this.lvLabel19.BackColor = System.Drawing.Color.Black;
			this.lvLabel19.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel19.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel19.Location = new System.Drawing.Point(34, 265);
			this.lvLabel19.Name = "lvLabel19";
			this.lvLabel19.Size = new System.Drawing.Size(40, 20);
			this.lvLabel19.TabIndex = 15;
			this.lvLabel19.Text = "0";
			this.lvLabel19.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton9
			// 
			this.lvButton9.Location = new System.Drawing.Point(127, 263);
			this.lvButton9.Name = "lvButton9";
			this.lvButton9.Size = new System.Drawing.Size(30, 23);
			this.lvButton9.TabIndex = 31;
			this.lvButton9.Text = "->";
			this.lvButton9.UseVisualStyleBackColor = true;
			// 
			// lvLabel20
			// 
			this.lvLabel20.AutoSize = true;
			this.lvLabel20.Location = new System.Drawing.Point(80, 269);
			this.lvLabel20.Name = "lvLabel20";
			this.lvLabel20.Size = new System.Drawing.Size(14, 13);
			this.lvLabel20.TabIndex = 23;
			this.lvLabel20.Text = "V";
			// 
			// lvTextBox8
			// 
			this.lvTextBox8.Location = new System.Drawing.Point(173, 265);
			this.lvTextBox8.Name = "lvTextBox8";
			this.lvTextBox8.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox8.TabIndex = 39;
			// 
			// lvLabel21
			// 
			this.lvLabel21.BackColor = System.Drawing.Color.Black;
			this.lvLabel21.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel21.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel21.Location = new System.Drawing.Point(34, 235);
			this.lvLabel21.Name = "lvLabel21";
			this.lvLabel21.Size = new System.Drawing.Size(40, 20);
			this.lvLabel21.TabIndex = 14;
			this.lvLabel21.Text = "0";
			this.lvLabel21.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton10
			// 
			this.lvButton10.Location = new System.Drawing.Point(127, 233);
			this.lvButton10.Name = "lvButton10";
			this.lvButton10.Size = new System.Drawing.Size(30, 23);
			this.lvButton10.TabIndex = 30;
			this.lvButton10.Text = "->";
			this.lvButton10.UseVisualStyleBackColor = true;
			// 
			// lvLabel22
			// 
			this.lvLabel22.AutoSize = true;
			this.lvLabel22.Location = new System.Drawing.Point(80, 239);
			this.lvLabel22.Name = "lvLabel22";
			this.lvLabel22.Size = new System.Drawing.Size(14, 13);
			this.lvLabel22.TabIndex = 22;
			this.lvLabel22.Text = "V";
			// 
			// lvTextBox9
			// 
			this.lvTextBox9.Location = new System.Drawing.Point(173, 235);
			this.lvTextBox9.Name = "lvTextBox9";
			this.lvTextBox9.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox9.TabIndex = 38;
			// 
			// lvLabel23
			// 
			this.lvLabel23.BackColor = System.Drawing.Color.Black;
			this.lvLabel23.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel23.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel23.Location = new System.Drawing.Point(34, 205);
			this.lvLabel23.Name = "lvLabel23";
			this.lvLabel23.Size = new System.Drawing.Size(40, 20);
			this.lvLabel23.TabIndex = 13;
			this.lvLabel23.Text = "0";
			this.lvLabel23.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton11
			// 
			this.lvButton11.Location = new System.Drawing.Point(127, 203);
			this.lvButton11.Name = "lvButton11";
			this.lvButton11.Size = new System.Drawing.Size(30, 23);
			this.lvButton11.TabIndex = 29;
			this.lvButton11.Text = "->";
			this.lvButton11.UseVisualStyleBackColor = true;
			// 
			// lvLabel24
			// 
			this.lvLabel24.AutoSize = true;
			this.lvLabel24.Location = new System.Drawing.Point(80, 209);
			this.lvLabel24.Name = "lvLabel24";
			this.lvLabel24.Size = new System.Drawing.Size(14, 13);
			this.lvLabel24.TabIndex = 21;
			this.lvLabel24.Text = "V";
			// 
			// lvTextBox10
			// 
			this.lvTextBox10.Location = new System.Drawing.Point(173, 205);
			this.lvTextBox10.Name = "lvTextBox10";
			this.lvTextBox10.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox10.TabIndex = 37;
			// 
			// lvLabel34
			// 
			this.lvLabel34.BackColor = System.Drawing.Color.Black;
			this.lvLabel34.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel34.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel34.Location = new System.Drawing.Point(34, 175);
			this.lvLabel34.Name = "lvLabel34";
			this.lvLabel34.Size = new System.Drawing.Size(40, 20);
			this.lvLabel34.TabIndex = 12;
			this.lvLabel34.Text = "0";
			this.lvLabel34.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton12
			// 
			this.lvButton12.Location = new System.Drawing.Point(127, 173);
			this.lvButton12.Name = "lvButton12";
			this.lvButton12.Size = new System.Drawing.Size(30, 23);
			this.lvButton12.TabIndex = 28;
			this.lvButton12.Text = "->";
			this.lvButton12.UseVisualStyleBackColor = true;
			// 
			// lvLabel35
			// 
			this.lvLabel35.AutoSize = true;
			this.lvLabel35.Location = new System.Drawing.Point(80, 179);
			this.lvLabel35.Name = "lvLabel35";
			this.lvLabel35.Size = new System.Drawing.Size(14, 13);
			this.lvLabel35.TabIndex = 20;
			this.lvLabel35.Text = "V";
			// 
			// lvTextBox11
			// 
			this.lvTextBox11.Location = new System.Drawing.Point(173, 175);
			this.lvTextBox11.Name = "lvTextBox11";
			this.lvTextBox11.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox11.TabIndex = 36;
			// 
			// lvLabel36
			// 
			this.lvLabel36.BackColor = System.Drawing.Color.Black;
			this.lvLabel36.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel36.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel36.Location = new System.Drawing.Point(34, 145);
			this.lvLabel36.Name = "lvLabel36";
			this.lvLabel36.Size = new System.Drawing.Size(40, 20);
			this.lvLabel36.TabIndex = 11;
			this.lvLabel36.Text = "0";
			this.lvLabel36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton13
			// 
			this.lvButton13.Location = new System.Drawing.Point(127, 143);
			this.lvButton13.Name = "lvButton13";
			this.lvButton13.Size = new System.Drawing.Size(30, 23);
			this.lvButton13.TabIndex = 27;
			this.lvButton13.Text = "->";
			this.lvButton13.UseVisualStyleBackColor = true;
			// 
			// lvLabel37
			// 
			this.lvLabel37.AutoSize = true;
			this.lvLabel37.Location = new System.Drawing.Point(80, 149);
			this.lvLabel37.Name = "lvLabel37";
			this.lvLabel37.Size = new System.Drawing.Size(14, 13);
			this.lvLabel37.TabIndex = 19;
			this.lvLabel37.Text = "V";
			// 
			// lvTextBox12
			// 
			this.lvTextBox12.Location = new System.Drawing.Point(173, 145);
			this.lvTextBox12.Name = "lvTextBox12";
			this.lvTextBox12.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox12.TabIndex = 35;
			// 
			// lvLabel38
			// 
			this.lvLabel38.BackColor = System.Drawing.Color.Black;
			this.lvLabel38.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel38.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel38.Location = new System.Drawing.Point(34, 115);
			this.lvLabel38.Name = "lvLabel38";
			this.lvLabel38.Size = new System.Drawing.Size(40, 20);
			this.lvLabel38.TabIndex = 10;
			this.lvLabel38.Text = "0";
			this.lvLabel38.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton14
			// 
			this.lvButton14.Location = new System.Drawing.Point(127, 113);
			this.lvButton14.Name = "lvButton14";
			this.lvButton14.Size = new System.Drawing.Size(30, 23);
			this.lvButton14.TabIndex = 26;
			this.lvButton14.Text = "->";
			this.lvButton14.UseVisualStyleBackColor = true;
			// 
			// lvLabel39
			// 
			this.lvLabel39.AutoSize = true;
			this.lvLabel39.Location = new System.Drawing.Point(80, 119);
			this.lvLabel39.Name = "lvLabel39";
			this.lvLabel39.Size = new System.Drawing.Size(14, 13);
			this.lvLabel39.TabIndex = 18;
			this.lvLabel39.Text = "V";
			// 
			// lvTextBox13
			// 
			this.lvTextBox13.Location = new System.Drawing.Point(173, 115);
			this.lvTextBox13.Name = "lvTextBox13";
			this.lvTextBox13.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox13.TabIndex = 34;
			// 
			// lvLabel40
			// 
			this.lvLabel40.BackColor = System.Drawing.Color.Black;
			this.lvLabel40.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel40.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel40.Location = new System.Drawing.Point(34, 85);
			this.lvLabel40.Name = "lvLabel40";
			this.lvLabel40.Size = new System.Drawing.Size(40, 20);
			this.lvLabel40.TabIndex = 9;
			this.lvLabel40.Text = "0";
			this.lvLabel40.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton15
			// 
			this.lvButton15.Location = new System.Drawing.Point(127, 83);
			this.lvButton15.Name = "lvButton15";
			this.lvButton15.Size = new System.Drawing.Size(30, 23);
			this.lvButton15.TabIndex = 25;
			this.lvButton15.Text = "->";
			this.lvButton15.UseVisualStyleBackColor = true;
			// 
			// lvLabel41
			// 
			this.lvLabel41.AutoSize = true;
			this.lvLabel41.Location = new System.Drawing.Point(80, 89);
			this.lvLabel41.Name = "lvLabel41";
			this.lvLabel41.Size = new System.Drawing.Size(14, 13);
			this.lvLabel41.TabIndex = 17;
			this.lvLabel41.Text = "V";
			// 
			// lvTextBox14
			// 
			this.lvTextBox14.Location = new System.Drawing.Point(173, 85);
			this.lvTextBox14.Name = "lvTextBox14";
			this.lvTextBox14.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox14.TabIndex = 33;
			// 
			// lvLabel42
			// 
			this.lvLabel42.BackColor = System.Drawing.Color.Black;
			this.lvLabel42.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.lvLabel42.ForeColor = System.Drawing.Color.Lime;
			this.lvLabel42.Location = new System.Drawing.Point(34, 55);
			this.lvLabel42.Name = "lvLabel42";
			this.lvLabel42.Size = new System.Drawing.Size(40, 20);
			this.lvLabel42.TabIndex = 8;
			this.lvLabel42.Text = "0";
			this.lvLabel42.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// lvButton16
			// 
			this.lvButton16.Location = new System.Drawing.Point(127, 53);
			this.lvButton16.Name = "lvButton16";
			this.lvButton16.Size = new System.Drawing.Size(30, 23);
			this.lvButton16.TabIndex = 24;
			this.lvButton16.Text = "->";
			this.lvButton16.UseVisualStyleBackColor = true;
			// 
			// lvLabel43
			// 
			this.lvLabel43.Location = new System.Drawing.Point(11, 21);
			this.lvLabel43.Name = "lvLabel43";
			this.lvLabel43.Size = new System.Drawing.Size(84, 31);
			this.lvLabel43.TabIndex = 40;
			this.lvLabel43.Text = "Current Average Value";
			this.lvLabel43.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.languageProvider.SetTranslationID(this.lvLabel43, "LKEY_307");
			// 
			// lvLabel44
			// 
			this.lvLabel44.AutoSize = true;
			this.lvLabel44.Location = new System.Drawing.Point(80, 59);
			this.lvLabel44.Name = "lvLabel44";
			this.lvLabel44.Size = new System.Drawing.Size(14, 13);
			this.lvLabel44.TabIndex = 16;
			this.lvLabel44.Text = "V";
			// 
			// lvTextBox15
			// 
			this.lvTextBox15.Location = new System.Drawing.Point(173, 55);
			this.lvTextBox15.Name = "lvTextBox15";
			this.lvTextBox15.Size = new System.Drawing.Size(39, 20);
			this.lvTextBox15.TabIndex = 32;
			// 
			// lvLabel45
			// 
			this.lvLabel45.AutoSize = true;
			this.lvLabel45.Location = new System.Drawing.Point(8, 268);
			this.lvLabel45.Name = "lvLabel45";
			this.lvLabel45.Size = new System.Drawing.Size(23, 13);
			this.lvLabel45.TabIndex = 7;
			this.lvLabel45.Text = "AI8";
			// 
			// lvLabel46
			// 
			this.lvLabel46.AutoSize = true;
			this.lvLabel46.Location = new System.Drawing.Point(8, 238);
			this.lvLabel46.Name = "lvLabel46";
			this.lvLabel46.Size = new System.Drawing.Size(23, 13);
			this.lvLabel46.TabIndex = 6;
			this.lvLabel46.Text = "AI7";
			// 
			// lvLabel47
			// 
			this.lvLabel47.AutoSize = true;
			this.lvLabel47.Location = new System.Drawing.Point(8, 208);
			this.lvLabel47.Name = "lvLabel47";
			this.lvLabel47.Size = new System.Drawing.Size(23, 13);
			this.lvLabel47.TabIndex = 5;
			this.lvLabel47.Text = "AI6";
			// 
			// lvLabel48
			// 
			this.lvLabel48.AutoSize = true;
			this.lvLabel48.Location = new System.Drawing.Point(8, 178);
			this.lvLabel48.Name = "lvLabel48";
			this.lvLabel48.Size = new System.Drawing.Size(23, 13);
			this.lvLabel48.TabIndex = 4;
			this.lvLabel48.Text = "AI5";
			// 
			// lvLabel49
			// 
			this.lvLabel49.AutoSize = true;
			this.lvLabel49.Location = new System.Drawing.Point(8, 149);
			this.lvLabel49.Name = "lvLabel49";
			this.lvLabel49.Size = new System.Drawing.Size(23, 13);
			this.lvLabel49.TabIndex = 3;
			this.lvLabel49.Text = "AI4";
			// 
			// lvLabel50
			// 
			this.lvLabel50.AutoSize = true;
			this.lvLabel50.Location = new System.Drawing.Point(8, 118);
			this.lvLabel50.Name = "lvLabel50";
			this.lvLabel50.Size = new System.Drawing.Size(23, 13);
			this.lvLabel50.TabIndex = 2;
			this.lvLabel50.Text = "AI3";
			// 
			// lvLabel51
			// 
			this.lvLabel51.AutoSize = true;
			this.lvLabel51.Location = new System.Drawing.Point(8, 88);
			this.lvLabel51.Name = "lvLabel51";
			this.lvLabel51.Size = new System.Drawing.Size(23, 13);
			this.lvLabel51.TabIndex = 1;
			this.lvLabel51.Text = "AI2";
			// 
			// lvLabel52
			// 
			this.lvLabel52.AutoSize = true;
			this.lvLabel52.Location = new System.Drawing.Point(8, 58);
			this.lvLabel52.Name = "lvLabel52";
			this.lvLabel52.Size = new System.Drawing.Size(23, 13);
			this.lvLabel52.TabIndex = 0;
			this.lvLabel52.Text = "AI1";
			// 
			// applyButton
			// 
			this.applyButton.Location = new System.Drawing.Point(365, 333);
			this.applyButton.Name = "applyButton";
			this.applyButton.Size = new System.Drawing.Size(75, 23);
			this.applyButton.TabIndex = 4;
			this.applyButton.Text = "Apply";
			this.applyButton.UseVisualStyleBackColor = true;
			this.languageProvider.SetTranslationID(this.applyButton, "LKEY_298");
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(284, 333);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 3;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.languageProvider.SetTranslationID(this.cancelButton, "LKEY_303");
			// 
			// okButton
			// 
			this.okButton.Location = new System.Drawing.Point(203, 333);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 2;
			this.okButton.Text = "OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.languageProvider.SetTranslationID(this.okButton, "LKEY_184");
			// 
			// resetButton
			// 
			this.resetButton.Location = new System.Drawing.Point(122, 333);
			this.resetButton.Name = "resetButton";
			this.resetButton.Size = new System.Drawing.Size(75, 23);
			this.resetButton.TabIndex = 1;
			this.resetButton.Text = "Reset";
			this.resetButton.UseVisualStyleBackColor = true;
			this.languageProvider.SetTranslationID(this.resetButton, "LKEY_309");
			// 
			// calibratebutton
			// 
			this.calibratebutton.Location = new System.Drawing.Point(41, 332);
			this.calibratebutton.Name = "calibratebutton";
			this.calibratebutton.Size = new System.Drawing.Size(75, 23);
			this.calibratebutton.TabIndex = 0;
			this.calibratebutton.Text = "Calibrate All";
			this.calibratebutton.UseVisualStyleBackColor = true;
			this.languageProvider.SetTranslationID(this.calibratebutton, "LKEY_310");
			// 
			// LVOffsetsForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(508, 368);
			this.Controls.Add(this.calibratebutton);
			this.Controls.Add(this.resetButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.applyButton);
			this.Controls.Add(this.lvGroupBox2);
			this.Controls.Add(this.lvGroupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LVOffsetsForm";
			this.ShowInTaskbar = false;
			this.Text = "Offsets";
			this.languageProvider.SetTranslationID(this, "LKEY_311");
			this.lvGroupBox1.ResumeLayout(false);
			this.lvGroupBox1.PerformLayout();
			this.lvGroupBox2.ResumeLayout(false);
			this.lvGroupBox2.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
