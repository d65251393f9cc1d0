/*
 * Provides the base for a timed run step that tracks elapsed time against an estimated duration
 * and reports itself to an optional composite container. Start marks the step as begun, makes it
 * the container's current step and starts a one-second periodic timer whose callback adds real or
 * simulated time. Finish clears the container's current step, stops the timer and marks the step
 * completed. TimeBase must be set before Start, because every tick reads it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Threading;
using SelmeRa.RGQDeviceController.Common;

namespace SelmeRa.RGQDeviceController.Engine.Run
{
    [Serializable]
    public abstract class RunStep : IRunStep, IDisposable
    {
        private readonly CompositeRunStep container;

        /// <summary>
        /// Read by Dispose so that a second explicit call does nothing.
        /// </summary>
        private volatile bool disposed = false;
        private bool completed = false;

        /// <summary>
        /// Excluded from serialization, so a copy made by Clone starts with no running timer.
        /// </summary>
        [NonSerialized]
        protected System.Threading.Timer timer = null;

        private TimeSpan estimatedTime = TimeSpan.Zero;
        protected TimeSpan passedTime = TimeSpan.Zero;
        protected ITimeBase timeBase;

        protected RunStep()
        {
            estimatedTime = TimeSpan.Zero;
            passedTime = TimeSpan.Zero;
        }

        protected RunStep(CompositeRunStep container)
        {
            estimatedTime = TimeSpan.Zero;
            passedTime = TimeSpan.Zero;
            this.container = container;
        }

        ~RunStep()
        {
            // Passes false so the timer object is left alone during finalization.
            Dispose(false);
        }

        public void Dispose()
        {
            if (!disposed)
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }

        private void Dispose(bool explicitly)
        {
            if (explicitly && timer != null)
            {
                timer.Dispose();
                timer = null;
            }

            disposed = true;
        }

        public virtual RunStep Clone()
        {
            // Serializes and deserializes this step, so elapsed time, completion and the container
            // reference are copied as well; the copy points to a deserialized container rather
            // than the original.
            RunStep clone = null;
            using (var stream = new MemoryStream())
            {
                var formatter = new BinaryFormatter();
                formatter.Serialize(stream, this);
                stream.Seek(0, SeekOrigin.Begin);
                clone = formatter.Deserialize(stream) as RunStep;
            }
            return clone;
        }
        #region internals

        protected internal CompositeRunStep Container
        {
            get
            {
                return container;
            }
        }

        // Inheritor can override this and return its Simple(!)-RunSteps again, so that we can recursively go inside
        protected virtual List<RunStep> GetRunStepList()
        {
            return new List<RunStep>();
        }
        #endregion internals

        #region IRunStep Members

        public virtual TimeSpan EstimatedTime
        {
            set
            {
                if (estimatedTime != value)
                {
                    estimatedTime = value;
                }
            }
            get
            {
                return estimatedTime;
            }
        }

        public virtual TimeSpan TimeRemaining
        {
            get
            {
                if (!completed)
                {
                    // For example, an estimate of 60 s with 15 s passed gives 45 s remaining.
                    return EstimatedTime - passedTime;
                }
                return TimeSpan.Zero;
            }
        }

        public virtual bool Started
        {
            get
            {
                // Start sets passed time to one second, so a step counts as started immediately,
                // before the first tick.
                return passedTime > TimeSpan.Zero;
            }
        }

        public virtual bool Completed
        {
            get
            {
                return completed;
            }
        }

        public virtual void Start()
        {
            // Makes Started true at once, and counts the first second before any tick has fired.
            passedTime = TimeSpan.FromSeconds(1);
            if (container != null)
            {
                container.CurrentStep = this;
            }

            // The first tick fires one second after Start, then once per second until Finish
            // disposes the timer.
            timer = new Timer(OnTimerTick, this, TimeSpan.FromSeconds(1), TimeSpan.FromSeconds(1));
        }

        public virtual void Finish()
        {
            if (Container != null)
            {
                container.CurrentStep = null;
            }

            if (timer != null)
            {
                timer.Dispose();
                timer = null;
            }

            // From here on, TimeRemaining reports zero whatever time has passed.
            completed = true;
        }

        #endregion

        #region ITimeLapseListener Members

        internal virtual ITimeBase TimeBase
        {
            set
            {
                timeBase = value;
            }
        }

        protected void OnTimerTick(object state)
        {
            if (timeBase.Simulated)
            {
                // In simulated mode, each real second adds the span the time base maps it to,
                // rather than a plain second.
                passedTime += timeBase.SimulatedTimeSpan(TimeSpan.FromSeconds(1));
            }
            else
            {
                passedTime += TimeSpan.FromSeconds(1);
            }

            // For example, an estimate of 10 s with 9.5 s passed becomes 10.5 s after a tick and
            // is capped back to 10 s.
            if(passedTime > EstimatedTime)
            {
                passedTime = EstimatedTime;
            }
        }

        public abstract double Temperature
        {
            get;
        }


        #endregion
    }
}
