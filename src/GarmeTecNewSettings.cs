/*
 * Holds the input settings of one module (a type and a min/max range for each of eight analog
 * channels, an encoder setting, and four voltage and four current input ranges) and sends them to
 * an IEmsDaiController taken from the current module's acquisition factory. The constructor
 * attaches one handler, OnSettingsChanged, to every editable setting. That handler calls
 * WriteSetting for controller writes, keeps each channel's metric and imperial type in step,
 * resets ranges through ChangeIOMinMax, and checks Min/Max edits against the oldMinAI and oldMaxAI
 * arrays. Units chooses which type list is visible through UpdateInterface and rescales torque
 * channels through UpdateUnits.
 */
using System;
using System.ComponentModel;
using RaltaLia.Settings;
using System.Windows.Forms;
using System.Reflection;
using RaltaLia.AcqInterfaces;
using RaltaLia.GarmeTec.LVEmsCommon;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// Settings object built on the Setting base class, whose indexer this["Name"] returns a
    /// modifier for a property looked up by its name. The constructor, the handler switch,
    /// WriteSetting and ResetSettings all address settings by these strings. A renamed property
    /// therefore needs every matching string renamed with it, or those places stop reaching it.
    /// </summary>
    public class GarmeTecNewSettings : Setting
    {
        /// <summary>
        /// Measurement type of an analog channel, used when a metric unit system is shown. The
        /// member order matters: OnSettingsChanged compares this enum with AITypeEnumImperial by
        /// integer value, so both must list the same members in the same order. Torque8960 and
        /// Speed89601x make the channel's Min and Max read-only in the handler.
        /// </summary>
        public enum AITypeEnum
        {

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_213")]
            Voltage,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_214")]
            Current,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_215")]
            Speed,

            /// <summary>
            /// ChangeIOMinMax gives this member its own fixed range of -5000 to 5000, inside bounds
            /// of ±80000.
            /// </summary>
            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "TypeSpeed8960_1x")]
            Speed89601x,

            /// <summary>
            /// Shares the torque branch of ChangeIOMinMax with Torque, so it is scaled by 8.850744
            /// under imperial units and rescaled by the Units setter like Torque.
            /// </summary>
            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "TypeTorque8960")]
            Torque8960,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_216")]
            Torque,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_217")]
            Frequency,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_218")]
            Ratio,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_219")]
            Phase,
        }

        /// <summary>
        /// Imperial twin of AITypeEnum, shown instead of it when Units is neither Metric nor
        /// ClassicMetric. Its nine members match AITypeEnum one for one and in the same order, and
        /// only the translation keys on the two torque members differ. Because of this, the handler
        /// can copy a member across by integer value and still get the same measurement type.
        /// </summary>
        public enum AITypeEnumImperial
        {

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_213")]
            Voltage,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_214")]
            Current,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_215")]
            Speed,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "TypeSpeed8960_1x")]
            Speed89601x,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "TypeTorqueImperial8960")]
            Torque8960,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_342")]
            Torque,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_217")]
            Frequency,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_218")]
            Ratio,

            [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_219")]
            Phase,
        }

        #region Constant
        /// <summary>
        /// Defaults shared by the field initializers, the DefaultValue attributes, ResetSettings
        /// and ChangeIOMinMax. Changing one here moves all of those places together.
        /// </summary>
        public const AITypeEnum DEFAULT_AI_TYPE = AITypeEnum.Voltage;
        public const AITypeEnumImperial DEFAULT_AI_TYPE_IMPERIAL = AITypeEnumImperial.Voltage;
        /// <summary>
        /// Voltage and Current channels default to ±10, and ChangeIOMinMax restores these values
        /// whenever a channel is switched to either of those types.
        /// </summary>
        public const float DEFAULT_AI_MIN = -10.0f;
        public const float DEFAULT_AI_MAX = 10.0f;
        /// <summary>
        /// Torque defaults, used as they are under metric units. Under Imperial or ClassicImperial,
        /// ResetSettings and ChangeIOMinMax multiply them by 8.850744, so ±3 becomes ±26.552232.
        /// </summary>
        public const float DEFAULT_T_MIN = -3.0f;
        public const float DEFAULT_T_MAX = 3.0f;

        /// <summary>
        /// Speed defaults, used for AI8 and for any channel switched to Speed. The Speed89601x type
        /// uses ±5000 instead.
        /// </summary>
        public const float DEFAULT_SPEED_MIN = -2500.0f;
        public const float DEFAULT_SPEED_MAX = 2500.0f;

        /// <summary>
        /// Default encoder setting. WriteSetting passes it to the controller through SetEncoderPPR.
        /// </summary>
        public const LVEmsGlobal.EncoderEnum DEFAULT_DI_ENCODER_VALUE = LVEmsGlobal.EncoderEnum.Z1000;

        /// <summary>
        /// Default ranges for the four voltage inputs, sent with SetInputRangeE, and for the four
        /// current inputs, sent with SetInputRangeI.
        /// </summary>
        public const LVEmsGlobal.InputRangeE DEFAULT_RANGE_E = LVEmsGlobal.InputRangeE.Range10V;
        public const LVEmsGlobal.InputRangeI DEFAULT_RANGE_I = LVEmsGlobal.InputRangeI.Range2A;
        #endregion

        #region Fields
        #region Analog Input Type
        /// <summary>
        /// Each channel has a metric and an imperial type field. Only one of the pair is visible at
        /// a time, but the handler copies every change to the other one, so both hold the same
        /// member by integer value.
        /// </summary>
        private AITypeEnum ai1Type = DEFAULT_AI_TYPE;
        private AITypeEnumImperial ai1TypeImperial = DEFAULT_AI_TYPE_IMPERIAL;

        private AITypeEnum ai2Type = DEFAULT_AI_TYPE;
        private AITypeEnumImperial ai2TypeImperial = DEFAULT_AI_TYPE_IMPERIAL;

        private AITypeEnum ai3Type = DEFAULT_AI_TYPE;
        private AITypeEnumImperial ai3TypeImperial = DEFAULT_AI_TYPE_IMPERIAL;

        private AITypeEnum ai4Type = DEFAULT_AI_TYPE;
        private AITypeEnumImperial ai4TypeImperial = DEFAULT_AI_TYPE_IMPERIAL;

        private AITypeEnum ai5Type = DEFAULT_AI_TYPE;
        private AITypeEnumImperial ai5TypeImperial = DEFAULT_AI_TYPE_IMPERIAL;

        private AITypeEnum ai6Type = DEFAULT_AI_TYPE;
        private AITypeEnumImperial ai6TypeImperial = DEFAULT_AI_TYPE_IMPERIAL;

        /// <summary>
        /// AI7 and AI8 start as Torque and Speed. Their Min/Max fields below start at the matching
        /// torque and speed defaults, so a new object is consistent without running ChangeIOMinMax.
        /// </summary>
        private AITypeEnum ai7Type = AITypeEnum.Torque;
        private AITypeEnumImperial ai7TypeImperial = AITypeEnumImperial.Torque;

        private AITypeEnum ai8Type = AITypeEnum.Speed;
        private AITypeEnumImperial ai8TypeImperial = AITypeEnumImperial.Speed;
        #endregion

        #region Analog Input Range
        /// <summary>
        /// Per-channel range values. The property setters store them as given; the check against
        /// the opposite bound happens only in OnSettingsChanged.
        /// </summary>
        private float ai1Max = DEFAULT_AI_MAX;
        private float ai1Min = DEFAULT_AI_MIN;

        private float ai2Max = DEFAULT_AI_MAX;
        private float ai2Min = DEFAULT_AI_MIN;

        private float ai3Max = DEFAULT_AI_MAX;
        private float ai3Min = DEFAULT_AI_MIN;

        private float ai4Max = DEFAULT_AI_MAX;
        private float ai4Min = DEFAULT_AI_MIN;

        private float ai5Max = DEFAULT_AI_MAX;
        private float ai5Min = DEFAULT_AI_MIN;

        private float ai6Max = DEFAULT_AI_MAX;
        private float ai6Min = DEFAULT_AI_MIN;

        /// <summary>
        /// The AI7 range starts in torque units (±3) to match its Torque default type. This
        /// initializer is not scaled, whatever the unit system.
        /// </summary>
        private float ai7Max = DEFAULT_T_MAX;
        private float ai7Min = DEFAULT_T_MIN;

        /// <summary>
        /// The AI8 range starts at ±2500 to match its Speed default type.
        /// </summary>
        private float ai8Max = DEFAULT_SPEED_MAX;
        private float ai8Min = DEFAULT_SPEED_MIN;
        #endregion

        #region Digital Inputs
        /// <summary>
        /// Encoder setting of the digital input. It is written to the controller whenever
        /// DIEncoderValue changes.
        /// </summary>
        private LVEmsGlobal.EncoderEnum diEncoderValue = DEFAULT_DI_ENCODER_VALUE;
        #endregion

        #region Analog Inputs
        /// <summary>
        /// Voltage input ranges for controller channels 0 to 3; RangeE1 maps to channel 0.
        /// </summary>
        private LVEmsGlobal.InputRangeE rangeE1 = DEFAULT_RANGE_E;
        private LVEmsGlobal.InputRangeE rangeE2 = DEFAULT_RANGE_E;
        private LVEmsGlobal.InputRangeE rangeE3 = DEFAULT_RANGE_E;
        private LVEmsGlobal.InputRangeE rangeE4 = DEFAULT_RANGE_E;

        /// <summary>
        /// Current input ranges for controller channels 0 to 3, numbered apart from the voltage
        /// channels; RangeI1 maps to channel 0.
        /// </summary>
        private LVEmsGlobal.InputRangeI rangeI1 = DEFAULT_RANGE_I;
        private LVEmsGlobal.InputRangeI rangeI2 = DEFAULT_RANGE_I;
        private LVEmsGlobal.InputRangeI rangeI3 = DEFAULT_RANGE_I;
        private LVEmsGlobal.InputRangeI rangeI4 = DEFAULT_RANGE_I;
        #endregion

        /// <summary>
        /// Holds Metric until Units is set. UpdateInterface reads this value in the constructor.
        /// </summary>
        private LVEmsGlobal.UnitsEnum unitType = LVEmsGlobal.UnitsEnum.Metric;
        #endregion

        #region Properties
        #region Analog Input Type
        /// <summary>
        /// The type properties are plain field accessors. The work that follows a type change
        /// happens in OnSettingsChanged, which the constructor attaches to each of them: copying
        /// the value to the imperial twin, resetting Min/Max, and setting read-only.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_220", "")]
        [DefaultValue(DEFAULT_AI_TYPE)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI1Type
        {
            get
            {
                return ai1Type;
            }
            set
            {
                ai1Type = value;
            }

        }

        /// <summary>
        /// Same caption keys as AI1Type. UpdateInterface shows exactly one of the two, depending on
        /// Units.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_220", "")]
        [DefaultValue(DEFAULT_AI_TYPE_IMPERIAL)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI1TypeImperial
        {
            get
            {
                return ai1TypeImperial;
            }
            set
            {
                ai1TypeImperial = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_221", "")]
        [DefaultValue(DEFAULT_AI_TYPE)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI2Type
        {
            get
            {
                return ai2Type;
            }
            set
            {
                ai2Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_221", "")]
        [DefaultValue(DEFAULT_AI_TYPE_IMPERIAL)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI2TypeImperial
        {
            get
            {
                return ai2TypeImperial;
            }
            set
            {
                ai2TypeImperial = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_222", "")]
        [DefaultValue(DEFAULT_AI_TYPE)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI3Type
        {
            get
            {
                return ai3Type;
            }
            set
            {
                ai3Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_222", "")]
        [DefaultValue(DEFAULT_AI_TYPE_IMPERIAL)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI3TypeImperial
        {
            get
            {
                return ai3TypeImperial;
            }
            set
            {
                ai3TypeImperial = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_223", "")]
        [DefaultValue(DEFAULT_AI_TYPE)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI4Type
        {
            get
            {
                return ai4Type;
            }
            set
            {
                ai4Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_223", "")]
        [DefaultValue(DEFAULT_AI_TYPE_IMPERIAL)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI4TypeImperial
        {
            get
            {
                return ai4TypeImperial;
            }
            set
            {
                ai4TypeImperial = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_224", "")]
        [DefaultValue(DEFAULT_AI_TYPE)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI5Type
        {
            get
            {
                return ai5Type;
            }
            set
            {
                ai5Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_224", "")]
        [DefaultValue(DEFAULT_AI_TYPE_IMPERIAL)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI5TypeImperial
        {
            get
            {
                return ai5TypeImperial;
            }
            set
            {
                ai5TypeImperial = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_225", "")]
        [DefaultValue(DEFAULT_AI_TYPE)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI6Type
        {
            get
            {
                return ai6Type;
            }
            set
            {
                ai6Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_225", "")]
        [DefaultValue(DEFAULT_AI_TYPE_IMPERIAL)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI6TypeImperial
        {
            get
            {
                return ai6TypeImperial;
            }
            set
            {
                ai6TypeImperial = value;
            }
        }

        /// <summary>
        /// The default is Torque rather than Voltage, which matches the ai7Type initializer and
        /// ResetSettings.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_226", "")]
        [DefaultValue(AITypeEnum.Torque)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI7Type
        {
            get
            {
                return ai7Type;
            }
            set
            {
                ai7Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_226", "")]
        [DefaultValue(AITypeEnumImperial.Torque)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI7TypeImperial
        {
            get
            {
                return ai7TypeImperial;
            }
            set
            {
                ai7TypeImperial = value;
            }
        }

        /// <summary>
        /// The default is Speed, which matches the ai8Type initializer and ResetSettings.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_227", "")]
        [DefaultValue(AITypeEnum.Speed)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnum AI8Type
        {
            get
            {
                return ai8Type;
            }
            set
            {
                ai8Type = value;
            }

        }

        [TypeConverter(typeof(EnumerationConverter))]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_227", "")]
        [DefaultValue(AITypeEnumImperial.Speed)]
        [Localizable(true)]
        [Browsable(true)]
        [System.ComponentModel.ReadOnly(false)]
        public AITypeEnumImperial AI8TypeImperial
        {
            get
            {
                return ai8TypeImperial;
            }
            set
            {
                ai8TypeImperial = value;
            }
        }
        #endregion

        #region Analog Input Range
        /// <summary>
        /// The range properties store the value with no check. The attributes carry a starting
        /// bound of -10000 to 10000 and a step. At runtime, ChangeIOMinMax and UpdateUnits set
        /// Bottom and Up on the setting itself, for example ±80000 for the speed types.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_276", "")]
        [DefaultValue(DEFAULT_AI_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI1Max
        {
            get
            {
                return ai1Max;
            }
            set
            {
                ai1Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_277", "")]
        [DefaultValue(DEFAULT_AI_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI1Min
        {
            get
            {
                return ai1Min;
            }
            set
            {
                ai1Min = value;
            }
        }

        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_278", "")]
        [DefaultValue(DEFAULT_AI_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI2Max
        {
            get
            {
                return ai2Max;
            }
            set
            {
                ai2Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_279", "")]
        [DefaultValue(DEFAULT_AI_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI2Min
        {
            get
            {
                return ai2Min;
            }
            set
            {
                ai2Min = value;
            }
        }

        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_280", "")]
        [DefaultValue(DEFAULT_AI_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI3Max
        {
            get
            {
                return ai3Max;
            }
            set
            {
                ai3Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_281", "")]
        [DefaultValue(DEFAULT_AI_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI3Min
        {
            get
            {
                return ai3Min;
            }
            set
            {
                ai3Min = value;
            }
        }

        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_282", "")]
        [DefaultValue(DEFAULT_AI_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI4Max
        {
            get
            {
                return ai4Max;
            }
            set
            {
                ai4Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_283", "")]
        [DefaultValue(DEFAULT_AI_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI4Min
        {
            get
            {
                return ai4Min;
            }
            set
            {
                ai4Min = value;
            }
        }

        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_284", "")]
        [DefaultValue(DEFAULT_AI_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI5Max
        {
            get
            {
                return ai5Max;
            }
            set
            {
                ai5Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_285", "")]
        [DefaultValue(DEFAULT_AI_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI5Min
        {
            get
            {
                return ai5Min;
            }
            set
            {
                ai5Min = value;
            }
        }

        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_286", "")]
        [DefaultValue(DEFAULT_AI_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI6Max
        {
            get
            {
                return ai6Max;
            }
            set
            {
                ai6Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_287", "")]
        [DefaultValue(DEFAULT_AI_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI6Min
        {
            get
            {
                return ai6Min;
            }
            set
            {
                ai6Min = value;
            }
        }

        /// <summary>
        /// AI7 bounds start at the torque defaults. Under imperial units, ResetSettings and
        /// ChangeIOMinMax write them multiplied by 8.850744.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_288", "")]
        [DefaultValue(DEFAULT_T_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI7Max
        {
            get
            {
                return ai7Max;
            }
            set
            {
                ai7Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_289", "")]
        [DefaultValue(DEFAULT_T_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI7Min
        {
            get
            {
                return ai7Min;
            }
            set
            {
                ai7Min = value;
            }
        }

        /// <summary>
        /// AI8 bounds start at the speed defaults of ±2500, which no unit change scales.
        /// </summary>
        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_290", "")]
        [DefaultValue(DEFAULT_SPEED_MAX)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI8Max
        {
            get
            {
                return ai8Max;
            }
            set
            {
                ai8Max = value;
            }
        }


        [TypeConverter(typeof(FloatTypeConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [Validation(typeof(float), -10000.0f, 10000.0f, "0.0")]
        [Step(1.0f, 0.1f)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_212", "LKEY_291", "")]
        [DefaultValue(DEFAULT_SPEED_MIN)]
        [System.ComponentModel.ReadOnly(false)]
        public float AI8Min
        {
            get
            {
                return ai8Min;
            }
            set
            {
                ai8Min = value;
            }
        }
        #endregion

        #region Digital Inputs
        /// <summary>
        /// A change here reaches the hardware at once. The handler calls WriteSetting with the
        /// property name, and WriteSetting calls SetEncoderPPR.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "TitleDI", "SettingDIEcoderValue", "")]
        [DefaultValue(DEFAULT_DI_ENCODER_VALUE)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.EncoderEnum DIEncoderValue
        {
            get
            {
                return diEncoderValue;
            }
            set
            {
                diEncoderValue = value;
            }
        }
        #endregion

        #region Analog Inputs
        /// <summary>
        /// Each range property is sent to the controller as soon as it changes. WriteSetting maps
        /// RangeE1 to RangeE4 onto channels 0 to 3.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_204", "")]
        [DefaultValue(DEFAULT_RANGE_E)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeE RangeE1
        {
            get
            {
                return rangeE1;
            }
            set
            {
                rangeE1 = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_205", "")]
        [DefaultValue(DEFAULT_RANGE_E)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeE RangeE2
        {
            get
            {
                return rangeE2;
            }
            set
            {
                rangeE2 = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_206", "")]
        [DefaultValue(DEFAULT_RANGE_E)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeE RangeE3
        {
            get
            {
                return rangeE3;
            }
            set
            {
                rangeE3 = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_207", "")]
        [DefaultValue(DEFAULT_RANGE_E)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeE RangeE4
        {
            get
            {
                return rangeE4;
            }
            set
            {
                rangeE4 = value;
            }
        }

        /// <summary>
        /// Current ranges follow the same path as the voltage ranges but go through SetInputRangeI,
        /// with RangeI1 to RangeI4 on channels 0 to 3.
        /// </summary>
        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_208", "")]
        [DefaultValue(DEFAULT_RANGE_I)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeI RangeI1
        {
            get
            {
                return rangeI1;
            }
            set
            {
                rangeI1 = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_209", "")]
        [DefaultValue(DEFAULT_RANGE_I)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeI RangeI2
        {
            get
            {
                return rangeI2;
            }
            set
            {
                rangeI2 = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_210", "")]
        [DefaultValue(DEFAULT_RANGE_I)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeI RangeI3
        {
            get
            {
                return rangeI3;
            }
            set
            {
                rangeI3 = value;
            }
        }

        [TypeConverter(typeof(EnumerationConverter))]
        [Localizable(true)]
        [Browsable(true)]
        [TranslationAttribute("RaltaLia.GarmeTec.Resources.Translation.Strings", "LKEY_200", "LKEY_211", "")]
        [DefaultValue(DEFAULT_RANGE_I)]
        [System.ComponentModel.ReadOnly(false)]
        public LVEmsGlobal.InputRangeI RangeI4
        {
            get
            {
                return rangeI4;
            }
            set
            {
                rangeI4 = value;
            }
        }
        #endregion

        /// <summary>
        /// These arrays hold the last accepted min/max per channel, indexed 0–7 for AI1–AI8. They
        /// are used to validate and roll back edits. Each starts at its channel's default until a
        /// type change or unit change fills its slot.
        /// </summary>
        float[] oldMinAI = new float[8] { DEFAULT_AI_MIN, DEFAULT_AI_MIN, DEFAULT_AI_MIN, DEFAULT_AI_MIN, DEFAULT_AI_MIN, DEFAULT_AI_MIN, DEFAULT_T_MIN, DEFAULT_SPEED_MIN };
        /// <summary>
        /// Slots 6 and 7 start at the torque and speed defaults because AI7 and AI8 start as Torque
        /// and Speed. The other six slots start at ±10, which matches their Voltage default.
        /// </summary>
        float[] oldMaxAI = new float[8] { DEFAULT_AI_MAX, DEFAULT_AI_MAX, DEFAULT_AI_MAX, DEFAULT_AI_MAX, DEFAULT_AI_MAX, DEFAULT_AI_MAX, DEFAULT_T_MAX, DEFAULT_SPEED_MAX };

        /// <summary>
        /// Instance index passed to GetMultiInstanceOf whenever a controller is fetched.
        /// WriteSetting, WriteAllSettings and the handler each read it anew, so a value stored
        /// through SetModule9063Index applies from the next write on. It starts at 0 and nothing
        /// here checks its range.
        /// </summary>
        private int module9063Index=0;
        #endregion

        #region Constructor
        /// <summary>
        /// Attaches the same handler to every editable setting, so each edit reaches the controller
        /// and the validation rules. A setting added to the class gets neither unless it is
        /// subscribed here and given a case in the handler or in WriteSetting. UpdateInterface runs
        /// last, while unitType still holds its Metric starting value.
        /// </summary>
        public GarmeTecNewSettings()
            : base()
        {
            // Metric type lists. For each change the handler copies the value to the imperial twin
            // and resets the channel's range.
            this["AI1Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI2Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI3Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI4Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI5Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI6Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI7Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI8Type"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Imperial type lists. They are handled the same way in the other direction, so
            // editing whichever list is visible keeps both in step.
            this["AI1TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI2TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI3TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI4TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI5TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI6TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI7TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI8TypeImperial"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // The encoder and the eight input-range settings need only WriteSetting, which the
            // handler calls first for every change.
            this["DIEncoderValue"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["RangeE1"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RangeE2"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RangeE3"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RangeE4"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            this["RangeI1"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RangeI2"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RangeI3"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["RangeI4"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Min/Max pairs are checked against oldMinAI and oldMaxAI before they are sent with
            // SetAIInputRange.
            this["AI1Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI1Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI2Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI2Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI3Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI3Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI4Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI4Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI5Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI5Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI6Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI6Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI7Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI7Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI8Max"].SettingsChanged += new SettingsHandler(OnSettingsChanged);
            this["AI8Min"].SettingsChanged += new SettingsHandler(OnSettingsChanged);

            // Update interface
            UpdateInterface();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Sends one setting, named by its property name, to the controller. Only the encoder and
        /// the eight range settings have cases. Every other name, including the AI types and
        /// Min/Max values, falls to default and sends nothing, which lets the handler call this for
        /// every change. Values are read through the indexer and cast to the controller's enum
        /// types, so a stored value of another type makes the cast throw InvalidCastException.
        /// </summary>
        public override void WriteSetting(string name)
        {
            // The current module must be a GarmeTecModule; any other module makes this cast throw
            // InvalidCastException.
            GarmeTecModule module = (GarmeTecModule)GarmeTec.GetApp().CurrentModule;

            IFactory acqFactory = module.AcqFactory;

            // Controller instance chosen by module9063Index. A different index addresses a
            // different instance from the factory.
            IEmsDaiController acqObject = (IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);

            GarmeTecModuleFrm frm = (GarmeTecModuleFrm)module.ModuleForm;

            switch (name)
            {
                // Digital Input
                
                case "DIEncoderValue":
                    {
                        // Reads the value back through the indexer rather than from the field and
                        // passes the enum value to the controller.
                        acqObject.SetEncoderPPR((LVEmsGlobal.EncoderEnum)this["DIEncoderValue"].Value);
                    } break;

                // Analog Input
                case "RangeE1":
                    {
                        // Channel numbers are zero-based: RangeE1 is channel 0 and RangeE4 is
                        // channel 3.
                        acqObject.SetInputRangeE(0, (LVEmsGlobal.InputRangeE)this["RangeE1"].Value);
                    } break;

                case "RangeE2":
                    {
                        acqObject.SetInputRangeE(1, (LVEmsGlobal.InputRangeE)this["RangeE2"].Value);
                    } break;

                case "RangeE3":
                    {
                        acqObject.SetInputRangeE(2, (LVEmsGlobal.InputRangeE)this["RangeE3"].Value);
                    } break;

                case "RangeE4":
                    {
                        acqObject.SetInputRangeE(3, (LVEmsGlobal.InputRangeE)this["RangeE4"].Value);
                    } break;

                // Current inputs have their own zero-based channel numbers, with RangeI1 as
                // channel 0, separate from the voltage channels.
                case "RangeI1":
                    {
                        acqObject.SetInputRangeI(0, (LVEmsGlobal.InputRangeI)this["RangeI1"].Value);
                    } break;

                case "RangeI2":
                    {
                        acqObject.SetInputRangeI(1, (LVEmsGlobal.InputRangeI)this["RangeI2"].Value);
                    } break;

                case "RangeI3":
                    {
                        acqObject.SetInputRangeI(2, (LVEmsGlobal.InputRangeI)this["RangeI3"].Value);
                    } break;

                case "RangeI4":
                    {
                        acqObject.SetInputRangeI(3, (LVEmsGlobal.InputRangeI)this["RangeI4"].Value);
                    } break;


                // Names without a case are ignored, with no error or exception.
                default: break;
            }

        }

        /// <summary>
        /// Sends the encoder setting and all eight input ranges to the controller by calling
        /// WriteSetting for each in turn. The analog Min/Max values are not part of this pass. They
        /// reach the controller only through SetAIInputRange in the handler, when they change.
        /// </summary>
        public override void WriteAllSettings()
        {
            GarmeTecModule module = (GarmeTecModule)GarmeTec.GetApp().CurrentModule;

            IFactory acqFactory = module.AcqFactory;

            IEmsDaiController acqObject = (IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);
         
            // The encoder goes first, then the voltage ranges, then the current ranges. Each call
            // looks up the module and the controller again.
            WriteSetting("DIEncoderValue");

            WriteSetting("RangeE1");
            WriteSetting("RangeE2");
            WriteSetting("RangeE3");
            WriteSetting("RangeE4");

            WriteSetting("RangeI1");
            WriteSetting("RangeI2");
            WriteSetting("RangeI3");
            WriteSetting("RangeI4");
        }

        /// <summary>
        /// Change the version of the 9063
        /// </summary>
        /// <param name="index"></param>
        public void SetModule9063Index(int index)
        {
            // Only stores the index. Nothing is written to the new instance until the next
            // WriteSetting, WriteAllSettings or handler call.
            this.module9063Index = index;
        }

        /// <summary>
        /// Returns the index last stored; this is 0 until SetModule9063Index is called.
        /// </summary>
        public int GetModule9063Index()
        {
            return this.module9063Index;
        }

        /// <summary>
        /// Writes every setting back to its default through the indexer. In each channel the type
        /// is written before Max and Min. Even if the type write resets the range through the
        /// handler, the explicit default bounds are therefore the last values written. The encoder
        /// is the only setting this method also sends to the controller by a direct call.
        /// </summary>
        public void ResetSettings()
        {
            // IO Settings
            this["AI1Type"].Value = AITypeEnum.Voltage;
            // Both the metric and the imperial type are reset, so the pair stays in step whichever
            // list is visible.
            this["AI1TypeImperial"].Value = AITypeEnumImperial.Voltage;
            this["AI1Max"].Value = DEFAULT_AI_MAX;
            this["AI1Min"].Value = DEFAULT_AI_MIN;

            this["AI2Type"].Value = AITypeEnum.Voltage;
            this["AI2TypeImperial"].Value = AITypeEnumImperial.Voltage;
            this["AI2Max"].Value = DEFAULT_AI_MAX;
            this["AI2Min"].Value = DEFAULT_AI_MIN;

            this["AI3Type"].Value = AITypeEnum.Voltage;
            this["AI3TypeImperial"].Value = AITypeEnumImperial.Voltage;
            this["AI3Max"].Value = DEFAULT_AI_MAX;
            this["AI3Min"].Value = DEFAULT_AI_MIN;

            this["AI4Type"].Value = AITypeEnum.Voltage;
            this["AI4TypeImperial"].Value = AITypeEnumImperial.Voltage;
            this["AI4Max"].Value = DEFAULT_AI_MAX;
            this["AI4Min"].Value = DEFAULT_AI_MIN;

            this["AI5Type"].Value = AITypeEnum.Voltage;
            this["AI5TypeImperial"].Value = AITypeEnumImperial.Voltage;
            this["AI5Max"].Value = DEFAULT_AI_MAX;
            this["AI5Min"].Value = DEFAULT_AI_MIN;

            this["AI6Type"].Value = AITypeEnum.Voltage;
            this["AI6TypeImperial"].Value = AITypeEnumImperial.Voltage;
            this["AI6Max"].Value = DEFAULT_AI_MAX;
            this["AI6Min"].Value = DEFAULT_AI_MIN;

            // AI7 returns to Torque. Its bounds below depend on the unit system currently stored.
            this["AI7Type"].Value = AITypeEnum.Torque;
            this["AI7TypeImperial"].Value = AITypeEnumImperial.Torque;
            // The torque defaults are in N·m; imperial units take them in lbf·in.
            float torqueScale = (unitType == LVEmsGlobal.UnitsEnum.Imperial || unitType == LVEmsGlobal.UnitsEnum.ClassicImperial) ? 8.850744f : 1;
            // Under metric units this writes 3 and -3. Under Imperial or ClassicImperial it writes
            // 3 * 8.850744 = 26.552232 and -26.552232.
            this["AI7Max"].Value = DEFAULT_T_MAX * torqueScale;
            this["AI7Min"].Value = DEFAULT_T_MIN * torqueScale;

            this["AI8Type"].Value = AITypeEnum.Speed;
            this["AI8TypeImperial"].Value = AITypeEnumImperial.Speed;
            // AI8 returns to Speed with ±2500 bounds, unscaled in every unit system.
            this["AI8Max"].Value = DEFAULT_SPEED_MAX;
            this["AI8Min"].Value = DEFAULT_SPEED_MIN;
            // Digital Settings
            this["DIEncoderValue"].Value = DEFAULT_DI_ENCODER_VALUE;
            // The encoder default is sent to the controller right after it is stored.
            WriteSetting("DIEncoderValue");

            // Analog Settings
            this["RangeE1"].Value = DEFAULT_RANGE_E;
            this["RangeE2"].Value = DEFAULT_RANGE_E;
            this["RangeE3"].Value = DEFAULT_RANGE_E;
            this["RangeE4"].Value = DEFAULT_RANGE_E;

            // The current ranges are reset after the voltage ranges. As with the Min/Max values,
            // this method sends none of them by a direct call.
            this["RangeI1"].Value = DEFAULT_RANGE_I;
            this["RangeI2"].Value = DEFAULT_RANGE_I;
            this["RangeI3"].Value = DEFAULT_RANGE_I;
            this["RangeI4"].Value = DEFAULT_RANGE_I;
        }

        /// <summary>
        /// Call this method everytime you access to a setting variable and modify it
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        protected void OnSettingsChanged(object sender, SettingEventArgs args)
        {
            // Handles one change, chosen by property name. Every change first goes to
            // WriteSetting, which acts only on the encoder and range settings. A type change then
            // copies the value to the channel's twin type, resets the range through
            // ChangeIOMinMax, and sets Min/Max read-only for the two fixed types. A Min or Max
            // change is kept and sent only if it does not cross the last accepted opposite bound.
            // Otherwise it is rolled back and a message is shown.
            GarmeTecModule module = (GarmeTecModule)GarmeTec.GetApp().CurrentModule;

            IFactory acqFactory = module.AcqFactory;

            // The controller is fetched once per change; only the Min/Max cases below use it.
            IEmsDaiController acqObject = (IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), module9063Index);
         
            WriteSetting(args.Setting.PropertyName);

            // Scratch values for SetAIInputRange. Each Min/Max case fills them from the live
            // settings.
            float max, min;
            // There is a case for each type and Min/Max name of AI1 to AI8. Channel N uses index
            // N-1 in both arrays, in ChangeIOMinMax and in SetAIInputRange.
            switch (args.Setting.PropertyName)
            {
                 case "AI1Type":
                    {
                        // The two enums list the same members in order, so equal integers mean the
                        // same type. The check also stops an endless exchange between the two
                        // cases: if the copy raises the twin's change event, the twin case finds
                        // the values already equal and does not write back.
                        if ((int)this["AI1TypeImperial"].Value != (int)this["AI1Type"].Value)
                        {
                            this["AI1TypeImperial"].Value = this["AI1Type"].Value;
                        }                                               
                        // Runs after the copy and always reads the metric type, so the range is
                        // reset the same way whichever list was edited. For example, switching AI1
                        // to Ratio sets Max to 100, Min to 0 and slot 0 of both arrays to 100 and
                        // 0.
                        this.ChangeIOMinMax(0, this["AI1Type"], this["AI1Max"], this["AI1Min"]);
                        // ChangeIOMinMax fixes the ranges of Torque8960 and Speed89601x, so their
                        // Min and Max are made read-only. Any other type unlocks them again, which
                        // also undoes a lock left by an earlier type.
                        if (((AITypeEnum)this["AI1Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI1Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI1Max"].ReadOnly = true;
                            this["AI1Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI1Max"].ReadOnly = false;
                            this["AI1Min"].ReadOnly = false;
                        }
                       

                    } break;

                case "AI1TypeImperial":
                    {
                        // Mirror of the AI1Type case: the imperial edit is copied to the metric
                        // type, which ChangeIOMinMax and the read-only test then read.
                        if ((int)this["AI1TypeImperial"].Value != (int)this["AI1Type"].Value)
                        {
                            this["AI1Type"].Value = this["AI1TypeImperial"].Value;
                        }                   
                        this.ChangeIOMinMax(0, this["AI1Type"], this["AI1Max"], this["AI1Min"]);
                        if (((AITypeEnum)this["AI1Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI1Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI1Max"].ReadOnly = true;
                            this["AI1Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI1Max"].ReadOnly = false;
                            this["AI1Min"].ReadOnly = false;
                        }
                        

                    } break;

                case "AI1Max":
                    {
                        // A new maximum is checked against the last accepted minimum in oldMinAI,
                        // not against AI1Min directly. Both arrays start at the channel's defaults
                        // until ChangeIOMinMax or UpdateUnits fills them.
                        if (((float)this["AI1Max"].Value) >= oldMinAI[0])
                        {
                            // Both bounds are sent together, and Min comes from the live setting
                            // rather than from oldMinAI.
                            max = (float)this["AI1Max"].Value;
                            min = (float)this["AI1Min"].Value;
                            acqObject.SetAIInputRange(0, min, max);
                            // Only an accepted value updates the slot, so a later Min edit is
                            // checked against this Max.
                            oldMaxAI[0] = (float)this["AI1Max"].Value;
                        } 
                        
                        else
                        {
                            // Rolls back to the last accepted Max. With the defaults, Min is -10;
                            // an entry of -12 is below it, so Max returns to 10 and the message is
                            // shown. An entry equal to -10 is accepted, because the test uses >=.
                            this["AI1Max"].Value =oldMaxAI[0];
                            // Message key used for every rejected Max; rejected Min edits use a
                            // different key.
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }
                        

                    } break;

                case "AI1Min":
                    {
                        // Mirror of the Max rule, and a Min equal to the last accepted Max is
                        // allowed. With Max accepted at 5, entering 6 restores the previous Min.
                        // Entering 5 sends min 5 and max 5 to channel 0.
                        if (((float)this["AI1Min"].Value) <= oldMaxAI[0])
                        {
                            max = (float)this["AI1Max"].Value;
                            min = (float)this["AI1Min"].Value;
                            acqObject.SetAIInputRange(0, min, max);
                            oldMinAI[0] = (float)this["AI1Min"].Value;
                        }
                      
                        else
                        {
                            // The last accepted Min is restored before the message appears, so the
                            // setting never keeps the rejected value.
                            this["AI1Min"].Value = oldMinAI[0];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }                     
                                           

                    } break;

                // The AI2 cases repeat the AI1 logic with index 1 for the limit arrays,
                // ChangeIOMinMax and SetAIInputRange.
                case "AI2Type":
                    {
                        if ((int)this["AI2TypeImperial"].Value != (int)this["AI2Type"].Value)
                        {
                            this["AI2TypeImperial"].Value = this["AI2Type"].Value;
                        }
                      
                        this.ChangeIOMinMax(1, this["AI2Type"], this["AI2Max"], this["AI2Min"]);
                        if (((AITypeEnum)this["AI2Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI2Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI2Max"].ReadOnly = true;
                            this["AI2Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI2Max"].ReadOnly = false;
                            this["AI2Min"].ReadOnly = false;
                        }
                                               
                    } break;

                // Editing the imperial list for AI2 updates AI2Type first, so the range reset and
                // lock below see the new type.
                case "AI2TypeImperial":
                    {
                        if ((int)this["AI2TypeImperial"].Value != (int)this["AI2Type"].Value)
                        {
                            this["AI2Type"].Value = this["AI2TypeImperial"].Value;
                        }
                     
                        this.ChangeIOMinMax(1, this["AI2Type"], this["AI2Max"], this["AI2Min"]);
                        if (((AITypeEnum)this["AI2Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI2Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI2Max"].ReadOnly = true;
                            this["AI2Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI2Max"].ReadOnly = false;
                            this["AI2Min"].ReadOnly = false;
                        }
                    } break;

                // The AI2 Max is checked against oldMinAI[1] and, once accepted, sent to
                // controller channel 1.
                case "AI2Max":
                    {
                        if (((float)this["AI2Max"].Value) >= oldMinAI[1])
                        {
                            max = (float)this["AI2Max"].Value;
                            min = (float)this["AI2Min"].Value;
                            acqObject.SetAIInputRange(1, min, max);
                            oldMaxAI[1] = (float)this["AI2Max"].Value;
                        }
                        else
                        {
                            this["AI2Max"].Value = oldMaxAI[1];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }

                    } break;

                // The AI2 Min is checked against oldMaxAI[1]; a rejected value is replaced from
                // oldMinAI[1].
                case "AI2Min":
                    {
                        if (((float)this["AI2Min"].Value) <= oldMaxAI[1])
                        {
                            max = (float)this["AI2Max"].Value;
                            min = (float)this["AI2Min"].Value;
                            acqObject.SetAIInputRange(1, min, max);
                            oldMinAI[1] = (float)this["AI2Min"].Value;
                        }
                       
                        else
                        {
                            this["AI2Min"].Value = oldMinAI[1];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }
                      

                    } break;
                // AI3 uses index 2 throughout.
                case "AI3Type":
                    {
                        if ((int)this["AI3TypeImperial"].Value != (int)this["AI3Type"].Value)
                        {
                            this["AI3TypeImperial"].Value = this["AI3Type"].Value;
                        }
                        this.ChangeIOMinMax(2, this["AI3Type"], this["AI3Max"], this["AI3Min"]);
                        if (((AITypeEnum)this["AI3Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI3Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI3Max"].ReadOnly = true;
                            this["AI3Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI3Max"].ReadOnly = false;
                            this["AI3Min"].ReadOnly = false;
                        }                                
                    } break;

                case "AI3TypeImperial":
                    {
                        if ((int)this["AI3TypeImperial"].Value != (int)this["AI3Type"].Value)
                        {
                            this["AI3Type"].Value = this["AI3TypeImperial"].Value;
                        }
                        this.ChangeIOMinMax(2, this["AI3Type"], this["AI3Max"], this["AI3Min"]);
                        if (((AITypeEnum)this["AI3Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI3Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI3Max"].ReadOnly = true;
                            this["AI3Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI3Max"].ReadOnly = false;
                            this["AI3Min"].ReadOnly = false;
                        }
                        
                    } break;


                // The AI3 Max is checked against slot 2 of oldMinAI and sent to controller channel
                // 2.
                case "AI3Max":
                    {
                        if (((float)this["AI3Max"].Value) >= oldMinAI[2])
                        {
                            max = (float)this["AI3Max"].Value;
                            min = (float)this["AI3Min"].Value;
                            acqObject.SetAIInputRange(2, min, max);
                            oldMaxAI[2] = (float)this["AI3Max"].Value;
                        }
                        else
                        {
                            this["AI3Max"].Value = oldMaxAI[2];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }                        

                    } break;

                case "AI3Min":
                    {
                        if (((float)this["AI3Min"].Value) <= oldMaxAI[2])
                        {
                            max = (float)this["AI3Max"].Value;
                            min = (float)this["AI3Min"].Value;
                            acqObject.SetAIInputRange(2, min, max);
                            oldMinAI[2] = (float)this["AI3Min"].Value;
                        }
                        else
                        {
                            this["AI3Min"].Value = oldMinAI[2];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }

                    } break;

                // AI4 uses index 3 throughout.
                case "AI4Type":
                    {
                        if ((int)this["AI4TypeImperial"].Value != (int)this["AI4Type"].Value)
                        {
                            this["AI4TypeImperial"].Value = this["AI4Type"].Value;
                        }
                        this.ChangeIOMinMax(3, this["AI4Type"], this["AI4Max"], this["AI4Min"]);
                        if (((AITypeEnum)this["AI4Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI4Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI4Max"].ReadOnly = true;
                            this["AI4Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI4Max"].ReadOnly = false;
                            this["AI4Min"].ReadOnly = false;
                        }                                         
                    } break;

                case "AI4TypeImperial":
                    {
                        if ((int)this["AI4TypeImperial"].Value != (int)this["AI4Type"].Value)
                        {
                            this["AI4Type"].Value = this["AI4TypeImperial"].Value;
                        }
                        this.ChangeIOMinMax(3, this["AI4Type"], this["AI4Max"], this["AI4Min"]);
                        if (((AITypeEnum)this["AI4Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI4Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI4Max"].ReadOnly = true;
                            this["AI4Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI4Max"].ReadOnly = false;
                            this["AI4Min"].ReadOnly = false;
                        }
                        

                    } break;

                // The AI4 bounds go to controller channel 3, the same number as RangeE4 and
                // RangeI4 but through SetAIInputRange.
                case "AI4Max":
                    {
                        if (((float)this["AI4Max"].Value) >= oldMinAI[3])
                        {
                            max = (float)this["AI4Max"].Value;
                            min = (float)this["AI4Min"].Value;
                            acqObject.SetAIInputRange(3, min, max);
                            oldMaxAI[3] = (float)this["AI4Max"].Value;
                        }
                       
                        else
                        {
                            this["AI4Max"].Value = oldMaxAI[3];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }                         

                    } break;

                case "AI4Min":
                    {
                        if (((float)this["AI4Min"].Value) <= oldMaxAI[3])
                        {
                            max = (float)this["AI4Max"].Value;
                            min = (float)this["AI4Min"].Value;
                            acqObject.SetAIInputRange(3, min, max);
                            oldMinAI[3] = (float)this["AI4Min"].Value;
                        }
                       
                        else
                        {
                            this["AI4Min"].Value = oldMinAI[3];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }                       

                    } break;

                // AI5 uses index 4 throughout.
                case "AI5Type":
                    {
                        if ((int)this["AI5TypeImperial"].Value != (int)this["AI5Type"].Value)
                        {
                            this["AI5TypeImperial"].Value = this["AI5Type"].Value;
                        }
                        this.ChangeIOMinMax(4, this["AI5Type"], this["AI5Max"], this["AI5Min"]);
                        if (((AITypeEnum)this["AI5Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI5Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI5Max"].ReadOnly = true;
                            this["AI5Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI5Max"].ReadOnly = false;
                            this["AI5Min"].ReadOnly = false;
                        }                        
                    } break;

                case "AI5TypeImperial":
                    {
                        if ((int)this["AI5TypeImperial"].Value != (int)this["AI5Type"].Value)
                        {
                            this["AI5Type"].Value = this["AI5TypeImperial"].Value;
                        }
                        this.ChangeIOMinMax(4, this["AI5Type"], this["AI5Max"], this["AI5Min"]);
                        if (((AITypeEnum)this["AI5Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI5Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI5Max"].ReadOnly = true;
                            this["AI5Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI5Max"].ReadOnly = false;
                            this["AI5Min"].ReadOnly = false;
                        }

                    } break;

                case "AI5Max":
                    {
                        if (((float)this["AI5Max"].Value) >= oldMinAI[4])
                        {
                            max = (float)this["AI5Max"].Value;
                            min = (float)this["AI5Min"].Value;
                            acqObject.SetAIInputRange(4, min, max);
                            oldMaxAI[4] = (float)this["AI5Max"].Value;
                        }
                        else
                        {
                            this["AI5Max"].Value = oldMaxAI[4];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        } 
                        

                    } break;

                case "AI5Min":
                    {
                        if (((float)this["AI5Min"].Value) <= oldMaxAI[4])
                        {
                            max = (float)this["AI5Max"].Value;
                            min = (float)this["AI5Min"].Value;
                            acqObject.SetAIInputRange(4, min, max);
                            oldMinAI[4] = (float)this["AI5Min"].Value;
                        }
                        else
                        {
                            this["AI5Min"].Value = oldMinAI[4];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }

                    } break;

                // AI6 uses index 5 throughout.
                case "AI6Type":
                    {
                        if ((int)this["AI6TypeImperial"].Value != (int)this["AI6Type"].Value)
                        {
                            this["AI6TypeImperial"].Value = this["AI6Type"].Value;
                        }
                        this.ChangeIOMinMax(5, this["AI6Type"], this["AI6Max"], this["AI6Min"]);
                        if (((AITypeEnum)this["AI6Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI6Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI6Max"].ReadOnly = true;
                            this["AI6Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI6Max"].ReadOnly = false;
                            this["AI6Min"].ReadOnly = false;
                        }                        

                    } break;

                case "AI6TypeImperial":
                    {
                        if ((int)this["AI6TypeImperial"].Value != (int)this["AI6Type"].Value)
                        {
                            this["AI6Type"].Value = this["AI6TypeImperial"].Value;
                        }
                        this.ChangeIOMinMax(5, this["AI6Type"], this["AI6Max"], this["AI6Min"]);
                        if (((AITypeEnum)this["AI6Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI6Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI6Max"].ReadOnly = true;
                            this["AI6Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI6Max"].ReadOnly = false;
                            this["AI6Min"].ReadOnly = false;
                        }                       

                    } break;

                case "AI6Max":
                    {
                        if (((float)this["AI6Max"].Value) >= oldMinAI[5])
                        {
                            max = (float)this["AI6Max"].Value;
                            min = (float)this["AI6Min"].Value;
                            acqObject.SetAIInputRange(5, min, max);
                            oldMaxAI[5] = (float)this["AI6Max"].Value;
                        }
                        else
                        {
                            this["AI6Max"].Value = oldMaxAI[5];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }                         

                    } break;

                case "AI6Min":
                    {
                        if (((float)this["AI6Min"].Value) <= oldMaxAI[5])
                        {
                            max = (float)this["AI6Max"].Value;
                            min = (float)this["AI6Min"].Value;
                            acqObject.SetAIInputRange(5, min, max);
                            oldMinAI[5] = (float)this["AI6Min"].Value;
                        }
                        else
                        {
                            this["AI6Min"].Value = oldMinAI[5];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }                        

                    } break;

                // AI7 uses index 6. Switching it back to Torque or Torque8960 reapplies the
                // unit-dependent scale inside ChangeIOMinMax.
                case "AI7Type":
                    {
                        if ((int)this["AI7TypeImperial"].Value != (int)this["AI7Type"].Value)
                        {
                            this["AI7TypeImperial"].Value = this["AI7Type"].Value;
                        }
                        this.ChangeIOMinMax(6, this["AI7Type"], this["AI7Max"], this["AI7Min"]);
                        if (((AITypeEnum)this["AI7Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI7Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI7Max"].ReadOnly = true;
                            this["AI7Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI7Max"].ReadOnly = false;
                            this["AI7Min"].ReadOnly = false;
                        }
                        
                    } break;

                case "AI7TypeImperial":
                    {
                        if ((int)this["AI7TypeImperial"].Value != (int)this["AI7Type"].Value)
                        {
                            this["AI7Type"].Value = this["AI7TypeImperial"].Value;
                        }
                        this.ChangeIOMinMax(6, this["AI7Type"], this["AI7Max"], this["AI7Min"]);
                        if (((AITypeEnum)this["AI7Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI7Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI7Max"].ReadOnly = true;
                            this["AI7Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI7Max"].ReadOnly = false;
                            this["AI7Min"].ReadOnly = false;
                        }
                        
                    } break;

                // After ChangeIOMinMax has run for a torque type under imperial module units, slot
                // 6 holds the scaled limits, for example -26.552232 for Min. A Max below that is
                // then rejected.
                case "AI7Max":
                    {
                        if (((float)this["AI7Max"].Value) >= oldMinAI[6])
                        {
                            max = (float)this["AI7Max"].Value;
                            min = (float)this["AI7Min"].Value;
                            acqObject.SetAIInputRange(6, min, max);
                            oldMaxAI[6] = (float)this["AI7Max"].Value;
                        }
                       
                        else
                        {
                            this["AI7Max"].Value = oldMaxAI[6];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }                         

                    } break;

                case "AI7Min":
                    {
                        if (((float)this["AI7Min"].Value) <= oldMaxAI[6])
                        {
                            max = (float)this["AI7Max"].Value;
                            min = (float)this["AI7Min"].Value;
                            acqObject.SetAIInputRange(6, min, max);
                            oldMinAI[6] = (float)this["AI7Min"].Value;
                        }
                        else
                        {
                            this["AI7Min"].Value = oldMinAI[6];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }

                    } break;

                // AI8 uses index 7, the last slot of both eight-element arrays.
                case "AI8Type":
                    {
                        if ((int)this["AI8TypeImperial"].Value != (int)this["AI8Type"].Value)
                        {
                            this["AI8TypeImperial"].Value = this["AI8Type"].Value;
                        }
                        this.ChangeIOMinMax(7, this["AI8Type"], this["AI8Max"], this["AI8Min"]);
                        if (((AITypeEnum)this["AI8Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI8Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI8Max"].ReadOnly = true;
                            this["AI8Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI8Max"].ReadOnly = false;
                            this["AI8Min"].ReadOnly = false;
                        }
                     
                    } break;

                case "AI8TypeImperial":
                    {
                        if ((int)this["AI8TypeImperial"].Value != (int)this["AI8Type"].Value)
                        {
                            this["AI8Type"].Value = this["AI8TypeImperial"].Value;
                        }
                        this.ChangeIOMinMax(7, this["AI8Type"], this["AI8Max"], this["AI8Min"]);
                        if (((AITypeEnum)this["AI8Type"].Value) == AITypeEnum.Torque8960 || ((AITypeEnum)this["AI8Type"].Value) == AITypeEnum.Speed89601x)
                        {
                            this["AI8Max"].ReadOnly = true;
                            this["AI8Min"].ReadOnly = true;
                        }
                        else
                        {
                            this["AI8Max"].ReadOnly = false;
                            this["AI8Min"].ReadOnly = false;
                        }

                    } break;


                // The AI8 bounds go to controller channel 7 after the same check against the last
                // accepted Min.
                case "AI8Max":
                    {
                        if (((float)this["AI8Max"].Value) >= oldMinAI[7])
                        {
                            max = (float)this["AI8Max"].Value;
                            min = (float)this["AI8Min"].Value;
                            acqObject.SetAIInputRange(7, min, max);
                            oldMaxAI[7] = (float)this["AI8Max"].Value;
                        }
                        else
                        {
                            this["AI8Max"].Value = oldMaxAI[7];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_339", Assembly.GetExecutingAssembly()));
                        }
                      

                    } break;

                case "AI8Min":
                    {
                        if (((float)this["AI8Min"].Value) <= oldMaxAI[7])
                        {
                            max = (float)this["AI8Max"].Value;
                            min = (float)this["AI8Min"].Value;
                            acqObject.SetAIInputRange(7, min, max);
                            oldMinAI[7] = (float)this["AI8Min"].Value;
                        }
                        else
                        {
                            this["AI8Min"].Value = oldMinAI[7];
                            MessageBox.Show(RaltaLia.Localization.LVLanguage.GetText("LKEY_338", Assembly.GetExecutingAssembly()));
                        }

                    } break;

                // Names with no case here, such as the encoder and range settings, were already
                // handled by WriteSetting above.
                default: break;
            }
        }

        /// <summary>
        /// Overwrites one channel's last accepted bounds without touching the settings themselves.
        /// index must be 0 to 7, or the array access throws IndexOutOfRangeException.
        /// </summary>
        void SetLimitValues(int index, float maxValue, float minValue)
        {
            oldMaxAI[index] = maxValue;
            oldMinAI[index] = minValue;
        }

        /// <summary>
        /// Resets one channel's range after its type changes. For the new type it sets the limit
        /// slots, the Bottom and Up of both settings, and their values. index is the zero-based
        /// channel, and the handler always passes the metric type setting as settingType. A value
        /// outside the nine members matches no case and leaves everything unchanged.
        /// </summary>
        void ChangeIOMinMax(int index, SettingModifier settingType, SettingModifier settingMax, SettingModifier settingMin)
        {
            // module is read only by the torque case, which takes the unit system from the
            // module's UnitsType rather than from this object's Units.
            LVModule module = (LVModule)GarmeTec.GetApp().CurrentModule;

            // Each case calls SetLimitValues before writing Value. If those writes reach the
            // handler as Min/Max changes, the checks then compare against the new type's limits
            // rather than the old type's.
            switch ((AITypeEnum)settingType.Value)
            {
                // bottom, up: 9010 constraint
                case AITypeEnum.Voltage:
                    {
                        // Voltage: bounds of ±10000 and a range of -10 to 10.
                        this.SetLimitValues(index, GarmeTecNewSettings.DEFAULT_AI_MAX, GarmeTecNewSettings.DEFAULT_AI_MIN);
                        settingMax.Bottom = -10000.0f;
                        settingMax.Up = 10000.0f;
                        settingMax.Value = GarmeTecNewSettings.DEFAULT_AI_MAX;
                        settingMin.Bottom = -10000.0f;
                        settingMin.Up = 10000.0f;
                        settingMin.Value = GarmeTecNewSettings.DEFAULT_AI_MIN;
                    } break;

                // bottom, up: 9012 constraint
                case AITypeEnum.Current:
                    {
                        // Current uses the same numbers as Voltage.
                        this.SetLimitValues(index, GarmeTecNewSettings.DEFAULT_AI_MAX, GarmeTecNewSettings.DEFAULT_AI_MIN);
                        settingMax.Bottom = -10000.0f;
                        settingMax.Up = 10000.0f;
                        settingMax.Value = GarmeTecNewSettings.DEFAULT_AI_MAX;
                        settingMin.Bottom = -10000.0f;
                        settingMin.Up = 10000.0f;
                        settingMin.Value = GarmeTecNewSettings.DEFAULT_AI_MIN;
                    } break;

                case AITypeEnum.Speed:
                    {
                        // Speed widens the bounds to ±80000 and starts at -2500 to 2500.
                        this.SetLimitValues(index, GarmeTecNewSettings.DEFAULT_SPEED_MAX, GarmeTecNewSettings.DEFAULT_SPEED_MIN);
                        settingMax.Bottom = -80000.0f;
                        settingMax.Up = 80000.0f;
                        settingMax.Value = GarmeTecNewSettings.DEFAULT_SPEED_MAX;
                        settingMin.Bottom = -80000.0f;
                        settingMin.Up = 80000.0f;
                        settingMin.Value = GarmeTecNewSettings.DEFAULT_SPEED_MIN;
                    } break;

                case AITypeEnum.Speed89601x:
                    {
                        // Speed89601x uses a fixed range of -5000 to 5000, and the handler makes
                        // these values read-only for this type.
                        this.SetLimitValues(index, 5000, -5000);
                        settingMax.Bottom = -80000.0f;
                        settingMax.Up = 80000.0f;
                        settingMax.Value = 5000f;
                        settingMin.Bottom = -80000.0f;
                        settingMin.Up = 80000.0f;
                        settingMin.Value = -5000f;
                    } break;

                // bottom, up: 9013 constraint
                case AITypeEnum.Torque8960:
                // Both torque types share this branch, so they get the same limits and scaling.
                case AITypeEnum.Torque:
                    {
                        float scale = 1;
                        // Under Imperial or ClassicImperial the values are multiplied by 8.850744,
                        // the same factor that ResetSettings and UpdateUnits use.
                        if (((GarmeTecModule)module).UnitsType == LVEmsGlobal.UnitsEnum.Imperial || ((GarmeTecModule)module).UnitsType == LVEmsGlobal.UnitsEnum.ClassicImperial)
                        {
                            scale = 8.850744f;
                        }
                        // Imperial example: the limits and values become 26.552232 and -26.552232,
                        // and the bounds become ±88507.44. Metric keeps 3, -3 and ±10000.
                        this.SetLimitValues(index, GarmeTecNewSettings.DEFAULT_T_MAX * scale, GarmeTecNewSettings.DEFAULT_T_MIN * scale);
                        settingMax.Bottom = -10000.0f * scale;
                        settingMax.Up = 10000.0f * scale;
                        settingMax.Value = GarmeTecNewSettings.DEFAULT_T_MAX * scale;
                        settingMin.Bottom = -10000.0f * scale;
                        settingMin.Up = 10000.0f * scale;
                        settingMin.Value = GarmeTecNewSettings.DEFAULT_T_MIN * scale;
                    } break;

                case AITypeEnum.Frequency:
                    {
                        // Frequency: bounds of ±80000 and values of 0 to 127.
                        this.SetLimitValues(index, 127, -127);
                        settingMax.Bottom = -80000.0f;
                        settingMax.Up = 80000.0f;
                        settingMax.Value = 127f;
                        settingMin.Bottom = -80000.0f;
                        settingMin.Up = 80000.0f;
                        settingMin.Value = 0f;
                    } break;

                case AITypeEnum.Ratio:
                    {
                        // Ratio: a range of 0 to 100 with ±10000 bounds.
                        this.SetLimitValues(index, 100, 0);
                        settingMax.Bottom = -10000.0f;
                        settingMax.Up = 10000.0f;
                        settingMax.Value = 100f;
                        settingMin.Bottom = -10000.0f;
                        settingMin.Up = 10000.0f;
                        settingMin.Value = 0f;
                    } break;

                case AITypeEnum.Phase:
                    {
                        // Phase: a range of 0 to 179.3 with ±10000 bounds.
                        this.SetLimitValues(index, 179.3f, 0);
                        settingMax.Bottom = -10000.0f;
                        settingMax.Up = 10000.0f;
                        settingMax.Value = 179.3f;
                        settingMin.Bottom = -10000.0f;
                        settingMin.Up = 10000.0f;
                        settingMin.Value = 0f;
                    } break;
            }
        }

        /// <summary>
        /// Modify the visibility of some settings
        /// </summary>
        public void UpdateInterface()
        {
          
            // Both type lists are hidden first, so that exactly one of them is visible after the
            // branch below.
            this["AI1Type"].Visible = false;
            this["AI2Type"].Visible = false;
            this["AI3Type"].Visible = false;
            this["AI4Type"].Visible = false;
            this["AI5Type"].Visible = false;
            this["AI6Type"].Visible = false;
            this["AI7Type"].Visible = false;
            this["AI8Type"].Visible = false;
            this["AI1TypeImperial"].Visible = false;
            this["AI2TypeImperial"].Visible = false;
            this["AI3TypeImperial"].Visible = false;
            this["AI4TypeImperial"].Visible = false;
            this["AI5TypeImperial"].Visible = false;
            this["AI6TypeImperial"].Visible = false;
            this["AI7TypeImperial"].Visible = false;
            this["AI8TypeImperial"].Visible = false;

            // Metric and ClassicMetric show the metric list. Every other unit value, Imperial and
            // ClassicImperial included, shows the imperial list.
            if (unitType == LVEmsGlobal.UnitsEnum.Metric || unitType == LVEmsGlobal.UnitsEnum.ClassicMetric)
            {
                this["AI1Type"].Visible = true;
                this["AI2Type"].Visible = true;
                this["AI3Type"].Visible = true;
                this["AI4Type"].Visible = true;
                this["AI5Type"].Visible = true;
                this["AI6Type"].Visible = true;
                this["AI7Type"].Visible = true;
                this["AI8Type"].Visible = true;

            }
            else
            {
                this["AI1TypeImperial"].Visible = true;
                this["AI2TypeImperial"].Visible = true;
                this["AI3TypeImperial"].Visible = true;
                this["AI4TypeImperial"].Visible = true;
                this["AI5TypeImperial"].Visible = true;
                this["AI6TypeImperial"].Visible = true;
                this["AI7TypeImperial"].Visible = true;
                this["AI8TypeImperial"].Visible = true;
            }
            // The encoder and range settings are shown in every unit system.
            this["DIEncoderValue"].Visible = true;
            this["RangeE1"].Visible = true;
            this["RangeE2"].Visible = true;
            this["RangeE3"].Visible = true;
            this["RangeE4"].Visible = true;
            this["RangeI1"].Visible = true;
            this["RangeI2"].Visible = true;
            this["RangeI3"].Visible = true;
            this["RangeI4"].Visible = true;

        }
        #endregion

        #region Unit Properties and methods
        /// <summary>
        /// Switching units swaps which type lists are visible and, between metric and imperial,
        /// rescales every torque channel. Nothing happens if the value is unchanged.
        /// </summary>
        public LVEmsGlobal.UnitsEnum Units
        {
            get
            {
                return unitType;
            }
            set
            {
                if (unitType != value)
                {
                    // Classic and plain units of one system share the torque unit.
                    bool rescale = (unitType == LVEmsGlobal.UnitsEnum.Imperial || unitType == LVEmsGlobal.UnitsEnum.ClassicImperial) != (value == LVEmsGlobal.UnitsEnum.Imperial || value == LVEmsGlobal.UnitsEnum.ClassicImperial);
                    // unitType is stored before UpdateInterface and UpdateUnits run, because both
                    // read it. UpdateInterface uses it to pick the list, and UpdateUnits uses it
                    // to pick the factor for the target system.
                    unitType = value;
                    UpdateInterface();
                    // Metric to Imperial gives rescale true. Imperial to ClassicImperial, or
                    // Metric to ClassicMetric, gives false, so only the visible list changes.
                    if (rescale)
                    {
                        // Only channels whose metric type is a torque type are rescaled. The
                        // handler keeps the imperial twin equal to it, so testing the metric field
                        // is enough.
                        if ((AITypeEnum)this["AI1Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI1Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(0, this["AI1Max"], this["AI1Min"]); }
                        if ((AITypeEnum)this["AI2Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI2Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(1, this["AI2Max"], this["AI2Min"]); }
                        if ((AITypeEnum)this["AI3Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI3Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(2, this["AI3Max"], this["AI3Min"]); }

                        if ((AITypeEnum)this["AI4Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI4Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(3, this["AI4Max"], this["AI4Min"]); }

                        if ((AITypeEnum)this["AI5Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI5Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(4, this["AI5Max"], this["AI5Min"]); }
                        if ((AITypeEnum)this["AI6Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI6Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(5, this["AI6Max"], this["AI6Min"]); }

                        if ((AITypeEnum)this["AI7Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI7Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(6, this["AI7Max"], this["AI7Min"]); }
                        // Speed, voltage and other non-torque channels keep their values across a
                        // unit change.
                        if ((AITypeEnum)this["AI8Type"].Value == AITypeEnum.Torque || (AITypeEnum)this["AI8Type"].Value == AITypeEnum.Torque8960) { this.UpdateUnits(7, this["AI8Max"], this["AI8Min"]); }
                    }
                }
            }
        }

        /// <summary>
        /// Converts one torque channel's bounds, values and limit slots into the units just stored
        /// in unitType. The factor depends on the target system: 8.850744 into Imperial or
        /// ClassicImperial, and 0.11298485 (about 1/8.850744) into metric. A round trip therefore
        /// returns close to the starting values.
        /// </summary>
        private void UpdateUnits(int index, SettingModifier settingMax, SettingModifier settingMin)
        {
            LVModule module = (LVModule)GarmeTec.GetApp().CurrentModule;

            // The starting 0 is always replaced by one of the two factors below.
            float scale = 0;
            if (unitType == LVEmsGlobal.UnitsEnum.Imperial || unitType == LVEmsGlobal.UnitsEnum.ClassicImperial)
            {
                scale = 8.850744f;
            }
            else
            {
                // Back to metric, for example: 26.552232 * 0.11298485 ≈ 3.0.
                scale = 0.11298485f;
            }
            // The limit slots are computed from the values before those values are overwritten
            // below. Placed after the Value writes, this line would scale the slots twice.
            this.SetLimitValues(index, (float)settingMax.Value * scale, (float)settingMin.Value * scale);
            // The bounds are scaled too, so a metric torque bound of ±10000 becomes ±88507.44
            // under imperial units and returns to about ±10000.
            settingMax.Bottom = (float)settingMax.Bottom * scale;
            settingMax.Up = (float)settingMax.Up * scale;
            settingMax.Value = (float)settingMax.Value * scale;
            settingMin.Bottom = (float)settingMin.Bottom * scale;
            settingMin.Up = (float)settingMin.Up * scale;
            settingMin.Value = (float)settingMin.Value * scale;
        }
        #endregion


    }
}
