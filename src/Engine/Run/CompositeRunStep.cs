namespace SelmeRa.RGQDeviceController.Engine.Run
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;

	using SelmeRa.RGQDeviceController.Common;
	using SelmeRa.RGQDeviceController.Common.Types;

	[Serializable]
	public class CompositeRunStep : RunStep, IRunSubStructure
	{
		private readonly int invalidIndex;

		[SuppressMessage("Microsoft.StyleCop.CSharp.NamingRules", "SA1307:AccessibleFieldsMustBeginWithUpperCaseLetter", Justification = "There is a more visible accessor available.")]
		protected internal List<RunStep> runSteps;

		private RunStep currentStep;

		public CompositeRunStep()
		{
			// IndexOf(null) on an empty list is -1, the value List.IndexOf returns for a missing
			// item.
			this.invalidIndex = new List<RunStep>().IndexOf(null);
			this.runSteps = new List<RunStep>();
		}

		internal CompositeRunStep(CompositeRunStep container)
			: base(container)
		{
			this.invalidIndex = new List<RunStep>().IndexOf(null);
			this.runSteps = new List<RunStep>();
		}

		public IEnumerable<IRunStep> Steps
		{
			get
			{
				List<RunStep> flattenedSteps = this.GetRunStepList();
				// GetRunStepList ends with this container itself. Removing it leaves only
				// descendants, nested containers included.
				flattenedSteps.Remove(this);
				return flattenedSteps.ConvertAll(AsIRunStep);
			}
		}

		public virtual IRunStep CurrentStep
		{
			get
			{
				return this.currentStep;
			}

			internal set
			{
				// Setting a current step also points every ancestor at its child container, which
				// keeps the chain from the root to the running step.
				if (this.Container != null)
				{
					this.Container.CurrentStep = this;
				}

				// A value that is not a RunStep is stored as null.
				this.currentStep = value as RunStep;
			}
		}

		public IDictionary<string, Reading[]> GetReadingsByTube(int tubeId)
		{
			if (tubeId < 1 || tubeId > 100)
			{
				throw new ArgumentException("tubeId must be in the range 1..100");
			}

			var wells = this.Readings();

			// No completed readings gives null. A tube absent while other tubes have readings
			// throws KeyNotFoundException.
			if (wells == null || wells.Count == 0)
			{
				return null;
			}

			return wells[tubeId];
		}

		public IDictionary<int, IDictionary<string, Reading[]>> Readings()
		{
			// Reads in the Dictionary<int, Dictionary<string, List<Reading>>, celsiusReadings>  are
			// stored as [sampledId, [channel, reads]
			var celsiusReadings = new Dictionary<int, IDictionary<string, List<Reading>>>();
			foreach (var step in this.GetRunStepList())
			{
				// Only completed acquire steps count. Readings of steps that share a channel name
				// append to one list, in tree-walk order.
				if (step is AcquireStep && step.Completed)
				{
					var acquireStep = step as AcquireStep;
					var readings = acquireStep.Reading;

					if (readings != null && readings.Count > 0)
					{
						foreach (var tubeId in readings.Keys)
						{
							if (!celsiusReadings.ContainsKey(tubeId))
							{
								celsiusReadings.Add(tubeId, new Dictionary<string, List<Reading>>());
							}

							if (!celsiusReadings[tubeId].ContainsKey(acquireStep.Channel.Name))
							{
								celsiusReadings[tubeId].Add(acquireStep.Channel.Name, new List<Reading>());
							}

							celsiusReadings[tubeId][acquireStep.Channel.Name].Add(readings[tubeId]);
						}
					}
				}
			}

			// We restructure the reads as [tubeId], [channelName]", readings to facilitate the export
			var celsiusReadingsArrays = new Dictionary<int, IDictionary<string, Reading[]>>();
			foreach (var tubeReadings in celsiusReadings)
			{
				var celsiusReadingsArray = new Dictionary<string, Reading[]>();
				foreach (var channelReadings in tubeReadings.Value)
				{
					celsiusReadingsArray.Add(channelReadings.Key, channelReadings.Value.ToArray());
				}

				celsiusReadingsArrays.Add(tubeReadings.Key, celsiusReadingsArray);
			}

			return celsiusReadingsArrays;
		}

		public override bool Started
		{
			get
			{
				bool started = false;
				foreach (var step in this.GetRunStepList())
				{
					if (this != step && step.Started)
					{
						started = true;
						break;
					}
				}

				return started;
			}
		}

		public override bool Completed
		{
			get
			{
				var steps = this.GetRunStepList();

				// The aggregated Completed tatus of the aggregated steps
				bool completed = steps.Count > 1;
				foreach (var step in steps)
				{
					if (this != step)
					{
						completed &= step.Completed;
					}
				}

				return completed;
			}
		}

		public override double Temperature
		{
			get
			{
				if (this.currentStep != null)
				{
					return this.currentStep.Temperature;
				}

				return double.NaN;
			}
		}

		public override TimeSpan EstimatedTime
		{
			get
			{
				TimeSpan totalTime = TimeSpan.Zero;
				foreach (var step in this.GetRunStepList())
				{
					// we skip CompositeRunSteps (containers)
					if (!(step is CompositeRunStep))
					{
						totalTime += step.EstimatedTime;
					}
				}

				return totalTime;
			}

			set
			{
			}
		}

		public override TimeSpan TimeRemaining
		{
			get
			{
				TimeSpan remainingTime = TimeSpan.Zero;
				foreach (var step in this.GetRunStepList())
				{
					// Only this container's own current step reports its TimeRemaining; every
					// other incomplete leaf adds its full EstimatedTime.
					if (!(step is CompositeRunStep) && !step.Completed)
					{
						// If it is the running step we query it, othewise we return the total time
						if (step == this.currentStep)
						{
							remainingTime += step.TimeRemaining;
						}
						else
						{
							remainingTime += step.EstimatedTime;
						}
					}
				}

				return remainingTime;
			}
		}

		internal override ITimeBase TimeBase
		{
			set
			{
				this.timeBase = value;
				foreach (var step in this.GetRunStepList())
				{
					if (this != step)
					{
						step.TimeBase = value;
					}
				}
			}
		}

		/// Iteratively walks the step tree.
		#pragma warning disable SA1010 // this is normal
		protected override List<RunStep> GetRunStepList()
		{
			// Iterative post-order walk: children come before their container, and this container
			// comes last. For A{B, C{D}} the result is B, D, C, A.
			bool sentinel = false;
			var steps = new List<RunStep>();

			// The steps that should (still) be walked on.
			var todoSteps = new Stack<RunStep>();
			RunStep nextStep = this;
			while (!sentinel)
			{
				// Are there steps on the stack?
				if (nextStep != null)
				{
					// We look at the current step.
					todoSteps.Push(nextStep);

					// Is it a composite, and are there child steps?
					CompositeRunStep container = nextStep as CompositeRunStep;
					if (container != null && container.runSteps.Count > 0)
					{
						// We go into the tree.
						nextStep = container.runSteps[0];
						continue;
					}
					else
					{
						// If there is nothing to walk, we step up the tree.
						nextStep = null;
						continue;
					}
				}
				else if (todoSteps.Count > 0)
				{
					// At this point, nextStep is null, so on the step at the top of todoSteps, there is nothing more to walk.
					// We step up the ladder: We try to find the current item in the parent schedule.
					int itemIndex = this.invalidIndex;
					nextStep = todoSteps.Peek();
					var nextContainer = nextStep as CompositeRunStep;
					if (nextContainer != null && steps.Count > 0)
					{
						var previousStep = steps[steps.Count - 1];
						// Finds the next sibling of the step just emitted. A step must appear at
						// most once per container: IndexOf returns the first match, so a repeated
						// entry would send the walk back to its first copy again and again.
						itemIndex = nextContainer.runSteps.IndexOf(previousStep);
						// Not found means the container had no children to descend into; the last
						// index means all children are done. In either case the container itself
						// is emitted.
						if (itemIndex == this.invalidIndex || itemIndex == nextContainer.runSteps.Count - 1)
						{
							// Either we have the first(no back-link), or the last item(no further link) in the parent schedule, so we stay at the current item.
							steps.Add(todoSteps.Pop());
							nextStep = null;
							continue;
						}
						else
						{
							nextStep = nextContainer.runSteps[itemIndex + 1];
							continue;
						}
					}
					else
					{
						// nextContainer is either no container run step or doesn't have the current item so we fall back to simple walking up the stack
						steps.Add(todoSteps.Pop());
						nextStep = null;
					}
				}
				else
				{
					// sentinel is never set, so the walk ends only here, once the stack is empty.
					break;
				}
			}

			return steps;
		}
		#pragma warning restore SA1010

		protected internal void AddStep(RunStep runStep)
		{
			this.runSteps.Add(runStep);
		}

		private static IRunStep AsIRunStep(RunStep runStep)
		{
			return runStep;
		}
	}
}
