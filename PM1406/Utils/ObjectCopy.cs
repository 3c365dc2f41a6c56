/*
 * Copies values from one object to another by reflection, matching public properties by name.
 */
using System.Reflection;

namespace PM1406.Utils
{
    public static class ObjectCopy
    {
        /// <summary>
        /// Copys all properties that exist in source and destination
        /// </summary>
        public static void COPY_PROPERTY_VALUES(object source, object destination)
        {
            var destProperties = destination.GetType().GetProperties();

            foreach (PropertyInfo sourceProperty in source.GetType().GetProperties())
            {
                foreach (PropertyInfo destProperty in destProperties)
                {
                    var sourceValue = sourceProperty.GetValue(source, new object[] { });
                    // A destination property takes the value only when the names match and its
                    // type can hold the source type, e.g. an int source into an object
                    // destination; a read-only match ends the search for that source property
                    // without copying.
                    if (destProperty.Name == sourceProperty.Name &&
                        destProperty.PropertyType.IsAssignableFrom(sourceProperty.PropertyType))
                    {
                        if (!destProperty.CanWrite) break;

                        destProperty.SetValue(destination, sourceValue, new object[] { });
                        break;
                    }
                }
            }
        }
    }
}
