namespace RaltaLia.GarmeTec.Resources.Translation {
    /// <summary>
    ///   Classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Strings {
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Strings() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RaltaLia.GarmeTec.Resources.Translation.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string AnalogOutput1 {
            get {
                return ResourceManager.GetString("AnalogOutput1", resourceCulture);
            }
        }
        
        internal static string AnalogOutput2 {
            get {
                return ResourceManager.GetString("AnalogOutput2", resourceCulture);
            }
        }
        
        internal static string AOTypeImperial {
            get {
                return ResourceManager.GetString("AOTypeImperial", resourceCulture);
            }
        }
        
        internal static string Available_Functions {
            get {
                return ResourceManager.GetString("Available_Functions", resourceCulture);
            }
        }
        
        internal static string btnOffline {
            get {
                return ResourceManager.GetString("btnOffline", resourceCulture);
            }
        }
        
        internal static string btnReconnect {
            get {
                return ResourceManager.GetString("btnReconnect", resourceCulture);
            }
        }
        
        internal static string CancelUserLVDFUFirmwareUpdate {
            get {
                return ResourceManager.GetString("CancelUserLVDFUFirmwareUpdate", resourceCulture);
            }
        }
        
        internal static string CancelUserLVDFUFunctionSetActivation {
            get {
                return ResourceManager.GetString("CancelUserLVDFUFunctionSetActivation", resourceCulture);
            }
        }
        
        internal static string CaptionDFUMode {
            get {
                return ResourceManager.GetString("CaptionDFUMode", resourceCulture);
            }
        }
        
        internal static string CaptionFirmUpdateReq {
            get {
                return ResourceManager.GetString("CaptionFirmUpdateReq", resourceCulture);
            }
        }
        
        internal static string CaptionFirmUpgradeReq {
            get {
                return ResourceManager.GetString("CaptionFirmUpgradeReq", resourceCulture);
            }
        }
        
        internal static string CaptionGarmeTecUpdateReq {
            get {
                return ResourceManager.GetString("CaptionGarmeTecUpdateReq", resourceCulture);
            }
        }
        
        internal static string CaptionOneLastStep {
            get {
                return ResourceManager.GetString("CaptionOneLastStep", resourceCulture);
            }
        }
        
        internal static string CaptionPrepareUpdate {
            get {
                return ResourceManager.GetString("CaptionPrepareUpdate", resourceCulture);
            }
        }
        
        internal static string CaptionPrepareUpgrade {
            get {
                return ResourceManager.GetString("CaptionPrepareUpgrade", resourceCulture);
            }
        }
        
        internal static string CaptionUpgradeFile {
            get {
                return ResourceManager.GetString("CaptionUpgradeFile", resourceCulture);
            }
        }
        
        internal static string CloseLVDAC {
            get {
                return ResourceManager.GetString("CloseLVDAC", resourceCulture);
            }
        }
        
        internal static string ConnectedHostUpdate {
            get {
                return ResourceManager.GetString("ConnectedHostUpdate", resourceCulture);
            }
        }
        
        internal static string ConnectedHostUpgrade {
            get {
                return ResourceManager.GetString("ConnectedHostUpgrade", resourceCulture);
            }
        }
        
        internal static string DAIAndControl {
            get {
                return ResourceManager.GetString("DAIAndControl", resourceCulture);
            }
        }
        
        internal static string Deconnection8960DlgStayConnectedText {
            get {
                return ResourceManager.GetString("Deconnection8960DlgStayConnectedText", resourceCulture);
            }
        }
        
        internal static string Deconnection8960DlgText {
            get {
                return ResourceManager.GetString("Deconnection8960DlgText", resourceCulture);
            }
        }
        
        internal static string Deconnection9063DlgBeginText {
            get {
                return ResourceManager.GetString("Deconnection9063DlgBeginText", resourceCulture);
            }
        }
        
        internal static string Deconnection9063DlgEndStayConnectedText {
            get {
                return ResourceManager.GetString("Deconnection9063DlgEndStayConnectedText", resourceCulture);
            }
        }
        
        internal static string Deconnection9063DlgEndText {
            get {
                return ResourceManager.GetString("Deconnection9063DlgEndText", resourceCulture);
            }
        }
        
        internal static string DeconnectionDlgTitle {
            get {
                return ResourceManager.GetString("DeconnectionDlgTitle", resourceCulture);
            }
        }
        
        internal static string Dfig {
            get {
                return ResourceManager.GetString("Dfig", resourceCulture);
            }
        }
        
        internal static string DigitalInputsTab {
            get {
                return ResourceManager.GetString("DigitalInputsTab", resourceCulture);
            }
        }
        
        internal static string DlgMsgLost8960Connection {
            get {
                return ResourceManager.GetString("DlgMsgLost8960Connection", resourceCulture);
            }
        }
        
        internal static string DlgMsgLost9063ConnectionBegin {
            get {
                return ResourceManager.GetString("DlgMsgLost9063ConnectionBegin", resourceCulture);
            }
        }
        
        internal static string DlgMsgLost9063ConnectionEnd {
            get {
                return ResourceManager.GetString("DlgMsgLost9063ConnectionEnd", resourceCulture);
            }
        }
        
        internal static string Dynamometer8540 {
            get {
                return ResourceManager.GetString("Dynamometer8540", resourceCulture);
            }
        }
        
        internal static string EncoderAB {
            get {
                return ResourceManager.GetString("EncoderAB", resourceCulture);
            }
        }
        
        internal static string EncoderABUnits {
            get {
                return ResourceManager.GetString("EncoderABUnits", resourceCulture);
            }
        }
        
        internal static string Feature_8960_00 {
            get {
                return ResourceManager.GetString("Feature_8960_00", resourceCulture);
            }
        }
        
        internal static string Feature_8960_01 {
            get {
                return ResourceManager.GetString("Feature_8960_01", resourceCulture);
            }
        }
        
        internal static string Feature_8960_02 {
            get {
                return ResourceManager.GetString("Feature_8960_02", resourceCulture);
            }
        }
        
        internal static string Feature_8960_03 {
            get {
                return ResourceManager.GetString("Feature_8960_03", resourceCulture);
            }
        }
        
        internal static string Feature_8960_04 {
            get {
                return ResourceManager.GetString("Feature_8960_04", resourceCulture);
            }
        }
        
        internal static string Feature_8960_05 {
            get {
                return ResourceManager.GetString("Feature_8960_05", resourceCulture);
            }
        }
        
        internal static string Feature_8960_06 {
            get {
                return ResourceManager.GetString("Feature_8960_06", resourceCulture);
            }
        }
        
        internal static string Feature_8960_07 {
            get {
                return ResourceManager.GetString("Feature_8960_07", resourceCulture);
            }
        }
        
        internal static string Feature_9069_10 {
            get {
                return ResourceManager.GetString("Feature_9069_10", resourceCulture);
            }
        }
        
        internal static string Feature_9069_20 {
            get {
                return ResourceManager.GetString("Feature_9069_20", resourceCulture);
            }
        }
        
        internal static string Feature_9069_30 {
            get {
                return ResourceManager.GetString("Feature_9069_30", resourceCulture);
            }
        }
        
        internal static string Feature_9069_40 {
            get {
                return ResourceManager.GetString("Feature_9069_40", resourceCulture);
            }
        }
        
        internal static string Feature_9069_50 {
            get {
                return ResourceManager.GetString("Feature_9069_50", resourceCulture);
            }
        }
        
        internal static string Feature_9069_60 {
            get {
                return ResourceManager.GetString("Feature_9069_60", resourceCulture);
            }
        }
        
        internal static string Feature_9069_70 {
            get {
                return ResourceManager.GetString("Feature_9069_70", resourceCulture);
            }
        }
        
        internal static string Feature_9069_80 {
            get {
                return ResourceManager.GetString("Feature_9069_80", resourceCulture);
            }
        }
        
        internal static string Feature_9069_90 {
            get {
                return ResourceManager.GetString("Feature_9069_90", resourceCulture);
            }
        }
        
        internal static string Feature_9069_A0 {
            get {
                return ResourceManager.GetString("Feature_9069_A0", resourceCulture);
            }
        }
        
        internal static string Feature_9069_B0 {
            get {
                return ResourceManager.GetString("Feature_9069_B0", resourceCulture);
            }
        }
        
        internal static string Feature_9069_C0 {
            get {
                return ResourceManager.GetString("Feature_9069_C0", resourceCulture);
            }
        }
        
        internal static string Feature_9069_D0 {
            get {
                return ResourceManager.GetString("Feature_9069_D0", resourceCulture);
            }
        }
        
        internal static string Feature_9069_No_Function {
            get {
                return ResourceManager.GetString("Feature_9069_No_Function", resourceCulture);
            }
        }
        
        internal static string Feature_9069_S0 {
            get {
                return ResourceManager.GetString("Feature_9069_S0", resourceCulture);
            }
        }
        
        internal static string FileNotCompatible {
            get {
                return ResourceManager.GetString("FileNotCompatible", resourceCulture);
            }
        }
        
        internal static string FileOpenError {
            get {
                return ResourceManager.GetString("FileOpenError", resourceCulture);
            }
        }
        
        internal static string Found {
            get {
                return ResourceManager.GetString("Found", resourceCulture);
            }
        }
        
        internal static string Freq50Hz220V {
            get {
                return ResourceManager.GetString("Freq50Hz220V", resourceCulture);
            }
        }
        
        internal static string Freq50Hz240V {
            get {
                return ResourceManager.GetString("Freq50Hz240V", resourceCulture);
            }
        }
        
        internal static string Freq60Hz120V {
            get {
                return ResourceManager.GetString("Freq60Hz120V", resourceCulture);
            }
        }
        
        internal static string Freq60Hz220V {
            get {
                return ResourceManager.GetString("Freq60Hz220V", resourceCulture);
            }
        }
        
        internal static string FunctionSelection {
            get {
                return ResourceManager.GetString("FunctionSelection", resourceCulture);
            }
        }
        
        internal static string GeneratorCtrl {
            get {
                return ResourceManager.GetString("GeneratorCtrl", resourceCulture);
            }
        }
        
        internal static string HomeEnergy {
            get {
                return ResourceManager.GetString("HomeEnergy", resourceCulture);
            }
        }
        
        internal static string HomeEnergyControl {
            get {
                return ResourceManager.GetString("HomeEnergyControl", resourceCulture);
            }
        }
        
        internal static string HvdcControl {
            get {
                return ResourceManager.GetString("HvdcControl", resourceCulture);
            }
        }
        
        internal static string LKEY_120 {
            get {
                return ResourceManager.GetString("LKEY_120", resourceCulture);
            }
        }
        
        internal static string LKEY_121 {
            get {
                return ResourceManager.GetString("LKEY_121", resourceCulture);
            }
        }
        
        internal static string LKEY_123 {
            get {
                return ResourceManager.GetString("LKEY_123", resourceCulture);
            }
        }
        
        internal static string LKEY_125 {
            get {
                return ResourceManager.GetString("LKEY_125", resourceCulture);
            }
        }
        
        internal static string LKEY_126 {
            get {
                return ResourceManager.GetString("LKEY_126", resourceCulture);
            }
        }
        
        internal static string LKEY_127 {
            get {
                return ResourceManager.GetString("LKEY_127", resourceCulture);
            }
        }
        
        internal static string LKEY_128 {
            get {
                return ResourceManager.GetString("LKEY_128", resourceCulture);
            }
        }
        
        internal static string LKEY_129 {
            get {
                return ResourceManager.GetString("LKEY_129", resourceCulture);
            }
        }
        
        internal static string LKEY_130 {
            get {
                return ResourceManager.GetString("LKEY_130", resourceCulture);
            }
        }
        
        internal static string LKEY_131 {
            get {
                return ResourceManager.GetString("LKEY_131", resourceCulture);
            }
        }
        
        internal static string LKEY_132 {
            get {
                return ResourceManager.GetString("LKEY_132", resourceCulture);
            }
        }
        
        internal static string LKEY_153 {
            get {
                return ResourceManager.GetString("LKEY_153", resourceCulture);
            }
        }
        
        internal static string LKEY_154 {
            get {
                return ResourceManager.GetString("LKEY_154", resourceCulture);
            }
        }
        
        internal static string LKEY_155 {
            get {
                return ResourceManager.GetString("LKEY_155", resourceCulture);
            }
        }
        
        internal static string LKEY_156 {
            get {
                return ResourceManager.GetString("LKEY_156", resourceCulture);
            }
        }
        
        internal static string LKEY_157 {
            get {
                return ResourceManager.GetString("LKEY_157", resourceCulture);
            }
        }
        
        internal static string LKEY_158 {
            get {
                return ResourceManager.GetString("LKEY_158", resourceCulture);
            }
        }
        
        internal static string LKEY_159 {
            get {
                return ResourceManager.GetString("LKEY_159", resourceCulture);
            }
        }
        
        internal static string LKEY_160 {
            get {
                return ResourceManager.GetString("LKEY_160", resourceCulture);
            }
        }
        
        internal static string LKEY_161 {
            get {
                return ResourceManager.GetString("LKEY_161", resourceCulture);
            }
        }
        
        internal static string LKEY_162 {
            get {
                return ResourceManager.GetString("LKEY_162", resourceCulture);
            }
        }
        
        internal static string LKEY_163 {
            get {
                return ResourceManager.GetString("LKEY_163", resourceCulture);
            }
        }
        
        internal static string LKEY_164 {
            get {
                return ResourceManager.GetString("LKEY_164", resourceCulture);
            }
        }
        
        internal static string LKEY_165 {
            get {
                return ResourceManager.GetString("LKEY_165", resourceCulture);
            }
        }
        
        internal static string LKEY_169 {
            get {
                return ResourceManager.GetString("LKEY_169", resourceCulture);
            }
        }
        
        internal static string LKEY_170 {
            get {
                return ResourceManager.GetString("LKEY_170", resourceCulture);
            }
        }
        
        internal static string LKEY_171 {
            get {
                return ResourceManager.GetString("LKEY_171", resourceCulture);
            }
        }
        
        internal static string LKEY_172 {
            get {
                return ResourceManager.GetString("LKEY_172", resourceCulture);
            }
        }
        
        internal static string LKEY_173 {
            get {
                return ResourceManager.GetString("LKEY_173", resourceCulture);
            }
        }
        
        internal static string LKEY_174 {
            get {
                return ResourceManager.GetString("LKEY_174", resourceCulture);
            }
        }
        
        internal static string LKEY_175 {
            get {
                return ResourceManager.GetString("LKEY_175", resourceCulture);
            }
        }
        
        internal static string LKEY_176 {
            get {
                return ResourceManager.GetString("LKEY_176", resourceCulture);
            }
        }
        
        internal static string LKEY_177 {
            get {
                return ResourceManager.GetString("LKEY_177", resourceCulture);
            }
        }
        
        internal static string LKEY_178 {
            get {
                return ResourceManager.GetString("LKEY_178", resourceCulture);
            }
        }
        
        internal static string LKEY_179 {
            get {
                return ResourceManager.GetString("LKEY_179", resourceCulture);
            }
        }
        
        internal static string LKEY_180 {
            get {
                return ResourceManager.GetString("LKEY_180", resourceCulture);
            }
        }
        
        internal static string LKEY_181 {
            get {
                return ResourceManager.GetString("LKEY_181", resourceCulture);
            }
        }
        
        internal static string LKEY_182 {
            get {
                return ResourceManager.GetString("LKEY_182", resourceCulture);
            }
        }
        
        internal static string LKEY_183 {
            get {
                return ResourceManager.GetString("LKEY_183", resourceCulture);
            }
        }
        
        internal static string LKEY_184 {
            get {
                return ResourceManager.GetString("LKEY_184", resourceCulture);
            }
        }
        
        internal static string LKEY_185 {
            get {
                return ResourceManager.GetString("LKEY_185", resourceCulture);
            }
        }
        
        internal static string LKEY_200 {
            get {
                return ResourceManager.GetString("LKEY_200", resourceCulture);
            }
        }
        
        internal static string LKEY_204 {
            get {
                return ResourceManager.GetString("LKEY_204", resourceCulture);
            }
        }
        
        internal static string LKEY_205 {
            get {
                return ResourceManager.GetString("LKEY_205", resourceCulture);
            }
        }
        
        internal static string LKEY_206 {
            get {
                return ResourceManager.GetString("LKEY_206", resourceCulture);
            }
        }
        
        internal static string LKEY_207 {
            get {
                return ResourceManager.GetString("LKEY_207", resourceCulture);
            }
        }
        
        internal static string LKEY_208 {
            get {
                return ResourceManager.GetString("LKEY_208", resourceCulture);
            }
        }
        
        internal static string LKEY_209 {
            get {
                return ResourceManager.GetString("LKEY_209", resourceCulture);
            }
        }
        
        internal static string LKEY_210 {
            get {
                return ResourceManager.GetString("LKEY_210", resourceCulture);
            }
        }
        
        internal static string LKEY_211 {
            get {
                return ResourceManager.GetString("LKEY_211", resourceCulture);
            }
        }
        
        internal static string LKEY_212 {
            get {
                return ResourceManager.GetString("LKEY_212", resourceCulture);
            }
        }
        
        internal static string LKEY_213 {
            get {
                return ResourceManager.GetString("LKEY_213", resourceCulture);
            }
        }
        
        internal static string LKEY_214 {
            get {
                return ResourceManager.GetString("LKEY_214", resourceCulture);
            }
        }
        
        internal static string LKEY_215 {
            get {
                return ResourceManager.GetString("LKEY_215", resourceCulture);
            }
        }
        
        internal static string LKEY_216 {
            get {
                return ResourceManager.GetString("LKEY_216", resourceCulture);
            }
        }
        
        internal static string LKEY_217 {
            get {
                return ResourceManager.GetString("LKEY_217", resourceCulture);
            }
        }
        
        internal static string LKEY_218 {
            get {
                return ResourceManager.GetString("LKEY_218", resourceCulture);
            }
        }
        
        internal static string LKEY_219 {
            get {
                return ResourceManager.GetString("LKEY_219", resourceCulture);
            }
        }
        
        internal static string LKEY_220 {
            get {
                return ResourceManager.GetString("LKEY_220", resourceCulture);
            }
        }
        
        internal static string LKEY_221 {
            get {
                return ResourceManager.GetString("LKEY_221", resourceCulture);
            }
        }
        
        internal static string LKEY_222 {
            get {
                return ResourceManager.GetString("LKEY_222", resourceCulture);
            }
        }
        
        internal static string LKEY_223 {
            get {
                return ResourceManager.GetString("LKEY_223", resourceCulture);
            }
        }
        
        internal static string LKEY_224 {
            get {
                return ResourceManager.GetString("LKEY_224", resourceCulture);
            }
        }
        
        internal static string LKEY_225 {
            get {
                return ResourceManager.GetString("LKEY_225", resourceCulture);
            }
        }
        
        internal static string LKEY_226 {
            get {
                return ResourceManager.GetString("LKEY_226", resourceCulture);
            }
        }
        
        internal static string LKEY_227 {
            get {
                return ResourceManager.GetString("LKEY_227", resourceCulture);
            }
        }
        
        internal static string LKEY_228 {
            get {
                return ResourceManager.GetString("LKEY_228", resourceCulture);
            }
        }
        
        internal static string LKEY_229 {
            get {
                return ResourceManager.GetString("LKEY_229", resourceCulture);
            }
        }
        
        internal static string LKEY_230 {
            get {
                return ResourceManager.GetString("LKEY_230", resourceCulture);
            }
        }
        
        internal static string LKEY_234 {
            get {
                return ResourceManager.GetString("LKEY_234", resourceCulture);
            }
        }
        
        internal static string LKEY_235 {
            get {
                return ResourceManager.GetString("LKEY_235", resourceCulture);
            }
        }
        
        internal static string LKEY_236 {
            get {
                return ResourceManager.GetString("LKEY_236", resourceCulture);
            }
        }
        
        internal static string LKEY_237 {
            get {
                return ResourceManager.GetString("LKEY_237", resourceCulture);
            }
        }
        
        internal static string LKEY_238 {
            get {
                return ResourceManager.GetString("LKEY_238", resourceCulture);
            }
        }
        
        internal static string LKEY_239 {
            get {
                return ResourceManager.GetString("LKEY_239", resourceCulture);
            }
        }
        
        internal static string LKEY_240 {
            get {
                return ResourceManager.GetString("LKEY_240", resourceCulture);
            }
        }
        
        internal static string LKEY_241 {
            get {
                return ResourceManager.GetString("LKEY_241", resourceCulture);
            }
        }
        
        internal static string LKEY_242 {
            get {
                return ResourceManager.GetString("LKEY_242", resourceCulture);
            }
        }
        
        internal static string LKEY_243 {
            get {
                return ResourceManager.GetString("LKEY_243", resourceCulture);
            }
        }
        
        internal static string LKEY_244 {
            get {
                return ResourceManager.GetString("LKEY_244", resourceCulture);
            }
        }
        
        internal static string LKEY_245 {
            get {
                return ResourceManager.GetString("LKEY_245", resourceCulture);
            }
        }
        
        internal static string LKEY_246 {
            get {
                return ResourceManager.GetString("LKEY_246", resourceCulture);
            }
        }
        
        internal static string LKEY_247 {
            get {
                return ResourceManager.GetString("LKEY_247", resourceCulture);
            }
        }
        
        internal static string LKEY_248 {
            get {
                return ResourceManager.GetString("LKEY_248", resourceCulture);
            }
        }
        
        internal static string LKEY_249 {
            get {
                return ResourceManager.GetString("LKEY_249", resourceCulture);
            }
        }
        
        internal static string LKEY_250 {
            get {
                return ResourceManager.GetString("LKEY_250", resourceCulture);
            }
        }
        
        internal static string LKEY_251 {
            get {
                return ResourceManager.GetString("LKEY_251", resourceCulture);
            }
        }
        
        internal static string LKEY_252 {
            get {
                return ResourceManager.GetString("LKEY_252", resourceCulture);
            }
        }
        
        internal static string LKEY_253 {
            get {
                return ResourceManager.GetString("LKEY_253", resourceCulture);
            }
        }
        
        internal static string LKEY_254 {
            get {
                return ResourceManager.GetString("LKEY_254", resourceCulture);
            }
        }
        
        internal static string LKEY_255 {
            get {
                return ResourceManager.GetString("LKEY_255", resourceCulture);
            }
        }
        
        internal static string LKEY_266 {
            get {
                return ResourceManager.GetString("LKEY_266", resourceCulture);
            }
        }
        
        internal static string LKEY_267 {
            get {
                return ResourceManager.GetString("LKEY_267", resourceCulture);
            }
        }
        
        internal static string LKEY_268 {
            get {
                return ResourceManager.GetString("LKEY_268", resourceCulture);
            }
        }
        
        internal static string LKEY_269 {
            get {
                return ResourceManager.GetString("LKEY_269", resourceCulture);
            }
        }
        
        internal static string LKEY_270 {
            get {
                return ResourceManager.GetString("LKEY_270", resourceCulture);
            }
        }
        
        internal static string LKEY_271 {
            get {
                return ResourceManager.GetString("LKEY_271", resourceCulture);
            }
        }
        
        internal static string LKEY_272 {
            get {
                return ResourceManager.GetString("LKEY_272", resourceCulture);
            }
        }
        
        internal static string LKEY_273 {
            get {
                return ResourceManager.GetString("LKEY_273", resourceCulture);
            }
        }
        
        internal static string LKEY_274 {
            get {
                return ResourceManager.GetString("LKEY_274", resourceCulture);
            }
        }
        
        internal static string LKEY_275 {
            get {
                return ResourceManager.GetString("LKEY_275", resourceCulture);
            }
        }
        
        internal static string LKEY_276 {
            get {
                return ResourceManager.GetString("LKEY_276", resourceCulture);
            }
        }
        
        internal static string LKEY_277 {
            get {
                return ResourceManager.GetString("LKEY_277", resourceCulture);
            }
        }
        
        internal static string LKEY_278 {
            get {
                return ResourceManager.GetString("LKEY_278", resourceCulture);
            }
        }
        
        internal static string LKEY_279 {
            get {
                return ResourceManager.GetString("LKEY_279", resourceCulture);
            }
        }
        
        internal static string LKEY_280 {
            get {
                return ResourceManager.GetString("LKEY_280", resourceCulture);
            }
        }
        
        internal static string LKEY_281 {
            get {
                return ResourceManager.GetString("LKEY_281", resourceCulture);
            }
        }
        
        internal static string LKEY_282 {
            get {
                return ResourceManager.GetString("LKEY_282", resourceCulture);
            }
        }
        
        internal static string LKEY_283 {
            get {
                return ResourceManager.GetString("LKEY_283", resourceCulture);
            }
        }
        
        internal static string LKEY_284 {
            get {
                return ResourceManager.GetString("LKEY_284", resourceCulture);
            }
        }
        
        internal static string LKEY_285 {
            get {
                return ResourceManager.GetString("LKEY_285", resourceCulture);
            }
        }
        
        internal static string LKEY_286 {
            get {
                return ResourceManager.GetString("LKEY_286", resourceCulture);
            }
        }
        
        internal static string LKEY_287 {
            get {
                return ResourceManager.GetString("LKEY_287", resourceCulture);
            }
        }
        
        internal static string LKEY_288 {
            get {
                return ResourceManager.GetString("LKEY_288", resourceCulture);
            }
        }
        
        internal static string LKEY_289 {
            get {
                return ResourceManager.GetString("LKEY_289", resourceCulture);
            }
        }
        
        internal static string LKEY_290 {
            get {
                return ResourceManager.GetString("LKEY_290", resourceCulture);
            }
        }
        
        internal static string LKEY_291 {
            get {
                return ResourceManager.GetString("LKEY_291", resourceCulture);
            }
        }
        
        internal static string LKEY_292 {
            get {
                return ResourceManager.GetString("LKEY_292", resourceCulture);
            }
        }
        
        internal static string LKEY_293 {
            get {
                return ResourceManager.GetString("LKEY_293", resourceCulture);
            }
        }
        
        internal static string LKEY_294 {
            get {
                return ResourceManager.GetString("LKEY_294", resourceCulture);
            }
        }
        
        internal static string LKEY_295 {
            get {
                return ResourceManager.GetString("LKEY_295", resourceCulture);
            }
        }
        
        internal static string LKEY_296 {
            get {
                return ResourceManager.GetString("LKEY_296", resourceCulture);
            }
        }
        
        internal static string LKEY_298 {
            get {
                return ResourceManager.GetString("LKEY_298", resourceCulture);
            }
        }
        
        internal static string LKEY_299 {
            get {
                return ResourceManager.GetString("LKEY_299", resourceCulture);
            }
        }
        
        internal static string LKEY_300 {
            get {
                return ResourceManager.GetString("LKEY_300", resourceCulture);
            }
        }
        
        internal static string LKEY_301 {
            get {
                return ResourceManager.GetString("LKEY_301", resourceCulture);
            }
        }
        
        internal static string LKEY_302 {
            get {
                return ResourceManager.GetString("LKEY_302", resourceCulture);
            }
        }
        
        internal static string LKEY_303 {
            get {
                return ResourceManager.GetString("LKEY_303", resourceCulture);
            }
        }
        
        internal static string LKEY_304 {
            get {
                return ResourceManager.GetString("LKEY_304", resourceCulture);
            }
        }
        
        internal static string LKEY_305 {
            get {
                return ResourceManager.GetString("LKEY_305", resourceCulture);
            }
        }
        
        internal static string LKEY_306 {
            get {
                return ResourceManager.GetString("LKEY_306", resourceCulture);
            }
        }
        
        internal static string LKEY_307 {
            get {
                return ResourceManager.GetString("LKEY_307", resourceCulture);
            }
        }
        
        internal static string LKEY_308 {
            get {
                return ResourceManager.GetString("LKEY_308", resourceCulture);
            }
        }
        
        internal static string LKEY_309 {
            get {
                return ResourceManager.GetString("LKEY_309", resourceCulture);
            }
        }
        
        internal static string LKEY_310 {
            get {
                return ResourceManager.GetString("LKEY_310", resourceCulture);
            }
        }
        
        internal static string LKEY_311 {
            get {
                return ResourceManager.GetString("LKEY_311", resourceCulture);
            }
        }
        
        internal static string LKEY_312 {
            get {
                return ResourceManager.GetString("LKEY_312", resourceCulture);
            }
        }
        
        internal static string LKEY_313 {
            get {
                return ResourceManager.GetString("LKEY_313", resourceCulture);
            }
        }
        
        internal static string LKEY_314 {
            get {
                return ResourceManager.GetString("LKEY_314", resourceCulture);
            }
        }
        
        internal static string LKEY_315 {
            get {
                return ResourceManager.GetString("LKEY_315", resourceCulture);
            }
        }
        
        internal static string LKEY_316 {
            get {
                return ResourceManager.GetString("LKEY_316", resourceCulture);
            }
        }
        
        internal static string LKEY_317 {
            get {
                return ResourceManager.GetString("LKEY_317", resourceCulture);
            }
        }
        
        internal static string LKEY_318 {
            get {
                return ResourceManager.GetString("LKEY_318", resourceCulture);
            }
        }
        
        internal static string LKEY_319 {
            get {
                return ResourceManager.GetString("LKEY_319", resourceCulture);
            }
        }
        
        internal static string LKEY_320 {
            get {
                return ResourceManager.GetString("LKEY_320", resourceCulture);
            }
        }
        
        internal static string LKEY_321 {
            get {
                return ResourceManager.GetString("LKEY_321", resourceCulture);
            }
        }
        
        internal static string LKEY_322 {
            get {
                return ResourceManager.GetString("LKEY_322", resourceCulture);
            }
        }
        
        internal static string LKEY_323 {
            get {
                return ResourceManager.GetString("LKEY_323", resourceCulture);
            }
        }
        
        internal static string LKEY_324 {
            get {
                return ResourceManager.GetString("LKEY_324", resourceCulture);
            }
        }
        
        internal static string LKEY_325 {
            get {
                return ResourceManager.GetString("LKEY_325", resourceCulture);
            }
        }
        
        internal static string LKEY_326 {
            get {
                return ResourceManager.GetString("LKEY_326", resourceCulture);
            }
        }
        
        internal static string LKEY_327 {
            get {
                return ResourceManager.GetString("LKEY_327", resourceCulture);
            }
        }
        
        internal static string LKEY_328 {
            get {
                return ResourceManager.GetString("LKEY_328", resourceCulture);
            }
        }
        
        internal static string LKEY_329 {
            get {
                return ResourceManager.GetString("LKEY_329", resourceCulture);
            }
        }
        
        internal static string LKEY_330 {
            get {
                return ResourceManager.GetString("LKEY_330", resourceCulture);
            }
        }
        
        internal static string LKEY_331 {
            get {
                return ResourceManager.GetString("LKEY_331", resourceCulture);
            }
        }
        
        internal static string LKEY_332 {
            get {
                return ResourceManager.GetString("LKEY_332", resourceCulture);
            }
        }
        
        internal static string LKEY_333 {
            get {
                return ResourceManager.GetString("LKEY_333", resourceCulture);
            }
        }
        
        internal static string LKEY_334 {
            get {
                return ResourceManager.GetString("LKEY_334", resourceCulture);
            }
        }
        
        internal static string LKEY_335 {
            get {
                return ResourceManager.GetString("LKEY_335", resourceCulture);
            }
        }
        
        internal static string LKEY_336 {
            get {
                return ResourceManager.GetString("LKEY_336", resourceCulture);
            }
        }
        
        internal static string LKEY_337 {
            get {
                return ResourceManager.GetString("LKEY_337", resourceCulture);
            }
        }
        
        internal static string LKEY_338 {
            get {
                return ResourceManager.GetString("LKEY_338", resourceCulture);
            }
        }
        
        internal static string LKEY_339 {
            get {
                return ResourceManager.GetString("LKEY_339", resourceCulture);
            }
        }
        
        internal static string LKEY_340 {
            get {
                return ResourceManager.GetString("LKEY_340", resourceCulture);
            }
        }
        
        internal static string LKEY_341 {
            get {
                return ResourceManager.GetString("LKEY_341", resourceCulture);
            }
        }
        
        internal static string LKEY_342 {
            get {
                return ResourceManager.GetString("LKEY_342", resourceCulture);
            }
        }
        
        internal static string LKEY_343 {
            get {
                return ResourceManager.GetString("LKEY_343", resourceCulture);
            }
        }
        
        internal static string LKEY_344 {
            get {
                return ResourceManager.GetString("LKEY_344", resourceCulture);
            }
        }
        
        internal static string LKEY_345 {
            get {
                return ResourceManager.GetString("LKEY_345", resourceCulture);
            }
        }
        
        internal static string LKEY_346 {
            get {
                return ResourceManager.GetString("LKEY_346", resourceCulture);
            }
        }
        
        internal static string LKEY_347 {
            get {
                return ResourceManager.GetString("LKEY_347", resourceCulture);
            }
        }
        
        internal static string LKEY_348 {
            get {
                return ResourceManager.GetString("LKEY_348", resourceCulture);
            }
        }
        
        internal static string LKEY_349 {
            get {
                return ResourceManager.GetString("LKEY_349", resourceCulture);
            }
        }
        
        internal static string LKEY_350 {
            get {
                return ResourceManager.GetString("LKEY_350", resourceCulture);
            }
        }
        
        internal static string LKEY_351 {
            get {
                return ResourceManager.GetString("LKEY_351", resourceCulture);
            }
        }
        
        internal static string LKEY_352 {
            get {
                return ResourceManager.GetString("LKEY_352", resourceCulture);
            }
        }
        
        internal static string LKEY_353 {
            get {
                return ResourceManager.GetString("LKEY_353", resourceCulture);
            }
        }
        
        internal static string LKEY_354 {
            get {
                return ResourceManager.GetString("LKEY_354", resourceCulture);
            }
        }
        
        internal static string LKEY_355 {
            get {
                return ResourceManager.GetString("LKEY_355", resourceCulture);
            }
        }
        
        internal static string LKEY_356 {
            get {
                return ResourceManager.GetString("LKEY_356", resourceCulture);
            }
        }
        
        internal static string LKEY_357 {
            get {
                return ResourceManager.GetString("LKEY_357", resourceCulture);
            }
        }
        
        internal static string LKEY_358 {
            get {
                return ResourceManager.GetString("LKEY_358", resourceCulture);
            }
        }
        
        internal static string LKEY_359 {
            get {
                return ResourceManager.GetString("LKEY_359", resourceCulture);
            }
        }
        
        internal static string LKEY_360 {
            get {
                return ResourceManager.GetString("LKEY_360", resourceCulture);
            }
        }
        
        internal static string LKEY_361 {
            get {
                return ResourceManager.GetString("LKEY_361", resourceCulture);
            }
        }
        
        internal static string LKEY_362 {
            get {
                return ResourceManager.GetString("LKEY_362", resourceCulture);
            }
        }
        
        internal static string LKEY_363 {
            get {
                return ResourceManager.GetString("LKEY_363", resourceCulture);
            }
        }
        
        internal static string LKEY_364 {
            get {
                return ResourceManager.GetString("LKEY_364", resourceCulture);
            }
        }
        
        internal static string LKEY_365 {
            get {
                return ResourceManager.GetString("LKEY_365", resourceCulture);
            }
        }
        
        internal static string LKEY_366 {
            get {
                return ResourceManager.GetString("LKEY_366", resourceCulture);
            }
        }
        
        internal static string LKEY_367 {
            get {
                return ResourceManager.GetString("LKEY_367", resourceCulture);
            }
        }
        
        internal static string LKEY_368 {
            get {
                return ResourceManager.GetString("LKEY_368", resourceCulture);
            }
        }
        
        internal static string LKEY_369 {
            get {
                return ResourceManager.GetString("LKEY_369", resourceCulture);
            }
        }
        
        internal static string LKEY_370 {
            get {
                return ResourceManager.GetString("LKEY_370", resourceCulture);
            }
        }
        
        internal static string Load {
            get {
                return ResourceManager.GetString("Load", resourceCulture);
            }
        }
        
        internal static string LvdacRestart {
            get {
                return ResourceManager.GetString("LvdacRestart", resourceCulture);
            }
        }
        
        internal static string MenuDaci {
            get {
                return ResourceManager.GetString("MenuDaci", resourceCulture);
            }
        }
        
        internal static string MenuDynamometer {
            get {
                return ResourceManager.GetString("MenuDynamometer", resourceCulture);
            }
        }
        
        internal static string MenuFunctionSetUpgrade {
            get {
                return ResourceManager.GetString("MenuFunctionSetUpgrade", resourceCulture);
            }
        }
        
        internal static string MenuHvdcFunction {
            get {
                return ResourceManager.GetString("MenuHvdcFunction", resourceCulture);
            }
        }
        
        internal static string MenuPWMRectifierFunction {
            get {
                return ResourceManager.GetString("MenuPWMRectifierFunction", resourceCulture);
            }
        }
        
        internal static string MenuResetStartupConfig {
            get {
                return ResourceManager.GetString("MenuResetStartupConfig", resourceCulture);
            }
        }
        
        internal static string MenuSetStartupConfig {
            get {
                return ResourceManager.GetString("MenuSetStartupConfig", resourceCulture);
            }
        }
        
        internal static string MenuStatComFunction {
            get {
                return ResourceManager.GetString("MenuStatComFunction", resourceCulture);
            }
        }
        
        internal static string MenuSvcFunction {
            get {
                return ResourceManager.GetString("MenuSvcFunction", resourceCulture);
            }
        }
        
        internal static string MenuSynchroscopeFunction {
            get {
                return ResourceManager.GetString("MenuSynchroscopeFunction", resourceCulture);
            }
        }
        
        internal static string MenuThyristorCtrlFunction {
            get {
                return ResourceManager.GetString("MenuThyristorCtrlFunction", resourceCulture);
            }
        }
        
        internal static string Model8960 {
            get {
                return ResourceManager.GetString("Model8960", resourceCulture);
            }
        }
        
        internal static string Module8540 {
            get {
                return ResourceManager.GetString("Module8540", resourceCulture);
            }
        }
        
        internal static string Module8540Found {
            get {
                return ResourceManager.GetString("Module8540Found", resourceCulture);
            }
        }
        
        internal static string Module8960 {
            get {
                return ResourceManager.GetString("Module8960", resourceCulture);
            }
        }
        
        internal static string Module9063 {
            get {
                return ResourceManager.GetString("Module9063", resourceCulture);
            }
        }
        
        internal static string ModuleSelectionBtnOk {
            get {
                return ResourceManager.GetString("ModuleSelectionBtnOk", resourceCulture);
            }
        }
        
        internal static string ModuleSelectionGrpBox {
            get {
                return ResourceManager.GetString("ModuleSelectionGrpBox", resourceCulture);
            }
        }
        
        internal static string ModuleSelectionLabel {
            get {
                return ResourceManager.GetString("ModuleSelectionLabel", resourceCulture);
            }
        }
        
        internal static string ModuleSelectionLabel1HVDC {
            get {
                return ResourceManager.GetString("ModuleSelectionLabel1HVDC", resourceCulture);
            }
        }
        
        internal static string ModuleSelectionLabel2HVDC {
            get {
                return ResourceManager.GetString("ModuleSelectionLabel2HVDC", resourceCulture);
            }
        }
        
        internal static string ModuleSelectionTitle {
            get {
                return ResourceManager.GetString("ModuleSelectionTitle", resourceCulture);
            }
        }
        
        internal static string ModuleSelectorBtnCancel {
            get {
                return ResourceManager.GetString("ModuleSelectorBtnCancel", resourceCulture);
            }
        }
        
        internal static string ModuleSelectorBtnOk {
            get {
                return ResourceManager.GetString("ModuleSelectorBtnOk", resourceCulture);
            }
        }
        
        internal static string ModuleSelectorBtnRefresh {
            get {
                return ResourceManager.GetString("ModuleSelectorBtnRefresh", resourceCulture);
            }
        }
        
        internal static string ModuleSelectorCkBoxStandAlone {
            get {
                return ResourceManager.GetString("ModuleSelectorCkBoxStandAlone", resourceCulture);
            }
        }
        
        internal static string ModuleSelectorTitle {
            get {
                return ResourceManager.GetString("ModuleSelectorTitle", resourceCulture);
            }
        }
        
        internal static string Msg8960 {
            get {
                return ResourceManager.GetString("Msg8960", resourceCulture);
            }
        }
        
        internal static string MsgActualFirmwareVersion {
            get {
                return ResourceManager.GetString("MsgActualFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string MsgAnd {
            get {
                return ResourceManager.GetString("MsgAnd", resourceCulture);
            }
        }
        
        internal static string MsgBetween {
            get {
                return ResourceManager.GetString("MsgBetween", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode8960_1 {
            get {
                return ResourceManager.GetString("MsgDFUMode8960_1", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode8960_2 {
            get {
                return ResourceManager.GetString("MsgDFUMode8960_2", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode8960_3 {
            get {
                return ResourceManager.GetString("MsgDFUMode8960_3", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode8960_4 {
            get {
                return ResourceManager.GetString("MsgDFUMode8960_4", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode9063_1 {
            get {
                return ResourceManager.GetString("MsgDFUMode9063_1", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode9063_2 {
            get {
                return ResourceManager.GetString("MsgDFUMode9063_2", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode9063_3 {
            get {
                return ResourceManager.GetString("MsgDFUMode9063_3", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode9063_4 {
            get {
                return ResourceManager.GetString("MsgDFUMode9063_4", resourceCulture);
            }
        }
        
        internal static string MsgDFUMode9063_5 {
            get {
                return ResourceManager.GetString("MsgDFUMode9063_5", resourceCulture);
            }
        }
        
        internal static string MsgFileErrorTitle {
            get {
                return ResourceManager.GetString("MsgFileErrorTitle", resourceCulture);
            }
        }
        
        internal static string MsgFileOpeningError {
            get {
                return ResourceManager.GetString("MsgFileOpeningError", resourceCulture);
            }
        }
        
        internal static string MsgFirm8960NotCompatible {
            get {
                return ResourceManager.GetString("MsgFirm8960NotCompatible", resourceCulture);
            }
        }
        
        internal static string MsgFirm8960UpdateReq_1 {
            get {
                return ResourceManager.GetString("MsgFirm8960UpdateReq_1", resourceCulture);
            }
        }
        
        internal static string MsgFirm8960UpdateReq_2 {
            get {
                return ResourceManager.GetString("MsgFirm8960UpdateReq_2", resourceCulture);
            }
        }
        
        internal static string MsgFirm8960UpgradeReq_1 {
            get {
                return ResourceManager.GetString("MsgFirm8960UpgradeReq_1", resourceCulture);
            }
        }
        
        internal static string MsgFirm8960UpgradeReq_2 {
            get {
                return ResourceManager.GetString("MsgFirm8960UpgradeReq_2", resourceCulture);
            }
        }
        
        internal static string MsgFirm9063NotCompatible {
            get {
                return ResourceManager.GetString("MsgFirm9063NotCompatible", resourceCulture);
            }
        }
        
        internal static string MsgFirm9063UpdateReq_1 {
            get {
                return ResourceManager.GetString("MsgFirm9063UpdateReq_1", resourceCulture);
            }
        }
        
        internal static string MsgFirm9063UpdateReq_2 {
            get {
                return ResourceManager.GetString("MsgFirm9063UpdateReq_2", resourceCulture);
            }
        }
        
        internal static string MsgFirm9063UpgradeReq_1 {
            get {
                return ResourceManager.GetString("MsgFirm9063UpgradeReq_1", resourceCulture);
            }
        }
        
        internal static string MsgFirm9063UpgradeReq_2 {
            get {
                return ResourceManager.GetString("MsgFirm9063UpgradeReq_2", resourceCulture);
            }
        }
        
        internal static string MsgHere {
            get {
                return ResourceManager.GetString("MsgHere", resourceCulture);
            }
        }
        
        internal static string MsgGarmeTecUpgrade {
            get {
                return ResourceManager.GetString("MsgGarmeTecUpgrade", resourceCulture);
            }
        }
        
        internal static string MsgLVDACWillClose {
            get {
                return ResourceManager.GetString("MsgLVDACWillClose", resourceCulture);
            }
        }
        
        internal static string MsgModule8960NotValid {
            get {
                return ResourceManager.GetString("MsgModule8960NotValid", resourceCulture);
            }
        }
        
        internal static string MsgModuleUnavailable {
            get {
                return ResourceManager.GetString("MsgModuleUnavailable", resourceCulture);
            }
        }
        
        internal static string MsgPrepare8960_1 {
            get {
                return ResourceManager.GetString("MsgPrepare8960_1", resourceCulture);
            }
        }
        
        internal static string MsgPrepare8960_2 {
            get {
                return ResourceManager.GetString("MsgPrepare8960_2", resourceCulture);
            }
        }
        
        internal static string MsgPrepare8960_3 {
            get {
                return ResourceManager.GetString("MsgPrepare8960_3", resourceCulture);
            }
        }
        
        internal static string MsgPrepare8960_4 {
            get {
                return ResourceManager.GetString("MsgPrepare8960_4", resourceCulture);
            }
        }
        
        internal static string MsgPrepare9063_1 {
            get {
                return ResourceManager.GetString("MsgPrepare9063_1", resourceCulture);
            }
        }
        
        internal static string MsgPrepare9063_2 {
            get {
                return ResourceManager.GetString("MsgPrepare9063_2", resourceCulture);
            }
        }
        
        internal static string MsgPrepare9063_3 {
            get {
                return ResourceManager.GetString("MsgPrepare9063_3", resourceCulture);
            }
        }
        
        internal static string MsgPrepare9063_4 {
            get {
                return ResourceManager.GetString("MsgPrepare9063_4", resourceCulture);
            }
        }
        
        internal static string MsgRequiredFirmwareVersion {
            get {
                return ResourceManager.GetString("MsgRequiredFirmwareVersion", resourceCulture);
            }
        }
        
        internal static string MsgSerialNotValid {
            get {
                return ResourceManager.GetString("MsgSerialNotValid", resourceCulture);
            }
        }
        
        internal static string MsgStartStandAlone {
            get {
                return ResourceManager.GetString("MsgStartStandAlone", resourceCulture);
            }
        }
        
        internal static string MsgThermistor {
            get {
                return ResourceManager.GetString("MsgThermistor", resourceCulture);
            }
        }
        
        internal static string MsgThermistorTitle {
            get {
                return ResourceManager.GetString("MsgThermistorTitle", resourceCulture);
            }
        }
        
        internal static string MsgTooManyModule {
            get {
                return ResourceManager.GetString("MsgTooManyModule", resourceCulture);
            }
        }
        
        internal static string MsgTwoModuleUnavailable {
            get {
                return ResourceManager.GetString("MsgTwoModuleUnavailable", resourceCulture);
            }
        }
        
        internal static string MsgUpdateComplete8960_1 {
            get {
                return ResourceManager.GetString("MsgUpdateComplete8960_1", resourceCulture);
            }
        }
        
        internal static string MsgUpdateComplete8960_2 {
            get {
                return ResourceManager.GetString("MsgUpdateComplete8960_2", resourceCulture);
            }
        }
        
        internal static string MsgUpdateComplete8960_3 {
            get {
                return ResourceManager.GetString("MsgUpdateComplete8960_3", resourceCulture);
            }
        }
        
        internal static string MsgUpdateComplete9063_1 {
            get {
                return ResourceManager.GetString("MsgUpdateComplete9063_1", resourceCulture);
            }
        }
        
        internal static string MsgUpdateComplete9063_2 {
            get {
                return ResourceManager.GetString("MsgUpdateComplete9063_2", resourceCulture);
            }
        }
        
        internal static string MsgUpdateComplete9063_3 {
            get {
                return ResourceManager.GetString("MsgUpdateComplete9063_3", resourceCulture);
            }
        }
        
        internal static string MsgUpdateGarmeTec {
            get {
                return ResourceManager.GetString("MsgUpdateGarmeTec", resourceCulture);
            }
        }
        
        internal static string MsgUpgradeComplete8960_1 {
            get {
                return ResourceManager.GetString("MsgUpgradeComplete8960_1", resourceCulture);
            }
        }
        
        internal static string MsgUpgradeComplete9063_1 {
            get {
                return ResourceManager.GetString("MsgUpgradeComplete9063_1", resourceCulture);
            }
        }
        
        internal static string MsgUpgradeDFUMode8960_1 {
            get {
                return ResourceManager.GetString("MsgUpgradeDFUMode8960_1", resourceCulture);
            }
        }
        
        internal static string MsgUpgradeDFUMode9063_1 {
            get {
                return ResourceManager.GetString("MsgUpgradeDFUMode9063_1", resourceCulture);
            }
        }
        
        internal static string NetworkFrequency {
            get {
                return ResourceManager.GetString("NetworkFrequency", resourceCulture);
            }
        }
        
        internal static string Next {
            get {
                return ResourceManager.GetString("Next", resourceCulture);
            }
        }
        
        internal static string No8540Connected {
            get {
                return ResourceManager.GetString("No8540Connected", resourceCulture);
            }
        }
        
        internal static string No8960Connected {
            get {
                return ResourceManager.GetString("No8960Connected", resourceCulture);
            }
        }
        
        internal static string No9063Connected {
            get {
                return ResourceManager.GetString("No9063Connected", resourceCulture);
            }
        }
        
        internal static string None {
            get {
                return ResourceManager.GetString("None", resourceCulture);
            }
        }
        
        internal static string NotConnected {
            get {
                return ResourceManager.GetString("NotConnected", resourceCulture);
            }
        }
        
        internal static string Pmsm {
            get {
                return ResourceManager.GetString("Pmsm", resourceCulture);
            }
        }
        
        internal static string PortLabel {
            get {
                return ResourceManager.GetString("PortLabel", resourceCulture);
            }
        }
        
        internal static string PwmRectifierControl {
            get {
                return ResourceManager.GetString("PwmRectifierControl", resourceCulture);
            }
        }
        
        internal static string SameModuleMsg {
            get {
                return ResourceManager.GetString("SameModuleMsg", resourceCulture);
            }
        }
        
        internal static string SeriesCompensation {
            get {
                return ResourceManager.GetString("SeriesCompensation", resourceCulture);
            }
        }
        
        internal static string SettingDIEcoderValue {
            get {
                return ResourceManager.GetString("SettingDIEcoderValue", resourceCulture);
            }
        }
        
        internal static string SettingDO1Value {
            get {
                return ResourceManager.GetString("SettingDO1Value", resourceCulture);
            }
        }
        
        internal static string SettingDO2Value {
            get {
                return ResourceManager.GetString("SettingDO2Value", resourceCulture);
            }
        }
        
        internal static string ShutDownLVDAC {
            get {
                return ResourceManager.GetString("ShutDownLVDAC", resourceCulture);
            }
        }
        
        internal static string Slave {
            get {
                return ResourceManager.GetString("Slave", resourceCulture);
            }
        }
        
        internal static string Source {
            get {
                return ResourceManager.GetString("Source", resourceCulture);
            }
        }
        
        internal static string SourceLoadSwitchText {
            get {
                return ResourceManager.GetString("SourceLoadSwitchText", resourceCulture);
            }
        }
        
        internal static string StatCom {
            get {
                return ResourceManager.GetString("StatCom", resourceCulture);
            }
        }
        
        internal static string Statusbar9063 {
            get {
                return ResourceManager.GetString("Statusbar9063", resourceCulture);
            }
        }
        
        internal static string Sti {
            get {
                return ResourceManager.GetString("Sti", resourceCulture);
            }
        }
        
        internal static string StillInDFUMode {
            get {
                return ResourceManager.GetString("StillInDFUMode", resourceCulture);
            }
        }
        
        internal static string Svc {
            get {
                return ResourceManager.GetString("Svc", resourceCulture);
            }
        }
        
        internal static string SynchroscopeControl {
            get {
                return ResourceManager.GetString("SynchroscopeControl", resourceCulture);
            }
        }
        
        internal static string TextUpgradeFile {
            get {
                return ResourceManager.GetString("TextUpgradeFile", resourceCulture);
            }
        }
        
        internal static string ThyristorControl {
            get {
                return ResourceManager.GetString("ThyristorControl", resourceCulture);
            }
        }
        
        internal static string TitleDI {
            get {
                return ResourceManager.GetString("TitleDI", resourceCulture);
            }
        }
        
        internal static string TitleDO {
            get {
                return ResourceManager.GetString("TitleDO", resourceCulture);
            }
        }
        
        internal static string Tooltip8540 {
            get {
                return ResourceManager.GetString("Tooltip8540", resourceCulture);
            }
        }
        
        internal static string TooltipAnalogOutput1 {
            get {
                return ResourceManager.GetString("TooltipAnalogOutput1", resourceCulture);
            }
        }
        
        internal static string TooltipAnalogOutput2 {
            get {
                return ResourceManager.GetString("TooltipAnalogOutput2", resourceCulture);
            }
        }
        
        internal static string TooManyDeviceRestartLVDAC {
            get {
                return ResourceManager.GetString("TooManyDeviceRestartLVDAC", resourceCulture);
            }
        }
        
        internal static string TooManyDeviceUpdate {
            get {
                return ResourceManager.GetString("TooManyDeviceUpdate", resourceCulture);
            }
        }
        
        internal static string TooManyDeviceUpgrade {
            get {
                return ResourceManager.GetString("TooManyDeviceUpgrade", resourceCulture);
            }
        }
        
        internal static string TypeSpeed8960_1x {
            get {
                return ResourceManager.GetString("TypeSpeed8960_1x", resourceCulture);
            }
        }
        
        internal static string TypeTorque8960 {
            get {
                return ResourceManager.GetString("TypeTorque8960", resourceCulture);
            }
        }
        
        internal static string TypeTorqueImperial8960 {
            get {
                return ResourceManager.GetString("TypeTorqueImperial8960", resourceCulture);
            }
        }
        
        internal static string UnitsImperial {
            get {
                return ResourceManager.GetString("UnitsImperial", resourceCulture);
            }
        }
        
        internal static string UnitsImperial_PmW {
            get {
                return ResourceManager.GetString("UnitsImperial_PmW", resourceCulture);
            }
        }
        
        internal static string UnitsSI {
            get {
                return ResourceManager.GetString("UnitsSI", resourceCulture);
            }
        }
        
        internal static string UnitsSI_PmHP {
            get {
                return ResourceManager.GetString("UnitsSI_PmHP", resourceCulture);
            }
        }
        
        internal static string UpdateAbortedCaption {
            get {
                return ResourceManager.GetString("UpdateAbortedCaption", resourceCulture);
            }
        }
        
        internal static string UpdateAbortedMsg {
            get {
                return ResourceManager.GetString("UpdateAbortedMsg", resourceCulture);
            }
        }
        
        internal static string UpdateFunctionAbortedCaption {
            get {
                return ResourceManager.GetString("UpdateFunctionAbortedCaption", resourceCulture);
            }
        }
        
        internal static string UpdateFunctionAbortedMsg {
            get {
                return ResourceManager.GetString("UpdateFunctionAbortedMsg", resourceCulture);
            }
        }
    }
}
