/*
 * Returns the first item of an untyped sequence cast to T, or default(T) when the sequence is
 * empty; an item of the wrong type makes the cast throw.
 */
using System.Collections;

namespace midaTra.PluginInfrastructure.Helpers
{
    public static class Extensions
    {
        public static T First<T>(this IEnumerable list)
        {
            T retVal = default(T);
            foreach (var item in list)
            {
                retVal = (T)item;
                break;
            }
            return retVal;
        }
    }
}
