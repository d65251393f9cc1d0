using System;

using SelmeRa.RGQDeviceController.Engine;

namespace SelmeRa.RGQDeviceController.Common.Types
{
    public class AcquisitionDoneEventArgs : EventArgs
    {
        #region Private Fields

        /// <summary>
        /// Set only by the public constructor and exposed without a setter. No null check is made,
        /// so subscribers may receive a null step.
        /// </summary>
        private IAcquisitionStep _currentAcquisitionStep;

        #endregion
        #region Constructors

        /// <summary>
        /// An event used in View to shown on LCD Current step Name.
        /// </summary>
        public AcquisitionDoneEventArgs(IAcquisitionStep currentStep)
        {
            _currentAcquisitionStep = currentStep;
        }

        /// <summary>
        /// Creates a new instance of AcquisitionDoneEventArgs.
        /// </summary>
        private AcquisitionDoneEventArgs() { }
        #endregion

        #region Public Properties

        public IAcquisitionStep CurrentStep
        {
            get
            {
                return _currentAcquisitionStep;
            }
        }

        #endregion
    }
}
