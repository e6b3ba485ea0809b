using System.Collections.Generic;
using LVModules;

namespace RaltaLia.GarmeTec.LVEmsCommon
{
    /// <summary>
    /// Finds the modules that are plugged in and the functions each one offers.
    /// </summary>
    public static class ModuleFunctionality
    {
        /// <summary>
        /// One entry per plugged-in module of that model, in the driver's order: its USB device id
        /// and the numbers of the functions its function-set mask holds, then -1.
        /// </summary>
        public static List<LVEmsFunctionality> GetModuleFunctionality(LVEmsGlobal.Module module)
        {
            List<LVEmsFunctionality> found = new List<LVEmsFunctionality>();
            bool is9063 = module == LVEmsGlobal.Module.LV9063;
            foreach (LVModuleInfo info in LVModuleDriver.GetModules(is9063 ? 9063 : 8960))
            {
                LVEmsFunctionality functionality = new LVEmsFunctionality();
                functionality.deviceId = (is9063 ? "USB\\VID_0BAD&PID_0011\\" : "USB\\VID_0BAD&PID_0012\\") + info.SerialNumber;
                int count = 0;
                for (int function = 0; function < functionality.functionality.Length; function++)
                {
                    if ((info.Mask & (1 << function)) != 0)
                        functionality.functionality[count++] = function;
                }
                while (count < functionality.functionality.Length)
                    functionality.functionality[count++] = -1;
                found.Add(functionality);
            }
            return found;
        }
    }

    /// <summary>
    /// The functions of one module, as shown by the module selector.
    /// </summary>
    public class ModulePackages
    {
        private int nbFunctionalities;

        protected ModulePackages(LVEmsFunctionality module)
        {
            while (nbFunctionalities < module.functionality.Length && module.functionality[nbFunctionalities] != -1)
            {
                nbFunctionalities++;
            }
        }

        /// <summary>
        /// The number of leading entries of the module's functionality array in use.
        /// </summary>
        public int NbFunctionalities
        {
            get { return nbFunctionalities; }
        }
    }

    public class Module9063Packages : ModulePackages
    {
        private Module9063Packages(LVEmsFunctionality module) : base(module)
        {
        }

        public static Module9063Packages[] GetPackages(List<LVEmsFunctionality> modules)
        {
            Module9063Packages[] packages = new Module9063Packages[modules.Count];
            for (int i = 0; i < modules.Count; i++)
                packages[i] = new Module9063Packages(modules[i]);
            return packages;
        }
    }

    public class Module8960Packages : ModulePackages
    {
        private Module8960Packages(LVEmsFunctionality module) : base(module)
        {
        }

        public static Module8960Packages[] GetPackages(List<LVEmsFunctionality> modules)
        {
            Module8960Packages[] packages = new Module8960Packages[modules.Count];
            for (int i = 0; i < modules.Count; i++)
                packages[i] = new Module8960Packages(modules[i]);
            return packages;
        }
    }
}
