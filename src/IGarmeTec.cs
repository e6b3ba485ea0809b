/*
 * Declares the contract for configuring hardware modules, tracking per-module error types and
 * disconnection counts, and stopping or reconnecting each controller. It holds no state or logic,
 * so all behavior comes from the implementing class.
 */
using System.Collections.Generic;

namespace RaltaLia.GarmeTec
{
    public interface IGarmeTec
    {
        List<RaltaLia.GarmeTec.LVEmsCommon.LVEmsFunctionality> GetModuleFunctionality(RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.Module module);
        bool IsModuleValid(int module, int index);
        /// <summary>
        /// The version comes back through the ref parameter, not a return value, so callers must
        /// pass an assigned int variable.
        /// </summary>
        void GetFirmwareVersion(int model, int index, ref int version);
        void SetConnectionMode(ModuleConnectionMode mode);

        /// <summary>
        /// The bool result lets callers branch on whether module initialization succeeded.
        /// </summary>
        bool InitModules();
        void RemoveControllers();
        /// <summary>
        /// Takes an array of indexes for the 9063 modules, unlike the 8960 and 8540 setters, which
        /// take one index.
        /// </summary>
        void SetModule9063Index(int[] module9063Index);
        void SetModule8960Index(int index);
        void SetModule8540Index(int index);
        void SetPortCom8540(int value);
        /// <summary>
        /// Pairs the functionality list with an array of ArrayList selections; the signature does
        /// not fix how they are matched.
        /// </summary>
        void Set9063Module(List<RaltaLia.GarmeTec.LVEmsCommon.LVEmsFunctionality> module9063, System.Collections.ArrayList[] selectedFunctionalitiesList);
        void Set8960Module(RaltaLia.GarmeTec.LVEmsCommon.LVEmsFunctionality module8960);
        void Set8540Module(bool value);
        /// <summary>
        /// The 9063 error getter and setter are keyed by module number, while the 8960 ones take no
        /// module argument.
        /// </summary>
        RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ErrorType GetErrorType9063(int moduleNo);
        RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ErrorType GetErrorType8960();
        void SetErrorType9063(int moduleNo, RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ErrorType errorType);
        void SetErrorType8960(RaltaLia.GarmeTec.LVEmsCommon.LVEmsGlobal.ErrorType errorType);
        void Set8960NbDeconnection(int nbDeconnection);
        int Get8960NbDeconnection();
        void Set9063NbDeconnection(int nbDeconnection);
        int Get9063NbDeconnection();

        void StopChopper();
        void StopPmsm();
        void StopVelo();
        void StopGeneratorCtrl();
        void StopHomeEnergy();
        void StopThyristor();
        void StopSvc();
        void StopStatCom();
        void StopHvdc();
        void StopPWMRectifier();
        void StopSynchroscope();
        void StopDfig();


        void Stop8960();

        void CloseInstrument(string instrName);
        void Reconnect8960();
        void ReconnectChopper();
        void ReconnectThyristor();
        void ReconnectHomeEnergy();
        void ReconnectPWMRectifier();
        void ReconnectPmsm();
        void ReconnectGeneratorCtrl();
        void ReconnectHvdc();
        void ReconnectSvc();
        void ReconnectStatCom();
        void ReconnectDfig();

    }

}
