/*
 * Carries the run step that was executing when a run structure failed.
 */
namespace SelmeRa.RGQDeviceController.Common.Types {
    using System;
    using SelmeRa.RGQDeviceController.Engine;

    public class RunStructureExecFailureEventArgs : EventArgs {
        private IRunStep currentStep_;

        public RunStructureExecFailureEventArgs(IRunStep currentStep) {
            currentStep_ = currentStep;
        }

        /// <summary>
        /// The parameterless constructor is private, so callers must always pass a step, though it
        /// may be null.
        /// </summary>
        private RunStructureExecFailureEventArgs() {
        }

        public IRunStep FailedStep {
            get { return currentStep_; }
        }
    }
}
