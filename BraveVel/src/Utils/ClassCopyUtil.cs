/*
 * Copies property values between two objects by matching public property names through reflection.
 * Each value is converted with ReflectionHelper.TryChangeType before it is assigned.
 */
using Belrador.MVVM.Utils.Reflection;
using System;
using System.Reflection;

namespace BraveVel.Utils
{
    public static class ClassCopyUtil
    {
        public static void CopyFromOther<TSource, TTarget>(TSource source, TTarget target)
            where TSource : class
            where TTarget : class
        {
            if (source == null)
            {
                return;
            }

            if (target == null)
            {
                return;
            }

            // Any exception ends the copy silently. Properties assigned before the failure keep
            // their new values, so the target can be left partly updated.
            try
            {
                // Properties come from the compile-time types TTarget and TSource, so members
                // declared only on a derived runtime type are not copied.
                var targetProperties = typeof(TTarget).GetProperties();
                var sourceType = typeof(TSource);

                PropertyInfo sourcePropInfo = null;

                foreach (var targetProp in targetProperties)
                {
                    if (targetProp.CanWrite)
                    {
                        sourcePropInfo = sourceType.GetProperty(targetProp.Name);
                        if (sourcePropInfo != null)
                        {
                            if (sourcePropInfo.CanRead)
                            {
                                var val = ReflectionHelper.TryChangeType(sourcePropInfo, source, targetProp.PropertyType);
                                targetProp.SetValue(target, val);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                return;
            }
        }

        public static void CopyFromSame<TClass>(TClass source, TClass target)
            where TClass : class
        {
            CopyFromOther(source, target);
        }
    }
}
