using System;

namespace Belrador.MVVM.Annotations
{
    /// <summary>
    /// Marks a member that is used without a visible caller (XAML, reflection).
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class UsedImplicitlyAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a value that may be null.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Method | AttributeTargets.ReturnValue)]
    public sealed class CanBeNullAttribute : Attribute
    {
    }
}
