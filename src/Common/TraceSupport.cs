namespace SelmeRa.RGQDeviceController.Common
{
   using Ralsatra.ApplicationFramework.Internationalization;
   using System;
   using System.Threading;
   using SelmeRa.RGQDeviceController.Common.Types;
   /// <summary>
   /// Base class for implementations of the ILog interface.
   /// This offers an implementation which can be fed by the
   /// user who has an ITrace-compliant object.
   /// </summary>
   public class TraceSupport : ILog
   {
      /// <summary>
      /// A list of items to be traced, which is fed from the threads, and raised by the comms thread
      /// </summary>
      private static ThreadSafeQueue<TraceItem> traceItemQ;

      /// <summary>
      /// A thread to process items from the list, and then raise the events from the comm's thread context.
      /// </summary>
      private static Thread traceItemEventThread;

      /// <summary>
      /// The instrument scope identifier
      /// </summary>
      private string scopeIdentifier;

      /// <summary>
      /// The port name, if known
      /// </summary>
      private string serialPortName;

      /// <summary>
      /// Creates the shared trace queue and starts the thread that processes it.
      /// </summary>
      static TraceSupport()
      {
         // The queue and its thread are shared by every instance. When 1000 items are waiting,
         // callers of Debug, Info and the others block until the thread catches up.
         traceItemQ = new ThreadSafeQueue<TraceItem>(1000);
         traceItemEventThread = new Thread(ThreadProcess);
         // The thread takes the culture of whichever thread first touches this type.
         traceItemEventThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
         traceItemEventThread.Name = "commsEventThread";
         // A background thread does not keep the process alive at exit.
         traceItemEventThread.IsBackground = true;
         traceItemEventThread.Start();
      }

      /// <summary>
      /// Construct an instance of the class.
      /// </summary>
      public TraceSupport()
      {
      }

      /// <summary>
      /// Construct an instance of the class with the specified event handler.
      /// </summary>
      /// <param name="handler">A handler used to get events from this trace support instance.</param>
      public TraceSupport(TraceEventHandler handler)
      {
         // With the parameterless constructor there is no handler, so all messages are dropped
         // without being formatted.
         this.Trace += new TraceEventHandler(handler);
      }

      /// <summary>
      /// Implements the ILog interface
      /// </summary>
      private event TraceEventHandler Trace;

      /// <summary>
      /// The scope identifier that describes which instrument this system refers to
      /// </summary>
      public string InstrumentScopeIdentifier
      {
         get
         {
            return this.scopeIdentifier;
         }

         set
         {
            this.scopeIdentifier = value;
         }
      }

      /// <summary>
      /// The name of the port, for device controllers.
      /// </summary>
      public string PortName
      {
         get
         {
            return this.serialPortName;
         }

         set
         {
            this.serialPortName = value;
         }
      }

      /// <summary>
      /// Adds the debug item to the queue, which is then processed by the comms thread.
      /// </summary>
      /// <param name="message"></param>
      public void Debug(RalsatraMessage message)
      {
         // The delegate is captured as it stands now. A handler added after this call does not
         // receive this item.
         if (this.Trace != null)
         {
            traceItemQ.Enqueue(new TraceItem(this.Trace, TraceSeverity.Verbose, message.ToStringUI()));
         }
      }

      /// <summary>
      /// Adds the info message to the queue, which is then processed by the comms thread.        
      /// </summary>
      /// <param name="message"></param>
      public void Info(RalsatraMessage message)
      {

         if (this.Trace != null)
         {
            traceItemQ.Enqueue(new TraceItem(this.Trace, TraceSeverity.Info, message.ToStringUI()));
         }
      }

      /// <summary>
      /// Adds the warning message to the queue, which is then processed by the comms thread.  
      /// </summary>
      /// <param name="message"></param>
      public void Warn(RalsatraMessage message)
      {
         if (this.Trace != null)
         {
            traceItemQ.Enqueue(new TraceItem(this.Trace, TraceSeverity.Warn, message.ToStringUI()));
         }
      }

      /// <summary>
      /// Adds the error message to the queue, which is then processed by the comms thread
      /// </summary>
      /// <param name="message"></param>
      public void Error(RalsatraMessage message)
      {
         if (this.Trace != null)
         {
            traceItemQ.Enqueue(new TraceItem(this.Trace, TraceSeverity.Error, message.ToStringUI()));
         }
      }

      /// <summary>
      /// Adds the fatal error message to the queue, which is then processed by the comms thread
      /// </summary>
      /// <param name="message"></param>
      public void Fatal(RalsatraMessage message)
      {
         if (this.Trace != null)
         {
            traceItemQ.Enqueue(new TraceItem(this.Trace, TraceSeverity.Fatal, message.ToStringUI()));
         }
      }

      /// <summary>
      /// The thread body process for the events to be raised from
      /// </summary>
      private static void ThreadProcess()
      {
         TraceItem item = null;

         while (true)
         {
            try
            {
               // Fetch blocks while the queue is empty. It returns null only once the queue is
               // disposed, which ends this thread.
               item = traceItemQ.Fetch();
               if (item == null)
               {
                  break;
               }

               if (item.Handler != null)
               {
                  // All handlers of all instances run on this one thread in enqueue order, so a
                  // slow handler delays everyone's tracing.
                  item.Handler(item.TraceSeverity, item.Msg);
               }
            }
            catch (Exception)
            {
               // Ignore trace exceptions. There's nothing we can do sensibly.
            }
         }
      }
   }
}
