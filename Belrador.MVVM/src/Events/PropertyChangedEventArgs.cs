/*
 * Extends the standard System.ComponentModel args. The parameterless constructor uses an empty
 * name, which WPF bindings read as every property having changed.
 */
using System.Runtime.CompilerServices;

namespace Belrador.MVVM.Events
{
    public class PropertyChangedEventArgs : System.ComponentModel.PropertyChangedEventArgs, IPropertyChangedEventArgs
    {
        public PropertyChangedEventArgs()
            : base(string.Empty)
        {
        }

        public PropertyChangedEventArgs([CallerMemberName] string propertyName = null)
            : base(propertyName)
        {
        }
    }
}
