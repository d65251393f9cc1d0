/*
 * Event data that hands handlers the IRunStructure given to its public constructor; the reference
 * is set once and exposed read-only through RunStructure, and the private parameterless
 * constructor keeps outside code from creating an instance without one.
 */
using SelmeRa.RGQDeviceController.Engine;
using System;

namespace SelmeRa.RGQDeviceController.Common.Types
{
    public class RunStructureExecEventArgs : EventArgs
    {
        #region Private Fields

        IRunStructure _currentRunStructure;
        #endregion

        #region Constructors
        public RunStructureExecEventArgs(IRunStructure runStructure)
        {
            _currentRunStructure = runStructure;
        }
        
        /// <summary>
        /// Do not use this constructor.
        /// </summary>
        private RunStructureExecEventArgs()
        {
        }

        #endregion

        #region Public Properties

        public IRunStructure RunStructure
        {
            get
            {
                return _currentRunStructure;
            }
        }

        #endregion
    }
}
