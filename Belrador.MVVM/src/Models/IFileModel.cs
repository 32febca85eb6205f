namespace Belrador.MVVM.Models
{
    /// <summary>
    /// A model that is saved to and loaded from a file.
    /// </summary>
    public interface IFileModel<T>
    {
        void SetDefaultValues();

        T ShallowClone();
    }
}
