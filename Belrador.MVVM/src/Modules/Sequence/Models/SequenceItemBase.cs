/*
 * Abstract bindable record for one item of a sequence, serializable and placed in collections
 * through CollectionItemBase. Most properties are plain SetProperty wrappers. The time and status
 * setters also raise change notifications for the derived display strings, so bindings to those
 * strings refresh. The display strings show unset values as empty text, and ShallowClone copies
 * every field, including the inherited Guid.
 */
using Belrador.MVVM.Modules.Sequence.Enums;
using Belrador.MVVM.Models.Base;
using System;
using System.Xml.Serialization;

namespace Belrador.MVVM.Modules.Sequence.Models
{
    [Serializable]
    public abstract class SequenceItemBase : CollectionItemBase
    {
        #region Declaration Section

        #region Declaration Section - Private

        private DateTime? _EndTime;
        private string _Error;
        private string _Id;
        private bool _IsEnabled;
        private bool _IsSelected;
        private string _Name;
        private string _Notes;
        private string _SequenceId;
        private DateTime? _StartTime;
        private SequenceStatus _Status;
        private string _Warnings;

        #endregion Declaration Section - Private

        #endregion Declaration Section

        #region Constructors

        protected SequenceItemBase()
           : base()
        {
        }

        #endregion Constructors

        #region Properties

        public DateTime? EndTime
        {
            get { return _EndTime; }
            set
            {
                // EndTime feeds both EndTimeString and TotalRunTime, so both are re-announced, but
                // only when the value actually changed.
                if (SetProperty(ref _EndTime, value))
                {
                    this.OnPropertyChanged(() => this.EndTimeString);
                    this.OnPropertyChanged(() => this.TotalRunTime);
                }
            }
        }

        public string EndTimeString
        {
            get
            {
                // Null and default(DateTime), 0001-01-01 00:00, both render as empty text; other
                // values use the current culture's date format.
                if (EndTime == null ||
                    EndTime == default(DateTime))
                {
                    return string.Empty;
                }
                return EndTime.ToString();
            }
        }

        public string Error
        {
            get { return _Error; }
            set { SetProperty(ref _Error, value); }
        }

        public string ID
        {
            get { return _Id; }
            set { SetProperty(ref _Id, value); }
        }

        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { SetProperty(ref _IsEnabled, value); }
        }

        /// <summary>
        /// XmlSerializer skips IsSelected, so a deserialized item starts unselected.
        /// </summary>
        [XmlIgnore]
        public bool IsSelected
        {
            get { return _IsSelected; }
            set { SetProperty(ref _IsSelected, value); }
        }

        public string Name
        {
            get { return _Name; }
            set { SetProperty(ref _Name, value); }
        }

        public string Notes
        {
            get { return _Notes; }
            set { SetProperty(ref _Notes, value); }
        }

        public string SequenceID
        {
            get { return _SequenceId; }
            set { SetProperty(ref _SequenceId, value); }
        }

        public DateTime? StartTime
        {
            get { return _StartTime; }
            set
            {
                if (SetProperty(ref _StartTime, value))
                {
                    this.OnPropertyChanged(() => this.StartTimeString);
                }
            }
        }

        /// <summary>
        /// Virtual so derived items can change the start-time display; it uses the same empty-text
        /// rule as EndTimeString.
        /// </summary>
        public virtual string StartTimeString
        {
            get
            {
                if (StartTime == null ||
                    StartTime == default(DateTime))
                {
                    return string.Empty;
                }
                return StartTime.ToString();
            }
        }

        public SequenceStatus Status
        {
            get
            {
                return _Status;
            }
            set
            {
                if (SetProperty(ref _Status, value))
                {
                    this.OnPropertyChanged(() => this.StatusString);
                }
            }
        }

        public string StatusString
        {
            get
            {
                // Blank renders as empty text and other members render by enum name; Enum.GetName
                // returns null for a value that has no named member.
                if (_Status == SequenceStatus.Blank)
                {
                    return string.Empty;
                }
                return Enum.GetName(typeof(SequenceStatus), _Status);
            }
        }

        public string TotalRunTime
        {
            get
            {
                // Both ends must be set. Example: a start of 10:00:00 and an end of 10:01:30 give
                // 1.5 minutes, formatted with N2 as 1.50. An end before the start gives a negative
                // figure, and the separators follow the current culture.
                if (this.StartTime != null &&
                    this.EndTime != null)
                {
                    return this.EndTime.Value.Subtract(this.StartTime.Value).TotalMinutes.ToString("N2");
                }
                return string.Empty;
            }
        }

        public string Warnings
        {
            get { return _Warnings; }
            set { SetProperty(ref _Warnings, value); }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Hides rather than overrides the base ShallowClone, so a call through a
        /// CollectionItemBase reference runs the base version. Both use MemberwiseClone, so the
        /// copy keeps the same Guid as the original.
        /// </summary>
        public new SequenceItemBase ShallowClone()
        {
            return (SequenceItemBase)this.MemberwiseClone();
        }

        public override string ToString()
        {
            // Null ID or Name fields print as empty text.
            return string.Format("ID: {0} Name: {1}", _Id, _Name);
        }

        #endregion Methods
    }
}
