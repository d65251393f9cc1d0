/*
 * Event data for a run step transition, holding the previous and the current IRunStep; both
 * references are set once by the public constructor and only exposed through getters.
 */
using SelmeRa.RGQDeviceController.Engine;
using System;

namespace SelmeRa.RGQDeviceController.Common.Types
{
    public class RunStepExecEventArgs : EventArgs
    {
        #region Private Fields
        IRunStep _previousRunStep;
        IRunStep _currentRunStep;
        #endregion

        #region Constructors

        /// <summary>
        /// Neither argument is checked for null, so whatever is passed reaches handlers unchanged.
        /// </summary>
        public RunStepExecEventArgs(IRunStep previousStep, IRunStep currentStep)
        {
            _previousRunStep = previousStep;
            _currentRunStep = currentStep;
        }

        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        private RunStepExecEventArgs()
        {
        }


        #endregion

        #region Public Properties

        public IRunStep PreviousStep
        {
            get
            {
                return _previousRunStep;
            }
        }

        public IRunStep CurrentStep
        {
            get
            {
                return _currentRunStep;
            }
        }

        #endregion
    }
}
