/*
 * Holds a fixed set of operating figures for one restrictor type: display name, operating and
 * maximum flow ranges, normal flow and fill time for 6 L, and the required ballast. Every value is
 * copied once in a constructor from extension methods on the restrictor enum and is exposed
 * read-only, so an instance never changes and raises no notifications. A parameterless constructor
 * produces a "No Match" entry with zero flows, a zero fill time and Error enum values.
 */
using Belrador.MVVM.Models.Base;
using WelvoVel.Extensions;
using WelvoVel.Modules.Methods.Models;
using System;

namespace WelvoVel.Modules.Restrictors
{
    public class RestrictorModel
    {
        #region Constructors

        /// <summary>
        /// Sentinel instance: every flow is 0, the fill time is TimeSpan.Zero, and both enums are
        /// set to Error.
        /// </summary>
        public RestrictorModel()
        {
            _DisplayName = "No Match";
            _MinOperatingFlow = 0;
            _IdealOperatingFlow = 0;
            _MaxOperatingFlow = 0;
            _LowMaxFlow = 0;
            _IdealMaxFlow = 0;
            _HiMaxFlow = 0;
            _NormalFlowFor6L = 0;
            _NormalFillTimeFor6L = TimeSpan.Zero;
            _RestrictorValue = Enums.RestrictorTypes.Error;
            _RequiredBallast = Enums.BallastTypes.Error;
        }

        public RestrictorModel(Enums.RestrictorTypes restrictor)
        {
            // Each figure comes from an extension method on RestrictorTypes, evaluated once here.
            _DisplayName = restrictor.GetDisplayName();
            _MinOperatingFlow = restrictor.GetMinimumOperatingFlow();
            _IdealOperatingFlow = restrictor.GetIdealOperatingFlow();
            _MaxOperatingFlow = restrictor.GetMaximumOperatingFlow();
            _LowMaxFlow = restrictor.GetLowMaxFlow();
            _IdealMaxFlow = restrictor.GetIdealMaxFlow();
            _HiMaxFlow = restrictor.GetHiMaxFlow();
            _NormalFlowFor6L = restrictor.GetNormalFlowFor6L();
            _NormalFillTimeFor6L = restrictor.GetNormalFillTimeFor6L();
            // Ballast is derived from the low max flow, through GetRequiredBallast.
            _RequiredBallast = GetRequiredBallast(restrictor);
            _RestrictorValue = restrictor;
        }

        #endregion Constructors

        #region Fields

        /// <summary>
        /// Readonly and set only in the constructors, so the getters below always return the values
        /// fixed at construction.
        /// </summary>
        private readonly string _DisplayName;
        private readonly double _HiMaxFlow;
        private readonly double _IdealMaxFlow;
        private readonly double _IdealOperatingFlow;
        private readonly double _LowMaxFlow;
        private readonly double _MaxOperatingFlow;
        private readonly double _MinOperatingFlow;
        private readonly TimeSpan _NormalFillTimeFor6L;
        private readonly double _NormalFlowFor6L;
        private readonly Enums.BallastTypes _RequiredBallast;
        private readonly Enums.RestrictorTypes _RestrictorValue;

        #endregion Fields

        #region Properties

        public string DisplayName
        {
            get { return _DisplayName; }
        }

        public double HiMaxFlow
        {
            get { return _HiMaxFlow; }
        }

        public double IdealMaxFlow
        {
            get { return _IdealMaxFlow; }
        }

        public double IdealOperatingFlow
        {
            get { return _IdealOperatingFlow; }
        }

        public double LowMaxFlow
        {
            get { return _LowMaxFlow; }
        }

        public double MaxOperatingFlow
        {
            get { return _MaxOperatingFlow; }
        }

        public double MinOperatingFlow
        {
            get { return _MinOperatingFlow; }
        }

        public TimeSpan NormalFillTimeFor6L
        {
            get { return _NormalFillTimeFor6L; }
        }

        public double NormalFlowFor6L
        {
            get { return _NormalFlowFor6L; }
        }

        public Enums.BallastTypes RequiredBallast
        {
            get { return _RequiredBallast; }
        }

        public Enums.RestrictorTypes RestrictorValue
        {
            get { return _RestrictorValue; }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Calls GetLowMaxFlow again instead of reading _LowMaxFlow, so the result does not depend
        /// on the order of assignments in the constructor; it reads no instance state.
        /// </summary>
        private Enums.BallastTypes GetRequiredBallast(Enums.RestrictorTypes restrictor)
        {
            var lowMaxFlow = restrictor.GetLowMaxFlow();
            return MethodHelper.GetRequiredBallast(lowMaxFlow);
        }

        #endregion Methods
    }
}
