using System;

namespace Belrador.MVVM.Attributes
{
    /// <summary>
    /// Data model properties carrying this are left out of the publisher's property cache, so
    /// changes to them are never published.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public class PublishIgnoreAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PublishIgnoreAttribute"/>
        /// class.
        /// </summary>
        public PublishIgnoreAttribute()
        {
        }
    }
}
