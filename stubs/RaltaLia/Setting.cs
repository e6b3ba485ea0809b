// Stand-in for the maker's property-grid settings framework (RaltaLia.Settings): a Setting holds
// one SettingModifier per public property, through which values are read and written and the
// change, visibility, read-only state and bounds of each row are controlled; a Setting describes
// its rows to a PropertyGrid (translated texts, hidden and read-only rows, bounds).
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
    public abstract class Setting : ICustomTypeDescriptor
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

        /// <summary>
        /// The grid's rows: the visible properties that carry a TranslationAttribute.
        /// </summary>
        public PropertyDescriptorCollection GetProperties(Attribute[] attributes)
        {
            ArrayList rows = new ArrayList();
            foreach (PropertyDescriptor property in TypeDescriptor.GetProperties(this, attributes, true))
            {
                SettingModifier modifier = this[property.Name];
                if (modifier != null && modifier.Visible && property.Attributes[typeof(TranslationAttribute)] != null)
                    rows.Add(new SettingPropertyDescriptor(modifier, property));
            }
            return new PropertyDescriptorCollection((PropertyDescriptor[])rows.ToArray(typeof(PropertyDescriptor)));
        }

        public PropertyDescriptorCollection GetProperties()
        {
            return GetProperties(null);
        }

        public AttributeCollection GetAttributes() { return TypeDescriptor.GetAttributes(this, true); }
        public string GetClassName() { return TypeDescriptor.GetClassName(this, true); }
        public string GetComponentName() { return TypeDescriptor.GetComponentName(this, true); }
        public TypeConverter GetConverter() { return TypeDescriptor.GetConverter(this, true); }
        public EventDescriptor GetDefaultEvent() { return TypeDescriptor.GetDefaultEvent(this, true); }
        public PropertyDescriptor GetDefaultProperty() { return null; }
        public object GetEditor(Type editorBaseType) { return TypeDescriptor.GetEditor(this, editorBaseType, true); }
        public EventDescriptorCollection GetEvents() { return TypeDescriptor.GetEvents(this, true); }
        public EventDescriptorCollection GetEvents(Attribute[] attributes) { return TypeDescriptor.GetEvents(this, attributes, true); }
        public object GetPropertyOwner(PropertyDescriptor pd) { return this; }
    }

    /// <summary>
    /// One grid row: translated texts, read-only from the modifier, values written through the
    /// modifier and refused outside its Bottom/Up.
    /// </summary>
    public class SettingPropertyDescriptor : PropertyDescriptor
    {
        private SettingModifier mModifier;
        private PropertyDescriptor mProperty;
        private TranslationAttribute mTranslation;

        public SettingPropertyDescriptor(SettingModifier modifier, PropertyDescriptor property) : base(property)
        {
            mModifier = modifier;
            mProperty = property;
            mTranslation = (TranslationAttribute)property.Attributes[typeof(TranslationAttribute)];
        }

        private string Translate(string key)
        {
            return TranslationAttribute.Translate(mProperty.ComponentType.Assembly, mTranslation.BaseName, key);
        }

        public override string Category { get { return Translate(mTranslation.CategoryKey); } }
        public override string DisplayName { get { return Translate(mTranslation.Key); } }
        public override string Description { get { return Translate(mTranslation.DescriptionKey); } }
        public override bool IsReadOnly { get { return mModifier.ReadOnly; } }
        public override Type ComponentType { get { return mProperty.ComponentType; } }
        public override Type PropertyType { get { return mProperty.PropertyType; } }
        public override bool CanResetValue(object component) { return false; }
        public override void ResetValue(object component) { }
        public override bool ShouldSerializeValue(object component) { return mProperty.ShouldSerializeValue(component); }
        public override object GetValue(object component) { return mModifier.Value; }

        public override void SetValue(object component, object value)
        {
            if (value is float && mModifier.Bottom != null && mModifier.Up != null
                && ((float)value < Convert.ToSingle(mModifier.Bottom) || (float)value > Convert.ToSingle(mModifier.Up)))
            {
                throw new ArgumentOutOfRangeException(Name, value, string.Format("{0} .. {1}", mModifier.Bottom, mModifier.Up));
            }
            mModifier.Value = value;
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

        private static Hashtable mManagers = new Hashtable();

        public static string Translate(Assembly assembly, string baseName, string key)
        {
            if (string.IsNullOrEmpty(key))
                return "";
            ResourceManager manager;
            lock (mManagers)
            {
                manager = (ResourceManager)mManagers[baseName + "," + assembly.FullName];
                if (manager == null)
                    mManagers[baseName + "," + assembly.FullName] = manager = new ResourceManager(baseName, assembly);
            }
            return manager.GetString(key) ?? key;
        }
    }

    /// <summary>
    /// The bounds of a numeric property (its value type and display format are not used).
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class ValidationAttribute : Attribute
    {
        public ValidationAttribute(Type valueType, float min, float max, string format)
        {
            Min = min;
            Max = max;
        }

        public float Min { get; private set; }
        public float Max { get; private set; }
    }

    /// <summary>
    /// Large and small increments of a numeric property; not used.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class StepAttribute : Attribute
    {
        public StepAttribute(float largeStep, float smallStep)
        {
        }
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
