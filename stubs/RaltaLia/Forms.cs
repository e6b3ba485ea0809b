// Stand-in for the maker's Windows Forms library (RaltaLia.Windows.Forms): the translatable form
// base and the LV controls, thin subclasses of the standard controls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using RaltaLia.Localization;

namespace RaltaLia.Windows.Forms
{
    /// <summary>
    /// Keeps the translation id of each control of a form.
    /// </summary>
    public class LVLanguagePropertyProvider : Component, IExtenderProvider
    {
        private Hashtable mIds = new Hashtable();

        public LVLanguagePropertyProvider(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }

        public void SetTranslationID(Control control, string id)
        {
            mIds[control] = id;
        }

        /// <summary>
        /// Sets the Text of every control that has an id to that id's text in the given culture.
        /// </summary>
        public void Apply(ResourceManager manager, CultureInfo culture)
        {
            foreach (DictionaryEntry entry in mIds)
            {
                string text = manager.GetString((string)entry.Value, culture);
                if (text != null)
                    ((Control)entry.Key).Text = text;
            }
        }
    }

    /// <summary>
    /// Base of the translatable forms: the translation ids of its controls follow the UI language.
    /// </summary>
    public class LVForm : Form
    {
        protected HelpProvider mHelpProvider = new HelpProvider();
        private string mLanguage;
        private string mHelpFileName;

        public LVForm()
        {
            LVLanguage.Translate += new EventHandler(OnLanguageChanged);
        }

        public string HelpNamespace
        {
            get { return mHelpProvider.HelpNamespace; }
            set { mHelpProvider.HelpNamespace = value; }
        }

        public string HelpFileName
        {
            get { return mHelpFileName; }
            set { mHelpFileName = value; }
        }

        public string HelpKeyword
        {
            get { return mHelpProvider.GetHelpKeyword(this); }
            set { mHelpProvider.SetHelpKeyword(this, value); }
        }

        public HelpNavigator HelpNavigator
        {
            get { return mHelpProvider.GetHelpNavigator(this); }
            set { mHelpProvider.SetHelpNavigator(this, value); }
        }

        /// <summary>
        /// Translates the form into the given culture, on the form's own thread, whose UI culture
        /// becomes that culture.
        /// </summary>
        public void SetLanguage(string cultureName)
        {
            mLanguage = cultureName;
            if (InvokeRequired)
            {
                // A window whose handle is not created yet is translated when it is loaded.
                if (IsHandleCreated)
                    BeginInvoke(new MethodInvoker(delegate { SetLanguage(cultureName); }));
                return;
            }
            Thread.CurrentThread.CurrentUICulture = CultureInfo.GetCultureInfo(cultureName);
            OnTranslate(this, EventArgs.Empty);
        }

        /// <summary>
        /// A form is shown in the current language.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            OnTranslate(this, EventArgs.Empty);
        }

        private void OnLanguageChanged(object sender, EventArgs e)
        {
            SetLanguage(LVLanguage.GetLanguage());
        }

        /// <summary>
        /// Applies the translation ids registered for this form in
        /// LVLanguage.LanguagePropertyProviderHashtable.
        /// </summary>
        public virtual void OnTranslate(object sender, EventArgs e)
        {
            LVLanguagePropertyProvider provider = (LVLanguagePropertyProvider)LVLanguage.LanguagePropertyProviderHashtable[this];
            ResourceManager manager = this is ITranslatableContainer ? ((ITranslatableContainer)this).GetRessMgr() : LVLanguage.GetTranslateResManager(GetType().Assembly);
            if (provider != null && manager != null)
                provider.Apply(manager, CultureInfo.GetCultureInfo(mLanguage ?? LVLanguage.GetLanguage()));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LVLanguage.Translate -= new EventHandler(OnLanguageChanged);
                LVLanguage.LanguagePropertyProviderHashtable.Remove(this);
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// The form of a module, which becomes the application's main window.
    /// </summary>
    public class LVModuleForm : LVForm
    {
    }

    public class LVLabel : Label
    {
        public void SetPropertyFromResKey(Type resourceType, string key, string propertyName)
        {
            LVThreadSafe.SetPropertyFromResKey(this, resourceType, key, propertyName);
        }
    }

    /// <summary>
    /// Builds texts[0] + keys[0] + texts[1] + keys[1] + ... (+ texts[n] when there is one more
    /// text than keys), the keys read from the resources of resourceType.
    /// </summary>
    internal static class LVComposedText
    {
        public static void Set(Control target, Type resourceType, string[] keys, string[] texts, string propertyName)
        {
            ResourceManager manager = new ResourceManager(resourceType.FullName, resourceType.Assembly);
            string text = "";
            for (int i = 0; i < keys.Length; i++)
            {
                text += (i < texts.Length ? texts[i] : "") + (manager.GetString(keys[i]) ?? keys[i]);
            }
            if (texts.Length > keys.Length)
                text += texts[keys.Length];
            target.GetType().GetProperty(propertyName).SetValue(target, text, null);
        }
    }

    public class LVGroupBox : GroupBox
    {
        public void SetPropertyFromResKey(Type resourceType, string[] keys, string[] texts, string propertyName)
        {
            LVComposedText.Set(this, resourceType, keys, texts, propertyName);
        }
    }

    public class LVTabPage : TabPage
    {
        public void SetPropertyFromResKey(Type resourceType, string[] keys, string[] texts, string propertyName)
        {
            LVComposedText.Set(this, resourceType, keys, texts, propertyName);
        }
    }

    public class LVTabControl : TabControl
    {
    }

    public class LVButton : Button
    {
    }

    public class LVCheckBox : CheckBox
    {
    }

    public class LVRadioButton : RadioButton
    {
    }

    public class LVComboBox : ComboBox
    {
    }

    public class LVListBox : ListBox
    {
    }

    public class LVTextBox : TextBox
    {
    }

    /// <summary>
    /// Lists the languages the program has translations for: English, and each culture folder of
    /// the given folder that holds satellite resources.
    /// </summary>
    public class LVLanguageComboBox : ComboBox
    {
        public void GenerateLanguage(string folder, string cultureName)
        {
            Items.Clear();
            Items.Add(new LVCultureInfo(CultureInfo.GetCultureInfo("en")));
            foreach (string directory in Directory.GetDirectories(folder))
            {
                if (Directory.GetFiles(directory, "*.resources.dll").Length == 0)
                    continue;
                try
                {
                    Items.Add(new LVCultureInfo(CultureInfo.GetCultureInfo(Path.GetFileName(directory))));
                }
                catch (ArgumentException)
                {
                }
            }
            for (int i = 0; i < Items.Count; i++)
            {
                if (((LVCultureInfo)Items[i]).CultureInfo.Name == cultureName)
                    SelectedIndex = i;
            }
            if (SelectedIndex < 0)
                SelectedIndex = 0;
        }

        public LVCultureInfo SelectedCultureInfo
        {
            get { return (LVCultureInfo)SelectedItem; }
        }
    }

    /// <summary>
    /// A text box that takes numbers only; NumericValue follows Text.
    /// </summary>
    public class LVNumericTextBox : TextBox
    {
        public bool AllowFloat { get; set; }
        public bool AllowNegative { get; set; }
        public int BaseMode { get; set; }
        public string ValueMask { get; set; }

        public float NumericValue
        {
            get
            {
                float value;
                return float.TryParse(Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value) ? value : 0f;
            }
            set { Text = value.ToString(CultureInfo.CurrentCulture); }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            string separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            bool allowed = char.IsDigit(e.KeyChar) || char.IsControl(e.KeyChar)
                || (AllowFloat && separator.IndexOf(e.KeyChar) >= 0)
                || (AllowNegative && e.KeyChar == '-');
            e.Handled = !allowed;
            base.OnKeyPress(e);
        }
    }
}
