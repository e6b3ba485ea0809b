/*
 * Holds a module type, version and file path, set only by the constructor and read back through
 * get-only properties.
 */
using System;

namespace RaltaLia.GarmeTec
{
    public class LVFirmwareInfo
    {
        private int moduleType;
        private int version;
        private String filePath;

        /// <summary>
        /// Arguments are stored unchecked, so a null path passes through to FilePath.
        /// </summary>
        public LVFirmwareInfo(int moduleType, int version, String filePath)
        {
            this.moduleType = moduleType;
            this.version = version;
            this.filePath = filePath;
        }

        public int ModuleType
        {
            get { return this.moduleType; }
        }

        public int Version
        {
            get { return this.version; }
        }

        public String FilePath
        {
            get { return this.filePath; }
        }

    }
}
