// Stand-in for the maker's application-settings classes (RaltaLia): settings known by id, with a
// change event, loaded from and saved to an XML file by LVXmlSettingsPersistor.
using System;
using System.Collections;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using System.Xml;

namespace RaltaLia
{
    public class LVSettingCategory
    {
        public LVSettingCategory(string name)
        {
        }
    }

    public interface IValidater
    {
        bool Validate(object value);
    }

    /// <summary>
    /// Accepts only values of the given type (or null).
    /// </summary>
    public class LVTypeValidater : IValidater
    {
        private Type mType;

        public LVTypeValidater(Type type)
        {
            mType = type;
        }

        public bool Validate(object value)
        {
            return value == null || mType.IsInstanceOfType(value);
        }
    }

    /// <summary>
    /// One application setting: an id, a type, a value and the validaters that guard it.
    /// </summary>
    public class LVSetting
    {
        private object mValue;
        private int mId;
        private Type mType;
        private IValidater[] mValidaters;

        public event EventHandler Changed;

        public LVSetting(object defaultValue, int id, string name, string description, object editor, Type type, LVSettingCategory[] categories, object converter, IValidater[] validaters)
            : this(defaultValue, id, type, validaters)
        {
        }

        public LVSetting(object defaultValue, int id, Type type)
            : this(defaultValue, id, type, null)
        {
        }

        public LVSetting(object defaultValue, int id, Type type, IValidater[] validaters)
        {
            mValue = defaultValue;
            mId = id;
            mType = type;
            mValidaters = validaters ?? new IValidater[0];
        }

        public int Id
        {
            get { return mId; }
        }

        public Type Type
        {
            get { return mType; }
        }

        /// <summary>
        /// A value refused by a validater throws; a new value raises Changed.
        /// </summary>
        public object Value
        {
            get { return mValue; }
            set
            {
                foreach (IValidater validater in mValidaters)
                {
                    if (!validater.Validate(value))
                        throw new ArgumentException("Invalid value for setting " + mId);
                }
                if (Equals(mValue, value))
                    return;
                mValue = value;
                if (Changed != null)
                    Changed(this, EventArgs.Empty);
            }
        }
    }

    /// <summary>
    /// The settings of an application or a module, indexed by setting id.
    /// </summary>
    public class LVCommonSettings
    {
        protected SettingCollection mSettings;

        public LVCommonSettings()
        {
            mSettings = new SettingCollection(this);
        }

        public LVSetting this[int id]
        {
            get
            {
                foreach (LVSetting setting in mSettings)
                {
                    if (setting.Id == id)
                        return setting;
                }
                return null;
            }
        }

        public IEnumerable All
        {
            get { return mSettings; }
        }

        protected virtual void OnSettingsChanged(object sender, EventArgs args)
        {
        }

        public void Load(RaltaLia.Settings.LVXmlSettingsPersistor persistor)
        {
            persistor.Load(this);
        }

        public void Save(RaltaLia.Settings.LVXmlSettingsPersistor persistor)
        {
            persistor.Save(this);
        }

        /// <summary>
        /// Hooks every added setting to OnSettingsChanged.
        /// </summary>
        protected class SettingCollection : CollectionBase
        {
            private LVCommonSettings mOwner;

            public SettingCollection(LVCommonSettings owner)
            {
                mOwner = owner;
            }

            public void Add(LVSetting setting)
            {
                setting.Changed += new EventHandler(mOwner.OnSettingsChanged);
                List.Add(setting);
            }
        }
    }
}

namespace RaltaLia.Settings
{
    /// <summary>
    /// Keeps a settings object in an XML file of the user's application data folder, under the
    /// application key (the product name in capitals).
    /// </summary>
    public class LVXmlSettingsPersistor
    {
        private string mFile;

        public LVXmlSettingsPersistor()
        {
        }

        private string FileFor(LVCommonSettings settings)
        {
            if (mFile == null)
                mFile = Path.Combine(LVApp.GetAppDataFolder(Application.ProductName.ToUpperInvariant()), settings.GetType().Name + ".xml");
            return mFile;
        }

        public void Load(LVCommonSettings settings)
        {
            string file = FileFor(settings);
            if (!File.Exists(file))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            foreach (XmlElement element in doc.DocumentElement.GetElementsByTagName("Setting"))
            {
                LVSetting setting = settings[XmlConvert.ToInt32(element.GetAttribute("Id"))];
                if (setting != null && setting.Type != null)
                    setting.Value = TypeDescriptor.GetConverter(setting.Type).ConvertFromInvariantString(element.InnerText);
            }
        }

        public void Save(LVCommonSettings settings)
        {
            XmlDocument doc = new XmlDocument();
            XmlElement root = doc.CreateElement("Settings");
            doc.AppendChild(root);
            foreach (LVSetting setting in settings.All)
            {
                if (setting.Type == null || setting.Value == null)
                    continue;
                XmlElement element = doc.CreateElement("Setting");
                element.SetAttribute("Id", XmlConvert.ToString(setting.Id));
                element.InnerText = TypeDescriptor.GetConverter(setting.Type).ConvertToInvariantString(setting.Value);
                root.AppendChild(element);
            }
            doc.Save(FileFor(settings));
        }
    }
}
