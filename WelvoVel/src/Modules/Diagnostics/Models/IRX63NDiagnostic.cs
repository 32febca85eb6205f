namespace WelvoVel.Modules.Diagnostics.Models
{
	/// <summary>
	/// Basic Diagnostic information used by the FlowProfessor.
	///
	/// By itself, don't decode this data type by design!!
	/// That is done in an implementor
	///
	/// </summary>
	public interface IRX63NDiagnostic
	{
		/// <summary>
		/// Implementors turn the raw frame into readable text.
		/// </summary>
		string DiagnosticMessage { get; }
		byte FirmwareVersion { get; }
		bool IsMotorBusy { get; }
		string ResponseMessage { get; }
	}
}
