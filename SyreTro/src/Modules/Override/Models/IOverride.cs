
/*
 * Exposes read-only com port numbers for each FP slot and an override-enabled flag.
 */
namespace SyreTro.Modules.Override.Models
{
    public interface IOverride 
    {
        /// <summary>
        /// Each port is a byte, so it can only range from 0 to 255.
        /// </summary>
        byte ComportFP1 { get; }
        byte ComportFP2 { get; }
        byte ComportFP3 { get; }
        byte ComportFP4 { get; }
        bool IsOverrideEnabled { get; }
    }
}
