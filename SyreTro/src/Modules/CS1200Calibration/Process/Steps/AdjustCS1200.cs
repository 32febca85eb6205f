/*
 * Moves the CS1200 motor by the step count and direction that DetermineCS1200Adjustment left in
 * the parameters. A small state machine advances one state per Tick: verify there are steps, send
 * the move, wait for the motor, then add the steps to the report total and call StopTimer. Start
 * must run first, because construction leaves the sequence at Error. Any state that resolves to
 * Error makes the next Tick throw from the default branch, which marks the step errored.
 */
namespace SyreTro.Modules.CS1200Calibration.Process.Steps
{
    #region Using Directives

    using SyreTro.Modules.CS1200Calibration.Process.Parameters;
    using SyreTro.Modules.CS1200Calibration.Process.Steps.Base;
    using WelvoVel.Enums;
    using global::BraveVel.Globalization.Dictionaries;
    using System;
    #endregion Using Directive

    internal sealed class AdjustCS1200 : CS1200CalibrationStepBase
    {
        #region Private Fields
        /// <summary>
        /// Upper bound, in seconds, for a busy motor, counted from the first WaitForMotor tick.
        /// </summary>
        private const double MAX_SECS_MOTOR_BUSY = 120.0;
        private AdjustCS1200SequenceTypes _CurrentAdjustCS1200Sequence;
        /// <summary>
        /// Null until the first WaitForMotor tick. Both duration checks treat null as zero elapsed
        /// time.
        /// </summary>
        private DateTime? _MotorMoveStartTime;
        #endregion Private Fields

        #region Public Constructors
        /// <summary>
        /// Instantiate the AdjustCS1200 step and initializes the step.
        /// </summary>
        /// <param name="core">The FSM core class containing methods and data.</param>
        /// <param name="parameters">Used to pass parameters to and from the step.</param>
        public AdjustCS1200(Infrastructure.Models.Core.Base.CoreBase core, CS1200CalibrationParameters parameters)
            : base(core, parameters)
        {
            Initialize();
        }
        #endregion Public Constructors

        #region Protected Methods
        protected override bool Finish()
        {
            return true;
        }

        protected override bool Skip()
        {
            SetStatus("Skipping");
            return true;
        }

        protected override bool Start()
        {
            // Each Start resets the sequence and motor start time, so the state machine begins at
            // verification.
            _CurrentAdjustCS1200Sequence = AdjustCS1200SequenceTypes.VerifyStepsToMove;
            _MotorMoveStartTime = null;
            ClearStatusAndError();
            return true;
        }
        #endregion Protected Methods

        #region Private Methods
        private void Initialize()
        {
            // Error until Start runs, so a Tick before Start throws and errors the step.
            _CurrentAdjustCS1200Sequence = AdjustCS1200SequenceTypes.Error;
            IsTimeOutEnabled = false;
        }

        private bool IsCalibrationStepsToMoveZero()
        {
            var hasNotSteps = false;
            // Negative counts are treated like zero, so only a positive count leads to a move.
            if (Parameters.StepsToMove <= 0)
            {
                hasNotSteps = true;
            }
            return hasNotSteps;
        }

        private bool IsInitialMotorDelayElasped()
        {
            // With no start time the difference is zero and this returns false. It returns true
            // once more than one second has passed since the stamp.
            if (DateTime.Now.Subtract(_MotorMoveStartTime ?? DateTime.Now).TotalSeconds > 1.0)
            {
                return true;
            }
            return false;
        }

        private bool IsMotorBusyDurationUnderMaxAllowed()
        {
            // Example: still busy 119 s after the stamp is allowed, while at 120 s or more this
            // returns false.
            if (DateTime.Now.Subtract(_MotorMoveStartTime ?? DateTime.Now).TotalSeconds < MAX_SECS_MOTOR_BUSY)
            {
                return true;
            }
            return false;
        }

        private bool IsMotorStartTimeSet()
        {
            return (_MotorMoveStartTime != null);
        }

        private void ResetCalibrationStepsToMove()
        {
            // Adds the commanded steps to the report before clearing them, so TotalStepsMoved
            // grows by each adjustment.
            Parameters.Report.TotalStepsMoved += Parameters.StepsToMove;
            Parameters.StepsToMove = 0;
        }

        private AdjustCS1200SequenceTypes StartMotor()
        {
            // Goes through CS1200CalibrationStepBase.MoveMotor, which updates RelativeStepPosition
            // before commanding the motor.
            MoveMotor(Parameters.NextMoveDirection, Parameters.StepsToMove);
            return AdjustCS1200SequenceTypes.WaitForMotor;
        }

        protected override void Tick()
        {
            if (IsErroredOrSkipped() == true)
            {
                return;
            }
            ClearExpiredError();

            try
            {
                if (IsCommunicating == false)
                {
                    throw new Exception(ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Communication));
                }
                
                switch (_CurrentAdjustCS1200Sequence)
                {
                    case AdjustCS1200SequenceTypes.VerifyStepsToMove:
                        _CurrentAdjustCS1200Sequence = VerifyCalibrationStepsToMove();
                        break;
                    case AdjustCS1200SequenceTypes.MoveMotor:
                        _CurrentAdjustCS1200Sequence = StartMotor();
                        break;
                    case AdjustCS1200SequenceTypes.WaitForMotor:
                        _CurrentAdjustCS1200Sequence = WaitForMotorToFinish();
                        break;
                    case AdjustCS1200SequenceTypes.ResetStepsToMove:
                        // Runs before StopTimer, so the report total is already updated when the
                        // timer is stopped.
                        ResetCalibrationStepsToMove();
                        StopTimer();
                        break;
                    default:
                        // Reached for Error, which is returned for a zero step count or a motor
                        // busy past the limit.
                        throw new Exception("Adjust CS1200 inner exception, contact customer support");
                }
            }
            catch (Exception exception)
            {
                SetError(String.Format("{0}. Message: {1}.", ErrorDictionary.GetErrorMessage(BelradorErrorTypes.Step), exception.Message));
                IsErrored = true;
            }
        }

        private AdjustCS1200SequenceTypes VerifyCalibrationStepsToMove()
        {
            // if there are steps to take
            if (IsCalibrationStepsToMoveZero() == false)
            {
                return AdjustCS1200SequenceTypes.MoveMotor;
            }

            // or
            return AdjustCS1200SequenceTypes.Error;
        }

        private AdjustCS1200SequenceTypes WaitForMotorToFinish()
        {
            // if have not started
            if (IsMotorStartTimeSet() == false)
            {
                // The first tick after the move only stamps the time and shows direction and
                // count, e.g. "Open CS1200 150 steps...".
                _MotorMoveStartTime = DateTime.Now;

                var directionName = Parameters.NextMoveDirection.ToString();
                SetStatus(string.Format("{0} CS1200 {1} steps...", directionName, Parameters.StepsToMove));
                return AdjustCS1200SequenceTypes.WaitForMotor;
            }

            // wait at least 1 second because motorbusy returns false when in process of starting the motor.
            if (IsInitialMotorDelayElasped() == false)
            {
                return AdjustCS1200SequenceTypes.WaitForMotor;
            }

            // if still busy BUT less than MAX_SECS_MOTOR_BUSY
            // wait for the motor to finish
            if (IsMotorBusy == false)
            {
                return AdjustCS1200SequenceTypes.ResetStepsToMove;
            }
            else if (IsMotorBusyDurationUnderMaxAllowed() == false)
            {
                return AdjustCS1200SequenceTypes.Error;
            }
            return AdjustCS1200SequenceTypes.WaitForMotor;
        }
        #endregion Private Methods

        /// <summary>
        /// Error is 0, the field's default, and has no case of its own, so an unset sequence falls
        /// into the throwing default branch.
        /// </summary>
        private enum AdjustCS1200SequenceTypes
        {
            Error = 0,
            VerifyStepsToMove = 1,
            MoveMotor = 2,
            WaitForMotor = 3,
            ResetStepsToMove = 4,
        }
    }
}
