// Stand-in for the USB/DAQ driver of the LV-9063 and LV-8960 modules and the serial link of the
// LV-8540: the plugged-in modules are the lines of the text file named by GARMETEC_MODULES, read
// again on each query. "9063 <serial> <version> <mask hex> [state words]", the same for "8960",
// and "8540 <port>"; '#' starts a comment.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace LVModules
{
    /// <summary>
    /// One line of the modules file.
    /// </summary>
    public class LVModuleInfo
    {
        public string SerialNumber = "";
        public int Version;
        public int Mask;
        /// <summary>
        /// The words after the mask (e.g. "noanswer", "overload=TPO"), lower case.
        /// </summary>
        public string State = "";
        public string Port = "";

        /// <summary>
        /// The number at the end of the port name: "COM3" and "/dev/ttyS3" give 3, none gives -1.
        /// </summary>
        public int PortNumber
        {
            get
            {
                Match number = Regex.Match(Port, @"\d+$");
                return number.Success ? Convert.ToInt32(number.Value) : -1;
            }
        }
    }

    public static class LVModuleDriver
    {
        private static List<string> released = new List<string>();

        public static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("GARMETEC_MODULES"); }
        }

        /// <summary>
        /// The modules of a model (9063, 8960 or 8540) listed now, in the file's order.
        /// </summary>
        public static List<LVModuleInfo> GetModules(int model)
        {
            List<LVModuleInfo> modules = new List<LVModuleInfo>();
            string path = FilePath;
            if (string.IsNullOrEmpty(path) || !File.Exists(path))
                return modules;
            foreach (string line in File.ReadAllLines(path))
            {
                string[] words = line.Split('#')[0].Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length < 2 || words[0] != model.ToString())
                    continue;
                LVModuleInfo module = new LVModuleInfo();
                if (model == 8540)
                {
                    module.Port = words[1];
                }
                else if (words.Length >= 4)
                {
                    module.SerialNumber = words[1];
                    module.Version = Convert.ToInt32(words[2]);
                    module.Mask = Convert.ToInt32(words[3], 16);
                    module.State = string.Join(" ", words, 4, words.Length - 4).ToLowerInvariant();
                }
                else
                {
                    continue;
                }
                modules.Add(module);
            }
            return modules;
        }

        /// <summary>
        /// The module of that model and serial number, or null when it is not plugged in.
        /// </summary>
        public static LVModuleInfo Find(int model, string serialNumber)
        {
            return GetModules(model).Find(module => module.SerialNumber == serialNumber);
        }

        /// <summary>
        /// The program lets go of the module, so that the updater may take it.
        /// </summary>
        public static void Release(string serialNumber)
        {
            lock (released)
            {
                if (!released.Contains(serialNumber))
                    released.Add(serialNumber);
            }
        }

        /// <summary>
        /// The program takes the module.
        /// </summary>
        public static void Open(string serialNumber)
        {
            lock (released)
            {
                released.Remove(serialNumber);
            }
        }

        /// <summary>
        /// The plugged-in modules of that model that the program let go of.
        /// </summary>
        public static List<LVModuleInfo> GetReleased(int model)
        {
            lock (released)
            {
                return GetModules(model).FindAll(module => released.Contains(module.SerialNumber));
            }
        }

        /// <summary>
        /// Writes the module's new firmware version into its line of the file.
        /// </summary>
        public static void SetVersion(int model, string serialNumber, int version)
        {
            SetWord(model, serialNumber, "", version.ToString());
        }

        /// <summary>
        /// Writes the module's new function-set mask into its line of the file.
        /// </summary>
        public static void SetMask(int model, string serialNumber, int mask)
        {
            SetWord(model, serialNumber, @"\d+\s+", mask.ToString("X4"));
        }

        /// <summary>
        /// Replaces the first word of the module's line after its serial number and what before
        /// matches.
        /// </summary>
        private static void SetWord(int model, string serialNumber, string before, string word)
        {
            string[] lines = File.ReadAllLines(FilePath);
            Regex module = new Regex(@"^(\s*" + model + @"\s+" + Regex.Escape(serialNumber) + @"\s+" + before + @")\w+");
            for (int i = 0; i < lines.Length; i++)
                lines[i] = module.Replace(lines[i], "${1}" + word);
            File.WriteAllLines(FilePath, lines);
        }
    }
}
