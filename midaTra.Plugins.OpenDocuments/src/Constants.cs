/*
 * Message keys the container passes to its localization manager when creating the COM object
 * fails.
 */
using System;

namespace midaTra.Plugins.OpenDocuments
{
    public class Constants
    {
        public const String ERROR_TYPE_NOT_FOUND = "ERROR_TYPE_NOT_FOUND";
        public const String ERROR_INSTANCE_OF_TYPE_NOT_CREATED = "ERROR_INSTANCE_OF_TYPE_NOT_CREATED";
    }
}
