// Stand-in for the maker's localization library (RaltaLia.Localization): the current language,
// its change event, the translation resources of an assembly and the per-form translation ids.
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Threading;
using System.Windows.Forms;

namespace RaltaLia.Localization
{
    /// <summary>
    /// A form or dialog that gives its own translation resources.
    /// </summary>
    public interface ITranslatableContainer
    {
        ResourceManager GetRessMgr();
    }

    /// <summary>
    /// A language offered in a language list.
    /// </summary>
    public class LVCultureInfo
    {
        private CultureInfo mCultureInfo;

        public LVCultureInfo(CultureInfo cultureInfo)
        {
            mCultureInfo = cultureInfo;
        }

        public CultureInfo CultureInfo
        {
            get { return mCultureInfo; }
        }

        public override string ToString()
        {
            return mCultureInfo.NativeName;
        }
    }

    public static class LVLanguage
    {
        private static Hashtable mProviders = new Hashtable();
        private static Hashtable mManagers = new Hashtable();

        /// <summary>
        /// Raised once the UI language has changed.
        /// </summary>
        public static event EventHandler Translate;

        /// <summary>
        /// Form → LVLanguagePropertyProvider of that form.
        /// </summary>
        public static Hashtable LanguagePropertyProviderHashtable
        {
            get { return mProviders; }
        }

        public static void SetLanguage(string cultureName)
        {
            CultureInfo culture = CultureInfo.GetCultureInfo(cultureName);
            Thread.CurrentThread.CurrentUICulture = culture;
            CultureInfo.DefaultThreadCurrentUICulture = culture;
            if (Translate != null)
                Translate(null, EventArgs.Empty);
        }

        public static string GetLanguage()
        {
            return Thread.CurrentThread.CurrentUICulture.Name;
        }

        /// <summary>
        /// Prepares the translation resources of the program.
        /// </summary>
        public static void InitializeResourceManager()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry != null)
                GetTranslateResManager(entry);
        }

        /// <summary>
        /// The translation table of an assembly: its embedded "...Translation.Strings" resources.
        /// </summary>
        public static ResourceManager GetTranslateResManager(Assembly assembly)
        {
            lock (mManagers)
            {
                ResourceManager manager = (ResourceManager)mManagers[assembly];
                if (manager == null)
                {
                    foreach (string name in assembly.GetManifestResourceNames())
                    {
                        if (name.EndsWith(".Translation.Strings.resources"))
                            manager = new ResourceManager(name.Substring(0, name.Length - ".resources".Length), assembly);
                    }
                    mManagers[assembly] = manager;
                }
                return manager;
            }
        }

        /// <summary>
        /// The text of a key in the current UI language, or the key itself when it has none.
        /// </summary>
        public static string GetText(string key, Assembly assembly)
        {
            ResourceManager manager = GetTranslateResManager(assembly);
            string text = manager == null ? null : manager.GetString(key);
            return text ?? key;
        }
    }

    /// <summary>
    /// Sets a control's property from a resource key, on the control's own thread.
    /// </summary>
    public static class LVThreadSafe
    {
        public static void SetPropertyFromResKey(Control target, Type resourceType, string key, string propertyName)
        {
            SetPropertyFromResKey(target, resourceType, key, propertyName, -1);
        }

        /// <summary>
        /// With an index, the property is a list and its item at that index is replaced.
        /// </summary>
        public static void SetPropertyFromResKey(Control target, Type resourceType, string key, string propertyName, int index)
        {
            if (target.InvokeRequired)
            {
                target.Invoke(new MethodInvoker(delegate { SetPropertyFromResKey(target, resourceType, key, propertyName, index); }));
                return;
            }
            string text = new ResourceManager(resourceType.FullName, resourceType.Assembly).GetString(key) ?? key;
            PropertyInfo property = target.GetType().GetProperty(propertyName);
            if (index < 0)
                property.SetValue(target, text, null);
            else
                ((IList)property.GetValue(target, null))[index] = text;
        }
    }
}
