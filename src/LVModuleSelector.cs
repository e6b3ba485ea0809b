using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

using RaltaLia.Windows.Forms;
using RaltaLia.Localization;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.GarmeTec.Resources.Translation;
using LV8540;

namespace RaltaLia.GarmeTec{
    /// <summary> 
    /// Modules selector to choose which modules with which functionality are to be used in the application
    /// </summary>
    public class LVModuleSelector : LVForm, ITranslatableContainer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Language from the XML language resource file will be used for the UI components specified (at design time)
        /// </summary>
        private LVLanguagePropertyProvider lvLanguagePropertyProvider1;

        /// <summary>
        /// Checkbox used when working in stand alone
        /// </summary>
        private LVCheckBox standAloneCheckBox;

        /// <summary>
        /// Button for validating selected modules
        /// </summary>
        private LVButton okBtn;

        /// <summary>
        /// Button for cancelling the selection and the whole application
        /// </summary>
        private LVButton cancelBtn;

        /// <summary>
        /// Button for refreshing 8540 DLL connection.
        /// </summary>
        private LVButton refreshBtn;

        /// <summary>
        /// Initial space between the groupbox and the first thing in it
        /// </summary>
        private const int INIT_SPACE = 25;

        /// <summary>
        /// Space between the tab top and the first element
        /// </summary>
        private const int TAB_SPACE = 25;

        /// <summary>
        /// Space between the group box and the clickable tabs
        /// </summary>
        private const int INIT_TAB_SPACE = 10;

        /// <summary>
        /// Height of the checkboxes
        /// </summary>
        private const int CHECK_HEIGHT = 14;

        /// <summary>
        /// Space between the checkboxes
        /// </summary>
        private const int CHECK_SPACE = 1;

        /// <summary>
        /// Space between the two groupbox
        /// </summary>
        private const int GROUP_SPACE = 12;

        /// <summary>
        /// Space between the last element of the group and the bottom of it
        /// </summary>
        private const int END_SPACE = 10;

        /// <summary>
        /// Length of the drop down list
        /// </summary>
        private const int LIST_HEIGHT = 50;

        /// <summary>
        /// Groupbox for the Module 9063
        /// </summary>
        private LVGroupBox grpBox9063;

        /// <summary>
        /// Tab control containing the pages for the 9063 modules
        /// </summary>
        private LVTabControl tabCtrl9063;

        /// <summary>
        /// Tab control pages 
        /// </summary>
        private LVTabPage[] tabPage9063;

        /// <summary>
        /// Quantity of each Module type (9063, 8960)
        /// </summary>
        private int nbModule9063;

        /// <summary>
        /// Contains the selected functionalities for each 9063 modules
        /// </summary>
        private int[] module9063Selected;

        /// <summary>
        /// Checkbox for each functionality of each module 9063
        /// </summary>    
        private LVLabel[][] funct9063CheckBox;

        /// <summary>
        /// Label to indicate the user that he have to select some functionalities
        /// </summary>    
        private LVLabel[] activatedFctLbl;

        /// <summary>
        /// Groupbox for the Module 8960
        /// </summary>
        private LVGroupBox grpBox8960;

        /// <summary>
        /// Groupbox for each 8960 module
        /// </summary>
        private LVGroupBox[] grpBox8960Module;

        /// <summary>
        /// Quantity of each Module type (9063, 8960)
        /// </summary>
        private int nbModule8960;
        
        /// <summary>
        /// Contains the selected functionalities for each 8960 modules
        /// </summary>
        private int[] module8960Selected;       

        /// <summary>
        /// Checkbox for each functionality 
        /// </summary>
        private LVLabel[][] funct8960CheckBox;

        /// <summary>
        /// Label notifying the number of 8960 module detected
        /// </summary>
        private LVLabel[] fctAvailableLbl;

        /// <summary>
        /// Reference object of 8540 set control interface DLL.
        /// </summary>
        private LV8540.LV8540 dll8540;

        /// <summary>
        /// Groupbox for the Module 8540
        /// </summary>
        private LVGroupBox grpBox8540;

        /// <summary>
        /// Groupbox for module 8540
        /// </summary>
        private LVGroupBox[] grpBox8540Module;

        /// <summary>
        /// Quantity of 8540 module.
        /// </summary>
        private int nbModule8540;

        /// <summary>
        /// Contains the selected functionalities for module 8540
        /// </summary>
        private int[] module8540Selected;

        /// <summary>
        /// Combo box with the list of available serial port.
        /// </summary>
        private LVComboBox portComboBox;

        /// <summary>
        /// List the packages of the 8960 functionalities
        /// </summary>
        private List<int> list8960packages;

        /// <summary>
        /// List box having all the functionalities for each module
        /// </summary>
        private LVListBox[] funct8960ComboBox;

        /// <summary>
        /// Network frequency configurations.
        /// </summary>
        private LVRadioButton radioButton50Hz220V;
        private LVRadioButton radioButton60Hz120V;
        private LVRadioButton radioButton50Hz240V;
        private LVRadioButton radioButton60Hz220V;

        /// <summary>
        /// Group box for network frequency configurations.
        /// </summary>
        private LVGroupBox freqGroupBox;

        /// <summary> 
        /// Constructor.
        /// Shows the detected 9063, 8960 and 8540 modules.
        /// </summary>
        public LVModuleSelector(List<LVEmsFunctionality> module9063Functionality, List<LVEmsFunctionality> module8960Functionality, int port8540Index)
        {
            // Created first because whether the control unit answers on the chosen port decides
            // nbModule8540, which sizes the arrays below.
            dll8540 = new LV8540.LV8540();

            // Both lists must be non-null, with one entry per detected module.
            nbModule9063 = module9063Functionality.Count;
            nbModule8960 = module8960Functionality.Count;

            string[] list8540 = SerialPort.GetPortNames();

            list8960packages = new List<int>();

            // port8540Index is a combo box index where 0 is the "None" entry, so port i is
            // list8540[i - 1]. Zero, a negative value, or an index past the ports present now
            // leaves nbModule8540 at 0 without touching the DLL.
            if (port8540Index > 0 && port8540Index <= list8540.GetLength(0))
            {
                // The number passed to Initialize comes from the digits that end the port name,
                // so "COM3" gives 3 and "COM12" gives 12. Convert.ToInt32 throws FormatException
                // if the name does not end with a digit.
                int portNb = Convert.ToInt32(list8540[port8540Index - 1].Substring(list8540[port8540Index - 1].TrimEnd("0123456789".ToCharArray()).Length));
                if (dll8540.Initialize(portNb))
                {
                    // At most one 8540 is ever counted.
                    nbModule8540 = dll8540.Get_IsControlAvailable() ? 1 : 0;
                }
                else
                {
                    nbModule8540 = 0;
                }
            }
            else
            {
                nbModule8540 = 0;
            }

            int tempHeight9063 = 0;
            int height8960 = 0;

            int[] package8960Heigth = new int[nbModule8960];
            int[] package8540Heigth = new int[nbModule8540];

            Module9063Packages[] packages9063 = Module9063Packages.GetPackages(module9063Functionality);

            Module8960Packages[] packages8960 = Module8960Packages.GetPackages(module8960Functionality);

            // This must run before any layout below, because freqGroupBox, standAloneCheckBox and
            // the group boxes read here are created by it. It also hooks the CheckedChanged
            // handlers, so every later Checked change runs UpdateOkBtnStatus.
            InitializeComponent();

            // Calculation of the real height of the componants for Module 9063
            if (packages9063 != null)
            {
                for (int iBoucle = 0; iBoucle < packages9063.Length; iBoucle++)
                {
                    int pageHeight = 0;
                    // space between the header label and the top of the groupbox
                    // + the number of functionality that need a checkbox * 15
                    // - the space between the last element and the end of the groupbox
                    // + the height of the tabPageControl    
                    if (packages9063[iBoucle].NbFunctionalities == 0)
                    {
                        // 81 is the general formula with n = 1, matching the single placeholder
                        // row InsertModule9063 adds when a module has nothing to show.
                        pageHeight = 81;
                    }
                    else
                    {
                        // Page height for n shown functionalities is 25 + 22 + 10 + n * 15 - 1 +
                        // 10. For n = 3 this is 25 + 22 + 10 + 45 - 1 + 10 = 111.
                        pageHeight = INIT_SPACE + 22 + INIT_TAB_SPACE + packages9063[iBoucle].NbFunctionalities * (CHECK_HEIGHT + CHECK_SPACE) - CHECK_SPACE + INIT_TAB_SPACE;
                    }

                    if (pageHeight > tempHeight9063)
                    {
                        // The tab control takes the tallest page, so every 9063 tab has the same
                        // height.
                        tempHeight9063 = pageHeight;
                    }
                }
            }

            // Calculation of the space needed for Module 8960
            if (packages8960 != null)
            {
                for (int iBoucle = 0; iBoucle < packages8960.Length; iBoucle++)
                {
                    // 65 is the general formula with n = 1, matching the single "Quality Control"
                    // row InsertModule8960 adds in HARDWARE_VALIDATION mode. This test must stay
                    // in step with that branch.
                    if (packages8960[iBoucle].NbFunctionalities == 0 && GarmeTec.GetApp().ProgramMode == LVApp.ExecutingMode.HARDWARE_VALIDATION)
                    {
                        package8960Heigth[iBoucle] = 65;
                    }
                    else
                    {
                        // Box height is 25 + (n + 1) * 15 + 10. For n = 2 this gives 25 + 45 + 10
                        // = 80, and n = 0 gives 50, which leaves room for the label alone.
                        package8960Heigth[iBoucle] = INIT_SPACE + (packages8960[iBoucle].NbFunctionalities + 1) * (CHECK_HEIGHT + CHECK_SPACE) + INIT_TAB_SPACE;
                    }

                    height8960 += package8960Heigth[iBoucle];
                    // Each module box is followed by a 10-pixel gap, matching the tempSpace step
                    // in InsertModule8960.
                    height8960 += INIT_TAB_SPACE;
                }
            }
            
            // calcul of the totalHeight
            // init space + 9063 module heigth + tabpage control space + tabgroup space 
            int height9063;
            if (nbModule9063 > 0) 
	        {
                height9063 = INIT_SPACE + tempHeight9063 + END_SPACE;
	        }
            else
	        {
                // No module 9063 connected
		        height9063 = INIT_SPACE + CHECK_HEIGHT + (2 * CHECK_SPACE) + (2 * END_SPACE);
	        }

            int height8960Space;
            if (module8960Functionality.Count > 0)
            {
                height8960Space = INIT_SPACE + height8960;
            }
            else
            {
                // No module 8960 connected
                height8960Space = INIT_SPACE + CHECK_HEIGHT + (2 * CHECK_SPACE) + (2 * END_SPACE);
            }

            // The 8540 box has a fixed height whatever is detected.
            int height8540 = 100;

            // The form height is the sum of the four group boxes, the check box and a fixed 142
            // pixels. The Top values set below place the boxes using the same heights, so both
            // must change together.
            this.Height = height9063 + height8960Space + height8540 + freqGroupBox.Height + standAloneCheckBox.Height + 72 + 70;

            //RESIZE all !!!! TO FIT
            // ModuleSelector - 9063
            tabCtrl9063 = new LVTabControl();
            tabCtrl9063.Location = new Point(GROUP_SPACE, INIT_SPACE);
            tabCtrl9063.Width = 400;
            // InsertModule9063 reads this height to step tempSpace, so it must be set before that
            // call.
            tabCtrl9063.Height = tempHeight9063;

            // create the number of pages needed for the number of 9063 modules
            tabPage9063 = new LVTabPage[nbModule9063];
            for (int i = 0; i < nbModule9063; i++)
            {
                // Pages are created here but added to tabCtrl9063 only in AddModule9063.
                tabPage9063[i] = new LVTabPage();
            }
            
            grpBox9063.Controls.Add(tabCtrl9063);
            grpBox9063.Height = height9063;
            grpBox9063.Top = GROUP_SPACE;

            
            
            // ModuleSelector - 8960
            grpBox8960Module = new LVGroupBox[nbModule8960];
            for (int i = 0; i < nbModule8960; i++)
            {
                grpBox8960Module[i] = new LVGroupBox();
                // InsertModule8960 reads these heights to place the next box, so they must be set
                // before that call.
                grpBox8960Module[i].Height = package8960Heigth[i];
            }

            grpBox8960.Height = height8960Space;
            // grpBox9063 starts at 12, so this Top equals 12 + its height + 12, leaving a 12-pixel
            // gap. Each following box adds one more 12-pixel gap (36, 48, then 60 for the check
            // box).
            grpBox8960.Top = grpBox9063.Height + 24;
            
            // ModuleSelector - 8540
            grpBox8540Module = new LVGroupBox[nbModule8540];
            for (int i = 0; i < nbModule8540; i++)
            {
                grpBox8540Module[i] = new LVGroupBox();
                grpBox8540Module[i].Height = package8540Heigth[i];
            }

            grpBox8540.Height = height8540;
            grpBox8540.Top = grpBox9063.Height + grpBox8960.Height + 36;
            
            // NO 9063 CONNECTED
            if (nbModule9063 == 0) 
            {
                LVLabel no9063ConnectedLbl = new LVLabel();
                no9063ConnectedLbl.AutoSize = false;
                no9063ConnectedLbl.Location = new Point(GROUP_SPACE + 5, INIT_SPACE);
                no9063ConnectedLbl.Size = new Size(this.Size.Width - LIST_HEIGHT, height9063 - 30);
                no9063ConnectedLbl.SetPropertyFromResKey(typeof(Strings), "No9063Connected", "Text");
                grpBox9063.Controls.Add(no9063ConnectedLbl);
            }
            else
            {
                InsertModule9063(module9063Functionality, packages9063);
            }

            // NO 8960 CONNECTED
            if (nbModule8960 == 0)
            {
                LVLabel no8960ConnectedLbl = new LVLabel();
                no8960ConnectedLbl.AutoSize = false;
                no8960ConnectedLbl.Location = new Point(GROUP_SPACE + 5, INIT_SPACE);
                no8960ConnectedLbl.Size = new Size(this.Size.Width - LIST_HEIGHT, height8960Space - 30);
                no8960ConnectedLbl.SetPropertyFromResKey(typeof(Strings), "No8960Connected", "Text");
                grpBox8960.Controls.Add(no8960ConnectedLbl);
            }
            else
            {
                InsertModule8960(module8960Functionality);
            }

            // 8540 PORT SELECTION
            LVLabel portNameLbl = new LVLabel();
            portNameLbl.AutoSize = true;
            portNameLbl.Location = new Point(GROUP_SPACE + 5, INIT_SPACE);
            portNameLbl.SetPropertyFromResKey(typeof(Strings), "PortLabel", "Text");

            grpBox8540.Controls.Add(portNameLbl);

            // 8540 Port combo box
            portComboBox = new LVComboBox();
            portComboBox.Location = new Point(GROUP_SPACE + 5 + portNameLbl.Width + GROUP_SPACE + 5, (2 * GROUP_SPACE) - 1);
            // "None" must stay the first item. It shifts every port by one, so SelectedIndex, as
            // returned by GetPort8540Index, matches the port8540Index the constructor expects next
            // time.
            portComboBox.Items.Add(Strings.None);
            for (int i = 0; i < list8540.GetLength(0); i++)
            {
                portComboBox.Items.Add(list8540[i]);
            }
            // A saved index beyond the ports present now, such as after a port is removed, falls
            // back to "None".
            if (port8540Index < portComboBox.Items.Count)
            {
                portComboBox.SelectedIndex = port8540Index;
            }
            else
            {
                portComboBox.SelectedIndex = 0;
            }

            grpBox8540.Controls.Add(portComboBox);

            // 8540 label
            LVLabel Label8540 = new LVLabel();
            Label8540.AutoSize = false;
            Label8540.Location = new Point(GROUP_SPACE + 5, 64);
            Label8540.Size = new Size(this.Size.Width - LIST_HEIGHT, CHECK_HEIGHT);
            if (nbModule8540 == 0)
            {
                Label8540.SetPropertyFromResKey(typeof(Strings), "No8540Connected", "Text");
            }
            else
            {
                Label8540.SetPropertyFromResKey(typeof(Strings), "Module8540Found", "Text");
            }

            grpBox8540.Controls.Add(Label8540);

            // Frequency control.
            freqGroupBox.Top = grpBox9063.Height + grpBox8960.Height + grpBox8540.Height + 48;
            // The network choice is kept per user under the roaming application data folder. Its
            // first line holds the name of an LVEmsGlobal.ACNetwork value, as written by
            // OnOkClick.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            path += @"\RaltaLia\GARMETEC\GarmeTecDefaultVF.ini";

            TextReader reader;
            string strAC;
            try
            {
                // A missing file or folder, or any read error, is swallowed below and leaves no
                // radio button checked; so does an unrecognised first line. OK then stays disabled
                // until the user picks a network.
                reader = new StreamReader(path);

                strAC = reader.ReadLine();

                if (strAC == LVEmsGlobal.ACNetwork.Freq_60Hz_120V.ToString())
                {
                    radioButton60Hz120V.Checked = true;
                }
                else if(strAC == LVEmsGlobal.ACNetwork.Freq_50Hz_220V.ToString())
                {
                    radioButton50Hz220V.Checked = true;
                }
                else if (strAC == LVEmsGlobal.ACNetwork.Freq_50Hz_240V.ToString())
                {
                    radioButton50Hz240V.Checked = true;
                }
                else if (strAC == LVEmsGlobal.ACNetwork.Freq_60Hz_220V.ToString())
                {
                    radioButton60Hz220V.Checked = true;
                }

                reader.Close();
            }
            catch
            {

            }

            // STAND ALONE CHECKBOX
            standAloneCheckBox.Top = grpBox9063.Height + grpBox8960.Height + grpBox8540.Height + freqGroupBox.Height + 60;

            // This runs after InsertModule8960, so a duplicate serial number forces stand-alone
            // even where HARDWARE_VALIDATION mode has just cleared and locked the check box.
            bool serialNoValid = ValidateSerialNumbers(module9063Functionality, module8960Functionality);

            // Disable okbtn and stand-alone if there are not modules detected.
            if (nbModule9063 == 0 && nbModule8960 == 0 && nbModule8540 == 0)
            {
                // With no module of any type, stand-alone is forced and cannot be cleared.
                standAloneCheckBox.Checked = true;
                standAloneCheckBox.Enabled = false;
            }

            if (!serialNoValid)
            {
                standAloneCheckBox.Checked = true;
                standAloneCheckBox.Enabled = false;

                MessageBox.Show(Strings.MsgSerialNotValid);
            }

            // These are allocated here filled with zeros; only OnOkClick fills them with module
            // indexes or -1.
            module9063Selected = new int[nbModule9063];
            module8960Selected = new int[nbModule8960];
            module8540Selected = new int[nbModule8540];

            // The designer leaves OK disabled, so this call is needed, and it must follow the
            // network load so a saved choice enables it.
            UpdateOkBtnStatus();
            // These limits must match UpdateOkBtnStatus, which keeps OK disabled while they are
            // exceeded; this message only tells the user why.
            if (nbModule8960 > 1 || nbModule9063 > 3 || nbModule8540 > 1)
            {
                MessageBox.Show(Strings.MsgTooManyModule, Strings.LKEY_156);
            }

            // Registers this form's provider so SetLanguage can apply the current UI culture to
            // the controls given a translation ID in InitializeComponent.
            LVLanguage.LanguagePropertyProviderHashtable.Add(this, lvLanguagePropertyProvider1);
            SetLanguage(System.Threading.Thread.CurrentThread.CurrentUICulture.Name);

        }

        /// <summary>
        /// Retrieves the translation resource manager
        /// </summary>
        /// <returns>the resource manager</returns>
        public System.Resources.ResourceManager GetRessMgr()
        {
            return LVLanguage.GetTranslateResManager(System.Reflection.Assembly.GetExecutingAssembly());
        }

        /// <summary>
        /// Retrieves the mode selected by the participant in the selector.  
        /// </summary>
        /// <returns> Value indicating if the stand alone mode is selected (see ModuleConnectionMode) </returns>
        public ModuleConnectionMode GetConnectionMode()
        {               
            if (standAloneCheckBox.Checked)
            {
                return ModuleConnectionMode.STANDALONE;
            }
            else
            {
                return ModuleConnectionMode.REAL;
            }
        }

        /// <summary>  
        /// Retrieve the modules 9063 selected by the user.
        /// </summary>
        /// <returns> The Module9063 </returns>
        public int[] GetModule9063Selected()
        {
            return this.module9063Selected;
        }

        /// <summary>  
        /// Retrieve the module 8960 selected by the user.
        /// </summary>
        /// <returns> The Module8960 </returns>
        public int GetModule8960Selected()
        {
            if (this.module8960Selected == null)
            {
                return -1;
            }

            if (module8960Selected.GetLength(0) < 1)
            {
                return -1;
            }

            // Only the first 8960 matters, since OK is disabled when more than one is detected.
            // The result is -1 when none was detected or when OnOkClick rejected it.
            return this.module8960Selected[0];
        }

        /// <summary>  
        /// Retrieve the module 8540 selected by the user.
        /// </summary>
        /// <returns> The Module8540 </returns>
        public int GetModule8540Selected()
        {
            if (this.module8540Selected == null)
            {
                return -1;
            }

            if (module8540Selected.GetLength(0) < 1)
            {
                return -1;
            }

            // At most one 8540 is counted, so only the first entry is read.
            return this.module8540Selected[0];
        }

        /// <summary>  
        /// Retrieve the Network selected by the user.
        /// </summary>
        /// <returns> The network AC frequency. </returns>
        public LVEmsGlobal.ACNetwork GetACNetwork()
        {
            if (radioButton60Hz120V.Checked)
            {
                return LVEmsGlobal.ACNetwork.Freq_60Hz_120V;
            }
            if (radioButton50Hz220V.Checked)
            {
                return LVEmsGlobal.ACNetwork.Freq_50Hz_220V;
            }
            if (radioButton50Hz240V.Checked)
            {
                return LVEmsGlobal.ACNetwork.Freq_50Hz_240V;
            }
            else
            {
                // This is also reached when nothing is checked, but OK stays disabled in that
                // case.
                return LVEmsGlobal.ACNetwork.Freq_60Hz_220V;
            }
        }

        /// <summary>  
        /// Retrieve the selected functionalities by the user.
        /// </summary>
        /// <param name="module"> index of the module to select functionalities </param>
        /// <returns> ArrayList of functionality indexes </returns>
        public ArrayList GetActivatedFunctionalities(int module)
        {
            ArrayList toReturn = new ArrayList();
            // Requires at least one 9063 module and module < nbModule9063, because with none
            // detected funct9063CheckBox is never built. Entries for skipped functionalities are
            // null, and a placeholder label yields -1.
            for (int i = 0; i < funct9063CheckBox[module].Length; i++)
            {
                if (funct9063CheckBox[module][i] != null)
                {
                    int index = GetFunctionalityIndexFromName(funct9063CheckBox[module][i].Name);
                    toReturn.Add(index);
                }
            }

            return toReturn;
        }

        /// <summary> 
        /// Retrive the COM port name on which the 8540 is attached.
        /// </summary>
        public int GetPort8540Index()
        {
            // 0 means "None", and a port is at its list position plus one. This is the value to
            // pass back as port8540Index.
            return portComboBox.SelectedIndex;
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
            // The close box ends the dialog without a button's dll8540.Close().
            if (disposing)
                dll8540.Close();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LVModuleSelector));
            this.standAloneCheckBox = new RaltaLia.Windows.Forms.LVCheckBox();
            this.okBtn = new RaltaLia.Windows.Forms.LVButton();
            this.cancelBtn = new RaltaLia.Windows.Forms.LVButton();
            this.lvLanguagePropertyProvider1 = new RaltaLia.Windows.Forms.LVLanguagePropertyProvider(this.components);
            this.grpBox9063 = new RaltaLia.Windows.Forms.LVGroupBox();
            this.grpBox8960 = new RaltaLia.Windows.Forms.LVGroupBox();
            this.freqGroupBox = new RaltaLia.Windows.Forms.LVGroupBox();
            this.radioButton60Hz220V = new RaltaLia.Windows.Forms.LVRadioButton();
            this.radioButton50Hz240V = new RaltaLia.Windows.Forms.LVRadioButton();
            this.radioButton60Hz120V = new RaltaLia.Windows.Forms.LVRadioButton();
            this.radioButton50Hz220V = new RaltaLia.Windows.Forms.LVRadioButton();
            this.refreshBtn = new RaltaLia.Windows.Forms.LVButton();
            this.grpBox8540 = new RaltaLia.Windows.Forms.LVGroupBox();
            this.freqGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // standAloneCheckBox
            // 
            this.standAloneCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.standAloneCheckBox.Location = new System.Drawing.Point(16, 377);
            this.standAloneCheckBox.Name = "standAloneCheckBox";
            this.standAloneCheckBox.Size = new System.Drawing.Size(428, 16);
            this.standAloneCheckBox.TabIndex = 2;
            this.standAloneCheckBox.Text = "Work in stand-alone mode 1";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.standAloneCheckBox, "ModuleSelectorCkBoxStandAlone");
            this.standAloneCheckBox.CheckedChanged += new System.EventHandler(this.OnStandAloneCheckBoxCheckedChanged);
            // 
            // okBtn
            // 
            this.okBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.okBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okBtn.Enabled = false;
            this.okBtn.Location = new System.Drawing.Point(281, 399);
            this.okBtn.Name = "okBtn";
            this.okBtn.Size = new System.Drawing.Size(75, 23);
            this.okBtn.TabIndex = 3;
            this.okBtn.Text = "OK 1";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.okBtn, "ModuleSelectorBtnOk");
            this.okBtn.Click += new System.EventHandler(this.OnOkClick);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Location = new System.Drawing.Point(369, 399);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 4;
            this.cancelBtn.Text = "Cancel 1";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.cancelBtn, "ModuleSelectorBtnCancel");
            this.cancelBtn.Click += new System.EventHandler(this.OnCancelClick);
            // 
            // grpBox9063
            // 
            this.grpBox9063.Location = new System.Drawing.Point(12, 12);
            this.grpBox9063.Name = "grpBox9063";
            this.grpBox9063.Size = new System.Drawing.Size(432, 135);
            this.grpBox9063.TabIndex = 5;
            this.grpBox9063.TabStop = false;
            this.grpBox9063.Text = "Module 9063";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.grpBox9063, "Module9063");
            // 
            // grpBox8960
            // 
            this.grpBox8960.Location = new System.Drawing.Point(12, 162);
            this.grpBox8960.Name = "grpBox8960";
            this.grpBox8960.Size = new System.Drawing.Size(432, 37);
            this.grpBox8960.TabIndex = 6;
            this.grpBox8960.TabStop = false;
            this.grpBox8960.Text = "Module 8960";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.grpBox8960, "Module8960");
            // 
            // freqGroupBox
            // 
            this.freqGroupBox.Controls.Add(this.radioButton60Hz220V);
            this.freqGroupBox.Controls.Add(this.radioButton50Hz240V);
            this.freqGroupBox.Controls.Add(this.radioButton60Hz120V);
            this.freqGroupBox.Controls.Add(this.radioButton50Hz220V);
            this.freqGroupBox.Location = new System.Drawing.Point(12, 311);
            this.freqGroupBox.Name = "freqGroupBox";
            this.freqGroupBox.Size = new System.Drawing.Size(432, 43);
            this.freqGroupBox.TabIndex = 7;
            this.freqGroupBox.TabStop = false;
            this.freqGroupBox.Text = "Network Frequency";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.freqGroupBox, "NetworkFrequency");
            // 
            // radioButton60Hz220V
            // 
            this.radioButton60Hz220V.AutoSize = true;
            this.radioButton60Hz220V.Location = new System.Drawing.Point(333, 20);
            this.radioButton60Hz220V.Name = "radioButton60Hz220V";
            this.radioButton60Hz220V.Size = new System.Drawing.Size(90, 17);
            this.radioButton60Hz220V.TabIndex = 3;
            this.radioButton60Hz220V.Text = "60 Hz - 220 V";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.radioButton60Hz220V, "Freq60Hz220V");
            this.radioButton60Hz220V.UseVisualStyleBackColor = true;
            this.radioButton60Hz220V.CheckedChanged += new System.EventHandler(this.OnRadioNetworkCheckedChanged);
            // 
            // radioButton50Hz240V
            // 
            this.radioButton50Hz240V.AutoSize = true;
            this.radioButton50Hz240V.Location = new System.Drawing.Point(227, 20);
            this.radioButton50Hz240V.Name = "radioButton50Hz240V";
            this.radioButton50Hz240V.Size = new System.Drawing.Size(90, 17);
            this.radioButton50Hz240V.TabIndex = 2;
            this.radioButton50Hz240V.Text = "50 Hz - 240 V";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.radioButton50Hz240V, "Freq50Hz240V");
            this.radioButton50Hz240V.UseVisualStyleBackColor = true;
            this.radioButton50Hz240V.CheckedChanged += new System.EventHandler(this.OnRadioNetworkCheckedChanged);
            // 
            // radioButton60Hz120V
            // 
            this.radioButton60Hz120V.AutoSize = true;
            this.radioButton60Hz120V.Location = new System.Drawing.Point(15, 20);
            this.radioButton60Hz120V.Name = "radioButton60Hz120V";
            this.radioButton60Hz120V.Size = new System.Drawing.Size(90, 17);
            this.radioButton60Hz120V.TabIndex = 1;
            this.radioButton60Hz120V.Text = "60 Hz - 120 V";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.radioButton60Hz120V, "Freq60Hz120V");
            this.radioButton60Hz120V.UseVisualStyleBackColor = true;
            this.radioButton60Hz120V.CheckedChanged += new System.EventHandler(this.OnRadioNetworkCheckedChanged);
            // 
            // radioButton50Hz220V
            // 
            this.radioButton50Hz220V.AutoSize = true;
            this.radioButton50Hz220V.Location = new System.Drawing.Point(121, 20);
            this.radioButton50Hz220V.Name = "radioButton50Hz220V";
            this.radioButton50Hz220V.Size = new System.Drawing.Size(90, 17);
            this.radioButton50Hz220V.TabIndex = 0;
            this.radioButton50Hz220V.Text = "50 Hz - 220 V";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.radioButton50Hz220V, "Freq50Hz220V");
            this.radioButton50Hz220V.UseVisualStyleBackColor = true;
            this.radioButton50Hz220V.CheckedChanged += new System.EventHandler(this.OnRadioNetworkCheckedChanged);
            // 
            // refreshBtn
            // 
            this.refreshBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.refreshBtn.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.refreshBtn.Location = new System.Drawing.Point(16, 399);
            this.refreshBtn.Name = "refreshBtn";
            this.refreshBtn.Size = new System.Drawing.Size(75, 23);
            this.refreshBtn.TabIndex = 8;
            this.refreshBtn.Text = "Refresh";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.refreshBtn, "ModuleSelectorBtnRefresh");
            this.refreshBtn.Click += new System.EventHandler(this.OnRefreshClick);
            // 
            // grpBox8540
            // 
            this.grpBox8540.Location = new System.Drawing.Point(13, 213);
            this.grpBox8540.Name = "grpBox8540";
            this.grpBox8540.Size = new System.Drawing.Size(432, 44);
            this.grpBox8540.TabIndex = 9;
            this.grpBox8540.TabStop = false;
            this.grpBox8540.Text = "Module 8540";
            this.lvLanguagePropertyProvider1.SetTranslationID(this.grpBox8540, "Module8540");
            // 
            // LVModuleSelector
            // 
            this.AcceptButton = this.okBtn;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancelBtn;
            this.ClientSize = new System.Drawing.Size(458, 442);
            this.Controls.Add(this.grpBox8540);
            this.Controls.Add(this.refreshBtn);
            this.Controls.Add(this.freqGroupBox);
            this.Controls.Add(this.grpBox8960);
            this.Controls.Add(this.grpBox9063);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.okBtn);
            this.Controls.Add(this.standAloneCheckBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LVModuleSelector";
            this.mHelpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Module Selector";
            this.TopMost = true;
            this.lvLanguagePropertyProvider1.SetTranslationID(this, "ModuleSelectorTitle");
            this.freqGroupBox.ResumeLayout(false);
            this.freqGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Updates the OK button state when the network selection changes
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnRadioNetworkCheckedChanged(object sender, System.EventArgs e)
        {
            // This also fires for the Checked values set in the constructor.
            UpdateOkBtnStatus();
        }

        /// <summary>
        /// When the user click on OK, the selected modules with it's functionalities will be persist
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnOkClick(object sender, System.EventArgs e)
        {
            int[] packages9063 = new int[nbModule9063];
            int[] packages8960 = new int[nbModule8960];

            for (int i = 0; i < nbModule9063; i++)
            {
                // Every selection is reset to -1 first, so a module not reached below reads as not
                // selected.
                module9063Selected[i] = -1;
                packages9063[i] = 0;
            }

            for (int i = 0; i < nbModule8960; i++)
            {
                module8960Selected[i] = -1;
                packages8960[i] = 0;
            }

            for (int i = 0; i < nbModule8540; i++)
            {
                module8540Selected[i] = -1;
            }

            if (!standAloneCheckBox.Checked)
            {
                // Creates the 9063 modules packages
                GarmeTec.GetApp().CreateLV9063Packages(nbModule9063);

                for (int module = 0; module < nbModule9063; module++)
                {
                    module9063Selected[module] = module;
                    for (int check = 0; check < funct9063CheckBox[module].Length; check++)
                    {
                        if (funct9063CheckBox[module][check] != null)
                        {
                            // With exactly one 9063 module, the label whose text equals that of
                            // functionality 7 is left out of the mask. The match is on the
                            // displayed text, not on the index.
                            if (nbModule9063 == 1 && funct9063CheckBox[module][check].Text == SelectFeature9063(7))
                            {
                            
                            }
                            else
                            {
                                // Each functionality index i adds 2^i to the module mask, so
                                // indexes 0, 2 and 3 give 1 + 4 + 8 = 13. The placeholder label
                                // named with -1 gives Math.Pow(2, -1) = 0.5, which the int cast
                                // turns into 0, so it adds nothing.
                                packages9063[module] += (int)Math.Pow(2, this.GetFunctionalityIndexFromName(funct9063CheckBox[module][check].Name));
                            }
                        }
                    }

                    if (module9063Selected[module] != -1)
                    {
                        GarmeTec.GetApp().SetLV9063Packages(module, packages9063[module]);
                    }
                }

                for (int module = 0; module < nbModule8960; module++)
                {
                    module8960Selected[module] = module;
                    // This is null when, outside HARDWARE_VALIDATION mode, the module showed only
                    // its label with no functionality rows.
                    if (funct8960CheckBox[module] != null)
                    {
                        for (int check = 0; check < funct8960CheckBox[module].Length; check++)
                        {
                            if (funct8960CheckBox[module][check] != null)
                            {
                                packages8960[module] += (int)Math.Pow(2, this.GetFunctionalityIndexFromName(funct8960CheckBox[module][check].Name));
                                
                            }
                            
                        }
                        if (module8960Selected[module] != -1)
                        {
                            // The 8960 mask is passed on only when bit 0 (functionality index 0)
                            // is set. Otherwise the module is marked -1 and the warning below is
                            // shown. The HARDWARE_VALIDATION placeholder is named with index 0, so
                            // it always passes this test.
                            if ((packages8960[module] & (int)Math.Pow(2, 0)) != 0)
                            {
                                GarmeTec.GetApp().SetLV8960Packages(packages8960[module]);
                            }
                            else
                            {
                                module8960Selected[module] = -1;
                            }

                        }
                    }
                    else
                    {
                        // No functionality: bit 0 is not set either.
                        module8960Selected[module] = -1;
                    }
                }

                for (int module = 0; module < nbModule8540; module++)
                {
                    module8540Selected[module] = module;
                }

                // Only the first 8960 is checked, since OK is disabled with more than one.
                if (nbModule8960 > 0 && module8960Selected[0] == -1)
                {
                    MessageBox.Show(Strings.MsgModule8960NotValid, Strings.LKEY_156, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
            else
            {
                // Forces creation of one Module9063 with all functionalities
                GarmeTec.GetApp().CreateLV9063Packages(1);
                // 16383 is 2^14 - 1, so bits 0 to 13 are all set. The 127 below is 2^7 - 1, bits 0
                // to 6, which includes the bit 0 that the hardware branch requires of an 8960
                // mask.
                GarmeTec.GetApp().SetLV9063Packages(0, 16383);
                GarmeTec.GetApp().SetLV8960Packages(127);
            }

            // Stores the network frequency selected.
            string path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            path += @"\RaltaLia\GARMETEC\GarmeTecDefaultVF.ini";

            // Saved in either mode, for the constructor to read next time. StreamWriter does not
            // create the folder, which a first run may not have yet.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            TextWriter writer = new StreamWriter(path);

            writer.WriteLine(GetACNetwork().ToString());

            writer.Close();

            // Every button that ends the dialog (OK, Cancel, Refresh) closes dll8540 before
            // closing the form.
            dll8540.Close();

            this.Close();
        }

        /// <summary>
        /// Cancel the modules selection
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnCancelClick(object sender, System.EventArgs e)
        {
            dll8540.Close();
            this.Close();
        }

        /// <summary>
        /// Closes the selector so that the modules can be detected again
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnRefreshClick(object sender, System.EventArgs e)
        {
            // The button's DialogResult of Retry becomes the form's result, which is what tells
            // this apart from Cancel.
            dll8540.Close();
            this.Close();
        }

        /// <summary>
        /// Updates the OK button state when the stand-alone mode changes
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void OnStandAloneCheckBoxCheckedChanged(object sender, System.EventArgs e)
        {
            UpdateOkBtnStatus();
        }

        /// <summary>
        /// Calculate the normal index with the string of the functionality. Because the functionality are incremental
        /// by 2**x (1,2,4,8,16,32,64...), the reel index is not necessarily the same at the first index. ex: 9063 0 2,3,4,5 
        /// So this method calculate the first index with the second index.
        /// </summary>
        /// <param name="functName">string of the functionality (Name of an element found on the interface).</param>
        /// <returns>The index of the functionality</returns>
        public int GetFunctionalityIndexFromName(string functName)
        {
            // Returns the number after the first space of a label name built as "module
            // functionality": "1 5" gives 5 and "0 -1" gives -1. A name with no space leaves
            // nothing to parse, and Convert.ToInt32 then throws FormatException.
            char[] chars = functName.ToCharArray();
            bool afterSpace = false;
            string indexStr = "";
            for (int i = 0; i < functName.Length; i++)
            {
                if (afterSpace)
                {
                    indexStr += chars[i].ToString();
                }
                if (chars[i].ToString() == " ")
                {
                    afterSpace = true;
                }
            }

            return Convert.ToInt32(indexStr);
        }

        /// <summary>
        /// Inserts the actives 9063 functionaltities in the dialog
        /// </summary>
        /// <param name="packages">Packages information of the module (which functionnalites are actives)</param>
        /// <returns> The maximal height of all the pages (pages are all of the same size)</returns>
        private int InsertModule9063(List<LVEmsFunctionality> module9063Functionality, Module9063Packages[] packages)
        {
            int pos = TAB_SPACE;
            int tempSpace = TAB_SPACE;

            activatedFctLbl = new LVLabel[nbModule9063];
            funct9063CheckBox = new LVLabel[nbModule9063][];

            for (int packageNo = 0; packageNo < nbModule9063; packageNo++)
            {
                // Add a new tab for each module
                AddModule9063(packageNo, module9063Functionality[packageNo], tempSpace);
                tempSpace += tabCtrl9063.Height + INIT_TAB_SPACE;

                pos = INIT_TAB_SPACE;
               
                // "Activated functionalities :" label

                activatedFctLbl[packageNo] = new LVLabel();
                activatedFctLbl[packageNo].SetPropertyFromResKey(typeof(Strings), "Available_Functions", "Text");
                activatedFctLbl[packageNo].Location = new Point(33, pos);
                activatedFctLbl[packageNo].Height = CHECK_HEIGHT;
                activatedFctLbl[packageNo].Width = 280;
                tabPage9063[packageNo].Controls.Add(activatedFctLbl[packageNo]);

                pos += 22;
                // Sized by NbFunctionalities, but entries for functionalities without a known name
                // stay null, which is why every reader of this array skips nulls.
                funct9063CheckBox[packageNo] = new LVLabel[packages[packageNo].NbFunctionalities];

                int tempIndex = 0;
                for (int i = 0; i < packages[packageNo].NbFunctionalities; i++)
                {
                    int funcInd = module9063Functionality[packageNo].functionality[i];
                 
                    // Functionality values that SelectFeature9063 does not know are not shown.
                    if (SelectFeature9063(funcInd) != Strings.Feature_9069_No_Function)
                    {
                        Add9063CheckBox(packageNo, tempIndex, pos, funcInd);
                        pos += CHECK_HEIGHT + CHECK_SPACE;
                        tempIndex++;
                    }
                }
                    
                if (tempIndex == 0)
                {
                    // When nothing is shown, a one-slot array holds a placeholder named with index
                    // -1, whose text is the no-function message. This row is what the fixed
                    // 81-pixel page height allows for.
                    funct9063CheckBox[packageNo] = new LVLabel[1];
                    Add9063CheckBox(packageNo, tempIndex, pos, -1);
                    pos += CHECK_HEIGHT + CHECK_SPACE;
                }
                // Add a space after the module groupbox to separate them
                pos += INIT_TAB_SPACE;
            }

            return pos;
        }

        /// <summary>
        /// Add a checkbox to the interface 9063
        /// </summary>
        /// <param name="moduleIndex">index of the module</param>
        /// <param name="checkIndex">index of the check box</param>
        /// <param name="pos">the height of the checkbox</param>
        /// <param name="functionalityIndex">the index of the functionality</param>
        private void Add9063CheckBox(int moduleIndex, int checkIndex, int pos, int functionalityIndex)
        {
            // GetFunctionalityIndexFromName parses the Name "module functionality" back, so its
            // format must not change.
            funct9063CheckBox[moduleIndex][checkIndex] = new LVLabel();
            funct9063CheckBox[moduleIndex][checkIndex].Text = SelectFeature9063(functionalityIndex);
            funct9063CheckBox[moduleIndex][checkIndex].Location = new Point(LIST_HEIGHT, pos);
            funct9063CheckBox[moduleIndex][checkIndex].Height = CHECK_HEIGHT;
            funct9063CheckBox[moduleIndex][checkIndex].Width = 340;
            funct9063CheckBox[moduleIndex][checkIndex].Name = moduleIndex.ToString() + " " + functionalityIndex.ToString();

            tabPage9063[moduleIndex].Controls.Add(funct9063CheckBox[moduleIndex][checkIndex]);
        }


        /// <summary>
        /// 9063 create page
        /// </summary>
        /// <param name="index"></param>
        /// <param name="moduleFunctionality"></param>
        /// <param name="pos"></param>
        private void AddModule9063(int index, LVEmsFunctionality moduleFunctionality, int pos)
        {
            string SerialNo = moduleFunctionality.ExtractSerialNumber();

            tabPage9063[index].SetPropertyFromResKey(typeof(Strings), new string[] { "LKEY_341" }, new string[] { "", " " + SerialNo + " " }, "Text");
            tabCtrl9063.Controls.Add(tabPage9063[index]);
        }

        /// <summary>
        /// Inserts the actives 8960 functionaltities in the dialog
        /// </summary>
        /// <param name="module8960Functionality">Functionality information of the 8960 modules</param>
        /// <returns> The position after the last inserted element</returns>
        private int InsertModule8960(List<LVEmsFunctionality> module8960Functionality)
        {
            int pos = INIT_SPACE;
            int tempSpace = INIT_SPACE;
            
            fctAvailableLbl = new LVLabel[nbModule8960];
            funct8960CheckBox = new LVLabel[nbModule8960][];
            funct8960ComboBox = new LVListBox[nbModule8960];

            // This is the same call as in the constructor, so packages line up with the heights
            // computed there.
            Module8960Packages[] packages = Module8960Packages.GetPackages(module8960Functionality);

            for (int moduleNo = 0; moduleNo < nbModule8960; moduleNo++)
            {
                // The three branches must match the height rule in the constructor: functionality
                // rows, one placeholder row in HARDWARE_VALIDATION mode, or the label alone.
                if (packages[moduleNo].NbFunctionalities > 0)
                {
                    // Add a new tab for each module
                    AddModule8960(moduleNo, module8960Functionality[moduleNo], tempSpace);
                    tempSpace += grpBox8960Module[moduleNo].Height + INIT_TAB_SPACE;

                    pos = INIT_SPACE;

                    // "Activated functionalities :" label

                    fctAvailableLbl[moduleNo] = new LVLabel();
                    fctAvailableLbl[moduleNo].SetPropertyFromResKey(typeof(Strings), "Available_Functions", "Text");
                    fctAvailableLbl[moduleNo].Location = new Point(33, pos);
                    fctAvailableLbl[moduleNo].Height = CHECK_HEIGHT;
                    fctAvailableLbl[moduleNo].Width = 280;
                    grpBox8960Module[moduleNo].Controls.Add(fctAvailableLbl[moduleNo]);

                    pos += 22;

                    int check = 0;

                    funct8960CheckBox[moduleNo] = new LVLabel[packages[moduleNo].NbFunctionalities];

                    for (int i = 0; i < packages[moduleNo].NbFunctionalities; i++)
                    {
                        int funcInd = module8960Functionality[moduleNo].functionality[i];
                        
                        Add8960CheckBox(moduleNo, check, pos, funcInd);
                        pos += CHECK_HEIGHT + CHECK_SPACE;
                        check++;
                    }


                }
                else if(GarmeTec.GetApp().ProgramMode == LVApp.ExecutingMode.HARDWARE_VALIDATION)
                {
                    // Add a new tab for each module
                    AddModule8960(moduleNo, module8960Functionality[moduleNo], tempSpace);
                    tempSpace += grpBox8960Module[moduleNo].Height + INIT_TAB_SPACE;

                    pos = INIT_SPACE;

                    // "Activated functionalities :" label

                    fctAvailableLbl[moduleNo] = new LVLabel();
                    fctAvailableLbl[moduleNo].SetPropertyFromResKey(typeof(Strings), "Available_Functions", "Text");
                    fctAvailableLbl[moduleNo].Location = new Point(33, pos);
                    fctAvailableLbl[moduleNo].Height = CHECK_HEIGHT;
                    fctAvailableLbl[moduleNo].Width = 280;
                    grpBox8960Module[moduleNo].Controls.Add(fctAvailableLbl[moduleNo]);

                    pos += 22;

                    // The placeholder is named with index 0, so OnOkClick sets bit 0 and accepts
                    // the module.
                    funct8960CheckBox[moduleNo] = new LVLabel[1];
                    
                    funct8960CheckBox[moduleNo][0] = new LVLabel();
                    funct8960CheckBox[moduleNo][0].Text = "Quality Control - Contrôle Qualité";
                    funct8960CheckBox[moduleNo][0].Location = new Point(LIST_HEIGHT, pos);
                    funct8960CheckBox[moduleNo][0].Height = CHECK_HEIGHT;
                    funct8960CheckBox[moduleNo][0].Width = 260;
                    funct8960CheckBox[moduleNo][0].Name = moduleNo.ToString() + " " + 0.ToString();

                    grpBox8960Module[moduleNo].Controls.Add(funct8960CheckBox[moduleNo][0]);

                    // Hardware mode is forced and locked here. A duplicate serial number found
                    // later in the constructor still overrides this.
                    standAloneCheckBox.Checked = false;
                    standAloneCheckBox.Enabled = false;
                }
                else
                {
                    // Add a new tab for each module
                    AddModule8960(moduleNo, module8960Functionality[moduleNo], tempSpace);
                    // Outside HARDWARE_VALIDATION mode, a module with no functionality shows only
                    // this label, and funct8960CheckBox[moduleNo] stays null.
                    tempSpace += grpBox8960Module[moduleNo].Height + INIT_TAB_SPACE;

                    pos = INIT_SPACE;

                    // "Activated functionalities :" label

                    fctAvailableLbl[moduleNo] = new LVLabel();
                    fctAvailableLbl[moduleNo].SetPropertyFromResKey(typeof(Strings), "Feature_8960_00", "Text");
                    fctAvailableLbl[moduleNo].Location = new Point(33, pos);
                    fctAvailableLbl[moduleNo].Height = CHECK_HEIGHT;
                    fctAvailableLbl[moduleNo].Width = 280;
                    grpBox8960Module[moduleNo].Controls.Add(fctAvailableLbl[moduleNo]);

                    pos += 22;
                }

            }

             
            return pos;
        }


        private void Add8960CheckBox(int moduleIndex, int checkIndex, int pos, int functionalityIndex)
        {
            funct8960CheckBox[moduleIndex][checkIndex] = new LVLabel();
            funct8960CheckBox[moduleIndex][checkIndex].Text = SelectFeature8960(functionalityIndex);
            funct8960CheckBox[moduleIndex][checkIndex].Location = new Point(LIST_HEIGHT, pos);
            funct8960CheckBox[moduleIndex][checkIndex].Height = CHECK_HEIGHT;
            funct8960CheckBox[moduleIndex][checkIndex].Width = 260;
            // Uses the same "module functionality" name format as the 9063 labels, parsed by
            // GetFunctionalityIndexFromName.
            funct8960CheckBox[moduleIndex][checkIndex].Name = moduleIndex.ToString() + " " + functionalityIndex.ToString();

            grpBox8960Module[moduleIndex].Controls.Add(funct8960CheckBox[moduleIndex][checkIndex]);
        }


        /// <summary>
        /// 8960 create groupe box
        /// </summary>
        /// <param name="index"></param>
        /// <param name="moduleFunctionality"></param>
        /// <param name="pos"></param> 
        private void AddModule8960(int index, LVEmsFunctionality moduleFunctionality, int pos)
        {
            string SerialNo = moduleFunctionality.ExtractSerialNumber();
            grpBox8960Module[index].Location = new Point(GROUP_SPACE + 5, pos);
            grpBox8960Module[index].Name = "moduleLabel8960";
            grpBox8960Module[index].Width = 400;
            grpBox8960Module[index].SetPropertyFromResKey(typeof(Strings), new string[] { "LKEY_340", "LKEY_341", "Found" }, new string[] { "", " 8960 ", " " + SerialNo + " " }, "Text");
            grpBox8960.Controls.Add(grpBox8960Module[index]);
        }

        private string SelectFeature9063(int no)
        {
            LVEmsGlobal.Module9063Functionalities func = (LVEmsGlobal.Module9063Functionalities)no;

            switch (func)
            {
                case LVEmsGlobal.Module9063Functionalities.FUNC_10:
                    return Strings.Feature_9069_10;  
                case LVEmsGlobal.Module9063Functionalities.FUNC_20:
                    return Strings.Feature_9069_20;
                case LVEmsGlobal.Module9063Functionalities.FUNC_30:
                    return Strings.Feature_9069_30;
                case LVEmsGlobal.Module9063Functionalities.FUNC_40:
                    return Strings.Feature_9069_40;
                case LVEmsGlobal.Module9063Functionalities.FUNC_S0:
                    return Strings.Feature_9069_S0;
                case LVEmsGlobal.Module9063Functionalities.FUNC_50:
                    return Strings.Feature_9069_50;
                case LVEmsGlobal.Module9063Functionalities.FUNC_60:
                    return Strings.Feature_9069_60;
                case LVEmsGlobal.Module9063Functionalities.FUNC_70:
                    return Strings.Feature_9069_70;
                case LVEmsGlobal.Module9063Functionalities.FUNC_80:
                    return Strings.Feature_9069_80;
                case LVEmsGlobal.Module9063Functionalities.FUNC_90:
                    return Strings.Feature_9069_90;
                case LVEmsGlobal.Module9063Functionalities.FUNC_A0:
                    return Strings.Feature_9069_A0;
                case LVEmsGlobal.Module9063Functionalities.FUNC_B0:
                    return Strings.Feature_9069_B0;
                case LVEmsGlobal.Module9063Functionalities.FUNC_C0:
                    return Strings.Feature_9069_C0;
                case LVEmsGlobal.Module9063Functionalities.FUNC_D0:
                    return Strings.Feature_9069_D0;
                default:
                    // Any value not listed maps to this text, which InsertModule9063 uses to skip
                    // the functionality.
                    return Strings.Feature_9069_No_Function;
            }
        }
  
        private string SelectFeature8960(int no)
        {
            LVEmsGlobal.Module8960Functionalities func = (LVEmsGlobal.Module8960Functionalities)no;
            
            switch (func)
            {
                case LVEmsGlobal.Module8960Functionalities.FUNC_01:
                    return Strings.Feature_8960_01;
                case LVEmsGlobal.Module8960Functionalities.FUNC_02:
                    return Strings.Feature_8960_02;
                case LVEmsGlobal.Module8960Functionalities.FUNC_03:
                    return Strings.Feature_8960_03;
                case LVEmsGlobal.Module8960Functionalities.FUNC_04:
                    return Strings.Feature_8960_04;
                case LVEmsGlobal.Module8960Functionalities.FUNC_05:
                    return Strings.Feature_8960_05;
                case LVEmsGlobal.Module8960Functionalities.FUNC_06:
                    return Strings.Feature_8960_06;
                case LVEmsGlobal.Module8960Functionalities.FUNC_07:
                    return Strings.Feature_8960_07;
                default:
                    // Values not listed give empty text.
                    return "";
            }
        }

        /// <summary>
        /// Checks that no two modules of the same type share a serial number
        /// </summary>
        /// <returns> False if two modules of the same type have the same serial number.</returns>
        private bool ValidateSerialNumbers(List<LVEmsFunctionality> module9063Functionality, List<LVEmsFunctionality> module8960Functionality)
        {
            String serialNo;
            String serialNoTest;

            for (int i = 0; i < module9063Functionality.Count; i++)
            {
                serialNo = module9063Functionality[i].ExtractSerialNumber();

                for (int j = 0; j < module9063Functionality.Count; j++)
                {
                    serialNoTest = module9063Functionality[j].ExtractSerialNumber();
                    // i != j keeps a module from matching itself. Modules of different types may
                    // share a number, and the 8540 is not checked.
                    if (i != j && serialNo == serialNoTest)
                    {
                        return false;
                    }
                }
            }

            for (int i = 0; i < module8960Functionality.Count; i++)
            {
                serialNo = module8960Functionality[i].ExtractSerialNumber();

                for (int j = 0; j < module8960Functionality.Count; j++)
                {
                    serialNoTest = module8960Functionality[j].ExtractSerialNumber();
                    if (i != j && serialNo == serialNoTest)
                    {
                        return false;
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Enables or disables the OK button.
        /// </summary>
        private void UpdateOkBtnStatus()
        {
            // OK is enabled only when the module counts are within the limits and a network is
            // chosen; the stand-alone setting makes no difference.
            if (nbModule8960 > 1 || nbModule9063 > 3 || nbModule8540 > 1)
            {
                okBtn.Enabled = false;
            }
            else if(!radioButton60Hz120V.Checked && !radioButton50Hz220V.Checked && !radioButton50Hz240V.Checked && !radioButton60Hz220V.Checked)
            {
                okBtn.Enabled = false;
            }
            else if (standAloneCheckBox.Checked)
            {
                okBtn.Enabled = true;
            }
            else
            {
                okBtn.Enabled = true;
            }
        }
    }
}
