using System;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Design;
using System.Drawing;
using System.Drawing.Design;

//EMS Common classes
using RaltaLia.GarmeTec.LVEmsCommon;

// This assembly has been added because we use some classes from another project.
// This class is serialized with another that cannot access those classes, that's why we 
// need to declare a field with a new type.

using RaltaLia.Instruments;

// Localized messages stuff
using System.Resources;

using RaltaLia.GarmeTec.Acq;

namespace RaltaLia.GarmeTec
{
    /// <summary>
    /// Enum-backed fields are exposed through int properties, and nested objects through plain
    /// reference properties. Every public read-write property is therefore a string, an int, a
    /// float or one of the nested serializable types. The enum conversion happens only inside the
    /// getters and setters.
    /// </summary>
    public class GarmeTecSerializable : IGarmeTecSerializable, IEmsSerializable
    {
        /// <summary>
        /// The field initializer value survives only in instances built by the settings
        /// constructor, because that constructor does not chain to the parameterless one. The
        /// parameterless constructor overwrites it with "0". Equals never compares it, so two
        /// snapshots that differ only in version are still equal.
        /// </summary>
        private string daiVersion = "3.10";
        /// <summary>
        /// Range fields start at the zero value of their enum and keep it until
        /// AssignSettingsToValues or the int setters replace them.
        /// </summary>
        private LVEmsGlobal.InputRangeE rangeE1;
        private LVEmsGlobal.InputRangeE rangeE2;
        private LVEmsGlobal.InputRangeE rangeE3;
        private LVEmsGlobal.InputRangeE rangeE4;

        private LVEmsGlobal.InputRangeI rangeI1;
        private LVEmsGlobal.InputRangeI rangeI2;
        private LVEmsGlobal.InputRangeI rangeI3;
        private LVEmsGlobal.InputRangeI rangeI4;

        // AI
        private GarmeTecNewSettings.AITypeEnum aI1Type;
        /// <summary>
        /// Channels 1 to 6 start with the zero value of both type enums and the generic
        /// DEFAULT_AI_MAX/DEFAULT_AI_MIN limits. Channels 7 and 8 below get their own type and
        /// limit defaults.
        /// </summary>
        private GarmeTecNewSettings.AITypeEnumImperial aI1TypeImperial;
        private float aI1Max = GarmeTecNewSettings.DEFAULT_AI_MAX;
        private float aI1Min = GarmeTecNewSettings.DEFAULT_AI_MIN;

        private GarmeTecNewSettings.AITypeEnum aI2Type;
        private GarmeTecNewSettings.AITypeEnumImperial aI2TypeImperial;
        private float aI2Max = GarmeTecNewSettings.DEFAULT_AI_MAX;
        private float aI2Min = GarmeTecNewSettings.DEFAULT_AI_MIN;

        private GarmeTecNewSettings.AITypeEnum aI3Type;
        private GarmeTecNewSettings.AITypeEnumImperial aI3TypeImperial;
        private float aI3Max = GarmeTecNewSettings.DEFAULT_AI_MAX;
        private float aI3Min = GarmeTecNewSettings.DEFAULT_AI_MIN;

        private GarmeTecNewSettings.AITypeEnum aI4Type;
        private GarmeTecNewSettings.AITypeEnumImperial aI4TypeImperial;
        private float aI4Max = GarmeTecNewSettings.DEFAULT_AI_MAX;
        private float aI4Min = GarmeTecNewSettings.DEFAULT_AI_MIN;

        private GarmeTecNewSettings.AITypeEnum aI5Type;
        private GarmeTecNewSettings.AITypeEnumImperial aI5TypeImperial;
        private float aI5Max = GarmeTecNewSettings.DEFAULT_AI_MAX;
        private float aI5Min = GarmeTecNewSettings.DEFAULT_AI_MIN;

        private GarmeTecNewSettings.AITypeEnum aI6Type;
        private GarmeTecNewSettings.AITypeEnumImperial aI6TypeImperial;
        private float aI6Max = GarmeTecNewSettings.DEFAULT_AI_MAX;
        private float aI6Min = GarmeTecNewSettings.DEFAULT_AI_MIN;

        /// <summary>
        /// Channel 7 starts as Torque in both the metric and imperial type fields, with the
        /// DEFAULT_T limits. AssignSettingsToValues replaces all four values whenever it is given a
        /// non-null collection.
        /// </summary>
        private GarmeTecNewSettings.AITypeEnum aI7Type = GarmeTecNewSettings.AITypeEnum.Torque;
        private GarmeTecNewSettings.AITypeEnumImperial aI7TypeImperial = GarmeTecNewSettings.AITypeEnumImperial.Torque;
        private float aI7Max = GarmeTecNewSettings.DEFAULT_T_MAX;
        private float aI7Min = GarmeTecNewSettings.DEFAULT_T_MIN;

        /// <summary>
        /// Channel 8 starts as Speed in both type fields, with the DEFAULT_SPEED limits. Like
        /// channel 7, these defaults are replaced by AssignSettingsToValues when it receives a
        /// non-null collection.
        /// </summary>
        private GarmeTecNewSettings.AITypeEnum aI8Type = GarmeTecNewSettings.AITypeEnum.Speed;
        private GarmeTecNewSettings.AITypeEnumImperial aI8TypeImperial = GarmeTecNewSettings.AITypeEnumImperial.Speed;
        private float aI8Max = GarmeTecNewSettings.DEFAULT_SPEED_MAX;
        private float aI8Min = GarmeTecNewSettings.DEFAULT_SPEED_MIN;

        // DI
        private int dIEncoderValue = 360;

        // GC
        private LVEmsGlobal.UnitsEnum units;

        /// <summary>
        /// No constructor here creates the nested snapshots, so each one stays null until its
        /// property setter is called. Equals treats a null on both sides as equal, and a null on
        /// one side only as a difference.
        /// </summary>
        private LVPhasorEmsSerializable phasor;
        private LV8960CtrlSerializable lV8960Ctrl;
        private LV8540CtrlSerializable lV8540Ctrl;
        private LVHarmonicEmsSerializable harmonic;
        private LVScopeEmsSerializable scope;
        private LVMeteringEmsSerializable metering;

        private LVChopperCtrlSerializable chopper;
        private LVPmsmSerializable pmsm;
        private LVGeneratorCtrlSerializable generatorCtrl;
        private LVHomeEnergySerializable homeEnergy;
        private LVThyristorCtrlSerializable thyristor;
        private LVSvcSerializable svc;
        private LVStatComSerializable statCom;
        private LVHvdcSerializable hvdc;

        /// <summary>
        /// The two analog outputs share one type but are held and compared separately. An instance
        /// in AnalogOutput1 is never matched against AnalogOutput2.
        /// </summary>
        private LVAnalogOutputSerializable analogOutput1;
        private LVAnalogOutputSerializable analogOutput2;
        /// <summary>
        /// These two fields have no property in this class. Equals does not read them, and neither
        /// assignment method touches them, so they keep their initial values of false and (0, 0).
        /// </summary>
        private bool analogOutputsFormVisible = false;
        private Point analogOutputsFormPosition = new Point(0, 0);

        private LVSeriesCompensationSerializable seriesCompensation;
        private LVPwmRectifierSerializable pwmRectifier;
        private LVSynchroscopeSerializable synchroscope;
        private LVDfigSerializable dfig;
        /// <summary>
        /// The data table is compared second in Equals, right after the phasor, rather than in
        /// field order. The order only decides which mismatch ends the comparison first; the
        /// true/false result is the same either way.
        /// </summary>
        private LVDataTable.LVDataTableSerializable dataTable;

        /// <summary>
        /// Field initializers run before this body, so daiVersion is first "3.10" and then "0".
        /// Every AI channel, range and the encoder value keep their initializer defaults. The units
        /// stay at the enum's zero value because AssignSettingsToValues is not called.
        /// </summary>
        public GarmeTecSerializable()
        {
            this.daiVersion = "0";
        }

        /// <summary>
        /// The argument must be a non-null GarmeTecSerializable. It is cast and its members read
        /// with no type or null check before the first comparison. Scalars are tested in one
        /// combined condition that returns false on the first difference. Then each of the 21
        /// nested objects is checked as a null-pattern test followed by its own Equals.
        /// </summary>
        public override bool Equals(Object compare)
        {
            // Ranges, AI types and Units are compared as the ints their properties return. Min and
            // max are compared as floats with exact inequality, so 1.0f and 1.0000001f count as
            // different.
            if ((this.RangeE1 != ((GarmeTecSerializable)compare).RangeE1) ||
                (this.RangeE2 != ((GarmeTecSerializable)compare).RangeE2) ||
                (this.RangeE3 != ((GarmeTecSerializable)compare).RangeE3) ||
                (this.RangeE4 != ((GarmeTecSerializable)compare).RangeE4) ||
                (this.RangeI1 != ((GarmeTecSerializable)compare).RangeI1) ||
                (this.RangeI2 != ((GarmeTecSerializable)compare).RangeI2) ||
                (this.RangeI3 != ((GarmeTecSerializable)compare).RangeI3) ||
                (this.RangeI4 != ((GarmeTecSerializable)compare).RangeI4) ||
                (this.AI1Type != ((GarmeTecSerializable)compare).AI1Type) ||
                (this.AI1TypeImperial != ((GarmeTecSerializable)compare).AI1TypeImperial) ||
                (this.AI1Min != ((GarmeTecSerializable)compare).AI1Min) ||
                (this.AI1Max != ((GarmeTecSerializable)compare).AI1Max) ||
                (this.AI2Type != ((GarmeTecSerializable)compare).AI2Type) ||
                (this.AI2TypeImperial != ((GarmeTecSerializable)compare).AI2TypeImperial) ||
                (this.AI2Min != ((GarmeTecSerializable)compare).AI2Min) ||
                (this.AI2Max != ((GarmeTecSerializable)compare).AI2Max) ||
                (this.AI3Type != ((GarmeTecSerializable)compare).AI3Type) ||
                (this.AI3TypeImperial != ((GarmeTecSerializable)compare).AI3TypeImperial) ||
                (this.AI3Min != ((GarmeTecSerializable)compare).AI3Min) ||
                (this.AI3Max != ((GarmeTecSerializable)compare).AI3Max) ||
                (this.AI4Type != ((GarmeTecSerializable)compare).AI4Type) ||
                (this.AI4TypeImperial != ((GarmeTecSerializable)compare).AI4TypeImperial) ||
                (this.AI4Min != ((GarmeTecSerializable)compare).AI4Min) ||
                (this.AI4Max != ((GarmeTecSerializable)compare).AI4Max) ||
                (this.AI5Type != ((GarmeTecSerializable)compare).AI5Type) ||
                (this.AI5TypeImperial != ((GarmeTecSerializable)compare).AI5TypeImperial) ||
                (this.AI5Min != ((GarmeTecSerializable)compare).AI5Min) ||
                (this.AI5Max != ((GarmeTecSerializable)compare).AI5Max) ||
                (this.AI6Type != ((GarmeTecSerializable)compare).AI6Type) ||
                (this.AI6TypeImperial != ((GarmeTecSerializable)compare).AI6TypeImperial) ||
                (this.AI6Min != ((GarmeTecSerializable)compare).AI6Min) ||
                (this.AI6Max != ((GarmeTecSerializable)compare).AI6Max) ||
                (this.AI7Type != ((GarmeTecSerializable)compare).AI7Type) ||
                (this.AI7TypeImperial != ((GarmeTecSerializable)compare).AI7TypeImperial) ||
                (this.AI7Min != ((GarmeTecSerializable)compare).AI7Min) ||
                (this.AI7Max != ((GarmeTecSerializable)compare).AI7Max) ||
                (this.AI8Type != ((GarmeTecSerializable)compare).AI8Type) ||
                (this.AI8TypeImperial != ((GarmeTecSerializable)compare).AI8TypeImperial) ||
                (this.AI8Min != ((GarmeTecSerializable)compare).AI8Min) ||
                (this.AI8Max != ((GarmeTecSerializable)compare).AI8Max) ||
                (this.DIEncoderValue != ((GarmeTecSerializable)compare).DIEncoderValue) ||
                (this.Units != ((GarmeTecSerializable)compare).Units))
                return false;
            // This test rejects the case where exactly one side is null. Together with the next
            // test, the outcomes are: both null passes, both set defers to the nested Equals,
            // mixed fails.
            if (((this.phasor != null) && (((GarmeTecSerializable)compare).phasor == null)) ||
                ((this.phasor == null) && (((GarmeTecSerializable)compare).phasor != null)))
                return false;
            // This runs only when both sides are non-null, so the nested Equals is never called
            // with a null argument from here.
            if ((this.phasor != null) && (((GarmeTecSerializable)compare).phasor != null) &&
                (!this.phasor.Equals(((GarmeTecSerializable)compare).phasor)))
                return false;
            // The data table follows the same two-step pattern as the phasor. Its equality is
            // decided entirely by LVDataTableSerializable.Equals.
            if (((this.dataTable != null) && (((GarmeTecSerializable)compare).dataTable == null)) ||
                ((this.dataTable == null) && (((GarmeTecSerializable)compare).dataTable != null)))
                return false;
            if ((this.dataTable != null) && (((GarmeTecSerializable)compare).dataTable != null) &&
                (!this.dataTable.Equals(((GarmeTecSerializable)compare).dataTable)))
                return false;
            // From here on the nested objects are read through their properties instead of their
            // fields. Since those properties return the field unchanged, the result is the same.
            if (((this.LV8960Ctrl != null) && (((GarmeTecSerializable)compare).LV8960Ctrl == null)) ||
                ((this.LV8960Ctrl == null) && (((GarmeTecSerializable)compare).LV8960Ctrl != null)))
                return false;
            if ((this.LV8960Ctrl != null) && (((GarmeTecSerializable)compare).LV8960Ctrl != null) &&
                (!this.LV8960Ctrl.Equals(((GarmeTecSerializable)compare).LV8960Ctrl)))
                return false;
            if (((this.LV8540Ctrl != null) && (((GarmeTecSerializable)compare).LV8540Ctrl == null)) ||
                ((this.LV8540Ctrl == null) && (((GarmeTecSerializable)compare).LV8540Ctrl != null)))
                return false;
            if ((this.LV8540Ctrl != null) && (((GarmeTecSerializable)compare).LV8540Ctrl != null) &&
                (!this.LV8540Ctrl.Equals(((GarmeTecSerializable)compare).LV8540Ctrl)))
                return false;
            if (((this.Chopper != null) && (((GarmeTecSerializable)compare).Chopper == null)) ||
                ((this.Chopper == null) && (((GarmeTecSerializable)compare).Chopper != null)))
                return false;
            if ((this.Chopper != null) && (((GarmeTecSerializable)compare).Chopper != null) &&
                (!this.Chopper.Equals(((GarmeTecSerializable)compare).Chopper)))
                return false;
            if (((this.Pmsm != null) && (((GarmeTecSerializable)compare).Pmsm == null)) ||
                ((this.Pmsm == null) && (((GarmeTecSerializable)compare).Pmsm != null)))
                return false;
            if ((this.Pmsm != null) && (((GarmeTecSerializable)compare).Pmsm != null) &&
                (!this.Pmsm.Equals(((GarmeTecSerializable)compare).Pmsm)))
                return false;
            if (((this.GeneratorCtrl != null) && (((GarmeTecSerializable)compare).GeneratorCtrl == null)) ||
                ((this.GeneratorCtrl == null) && (((GarmeTecSerializable)compare).GeneratorCtrl != null)))
                return false;
            if ((this.GeneratorCtrl != null) && (((GarmeTecSerializable)compare).GeneratorCtrl != null) &&
                (!this.GeneratorCtrl.Equals(((GarmeTecSerializable)compare).GeneratorCtrl)))
                return false;
            if (((this.HomeEnergy != null) && (((GarmeTecSerializable)compare).HomeEnergy == null)) ||
                ((this.HomeEnergy == null) && (((GarmeTecSerializable)compare).HomeEnergy != null)))
                return false;
            if ((this.HomeEnergy != null) && (((GarmeTecSerializable)compare).HomeEnergy != null) &&
                (!this.HomeEnergy.Equals(((GarmeTecSerializable)compare).HomeEnergy)))
                return false;
            if (((this.Harmonic != null) && (((GarmeTecSerializable)compare).Harmonic == null)) ||
                ((this.Harmonic == null) && (((GarmeTecSerializable)compare).Harmonic != null)))
                return false;
            if ((this.Harmonic != null) && (((GarmeTecSerializable)compare).Harmonic != null) &&
                (!this.Harmonic.Equals(((GarmeTecSerializable)compare).Harmonic)))
                return false;
            if (((this.Scope != null) && (((GarmeTecSerializable)compare).Scope == null)) ||
                ((this.Scope == null) && (((GarmeTecSerializable)compare).Scope != null)))
                return false;
            if ((this.Scope != null) && (((GarmeTecSerializable)compare).Scope != null) &&
                (!this.Scope.Equals(((GarmeTecSerializable)compare).Scope)))
                return false;
            if (((this.Metering != null) && (((GarmeTecSerializable)compare).Metering == null)) ||
                ((this.Metering == null) && (((GarmeTecSerializable)compare).Metering != null)))
                return false;
            if ((this.Metering != null) && (((GarmeTecSerializable)compare).Metering != null) &&
                (!this.Metering.Equals(((GarmeTecSerializable)compare).Metering)))
                return false;
            if (((this.Thyristor != null) && (((GarmeTecSerializable)compare).Thyristor == null)) ||
                ((this.Thyristor == null) && (((GarmeTecSerializable)compare).Thyristor != null)))
                return false;
            if ((this.Thyristor != null) && (((GarmeTecSerializable)compare).Thyristor != null) &&
                (!this.Thyristor.Equals(((GarmeTecSerializable)compare).Thyristor)))
                return false;
            if (((this.Svc != null) && (((GarmeTecSerializable)compare).Svc == null)) ||
                ((this.Svc == null) && (((GarmeTecSerializable)compare).Svc != null)))
                return false;
            if ((this.Svc != null) && (((GarmeTecSerializable)compare).Svc != null) &&
                (!this.Svc.Equals(((GarmeTecSerializable)compare).Svc)))
                return false;
            if (((this.StatCom != null) && (((GarmeTecSerializable)compare).StatCom == null)) ||
                ((this.StatCom == null) && (((GarmeTecSerializable)compare).StatCom != null)))
                return false;
            if ((this.StatCom != null) && (((GarmeTecSerializable)compare).StatCom != null) &&
                (!this.StatCom.Equals(((GarmeTecSerializable)compare).StatCom)))
                return false;
            if (((this.Hvdc != null) && (((GarmeTecSerializable)compare).Hvdc == null)) ||
                ((this.Hvdc == null) && (((GarmeTecSerializable)compare).Hvdc != null)))
                return false;
            if ((this.Hvdc != null) && (((GarmeTecSerializable)compare).Hvdc != null) &&
                (!this.Hvdc.Equals(((GarmeTecSerializable)compare).Hvdc)))
                return false;
            // Each analog output is compared only with the same slot on the other side. Two
            // instances holding the same pair of outputs in swapped slots are therefore not equal.
            if (((this.AnalogOutput1 != null) && (((GarmeTecSerializable)compare).AnalogOutput1 == null)) ||
                ((this.AnalogOutput1 == null) && (((GarmeTecSerializable)compare).AnalogOutput1 != null)))
                return false;
            if ((this.AnalogOutput1 != null) && (((GarmeTecSerializable)compare).AnalogOutput1 != null) &&
                (!this.AnalogOutput1.Equals(((GarmeTecSerializable)compare).AnalogOutput1)))
                return false;
            if (((this.AnalogOutput2 != null) && (((GarmeTecSerializable)compare).AnalogOutput2 == null)) ||
                ((this.AnalogOutput2 == null) && (((GarmeTecSerializable)compare).AnalogOutput2 != null)))
                return false;
            if ((this.AnalogOutput2 != null) && (((GarmeTecSerializable)compare).AnalogOutput2 != null) &&
                (!this.AnalogOutput2.Equals(((GarmeTecSerializable)compare).AnalogOutput2)))
                return false;
            if (((this.SeriesCompensation != null) && (((GarmeTecSerializable)compare).SeriesCompensation == null)) ||
                ((this.SeriesCompensation == null) && (((GarmeTecSerializable)compare).SeriesCompensation != null)))
                return false;
            if ((this.SeriesCompensation != null) && (((GarmeTecSerializable)compare).SeriesCompensation != null) &&
                (!this.SeriesCompensation.Equals(((GarmeTecSerializable)compare).SeriesCompensation)))
                return false;
            if (((this.PwmRectifier != null) && (((GarmeTecSerializable)compare).PwmRectifier == null)) ||
                ((this.PwmRectifier == null) && (((GarmeTecSerializable)compare).PwmRectifier != null)))
                return false;
            if ((this.PwmRectifier != null) && (((GarmeTecSerializable)compare).PwmRectifier != null) &&
                (!this.PwmRectifier.Equals(((GarmeTecSerializable)compare).PwmRectifier)))
                return false;
            if (((this.Synchroscope != null) && (((GarmeTecSerializable)compare).Synchroscope == null)) ||
                ((this.Synchroscope == null) && (((GarmeTecSerializable)compare).Synchroscope != null)))
                return false;
            if ((this.Synchroscope != null) && (((GarmeTecSerializable)compare).Synchroscope != null) &&
                (!this.Synchroscope.Equals(((GarmeTecSerializable)compare).Synchroscope)))
                return false;
            if (((this.Dfig != null) && (((GarmeTecSerializable)compare).Dfig == null)) ||
                ((this.Dfig == null) && (((GarmeTecSerializable)compare).Dfig != null)))
                return false;
            if ((this.Dfig != null) && (((GarmeTecSerializable)compare).Dfig != null) &&
                (!this.Dfig.Equals(((GarmeTecSerializable)compare).Dfig)))
                return false;

            // Reached only when every scalar matches and all 21 nested pairs passed. For example,
            // two instances made by the parameterless constructor, with no nested objects set,
            // compare equal here.
            return true;
        }

        /// <summary>
        /// Runs AssignSettingsToValues, so it needs an application whose current module is a
        /// GarmeTecModule. DaiVersion stays "3.10" and every nested snapshot stays null. With a
        /// null newSettings, only the units are taken from the module and all other fields keep
        /// their defaults.
        /// </summary>
        public GarmeTecSerializable(GarmeTecNewSettings newSettings)
        {
            this.AssignSettingsToValues(newSettings);
        }

        #region Properties

        /// <summary>
        /// Returned unchanged by AssignValuesToSettings when called with this instance as
        /// loadedXml. It is not part of Equals.
        /// </summary>
        public string DaiVersion
        {
            get { return this.daiVersion; }
            set { this.daiVersion = value; }
        }
        
        // Input Range
        public int RangeE1
        {
            // The getter returns the enum's underlying number. The setter casts any int back
            // without checking that the number names a defined member, so an undefined value is
            // stored and passed on as is.
            get { return (int)this.rangeE1; }
            set { this.rangeE1 = (LVEmsGlobal.InputRangeE)value; }
        }

        public int RangeE2
        {
            get { return (int)this.rangeE2; }
            set { this.rangeE2 = (LVEmsGlobal.InputRangeE)value; }
        }

        public int RangeE3
        {
            get { return (int)this.rangeE3; }
            set { this.rangeE3 = (LVEmsGlobal.InputRangeE)value; }
        }

        public int RangeE4
        {
            get { return (int)this.rangeE4; }
            set { this.rangeE4 = (LVEmsGlobal.InputRangeE)value; }
        }

        public int RangeI1
        {
            get { return (int)this.rangeI1; }
            set { this.rangeI1 = (LVEmsGlobal.InputRangeI)value; }
        }

        public int RangeI2
        {
            get { return (int)this.rangeI2; }
            set { this.rangeI2 = (LVEmsGlobal.InputRangeI)value; }
        }

        public int RangeI3
        {
            get { return (int)this.rangeI3; }
            set { this.rangeI3 = (LVEmsGlobal.InputRangeI)value; }
        }

        public int RangeI4
        {
            get { return (int)this.rangeI4; }
            set { this.rangeI4 = (LVEmsGlobal.InputRangeI)value; }
        }

        // AI
        public int AI1Type
        {
            // AI type values travel as ints here. AssignValuesToSettings stores these ints in the
            // settings collection unchanged, while AssignSettingsToValues reads the collection's
            // values back by casting them to the enum.
            get { return (int)this.aI1Type; }
            set { this.aI1Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI1TypeImperial
        {
            get { return (int)this.aI1TypeImperial; }
            set { this.aI1TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        /// <summary>
        /// The setters apply no check against the matching Min. Keeping min below max in a settings
        /// collection is handled only by the write order in AssignValuesToSettings.
        /// </summary>
        public float AI1Max
        {
            get { return this.aI1Max; }
            set { this.aI1Max = value; }
        }

        public float AI1Min 
        { 
            get { return this.aI1Min; } 
            set { this.aI1Min = value; } 
        }

        public int AI2Type
        {
            get { return (int)this.aI2Type; }
            set { this.aI2Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI2TypeImperial
        {
            get { return (int)this.aI2TypeImperial; }
            set { this.aI2TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI2Max
        {
            get { return this.aI2Max; }
            set { this.aI2Max = value; }
        }

        public float AI2Min 
        { 
            get { return this.aI2Min; } 
            set { this.aI2Min = value; } 
        }

        public int AI3Type
        {
            get { return (int)this.aI3Type; }
            set { this.aI3Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI3TypeImperial
        {
            get { return (int)this.aI3TypeImperial; }
            set { this.aI3TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI3Max
        {
            get { return this.aI3Max; }
            set { this.aI3Max = value; }
        }

        public float AI3Min 
        { 
            get { return this.aI3Min; } 
            set { this.aI3Min = value; } 
        }

        public int AI4Type
        {
            get { return (int)this.aI4Type; }
            set { this.aI4Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI4TypeImperial
        {
            get { return (int)this.aI4TypeImperial; }
            set { this.aI4TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI4Max
        {
            get { return this.aI4Max; }
            set { this.aI4Max = value; }
        }

        public float AI4Min 
        { 
            get { return this.aI4Min; } 
            set { this.aI4Min = value; } 
        }

        public int AI5Type
        {
            get { return (int)this.aI5Type; }
            set { this.aI5Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI5TypeImperial
        {
            get { return (int)this.aI5TypeImperial; }
            set { this.aI5TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI5Max
        {
            get { return this.aI5Max; }
            set { this.aI5Max = value; }
        }

        public float AI5Min 
        { 
            get { return this.aI5Min; } 
            set { this.aI5Min = value; } 
        }

        public int AI6Type
        {
            get { return (int)this.aI6Type; }
            set { this.aI6Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI6TypeImperial
        {
            get { return (int)this.aI6TypeImperial; }
            set { this.aI6TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI6Max
        {
            get { return this.aI6Max; }
            set { this.aI6Max = value; }
        }

        public float AI6Min 
        { 
            get { return this.aI6Min; } 
            set { this.aI6Min = value; } 
        }

        public int AI7Type
        {
            get { return (int)this.aI7Type; }
            set { this.aI7Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI7TypeImperial
        {
            get { return (int)this.aI7TypeImperial; }
            set { this.aI7TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI7Max
        {
            get { return this.aI7Max; }
            set { this.aI7Max = value; }
        }

        public float AI7Min 
        { 
            get { return this.aI7Min; } 
            set { this.aI7Min = value; } 
        }

        public int AI8Type
        {
            get { return (int)this.aI8Type; }
            set { this.aI8Type = (GarmeTecNewSettings.AITypeEnum)value; }
        }

        public int AI8TypeImperial
        {
            get { return (int)this.aI8TypeImperial; }
            set { this.aI8TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)value; }
        }

        public float AI8Max
        {
            get { return this.aI8Max; }
            set { this.aI8Max = value; }
        }

        public float AI8Min 
        { 
            get { return this.aI8Min; } 
            set { this.aI8Min = value; } 
        }

        public int DIEncoderValue 
        { 
            // Any int is accepted here, but AssignValuesToSettings recognizes only 512, 1024 and
            // 2048. Every other value, 360 included, becomes EncoderBase360 in the settings
            // collection.
            get{ return this.dIEncoderValue;} 
            set{ this.dIEncoderValue = value;} 
        }

        
        // GC

        public int Units
        {
            // AssignSettingsToValues fills this field from the module's UnitsType, not from the
            // settings collection. AssignValuesToSettings writes it back to the module rather than
            // to the collection.
            get { return (int)this.units; }
            set { this.units = (LVEmsGlobal.UnitsEnum)value; }
        }

        public LVPhasorEmsSerializable Phasor
        {
            // The property hands out the stored reference itself. Changing the returned object
            // changes this snapshot and what Equals compares, and the same holds for all the
            // nested properties below.
            get { return this.phasor; }
            set { this.phasor = value; }
        }

        public LV8960CtrlSerializable LV8960Ctrl
        {
            get { return this.lV8960Ctrl; }
            set { this.lV8960Ctrl = value; }
        }

        public LV8540CtrlSerializable LV8540Ctrl
        {
            get { return this.lV8540Ctrl; }
            set { this.lV8540Ctrl = value; }
        }

        public LVHarmonicEmsSerializable Harmonic
        {
            get { return this.harmonic; }
            set { this.harmonic = value; }
        }

        public LVScopeEmsSerializable Scope
        {
            get { return this.scope; }
            set { this.scope = value; }
        }

        public LVMeteringEmsSerializable Metering
        {
            get { return this.metering; }
            set { this.metering = value; }
        }

        public LVChopperCtrlSerializable Chopper
        {
            get { return this.chopper; }
            set { this.chopper = value; }
        }

        public LVPmsmSerializable Pmsm
        {
            get { return this.pmsm; }
            set { this.pmsm = value; }
        }

        public LVGeneratorCtrlSerializable GeneratorCtrl
        {
            get { return this.generatorCtrl; }
            set { this.generatorCtrl = value; }
        }

        public LVHomeEnergySerializable HomeEnergy
        {
            get { return this.homeEnergy; }
            set { this.homeEnergy = value; }
        }

        public LVThyristorCtrlSerializable Thyristor
        {
            get { return this.thyristor; }
            set { this.thyristor = value; }
        }

        public LVSvcSerializable Svc
        {
            get { return this.svc; }
            set { this.svc = value; }
        }

        public LVStatComSerializable StatCom
        {
            get { return this.statCom; }
            set { this.statCom = value; }
        }

        public LVDfigSerializable Dfig
        {
            get { return this.dfig; }
            set { this.dfig = value; }
        }

        public LVHvdcSerializable Hvdc
        {
            get { return this.hvdc; }
            set { this.hvdc = value; }
        }

        public LVAnalogOutputSerializable AnalogOutput1
        {
            get { return this.analogOutput1; }
            set { this.analogOutput1 = value; }
        }

        public LVAnalogOutputSerializable AnalogOutput2
        {
            get { return this.analogOutput2; }
            set { this.analogOutput2 = value; }
        }

        public LVSeriesCompensationSerializable SeriesCompensation
        {
            get { return this.seriesCompensation; }
            set { this.seriesCompensation = value; }
        }

        public LVPwmRectifierSerializable PwmRectifier
        {
            get { return this.pwmRectifier; }
            set { this.pwmRectifier = value; }
        }

        public LVSynchroscopeSerializable Synchroscope
        {
            get { return this.synchroscope; }
            set { this.synchroscope = value; }
        }

        public LVDataTable.LVDataTableSerializable DataTable
        {
            // Equals reads this through the field rather than the property, but the property
            // returns that same field, so both see the same object.
            get { return this.dataTable; }
            set { this.dataTable = value; }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Copies a loaded snapshot into newSettings and returns the file's DaiVersion. The units
        /// go to the current module even when newSettings is null; everything else is skipped in
        /// that case. Requires that an application with a current GarmeTecModule exists, or the
        /// casts throw.
        /// </summary>
        public string AssignValuesToSettings(ref GarmeTecNewSettings newSettings, GarmeTecSerializable loadedXml)
        {
            // The current module must be a GarmeTecModule, and its ModuleForm a GarmeTecModuleFrm
            // or null, or these casts throw before anything is copied. All values are read from
            // loadedXml; this instance's own fields are not used.
            GarmeTecModule module = (GarmeTecModule)(GarmeTec.GetApp().CurrentModule);
            GarmeTecModuleFrm moduleForm = (GarmeTecModuleFrm)(module.ModuleForm);

            // The version is captured before any settings are touched, so it is returned even when
            // newSettings is null.
            string loadedDaiVersion = loadedXml.DaiVersion;

            // Unnecessary values
            module.UnitsType = (LVEmsGlobal.UnitsEnum)loadedXml.Units;

            // When newSettings is null, only the units reach the module, and the method still
            // returns the loaded version.
            if (newSettings != null)
            {
                // AI type entries receive the plain int from the loaded snapshot. The ranges and
                // the encoder entry below receive enum values instead.
                newSettings["AI1Type"].Value = loadedXml.AI1Type;
                newSettings["AI1TypeImperial"].Value = loadedXml.AI1TypeImperial;
                newSettings["AI2Type"].Value = loadedXml.AI2Type;
                newSettings["AI2TypeImperial"].Value = loadedXml.AI2TypeImperial;
                newSettings["AI3Type"].Value = loadedXml.AI3Type;
                newSettings["AI3TypeImperial"].Value = loadedXml.AI3TypeImperial;
                newSettings["AI4Type"].Value = loadedXml.AI4Type;
                newSettings["AI4TypeImperial"].Value = loadedXml.AI4TypeImperial;
                newSettings["AI5Type"].Value = loadedXml.AI5Type;
                newSettings["AI5TypeImperial"].Value = loadedXml.AI5TypeImperial;
                newSettings["AI6Type"].Value = loadedXml.AI6Type;
                newSettings["AI6TypeImperial"].Value = loadedXml.AI6TypeImperial;
                newSettings["AI7Type"].Value = loadedXml.AI7Type;
                newSettings["AI7TypeImperial"].Value = loadedXml.AI7TypeImperial;
                newSettings["AI8Type"].Value = loadedXml.AI8Type;
                newSettings["AI8TypeImperial"].Value = loadedXml.AI8TypeImperial;

                // Only three encoder values are matched exactly. For example, a loaded 2048
                // becomes EncoderBase2048, while a loaded 4096 or 0 falls to the default case.
                switch (loadedXml.DIEncoderValue)
                {
                    case 512:
                        newSettings["DIEncoderValue"].Value = LVEmsGlobal.EncoderEnum.EncoderBase512;
                        break;
                    case 1024:
                        newSettings["DIEncoderValue"].Value = LVEmsGlobal.EncoderEnum.EncoderBase1024;
                        break;
                    case 2048:
                        newSettings["DIEncoderValue"].Value = LVEmsGlobal.EncoderEnum.EncoderBase2048;
                        break;
                    // This default also covers the regular value 360, which is why there is no
                    // separate case for it.
                    default:
                        newSettings["DIEncoderValue"].Value = LVEmsGlobal.EncoderEnum.EncoderBase360;
                        break;
                }
                
                // The int from the snapshot is cast back to the range enum before it is stored. An
                // undefined number is cast through unchanged.
                newSettings["RangeE1"].Value = (LVEmsGlobal.InputRangeE)loadedXml.RangeE1;
                newSettings["RangeE2"].Value = (LVEmsGlobal.InputRangeE)loadedXml.RangeE2;
                newSettings["RangeE3"].Value = (LVEmsGlobal.InputRangeE)loadedXml.RangeE3;
                newSettings["RangeE4"].Value = (LVEmsGlobal.InputRangeE)loadedXml.RangeE4;

                newSettings["RangeI1"].Value = (LVEmsGlobal.InputRangeI)loadedXml.RangeI1;
                newSettings["RangeI2"].Value = (LVEmsGlobal.InputRangeI)loadedXml.RangeI2;
                newSettings["RangeI3"].Value = (LVEmsGlobal.InputRangeI)loadedXml.RangeI3;
                newSettings["RangeI4"].Value = (LVEmsGlobal.InputRangeI)loadedXml.RangeI4;
                


                // Min and max are written in an order that never leaves the pair reversed when
                // both the current and loaded pairs are ordered. Current 0..10 with loaded
                // -20..-5: -5 < 0, so min goes first (-20..10), then max (-20..-5). Current 0..10
                // with loaded 20..30: max goes first (0..30), then min (20..30). The current Min
                // must be a boxed float, or the unboxing cast throws.
                if (loadedXml.AI1Max < (float)newSettings["AI1Min"].Value)
                {
                    newSettings["AI1Min"].Value = loadedXml.AI1Min;
                    newSettings["AI1Max"].Value = loadedXml.AI1Max;
                }
                else
                {
                    newSettings["AI1Max"].Value = loadedXml.AI1Max;                    
                    newSettings["AI1Min"].Value = loadedXml.AI1Min;
                }

                // Channel 2 uses the same ordering rule as channel 1, comparing the loaded max
                // against the min currently held in the collection.
                if (loadedXml.AI2Max < (float)newSettings["AI2Min"].Value)
                {
                    newSettings["AI2Min"].Value = loadedXml.AI2Min;
                    newSettings["AI2Max"].Value = loadedXml.AI2Max;
                }
                else
                {
                    newSettings["AI2Max"].Value = loadedXml.AI2Max;
                    newSettings["AI2Min"].Value = loadedXml.AI2Min;
                }

                // Channel 3 uses the same write-order rule, with the same requirement that the
                // stored Min be a boxed float.
                if (loadedXml.AI3Max < (float)newSettings["AI3Min"].Value)
                {
                    newSettings["AI3Min"].Value = loadedXml.AI3Min;
                    newSettings["AI3Max"].Value = loadedXml.AI3Max;
                }
                else
                {
                    newSettings["AI3Max"].Value = loadedXml.AI3Max;
                    newSettings["AI3Min"].Value = loadedXml.AI3Min;
                }

                if (loadedXml.AI4Max < (float)newSettings["AI4Min"].Value)
                {
                    newSettings["AI4Min"].Value = loadedXml.AI4Min;
                    newSettings["AI4Max"].Value = loadedXml.AI4Max;
                }
                else
                {
                    newSettings["AI4Max"].Value = loadedXml.AI4Max;
                    newSettings["AI4Min"].Value = loadedXml.AI4Min;
                }

                if (loadedXml.AI5Max < (float)newSettings["AI5Min"].Value)
                {
                    newSettings["AI5Min"].Value = loadedXml.AI5Min;
                    newSettings["AI5Max"].Value = loadedXml.AI5Max;
                }
                else
                {
                    newSettings["AI5Max"].Value = loadedXml.AI5Max;
                    newSettings["AI5Min"].Value = loadedXml.AI5Min;
                }

                if (loadedXml.AI6Max < (float)newSettings["AI6Min"].Value)
                {
                    newSettings["AI6Min"].Value = loadedXml.AI6Min;
                    newSettings["AI6Max"].Value = loadedXml.AI6Max;
                }
                else
                {
                    newSettings["AI6Max"].Value = loadedXml.AI6Max;
                    newSettings["AI6Min"].Value = loadedXml.AI6Min;
                }

                // Channel 7 follows the same rule. Its initial collection pair may be the torque
                // defaults rather than the generic AI ones.
                if (loadedXml.AI7Max < (float)newSettings["AI7Min"].Value)
                {
                    newSettings["AI7Min"].Value = loadedXml.AI7Min;
                    newSettings["AI7Max"].Value = loadedXml.AI7Max;
                }
                else
                {
                    newSettings["AI7Max"].Value = loadedXml.AI7Max;
                    newSettings["AI7Min"].Value = loadedXml.AI7Min;
                }

                // Channel 8 follows the same rule. Its initial collection pair may be the speed
                // defaults.
                if (loadedXml.AI8Max < (float)newSettings["AI8Min"].Value)
                {
                    newSettings["AI8Min"].Value = loadedXml.AI8Min;
                    newSettings["AI8Max"].Value = loadedXml.AI8Max;
                }
                else
                {
                    newSettings["AI8Max"].Value = loadedXml.AI8Max;
                    newSettings["AI8Min"].Value = loadedXml.AI8Min;
                }

                
            }
            // This is the version string read from loadedXml at the start, not this instance's
            // DaiVersion.
            return loadedDaiVersion;
        }

        /// <summary>
        /// Fills this instance from a settings collection, the reverse direction of
        /// AssignValuesToSettings. The AI channels, encoder and ranges are copied only when
        /// newSettings is non-null. The units are always taken from the current module afterwards,
        /// so a module must be current even when newSettings is null.
        /// </summary>
        public void AssignSettingsToValues(GarmeTecNewSettings newSettings)
        {
            // The same casts as in AssignValuesToSettings are needed here. They throw if the
            // current module or its form is of another type.
            GarmeTecModule module = (GarmeTecModule)(GarmeTec.GetApp().CurrentModule);
            GarmeTecModuleFrm moduleForm = (GarmeTecModuleFrm)(module.ModuleForm);
            // With a null collection, every AI, encoder and range field keeps its previous value,
            // and only the units are refreshed at the end.
            if (newSettings != null)
            {
                // AI
                this.aI1Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI1Type"].Value;
                // Each entry must hold a value that unboxes to the target enum. A boxed value of
                // another type throws InvalidCastException partway through, leaving earlier
                // channels already copied.
                this.aI1TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI1TypeImperial"].Value;
                // The stored value must be a boxed float exactly. A boxed double or int makes this
                // unboxing cast throw.
                this.aI1Max = (float)newSettings["AI1Max"].Value;
                this.aI1Min = (float)newSettings["AI1Min"].Value;

                this.aI2Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI2Type"].Value;
                this.aI2TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI2TypeImperial"].Value;
                this.aI2Max = (float)newSettings["AI2Max"].Value;
                this.aI2Min = (float)newSettings["AI2Min"].Value;

                this.aI3Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI3Type"].Value;
                this.aI3TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI3TypeImperial"].Value;
                this.aI3Max = (float)newSettings["AI3Max"].Value;
                this.aI3Min = (float)newSettings["AI3Min"].Value;

                this.aI4Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI4Type"].Value;
                this.aI4TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI4TypeImperial"].Value;
                this.aI4Max = (float)newSettings["AI4Max"].Value;
                this.aI4Min = (float)newSettings["AI4Min"].Value;

                this.aI5Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI5Type"].Value;
                this.aI5TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI5TypeImperial"].Value;
                this.aI5Max = (float)newSettings["AI5Max"].Value;
                this.aI5Min = (float)newSettings["AI5Min"].Value;

                this.aI6Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI6Type"].Value;
                this.aI6TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI6TypeImperial"].Value;
                this.aI6Max = (float)newSettings["AI6Max"].Value;
                this.aI6Min = (float)newSettings["AI6Min"].Value;

                this.aI7Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI7Type"].Value;
                this.aI7TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI7TypeImperial"].Value;
                this.aI7Max = (float)newSettings["AI7Max"].Value;
                this.aI7Min = (float)newSettings["AI7Min"].Value;

                this.aI8Type = (GarmeTecNewSettings.AITypeEnum)newSettings["AI8Type"].Value;
                this.aI8TypeImperial = (GarmeTecNewSettings.AITypeEnumImperial)newSettings["AI8TypeImperial"].Value;
                this.aI8Max = (float)newSettings["AI8Max"].Value;
                this.aI8Min = (float)newSettings["AI8Min"].Value;

                // DI

                switch ((LVEmsGlobal.EncoderEnum)newSettings["DIEncoderValue"].Value)
                {
                    // Any encoder value outside these four cases leaves dIEncoderValue unchanged;
                    // on a freshly built instance that is 360. The numbers written here are the
                    // same ones AssignValuesToSettings maps back to the enum.
                    case LVEmsGlobal.EncoderEnum.EncoderBase360:
                        this.dIEncoderValue = 360;
                        break;
                    case LVEmsGlobal.EncoderEnum.EncoderBase512:
                        this.dIEncoderValue = 512;
                        break;
                    case LVEmsGlobal.EncoderEnum.EncoderBase1024:
                        this.dIEncoderValue = 1024;
                        break;
                    case LVEmsGlobal.EncoderEnum.EncoderBase2048:
                        this.dIEncoderValue = 2048;
                        break;
                }

                // Ranges are copied last among the collection values. Each entry must unbox to its
                // range enum, just as the AI type entries must.
                this.rangeE1 = (LVEmsGlobal.InputRangeE)newSettings["RangeE1"].Value;
                this.rangeE2 = (LVEmsGlobal.InputRangeE)newSettings["RangeE2"].Value;
                this.rangeE3 = (LVEmsGlobal.InputRangeE)newSettings["RangeE3"].Value;
                this.rangeE4 = (LVEmsGlobal.InputRangeE)newSettings["RangeE4"].Value;
                this.rangeI1 = (LVEmsGlobal.InputRangeI)newSettings["RangeI1"].Value;
                this.rangeI2 = (LVEmsGlobal.InputRangeI)newSettings["RangeI2"].Value;
                this.rangeI3 = (LVEmsGlobal.InputRangeI)newSettings["RangeI3"].Value;
                this.rangeI4 = (LVEmsGlobal.InputRangeI)newSettings["RangeI4"].Value;
            }


            // GC
            this.units = module.UnitsType;
        }
        #endregion

    }
}
