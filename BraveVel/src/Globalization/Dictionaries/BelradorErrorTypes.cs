namespace BraveVel.Globalization.Dictionaries
{
	/// <summary>
	/// The shown comment requires appending only, which keeps the underlying integer values of
	/// existing members stable.
	/// </summary>
	public enum BelradorErrorTypes
	{
        // Do not change existing items and add items at end of enumeration ONLY!!
		Unspecified,
		HeaterSetpoint,
		ValueOutOfRange,
		Communication,
		Configuration,
        Step
	}
}
