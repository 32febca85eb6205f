namespace WelvoVel.Enums
{
	public enum MQTTypes
	{
		/// <summary>
		/// 0 is Error, the unset state.
		/// </summary>
		Error = 0,//VS default Value
		NoMQT,
		WithMQT
	}
}
