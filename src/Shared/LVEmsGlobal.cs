namespace RaltaLia.GarmeTec.LVEmsCommon
{
    /// <summary>
    /// Enumerations shared by GarmeTec, its modules and its instruments.
    /// </summary>
    public static class LVEmsGlobal
    {
        /// <summary>
        /// The AC network, in the order of the selector's radio buttons and of the simulation
        /// form's combo.
        /// </summary>
        public enum ACNetwork
        {
            Freq_60Hz_120V,
            Freq_50Hz_220V,
            Freq_50Hz_240V,
            Freq_60Hz_220V
        }

        /// <summary>
        /// In the order of the Options dialog's combo: SI, SI - Pm(Hp), Imperial - Pm(W),
        /// Imperial.
        /// </summary>
        public enum UnitsEnum
        {
            Metric,
            ClassicMetric,
            ClassicImperial,
            Imperial
        }

        public enum Module
        {
            LV9063,
            LV8960
        }

        /// <summary>
        /// The state a controller reports for its module, acknowledged with OK or IDLE.
        /// </summary>
        public enum ErrorType
        {
            NoError,
            OK,
            IDLE,
            NoAnswer,
            SameModule,
            PppuOverloadSignalOn,
            PppuOverloadSignalOff,
            TpoOverloadSignalOn,
            TpoOverloadSignalOff,
            WlogOverloadOn,
            WlogOverloadOff,
            W3Pole4SignalOn,
            W3Pole4SignalOff,
            DfigSignalOn,
            DfigSignalOff,
            LostModule,
            ThermistanceOverloadOn,
            ApowOverloadOn
        }

        public enum Instrument
        {
            PPPU,
            TPO,
            W3Pole4,
            DFIG
        }

        public enum ConnectionState
        {
            CONNECTED,
            DISCONNECTED,
            ADDED,
            REMOVED
        }

        /// <summary>
        /// The 9063 functions; each value is the bit of the function in a package mask and the
        /// row of the function in GarmeTecModule's allocation table.
        /// </summary>
        public enum Features
        {
            ScopeEms = 0,
            ChopperCTRL = 1,
            Thyristor = 2,
            HomeEnergy = 3,
            SeriesComp = 4,
            PWMRectifier = 5,
            PMSG = 6,
            HVDC = 7,
            SVC = 8,
            Generator = 10,
            StatCom = 11,
            Synchroscope = 12,
            DFIG = 13
        }

        public enum Module9063Functionalities
        {
            FUNC_10,
            FUNC_20,
            FUNC_30,
            FUNC_40,
            FUNC_S0,
            FUNC_50,
            FUNC_60,
            FUNC_70,
            FUNC_80,
            FUNC_90,
            FUNC_A0,
            FUNC_B0,
            FUNC_C0,
            FUNC_D0
        }

        public enum Module8960Functionalities
        {
            FUNC_01,
            FUNC_02,
            FUNC_03,
            FUNC_04,
            FUNC_05,
            FUNC_06,
            FUNC_07
        }

        /// <summary>
        /// The E/I range presets an instrument can ask for.
        /// </summary>
        public enum RangeSelection
        {
            LINEMETER,
            STANDARD,
            INCANDLIGHT,
            PHASOR,
            PHASORRL,
            TRANSFORMER,
            PLOADMETER,
            CAPACITOR,
            SCADARECTIFIER,
            SCADAINVERTER,
            PMDGENERATOR,
            PMDMOTOR,
            TCSR,
            HVDCRECTIFIER,
            HVDCINVERTER,
            SERIESCOMPENSATOR,
            SERIESCOMPENSATOR_VC,
            SVC,
            STATCOM,
            PWMRECTIFIER,
            PWMRECTIFIERPMSG,
            PWMRECTIFIERPMSM,
            DFIGROTOR,
            DFIGTHREEPHASEROTOR,
            DFIG
        }

        /// <summary>
        /// Voltage input ranges, lowest first.
        /// </summary>
        public enum InputRangeE
        {
            Range10V,
            E150,
            E300
        }

        /// <summary>
        /// Current input ranges, lowest first.
        /// </summary>
        public enum InputRangeI
        {
            I01,
            Range2A,
            I5
        }

        /// <summary>
        /// Encoder pulses per revolution, the Z index input, or a velocity input.
        /// </summary>
        public enum EncoderEnum
        {
            EncoderBase360,
            EncoderBase512,
            EncoderBase1024,
            EncoderBase2048,
            Z1000,
            Velocity
        }
    }
}
