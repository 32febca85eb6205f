/*
 * Payload for StepStatusLineChangedEvent: an Object value and a byte device id, plus an int Id
 * kept in this class rather than in the base.
 */
using Belrador.MVVM.Events;
using System;

namespace WelvoVel.Events.StepStatus
{
    public class StepStatusLineChangedEventArgs : GenericChangedEventArgs<Object, byte>
    {
        #region Properties

        /// <summary>
        /// Only the full constructor sets Id, because its setter is private; the parameterless
        /// constructor leaves it at 0.
        /// </summary>
        public int Id { get; private set; }

        #endregion Properties

        #region Constructors

        public StepStatusLineChangedEventArgs()
        {
        }

        public StepStatusLineChangedEventArgs(Object value, byte deviceId, int id, string propertyName = null, Object sender = null)
            : base(value, deviceId, propertyName, sender)
        {
            this.Id = id;
        }

        #endregion Constructors

    }
}
