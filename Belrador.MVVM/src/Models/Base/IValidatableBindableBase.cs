using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace Belrador.MVVM.Models.Base
{
    /// <summary>
    /// A bindable object that validates its properties through their data annotations.
    /// </summary>
    public interface IValidatableBindableBase : INotifyDataErrorInfo
    {
        bool IsValidationEnabled { get; set; }

        ReadOnlyDictionary<string, ReadOnlyCollection<string>> GetAllErrors();

        void SetAllErrors(IDictionary<string, ReadOnlyCollection<string>> entityErrors);

        bool ValidateProperties();

        bool ValidateProperty(string propertyName);
    }
}
