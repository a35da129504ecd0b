/*
 * Describes one scanner reported by the control, filled by reading the COM object's properties
 * late-bound through reflection. PluginWrapper.GetDevices creates one instance per device index
 * and calls ExtractFromComObject on it. The private setters mean no other code can change the
 * values.
 */
using midaTra.PluginInfrastructure.Exceptions;
using System;

namespace midaTra.Plugins.AntiPaper.Models
{
    public class DeviceInfo
    {
        public int Index { get; private set; }
        public string Id { get; private set; }
        public string Uid { get; private set; }
        public string Manufacturer { get; private set; }
        public string ProductFamily { get; private set; }
        public string ProductName { get; private set; }

        /// <summary>
        /// A null object throws a PluginException with a fixed, non-localized message, unlike the
        /// wrapper's localized errors.
        /// </summary>
        public void ExtractFromComObject(object obj)
        {
            if (obj == null)
                throw new PluginException("Device COM Object is empty");

            Type objType = obj.GetType();

            // Each property is read by name with BindingFlags.GetProperty and then cast directly.
            // A missing property or a value of another type throws partway through, leaving the
            // properties read before it already set.
            Index = (int)objType.InvokeMember("index", System.Reflection.BindingFlags.GetProperty, null, obj, null);
            Id = (string)objType.InvokeMember("id", System.Reflection.BindingFlags.GetProperty, null, obj, null);
            Uid = (string)objType.InvokeMember("uid", System.Reflection.BindingFlags.GetProperty, null, obj, null);
            Manufacturer = (string)objType.InvokeMember("manufacturer", System.Reflection.BindingFlags.GetProperty, null, obj, null);
            ProductFamily = (string)objType.InvokeMember("productFamily", System.Reflection.BindingFlags.GetProperty, null, obj, null);
            ProductName = (string)objType.InvokeMember("productName", System.Reflection.BindingFlags.GetProperty, null, obj, null);
        }
    }
}
