namespace SelmeRa.RGQDeviceController.Engine.CyclingEngine
{
    /// <summary>
    /// The Task is used to allow for a command queue system to be used.  This allows a command \ reponse format
    /// to execute asyncrously while maintaining a strict separation between reposonsibilities across the 
    /// application.
    /// </summary>
    /// <typeparam name="TCmd">The command that is to be executed.</typeparam>
    /// <typeparam name="TArg">The arguments used to execute the command.</typeparam>
    public class Task<TCmd, TArg>
    {
        private TCmd _command;
        private TArg _args;

        /// <summary>
        /// Internal, so tasks are created only inside this assembly. Command and argument are fixed
        /// at construction.
        /// </summary>
        internal Task(TCmd command, TArg args) { _command = command; _args = args; }


        internal TArg Arg { get { return _args; } }

        /// <summary>
        /// The command for the current TASK
        /// </summary>
        internal TCmd Command { get { return _command; } }

        /// <summary>
        /// Returns the same value as Command, just as GetArg mirrors Arg.
        /// </summary>
        internal TCmd GetHandler() { return _command; }

        internal TArg GetArg() { return _args; }
    }

}
