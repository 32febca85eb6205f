using WelvoVel.Modules.RX63N;

namespace WelvoVel.Instrument
{
    /// <summary> Defines the container used to populate build up the properties of a FlowProfessor object
    ///  </summary>
    public class FlowProfessorParameters : RX63NParameters
    {
    }
}
