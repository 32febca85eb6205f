namespace Belrador.MVVM.ViewModels
{
    /// <summary>
    /// A file view model that loads its default file and hands out a copy of its model.
    /// </summary>
    public interface IFileViewModel<T>
    {
        void LoadDefaultFile();

        T ShallowCloneOfUnderLyingModel();
    }
}
