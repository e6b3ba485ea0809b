// Stand-in for the maker's property-grid settings framework (RaltaLia.Settings): a Setting holds
// one SettingModifier per public property, through which values are read and written and the
// change, visibility, read-only state and bounds of each row are controlled.
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Resources;

namespace RaltaLia.Settings
{
    public delegate void SettingsHandler(object sender, SettingEventArgs args);

    public class SettingEventArgs : EventArgs
    {
        private SettingModifier mSetting;

        public SettingEventArgs(SettingModifier setting)
        {
            mSetting = setting;
        }

        public SettingModifier Setting
        {
            get { return mSetting; }
        }
    }

    /// <summary>
    /// Access to one property of a Setting: its value, its row state and its change event, raised
    /// with the owning Setting as sender.
    /// </summary>
    public class SettingModifier
    {
        private Setting mOwner;
        private PropertyInfo mProperty;
        private bool mReadOnly;
        private bool mVisible = true;
        private object mBottom;
        private object mUp;

        public event SettingsHandler SettingsChanged;

        public SettingModifier(Setting owner, PropertyInfo property)
        {
            mOwner = owner;
            mProperty = property;
            ValidationAttribute validation = (ValidationAttribute)Attribute.GetCustomAttribute(property, typeof(ValidationAttribute));
            if (validation != null)
            {
                mBottom = validation.Min;
                mUp = validation.Max;
            }
            ReadOnlyAttribute readOnly = (ReadOnlyAttribute)Attribute.GetCustomAttribute(property, typeof(ReadOnlyAttribute));
            mReadOnly = readOnly != null && readOnly.IsReadOnly;
        }

        public string PropertyName
        {
            get { return mProperty.Name; }
        }

        public PropertyInfo Property
        {
            get { return mProperty; }
        }

        /// <summary>
        /// The value is converted to the property's type (an enum from another enum or an int, a
        /// float from any number) before it is written; the change is then raised.
        /// </summary>
        public object Value
        {
            get { return mProperty.GetValue(mOwner, null); }
            set
            {
                Type type = mProperty.PropertyType;
                object converted = value;
                if (type.IsEnum && value != null && value.GetType() != type)
                    converted = Enum.ToObject(type, Convert.ToInt32(value, CultureInfo.InvariantCulture));
                else if (!type.IsEnum && value != null && value.GetType() != type && value is IConvertible)
                    converted = Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
                mProperty.SetValue(mOwner, converted, null);
                if (SettingsChanged != null)
                    SettingsChanged(mOwner, new SettingEventArgs(this));
            }
        }

        public bool ReadOnly
        {
            get { return mReadOnly; }
            set { mReadOnly = value; }
        }

        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        public object Bottom
        {
            get { return mBottom; }
            set { mBottom = value; }
        }

        public object Up
        {
            get { return mUp; }
            set { mUp = value; }
        }
    }

    /// <summary>
    /// Base of a settings object shown in a property grid: one modifier per public property of the
    /// derived type.
    /// </summary>
    public abstract class Setting
    {
        private Hashtable mModifiers = new Hashtable();

        protected Setting()
        {
            foreach (PropertyInfo property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.CanRead && property.CanWrite && property.GetIndexParameters().Length == 0)
                    mModifiers[property.Name] = new SettingModifier(this, property);
            }
        }

        public SettingModifier this[string propertyName]
        {
            get { return (SettingModifier)mModifiers[propertyName]; }
        }

        public virtual void WriteSetting(string name)
        {
        }

        public virtual void WriteAllSettings()
        {
        }
    }

    /// <summary>
    /// Translation of an enum member (resource key), or of a property (category, display name and
    /// description keys; an empty key means none). The resources are those of the decorated type's
    /// assembly under the given base name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property)]
    public class TranslationAttribute : Attribute
    {
        private string mBaseName;
        private string mKey;
        private string mCategoryKey;
        private string mDescriptionKey;

        public TranslationAttribute(string baseName, string key)
        {
            mBaseName = baseName;
            mKey = key;
        }

        public TranslationAttribute(string baseName, string categoryKey, string displayNameKey, string descriptionKey)
        {
            mBaseName = baseName;
            mCategoryKey = categoryKey;
            mKey = displayNameKey;
            mDescriptionKey = descriptionKey;
        }

        public string BaseName { get { return mBaseName; } }
        public string Key { get { return mKey; } }
        public string CategoryKey { get { return mCategoryKey; } }
        public string DescriptionKey { get { return mDescriptionKey; } }

        public static string Translate(Assembly assembly, string baseName, string key)
        {
            if (string.IsNullOrEmpty(key))
                return "";
            string text = new ResourceManager(baseName, assembly).GetString(key);
            return text ?? key;
        }
    }

    /// <summary>
    /// The value type, bounds and display format of a numeric property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValidationAttribute : Attribute
    {
        public ValidationAttribute(Type valueType, float min, float max, string format)
        {
            ValueType = valueType;
            Min = min;
            Max = max;
            Format = format;
        }

        public Type ValueType { get; private set; }
        public float Min { get; private set; }
        public float Max { get; private set; }
        public string Format { get; private set; }
    }

    /// <summary>
    /// Large and small increments of a numeric property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StepAttribute : Attribute
    {
        public StepAttribute(float largeStep, float smallStep)
        {
            LargeStep = largeStep;
            SmallStep = smallStep;
        }

        public float LargeStep { get; private set; }
        public float SmallStep { get; private set; }
    }

    /// <summary>
    /// Shows an enum's members by their translated texts and reads them back.
    /// </summary>
    public class EnumerationConverter : EnumConverter
    {
        public EnumerationConverter(Type type) : base(type)
        {
        }

        private string TextOf(object value)
        {
            string name = Enum.GetName(EnumType, value);
            if (name == null)
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            TranslationAttribute translation = (TranslationAttribute)Attribute.GetCustomAttribute(EnumType.GetField(name), typeof(TranslationAttribute));
            return translation == null ? name : TranslationAttribute.Translate(EnumType.Assembly, translation.BaseName, translation.Key);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
                return TextOf(value);
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                foreach (object member in Enum.GetValues(EnumType))
                {
                    if (TextOf(member) == (string)value)
                        return member;
                }
            }
            return base.ConvertFrom(context, culture, value);
        }
    }

    /// <summary>
    /// Reads and shows a float in the current culture.
    /// </summary>
    public class FloatTypeConverter : SingleConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is float)
                return ((float)value).ToString("0.0##", culture ?? CultureInfo.CurrentCulture);
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
