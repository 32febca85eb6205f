namespace Belrador.MVVM.Process
{
    /// <summary>
    /// A process that works on a file the user selects.
    /// </summary>
    public interface IFileSelectProcess
    {
        string DefaultFolderPath { get; }

        string Extension { get; }

        string FileName { get; }

        string SelectedFile { get; }
    }
}
