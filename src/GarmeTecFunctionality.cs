/*
 * Wraps a set of EMS/DAI hardware controllers behind one functionality object, sending each call
 * to every controller slot that is not null or to one chosen slot. Controllers come from the
 * factory, either as a new instance or, if creating one throws, as the existing instance with the
 * same number. Slot 0 is the one that carries the 8960 and 8540 settings, the connection mode, the
 * 8960 error state and both disconnection counters. Setup calls such as SetModule9063Index, the
 * 8960/8540 index setters and InitModules run before Start, and Stop or RemoveControllers end use.
 * Every call casts the slot to LVEmsDaiController, so the factory must return that concrete type.
 */
using System.Collections.Generic;
using System.Resources;
using System.Runtime;
using System.Reflection;
using RaltaLia.AcqInterfaces;
using RaltaLia.Acq;
using RaltaLia.Acq.Property;
using RaltaLia.SoftwareUpdater;
using RaltaLia.GarmeTec.Acq;
using RaltaLia.GarmeTec.LVEmsCommon;
using RaltaLia.Localization;
using System.Timers;
using System.IO.Ports;
using RaltaLia.GarmeTecHardwareUpdater;

namespace RaltaLia.GarmeTec
{
    public class GarmeTecFunctionality : LVFunctionality
    {
        #region Variables
        /// <summary>
        /// Kept so later setup calls can create or fetch controller instances by number.
        /// </summary>
        private IFactory factory;
        /// <summary>
        /// One controller per 9063 module; slots may be null, and callers index it directly, so an
        /// index past its length throws.
        /// </summary>
        private IController[] controller;
        /// <summary>
        /// Copy of the 9063 indices last given to SetModule9063Index.
        /// </summary>
        private int[] module9063Index;
        #endregion

        #region Constructor & Destructor

        /// <summary>
        /// Default constructor
        /// </summary>
        public GarmeTecFunctionality(IFactory acqFactory)
        {
            // Two slots, but only slot 0 is filled here; slot 1 stays null until
            // SetModule9063Index rebuilds the array.
            controller = new IController[2];
            
            factory = acqFactory;

            // If creating instance 0 throws, the instance already registered under number 0 is
            // used instead.
            try
            {
                controller[0] = (IEmsDaiController)acqFactory.CreateMultiInstance(typeof(IEmsDaiController), 0, null);
            }
            catch
            {
                controller[0] = (IEmsDaiController)acqFactory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~GarmeTecFunctionality()
        {
        }

        public void Dispose()
        {
            try
            {
                for (int i = 0; i < controller.GetLength(0); i++ )
                {
                    if (controller[i] != null)
                    {
                        ((LVEmsDaiController)controller[i]).Disconnect();
                        ((LVEmsDaiController)controller[i]).Dispose();
                    }
                }
            }
            catch
            {
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Get the connected state
        /// </summary>
        public ConnectState Connected
        {
            get
            {
                return ConnectState.Disconnected;
            }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Set the default configuration for the functionality
        /// </summary>
        public bool Initialize()
        {
            // The localized message is shown before any module state is read.
            LVMessagePopper.Show(LVLanguage.GetText("LKEY_130", Assembly.GetExecutingAssembly()));

            // Becomes false if any check below fails; as the operator is a non-short-circuit &=,
            // every slot is still read and reset. Example: slot 0 NoError, slot 1 NoAnswer and
            // 8960 NoError give false.
            bool answered = true;
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    answered &= GetErrorType9063(i) != LVEmsGlobal.ErrorType.NoAnswer;
                    // Clearing the error after reading it means the next Initialize sees only
                    // errors raised since this one.
                    SetErrorType9063(i, LVEmsGlobal.ErrorType.NoError);
                }
            }
            // The 8960 check uses slot 0 alone and fails only on LostModule, not on other error
            // types.
            answered &= GetErrorType8960() != LVEmsGlobal.ErrorType.LostModule;
            SetErrorType8960(LVEmsGlobal.ErrorType.NoError);

            // Returns true when the hardware answered: no controller reported its module silent
            // when InitModules opened it. It throws if slot 0 is null.
            return answered;
        }

        /// <summary>
        /// For each slot that is not null, the three threads start in the order 9063, 8960, 8540.
        /// </summary>
        public override void Start()
        {
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    ((LVEmsDaiController)controller[i]).StartThread9063();
                    ((LVEmsDaiController)controller[i]).StartThread8960();
                    ((LVEmsDaiController)controller[i]).StartThread8540();
                }
            }
        }

        /// <summary>
        /// The single-slot start and stop methods ignore a null slot but throw for an index outside
        /// the array.
        /// </summary>
        public void StartThread9063(int index)
        {
            if (controller[index] != null)
            {
                ((LVEmsDaiController)controller[index]).StartThread9063();
            }
        }

        public void StartThread8960(int index)
        {
            if (controller[index] != null)
            {
                ((LVEmsDaiController)controller[index]).StartThread8960();
            }
        }

        public void StartThread8540(int index)
        {
            if (controller[index] != null)
            {
                ((LVEmsDaiController)controller[index]).StartThread8540();
            }
        }

        /// <summary>
        /// Stops the threads in the same order Start uses them.
        /// </summary>
        public override void Stop()
        {
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    ((LVEmsDaiController)controller[i]).StopThread9063();
                    ((LVEmsDaiController)controller[i]).StopThread8960();
                    ((LVEmsDaiController)controller[i]).StopThread8540();
                }
            }
        }

        public void StopThread9063(int index)
        {
            if (controller[index] != null)
            {
                ((LVEmsDaiController)controller[index]).StopThread9063();
            }
        }

        public void StopThread8960(int index)
        {
            if (controller[index] != null)
            {
                ((LVEmsDaiController)controller[index]).StopThread8960();
            }
        }

        public void StopThread8540(int index)
        {
            if (controller[index] != null)
            {
                ((LVEmsDaiController)controller[index]).StopThread8540();
            }
        }

        /// <summary>
        /// Use to switch between simulation and real modules
        /// </summary>
        /// <param name="mode"></param>
        public void SetConnectionMode(ModuleConnectionMode mode)
        {
            // Every slot that is not null gets the same mode, which is why GetConnectionMode can
            // read slot 0 alone.
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    ((LVEmsDaiController)controller[i]).SetConnectionMode(mode);
                }
            }
        }

        /// <summary>
        /// Delete all 9063 controller
        /// </summary>
        public void DeleteModule9063()
        {
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    ((LVEmsDaiController)controller[i]).DeleteModule9063();
                }
            }
        }

        /// <summary>
        /// Stops at the first controller whose InitModules returns false, so later slots are left
        /// uninitialized; with no slots filled it returns true.
        /// </summary>
        public bool InitModules()
        {
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    if(!((LVEmsDaiController)controller[i]).InitModules())
                        return false;
                } 
            }
            return true;
        }

        /// <summary>
        /// Same steps as Dispose without the catch, so an exception reaches the caller; the slots
        /// keep their references.
        /// </summary>
        public void RemoveControllers()
        {
            for (int i = 0; i < controller.GetLength(0); i++)
            {
                if (controller[i] != null)
                {
                    ((LVEmsDaiController)controller[i]).Disconnect();
                    ((LVEmsDaiController)controller[i]).Dispose();
                } 
            }
        }

        /// <summary>
        /// Set the index of the 9063 (EMS+DAI) module in the NI-DAQmx controller
        /// </summary>
        /// <param name="index"></param>
        public void SetModule9063Index(int[] index)
        {
            // The index copy is replaced even for an empty input, while the controller array is
            // only replaced when there is at least one index.
            module9063Index = new int[index.GetLength(0)];

            if (index.GetLength(0) > 0)
            {
                // A fresh array drops the earlier controller references without disconnecting
                // them.
                controller = new IController[index.GetLength(0)];
            }

            // Slot i uses factory instance number i and gets index[i]. Example: {3, 5} gives
            // instance 0 with module 3 and instance 1 with module 5.
            for (int i = 0; i < index.GetLength(0); i++)
            {
                module9063Index[i] = index[i];

                try
                {
                    controller[i] = (IEmsDaiController)factory.CreateMultiInstance(typeof(IEmsDaiController), i, null);
                }
                catch
                {
                    controller[i] = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), i);
                }

                ((LVEmsDaiController)controller[i]).SetModule9063Index(index[i]);
            }
        }

        public void SetModule8960Index(int index)
        {
            // A new single slot is made only when the array has no slots; otherwise the existing
            // slot 0 is used.
            if (controller.GetLength(0) < 1)
            {
                controller = new IController[1];

                try
                {
                    controller[0] = (IEmsDaiController)factory.CreateMultiInstance(typeof(IEmsDaiController), 0, null);
                }
                catch
                {
                    controller[0] = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
                }
            }

            ((LVEmsDaiController)controller[0]).SetModule8960Index(index);
        }

        /// <summary>
        /// Follows the same steps as SetModule8960Index, for the 8540 module.
        /// </summary>
        public void SetModule8540Index(int index)
        {
            if (controller.GetLength(0) < 1)
            {
                controller = new IController[1];

                try
                {
                    controller[0] = (IEmsDaiController)factory.CreateMultiInstance(typeof(IEmsDaiController), 0, null);
                }
                catch
                {
                    controller[0] = (IEmsDaiController)factory.GetMultiInstanceOf(typeof(IEmsDaiController), 0);
                }
            }

            ((LVEmsDaiController)controller[0]).SetModule8540Index(index);
        }

        /// <summary>
        /// Assumes slot 0 exists and is not null.
        /// </summary>
        public void SetPortCom8540(int value)
        {
            ((LVEmsDaiController)controller[0]).SetPortCom8540(value);
        }

        /// <summary>
        /// Get the current connection mode
        /// </summary>
        public ModuleConnectionMode GetConnectionMode()
        {
            return ((LVEmsDaiController)controller[0]).GetConnectionMode();
        }

        /// <summary>
        /// Static lookup by module type; no controller is touched.
        /// </summary>
        public List<LVEmsFunctionality> GetModuleFunctionality(LVEmsGlobal.Module module)
        {
            return ModuleFunctionality.GetModuleFunctionality(module);
        }

        /// <summary>
        /// Validity is asked of slot 0 alone, whatever module and index are given.
        /// </summary>
        public bool IsModuleValid(int module, int index)
        {
            return ((LVEmsDaiController)controller[0]).IsModuleValid(module, index);
        }

        /// <summary>
        /// Get the firmware version of a module
        /// </summary>
        /// <param name="model"></param>
        /// <param name="index"></param>
        /// <param name="version"></param>
        public void GetFirmwareVersion(int model, int index, ref int version)
        {
            ((LVEmsDaiController)controller[index]).GetFirmwareVersion(model, ref version);
        }

        /// <summary>
        /// moduleNo selects the controller slot, the same numbering SetModule9063Index uses.
        /// </summary>
        public LVEmsGlobal.ErrorType GetErrorType9063(int moduleNo)
        {
            return ((LVEmsDaiController)controller[moduleNo]).GetErrorType9063();
        }

        public LVEmsGlobal.ErrorType GetErrorType8960()
        {
            return ((LVEmsDaiController)controller[0]).GetErrorType8960();
        }

        public void SetErrorType9063(int moduleNo, LVEmsGlobal.ErrorType errorType)
        {
            ((LVEmsDaiController)controller[moduleNo]).SetErrorType9063(errorType);
        }

        public void SetErrorType8960(LVEmsGlobal.ErrorType errorType)
        {
            ((LVEmsDaiController)controller[0]).SetErrorType8960(errorType);
        }

        /// <summary>
        /// Counters come from slot 0 alone, even when several 9063 controllers exist.
        /// </summary>
        public int Get8960NbDeconnection()
        {
            return ((LVEmsDaiController)controller[0]).Get8960NbDeconnection();
        }

        public int Get9063NbDeconnection()
        {
            return ((LVEmsDaiController)controller[0]).Get9063NbDeconnection();
        }
        #endregion
    }
}
