/*
 * Reads a property value by reflection along a path that may contain dots, handling one segment
 * per recursive call.
 */
using System;
using System.Linq;

namespace QUALARA.Mobile.App.Helpers
{
    public static class BindingUtils
    {
        public static object GetPropertyValue(object src, string propertyName)
        {
            // For "A.B.C" it reads A, then recurses with "B.C" on that value. A null object or a
            // missing public property at any step gives null instead of throwing.
            if (propertyName.Contains("."))
            {
                var firstDot = propertyName.IndexOf(".", StringComparison.Ordinal);
                var subpropertyName = propertyName.Substring(0, firstDot);
                var remainder = propertyName.Substring(firstDot + 1);
                return GetPropertyValue(src?.GetType().GetProperty(subpropertyName)?.GetValue(src, null), remainder);
            }
            return src?.GetType().GetProperty(propertyName)?.GetValue(src, null);
        }
    }
}
