/*
 * Defines how a data model of type T is loaded from and saved to a file: four handler delegates
 * for the loading, loaded, saving and saved events. It also exposes file state and LoadFromPath,
 * which returns a success flag.
 */
namespace Belrador.MVVM.Utils.FileHandler
{
    /// <summary>
    /// Hands handlers the model read from the file, typed as the handler's T.
    /// </summary>
    public delegate void FileLoadedHandler<T>(object sender, T dataModel);

    public delegate void FileLoadingHandler(object sender, string fileName);

    public delegate void FileSavedHandler(object sender, string fileName);

    public delegate void FileSavingHandler(object sender, string fileName);

    /// <summary>
    /// Loads and saves a data model as a file.
    /// </summary>
    public interface IFileHandler<T>
    {
        event FileLoadedHandler<T> FileLoaded;

        event FileLoadingHandler FileLoading;

        event FileSavedHandler FileSaved;

        event FileSavingHandler FileSaving;

        string DefaultExtension { get; }

        string DefaultFolder { get; }

        string FileErrorMessage { get; }

        string FileName { get; }

        bool IsFileLoaded { get; }

        bool RequireSave { get; }

        bool LoadFromPath(string path);
    }
}
