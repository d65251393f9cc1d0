/*
 * Describes a move from one run sub-structure to the next, holding the one just left and the one
 * now running.
 */
namespace SelmeRa.RGQDeviceController.Common.Types {
    using System;
    using SelmeRa.RGQDeviceController.Engine;

    public class RunSubStructureExecEventArgs : EventArgs {
        private IRunSubStructure previousSubprofile_;
        private IRunSubStructure currentSubprofile_;

        public RunSubStructureExecEventArgs(IRunSubStructure previousSubprofile, IRunSubStructure currentSubprofile) {
            previousSubprofile_ = previousSubprofile;
            currentSubprofile_ = currentSubprofile;
        }

        private RunSubStructureExecEventArgs() {
        }

        public IRunSubStructure PreviousSubprofile {
            get { return previousSubprofile_; }
        }

        /// <summary>
        /// Returns the current sub-structure typed as IRunStep, so callers who need
        /// IRunSubStructure members must cast it back.
        /// </summary>
        public IRunStep CurrentStep {
            get { return currentSubprofile_; }
        }
    }
}
