/*
 * Keeps the title, status, error and four numbered step lines for one device, and publishes title,
 * status and error changes tagged with the device id; each line publishes its own changes.
 * SetActiveStep moves the active marker. Moving forward marks the previously active step complete
 * if it was step 1 to 3. Moving backward resets the state of every step after the target, up to
 * the previous active step. The target is then made active and stored in LastStepActive, which
 * SetNextStepAsActive uses to advance, wrapping from step 4 back to 1. The step lines are created
 * in the constructor and added to the list before the first reset.
 */
using Belrador.MVVM.Models.Base;
using WelvoVel.Events.StepStatus;
using Prism.Events;
using System;
using System.Collections.Generic;
using System.Linq;
using WelvoVel.Modules.StepStatus.Models;

namespace WelvoVel.Modules.StepStatus.Models
{
    public class StepStatusController : EventAggregatorBindableBase, IStepStatusController
    {
        #region Private Fields

        /// <summary>
        /// Holds the same four line objects as the fields below, so steps can be looked up by Id.
        /// </summary>
        private List<StepStatusLine> _StepStatusLineList = new List<StepStatusLine>();

        private byte _DeviceId;
        private object _ListLock = new object();
        private string _Error;
        private string _Status;
        private StepStatusLine _StepStatusLine1;
        private StepStatusLine _StepStatusLine2;
        private StepStatusLine _StepStatusLine3;
        private StepStatusLine _StepStatusLine4;
        private string _Title;

        #endregion Private Fields

        #region Constructors

        public StepStatusController(EventAggregator eventAggregator, byte deviceId) : base(eventAggregator)
        {
            _DeviceId = deviceId;
            _StepStatusLine1 = new StepStatusLine(eventAggregator, deviceId, 1);
            _StepStatusLine2 = new StepStatusLine(eventAggregator, deviceId, 2);
            _StepStatusLine3 = new StepStatusLine(eventAggregator, deviceId, 3);
            _StepStatusLine4 = new StepStatusLine(eventAggregator, deviceId, 4);
            Initialize();
        }

        #endregion Constructors
        #region Methods

        public string Error
        {
            get { return _Error; }
            private set
            {
                if (SetProperty(ref _Error, value))
                {
                    RaiseStepErrorChanged(value);
                }
            }
        }

        /// <summary>
        /// Id of the step made active most recently; 0 means no step is active.
        /// </summary>
        public int LastStepActive { get; private set; }

        public string Status
        {
            get { return _Status; }
            private set
            {
                if (SetProperty(ref _Status, value))
                {
                    RaiseStepStatusChanged(value);
                }
            }
        }

        public IStepStatusLine StepStatusLine1 { get { return _StepStatusLine1; } }
        public IStepStatusLine StepStatusLine2 { get { return _StepStatusLine2; } }
        public IStepStatusLine StepStatusLine3 { get { return _StepStatusLine3; } }
        public IStepStatusLine StepStatusLine4 { get { return _StepStatusLine4; } }

        public string Title
        {
            get { return _Title; }
            private set
            {
                if (SetProperty(ref _Title, value))
                {
                    RaiseStepTitleChanged(value);
                }
            }
        }

        public void ClearError()
        {
            // Sets an empty string rather than null, so an event is published only if an error was
            // showing.
            Error = "";
        }

        public void ClearStatus()
        {
            Status = "";
        }

        public void ClearTitle()
        {
            Title = "";
        }

        /// <summary>
        /// Clears step descriptions, step states and the title; status and error are left as they
        /// are.
        /// </summary>
        public void ResetAll()
        {
            ResetAllSteps();
            ClearTitle();
        }

        public void ResetAllStepLineStates()
        {
            // Only icons are reset here; the descriptions are kept.
            ThreadSafeStepStatusLineList.ForEach(step => step.ResetState());
            LastStepActive = 0;
        }

        public void ResetAllSteps()
        {
            ThreadSafeStepStatusLineList.ForEach(step => step.ResetAll());
            LastStepActive = 0;
        }

        public void SetActiveStep(int id)
        {
            // Ids outside 1 to 4 match no line, and the call then changes nothing.
            var stepToUpdate = ThreadSafeStepStatusLineList.FirstOrDefault(step => id == step.Id);
            if (stepToUpdate == null)
            {
                return;
            }

            // Must run before LastStepActive is overwritten, because it compares against the old
            // value. Example: with step 2 active, SetActiveStep(4) marks 2 complete and leaves 3
            // untouched; calling it with step 4 active resets 2 to 4 before setting 1 active.
            SetPreviousStepState(id);
            stepToUpdate.SetActive();
            LastStepActive = stepToUpdate.Id;
        }

        public void SetError(string value)
        {
            Error = value;
        }

        public void SetNextStepAsActive()
        {
            // After step 4 the sequence wraps to step 1; with no step active (0) it starts at step
            // 1.
            if (LastStepActive > 3)
            {
                SetActiveStep(1);
            }
            else
            {
                SetActiveStep(LastStepActive + 1);
            }
        }

        public void SetStatus(string value)
        {
            Status = value;
        }

        /// <summary>
        /// Omitted details default to an empty string, so the later lines' descriptions are cleared
        /// rather than kept.
        /// </summary>
        public void SetTitleAndStepDescriptions(string title, string stepDetail1, string stepDetail2 = "", string stepDetail3 = "", string stepDetail4 = "")
        {
            Title = title;
            _StepStatusLine1.SetDescription(stepDetail1);
            _StepStatusLine2.SetDescription(stepDetail2);
            _StepStatusLine3.SetDescription(stepDetail3);
            _StepStatusLine4.SetDescription(stepDetail4);
        }

        private void AddStepStatusLinesToList()
        {
            // Added in Id order; lookups go by Id, not by position.
            ThreadSafeStepStatusLineList.Add(_StepStatusLine1);
            ThreadSafeStepStatusLineList.Add(_StepStatusLine2);
            ThreadSafeStepStatusLineList.Add(_StepStatusLine3);
            ThreadSafeStepStatusLineList.Add(_StepStatusLine4);
        }

        private void Initialize()
        {
            AddStepStatusLinesToList();
            // The list must be filled first, otherwise ResetAll would have no lines to reset.
            ResetAll();
        }

        private void RaiseStepErrorChanged(string value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<StepErrorChangedEvent>().Publish(new StepErrorChangedEventArgs(value, _DeviceId));
            }
        }

        private void RaiseStepStatusChanged(string value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<StepStatusChangedEvent>().Publish(new StepStatusChangedEventArgs(value, _DeviceId));
            }
        }

        private void RaiseStepTitleChanged(string value)
        {
            if (EventAggregator != null)
            {
                EventAggregator.GetEvent<StepTitleChangedEvent>().Publish(new StepTitleChangedEventArgs(value, _DeviceId));
            }
        }

        private void ResetAllStepsBetweenPreviousAndNextTarget(int nextTarget)
        {
            if (nextTarget == LastStepActive)
            {
                return;
            }
            if (nextTarget > LastStepActive)
            {
                //Should be covered by SetPreviousActiveStepToComplete
                return;
            }
            // Example: LastStepActive 4 and target 2 resets steps 3 and 4; the target itself is
            // left for SetActive.
            for (int i = nextTarget + 1; i <= LastStepActive; i++)
            {
                var stepToReset = ThreadSafeStepStatusLineList.FirstOrDefault(s => s.Id == i);
                if (stepToReset != null)
                {
                    stepToReset.ResetState();
                }
            }
        }

        private void SetPreviousActiveStepToComplete()
        {
            // Step 4 is excluded, and 0 means no step has been active yet, so there is nothing to
            // complete.
            if (LastStepActive > 0 && LastStepActive <= 3)
            {
                var prevActiveStep = ThreadSafeStepStatusLineList.FirstOrDefault(step => LastStepActive.Equals(step.Id));
                if (prevActiveStep != null)
                {
                    prevActiveStep.SetComplete();
                }
            }
        }

        private void SetPreviousStepState(int stepId)
        {
            if (stepId > LastStepActive)
            {
                SetPreviousActiveStepToComplete();
            }
            else if (stepId < LastStepActive)
            {
                ResetAllStepsBetweenPreviousAndNextTarget(stepId);
            }
        }

        #endregion Methods
        #region Properties

        private List<StepStatusLine> ThreadSafeStepStatusLineList
        {
            // The lock is held only while the reference is read; the enumeration and Add calls
            // made on the returned list run after it is released.
            get
            {
                lock (_ListLock)
                {
                    return _StepStatusLineList;
                }
            }
        }

        #endregion Properties
    }
}
