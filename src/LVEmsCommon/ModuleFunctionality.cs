using System.Collections.Generic;

namespace RaltaLia.GarmeTec.LVEmsCommon
{
    /// <summary>
    /// Finds the modules that are plugged in and the functions each one offers.
    /// </summary>
    public static class ModuleFunctionality
    {
        public static List<LVEmsFunctionality> GetModuleFunctionality(LVEmsGlobal.Module module)
        {
            return new List<LVEmsFunctionality>();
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
            return modules.ConvertAll(module => new Module9063Packages(module)).ToArray();
        }
    }

    public class Module8960Packages : ModulePackages
    {
        private Module8960Packages(LVEmsFunctionality module) : base(module)
        {
        }

        public static Module8960Packages[] GetPackages(List<LVEmsFunctionality> modules)
        {
            return modules.ConvertAll(module => new Module8960Packages(module)).ToArray();
        }
    }
}
