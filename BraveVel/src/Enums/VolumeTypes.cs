/*
 * Preset canister volumes plus Custom; Error is first and the default value.
 */
namespace BraveVel.Enums
{
	public enum VolumeTypes
	{
		Error,
		Canister450mL,
		Canister600mL,
		Canister1L,
		Canister1_4L,
		Canister2_7L,
		Canister3_2L,
		Canister6L,
		Canister15L,
		Custom
	}
}
