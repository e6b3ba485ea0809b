/*
 * Defines the application's settings list, where each entry is an LVSetting with a default value,
 * an id taken from the Setting enum, and a type. The constructor registers the defaults, and the
 * indexer lets callers pass an enum member instead of casting it to int. When a setting changes,
 * only Language leads to any work: it switches the active language and saves it to the language
 * file. If a module is open, it also resets that module's table settings.
 */
using System;
using System.Windows.Forms;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Localization;
using System.Diagnostics;
using System.Reflection;

namespace RaltaLia.GarmeTec {
    /// <summary>
    /// Summary description for GarmeTecSettings.
    /// </summary>
    public class GarmeTecSettings : LVCommonSettings  
    {
        #region ENUMERATIONS

        /// <summary>
        /// Each member cast to int is the id given to one LVSetting below.
        /// </summary>
        public enum Setting
        {
            Connected,
            Language,
            Units,
            Version,
            FromYear,
            ToYear
        };

        #endregion ENUMERATIONS

        #region CONSTRUCTORS
        public GarmeTecSettings() : base ()
        {
            // Language defaults to "en" under the "App" category, and its validater accepts only
            // string values.
            mSettings.Add(new LVSetting("en",(int)Setting.Language, null, null,null, typeof(string), new LVSettingCategory[]{new LVSettingCategory("App")}, null, new IValidater[]{new LVTypeValidater(typeof(string))}));
            mSettings.Add(new LVSetting(LVEmsGlobal.UnitsEnum.Metric, (int)Setting.Units, typeof(LVEmsGlobal.UnitsEnum)));
            mSettings.Add(new LVSetting(false, (int)Setting.Connected, typeof(bool), null));
            FileVersionInfo fvi = FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location);
            // Version is the product version read from the file of this assembly.
            mSettings.Add(new LVSetting(fvi.ProductVersion, (int)Setting.Version,typeof(string)));
            mSettings.Add(new LVSetting(-1, (int)Setting.FromYear,typeof(int)));
            // FromYear starts at -1, and ToYear starts at the current year at the moment this
            // object is built.
            mSettings.Add(new LVSetting(DateTime.Now.Year, (int)Setting.ToYear, typeof(int)));
        }
        #endregion CONSTRUCTORS

        #region GETTERS AND SETTERS

        /// <summary>
        /// Provided to simplify user code (no need to cast)
        /// </summary>
        public LVSetting this[Setting s]
        {
            get { return base[(int)s]; }
        }
        #endregion GETTERS AND SETTERS

        #region METHODS

        protected override void OnSettingsChanged(object sender, EventArgs args)
        {
            // The sender must be an LVSetting; its Id is cast back to Setting to choose the case,
            // and ids with no case do nothing.
            Setting id = (Setting)((LVSetting)sender).Id;
            switch (id)
            {
                case Setting.Language:
                    LVLanguage.SetLanguage((string)((LVSetting)sender).Value);
                    LVApp.setLanguageToFile("GARMETEC", (string)((LVSetting)sender).Value);
                    // The table reset is skipped while there is no app or no current module.
                    if (GarmeTec.GetApp() != null && GarmeTec.GetApp().CurrentModule != null)
                        ((GarmeTecModule)GarmeTec.GetApp().CurrentModule).ResetTableSettings();
                    break;

            }
        }
        #endregion
    }
}
