using System;
using System.Collections.Generic;
using RaltaLia.AcqInterfaces;
using RaltaLia.GarmeTec.LVEmsCommon;

namespace RaltaLia.GarmeTec.Acq
{
    /// <summary>
    /// Hands out one LVEmsDaiController per instance number, for the controller and for the data
    /// provider types.
    /// </summary>
    public class LVEmsDaiAcqFactory : IFactory, IDisposable
    {
        private Dictionary<Type, Dictionary<int, object>> instances = new Dictionary<Type, Dictionary<int, object>>();

        /// <summary>
        /// args holds the port of the acquisition client, which runs in this process.
        /// </summary>
        public LVEmsDaiAcqFactory(object[] args)
        {
        }

        private Dictionary<int, object> InstancesOf(Type type)
        {
            if (type != typeof(IEmsDaiController) && type != typeof(IBasicAcqDataProvider))
                throw new ArgumentException("LVEmsDaiAcqFactory cannot create " + type.FullName);
            if (!instances.ContainsKey(type))
                instances[type] = new Dictionary<int, object>();
            return instances[type];
        }

        public object CreateInstance(Type type, object[] args)
        {
            return CreateMultiInstance(type, 0, args);
        }

        /// <summary>
        /// Throws when the instance already exists.
        /// </summary>
        public object CreateMultiInstance(Type type, int instance, object[] args)
        {
            lock (instances)
            {
                Dictionary<int, object> ofType = InstancesOf(type);
                if (ofType.ContainsKey(instance))
                    throw new InvalidOperationException(type.Name + " instance " + instance + " already exists");
                ofType[instance] = new LVEmsDaiController();
                return ofType[instance];
            }
        }

        /// <summary>
        /// The existing instance, or null.
        /// </summary>
        public object GetMultiInstanceOf(Type type, int instance)
        {
            lock (instances)
            {
                object found;
                return InstancesOf(type).TryGetValue(instance, out found) ? found : null;
            }
        }

        /// <summary>
        /// The instances in use: a disposed controller is not counted until it is given a module
        /// again.
        /// </summary>
        public int GetNbInstance(Type type)
        {
            lock (instances)
            {
                int count = 0;
                foreach (object instance in InstancesOf(type).Values)
                {
                    if (!(instance is LVEmsDaiController) || !((LVEmsDaiController)instance).disposed)
                        count++;
                }
                return count;
            }
        }

        public void ClearFactoryObjects()
        {
            lock (instances)
            {
                instances.Clear();
            }
        }

        public void Dispose()
        {
            ClearFactoryObjects();
        }
    }
}
