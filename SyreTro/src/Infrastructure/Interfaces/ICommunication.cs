namespace SyreTro.Infrastructure.Interfaces
{
    /// <summary>
    /// Lets callers ask whether device communication is in progress before starting new work.
    /// </summary>
    public interface ICommunication
    {
        /// <summary>
        /// Returns true or false depending on whether communting is in process.
        /// </summary>
        bool IsCommunicating { get; }
    }
}
