// Stand-in for WMI (System.Management), which Mono only stubs out: "Select * From Win32_USBHub"
// lists the plugged-in modules.
using System;
using System.Collections;
using System.Collections.Generic;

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
            return new ManagementObjectCollection(new List<ManagementObject>());
        }

        public void Dispose()
        {
        }
    }
}
