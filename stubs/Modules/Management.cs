// Stand-in for WMI (System.Management), which Mono only stubs out: "Select * From Win32_USBHub"
// lists the plugged-in modules of the modules file (LVModuleDriver) as USB devices.
using System;
using System.Collections;
using System.Collections.Generic;
using LVModules;

namespace System.Management
{
    public class ManagementObject
    {
        private Dictionary<string, object> properties = new Dictionary<string, object>();

        public ManagementObject(string deviceId)
        {
            properties["DeviceID"] = deviceId;
        }

        public object GetPropertyValue(string name)
        {
            // An unknown property name throws KeyNotFoundException here, where System.Management
            // throws ManagementException.
            return properties[name];
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private List<ManagementObject> objects;

        public ManagementObjectCollection(List<ManagementObject> objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectSearcher : IDisposable
    {
        private string query;

        public ManagementObjectSearcher(string query)
        {
            this.query = query;
        }

        public ManagementObjectCollection Get()
        {
            List<ManagementObject> objects = new List<ManagementObject>();
            // Only this exact query text lists anything; unlike WMI, which evaluates any WQL
            // query, every other string gives an empty collection here.
            if (query == "Select * From Win32_USBHub")
            {
                foreach (LVModuleInfo module in LVModuleDriver.GetModules(9063))
                    objects.Add(new ManagementObject("USB\\VID_0BAD&PID_0011\\" + module.SerialNumber));
                foreach (LVModuleInfo module in LVModuleDriver.GetModules(8960))
                    objects.Add(new ManagementObject("USB\\VID_0BAD&PID_0012\\" + module.SerialNumber));
            }
            return new ManagementObjectCollection(objects);
        }

        public void Dispose()
        {
        }
    }
}
