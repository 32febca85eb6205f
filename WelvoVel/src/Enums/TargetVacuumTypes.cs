/*
 * Lists target vacuum-left choices from InHg0 to InHg6, with Error at zero and Custom last.
 */
namespace WelvoVel.Enums
{
	public enum TargetVacuumTypes
	{
		Error = 0,//VS default Value
		InHg0,//0
		InHg1,//1
		InHg2,//2
		InHg3,//3
		InHg4,//4
		InHg5,//5
		InHg6,//6
		Custom
	}
}
