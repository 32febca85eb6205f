/*
 * Copies values into properties through reflection after converting them with Convert.ChangeType.
 * Values whose type does not implement IConvertible are rejected with ArgumentException before
 * Convert is reached. DataModelSubscriber uses SetValue to write incoming event values into model
 * properties.
 */
using System;
using System.Linq;
using System.Reflection;

namespace Belrador.MVVM.Utils.Reflection
{
    public static class ReflectionHelper
    {
        /// <summary>
        /// Null gives false. Only the interfaces the type implements are checked, so int and string
        /// give true and object gives false.
        /// </summary>
        public static bool ImplementsIConvertible(Type type)
        {
            if (type == null)
            {
                return false;
            }

            return type.GetInterfaces().Contains(typeof(IConvertible));
        }

        /// <summary>
        /// A read-only property is skipped silently. Otherwise the value is converted to the
        /// property's declared type first: the string "12" written to an int property becomes 12,
        /// and the int 5 written to a string property becomes "5". A null value, or one whose type
        /// lacks IConvertible, makes the conversion throw, so nothing is written.
        /// </summary>
        public static void SetValue<TValue>(PropertyInfo propertyToSet, object targetObject, TValue value)
        {
            if (propertyToSet == null)
            {
                throw new ArgumentNullException("propertyToSet cannot be null");
            }

            if (targetObject == null)
            {
                throw new ArgumentNullException("targetObject cannot be null");
            }

            if (!propertyToSet.CanWrite)
            {
                // Do not set the value if it is a read-only property
                return;
            }

            var convertedValueToSet = TryChangeType(value, propertyToSet.PropertyType);

            propertyToSet.SetValue(targetObject, convertedValueToSet);
        }

        /// <summary>
        /// Converts the value of propInfo read from valueSource, not valueSource itself. The check
        /// uses the property's declared type, so an object-typed property is rejected even when it
        /// holds an int. A null property value is returned as null without conversion.
        /// </summary>
        public static object TryChangeType(PropertyInfo propInfo, object valueSource, Type conversionType)
        {
            if (valueSource == null)
            {
                throw new ArgumentNullException("valueSource");
            }

            if (propInfo == null)
            {
                throw new ArgumentNullException("propInfo");
            }

            if (conversionType == null)
            {
                throw new ArgumentNullException("conversionType");
            }

            if (!ImplementsIConvertible(propInfo.PropertyType))
            {
                var typeSource = valueSource.GetType();

                var message = string.Format(
                    "TryChangeType - " +
                    "Value Source {0} of type {1} contains Property {2} of type {3} that does not implement IConvertible, " +
                    "property value cannot be converted to conversion type of {4}.",
                    typeSource.Name,
                    typeSource.ToString(),
                    propInfo.Name,
                    propInfo.PropertyType.ToString(),
                    conversionType.ToString());

                throw new ArgumentException(message, "propInfo");
            }

            var convertedValue = propInfo.GetValue(valueSource);

            if (convertedValue == null)
            {
                return convertedValue;
            }

            return Convert.ChangeType(propInfo.GetValue(valueSource), conversionType);

        }

        /// <summary>
        /// The check uses the value's runtime type, so an int passed as object still converts. A
        /// failure inside Convert.ChangeType, such as an unparsable string, surfaces as that
        /// method's own exception.
        /// </summary>
        public static object TryChangeType(object value, Type conversionType)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }

            if (conversionType == null)
            {
                throw new ArgumentNullException("conversionType");
            }

            var type = value.GetType();
            
            if (!ImplementsIConvertible(type))
            {
                var message = string.Format(
                    "TryChangeType - " +
                    "Value {0} of type {1} does not implement IConvertible, value cannot be changed to the conversion type of {2}.",
                    type.Name,
                    type.ToString(),
                    conversionType.ToString());

                throw new ArgumentException(message, "propInfo");
            }

            return Convert.ChangeType(value, conversionType);
        }
    }
}
