using System;

namespace midaTra.Core.Contracts
{
    /// <summary>
    /// Object type info
    /// </summary>
    public class ObjectTypeInfo
    {
        /// <summary>
        /// Object
        /// </summary>
        public object Object { get; set; }

        /// <summary>
        /// Type
        /// </summary>
        public Type Type { get; set; }
    }
}
