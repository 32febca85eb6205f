namespace Belrador.MVVM.Models
{
    /// <summary>
    /// An object that can raise its current state again.
    /// </summary>
    public interface IRefreshable
    {
        void Refresh();
    }
}
