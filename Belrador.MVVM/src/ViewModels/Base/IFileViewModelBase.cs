namespace Belrador.MVVM.ViewModels.Base
{
    /// <summary>
    /// A view model that loads and saves its model as a file.
    /// </summary>
    public interface IFileViewModelBase
    {
        bool LoadFromPath(string path);

        bool SaveToPath(string path);

        bool SaveToSelectedFilePath();
    }
}
