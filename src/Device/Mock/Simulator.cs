/*
 * Stands in for the instrument by inheriting the SelmeRaQ device behaviour while routing
 * communication to a NullDeviceCommsHandler installed in the constructor. The setters and
 * LoadConfiguration push serial number, channel, optics key and configuration into that handler.
 * RaiseCyclerError makes the handler report an error status bit. Open and Close manage a
 * background thread running the inherited PollStatus and switch Status between Connected and
 * Offline.
 */
namespace SelmeRa.RGQDeviceController.Device.Mock
{
   using SelmeRa.RGQDeviceController.Common;
   using SelmeRa.RGQDeviceController.Device.RGQ;
   using System;

   /// <summary>
   /// The selmera Q machine is abstracted as the non-production device subclass here also
   /// </summary>
   public class Simulator : SelmeRaQ
   {
      /// <summary>
      /// The handler is built from this instance's TimeBase, and the device starts Offline until
      /// Open is called.
      /// </summary>
      public Simulator(ILog logger)
         : base(logger)
      {
         this.serialPortName = "COM19198";
         this.handler = new NullDeviceCommsHandler(this.TimeBase, logger);
         this.Status = Status.Offline;
      }

      /// <summary>
      /// Sets the serial number for the device
      /// </summary>
      /// <param name="serialNumber"></param>
      public void SetSerialNumber(string serialNumber)
      {
         (this.handler as NullDeviceCommsHandler).SerialNumber = serialNumber;
      }

      /// <summary>
      /// Like the other setters, this casts the handler with as, so it only works while the handler
      /// is still the NullDeviceCommsHandler set in the constructor; otherwise the assignment
      /// throws.
      /// </summary>
      public void SetDistributionChannel(int distributionChannel)
      {
         (this.handler as NullDeviceCommsHandler).DistributionChannel = distributionChannel;
      }

      public void SetOpticsKey(int key)
      {
         (this.handler as NullDeviceCommsHandler).OpticsKey = key;
      }

      /// <summary>
      /// Reports the fixed name assigned in the constructor.
      /// </summary>
      public override string PortName
      {
         get { return this.serialPortName; }
      }

      /// <summary>
      /// Marks the device Connected at once; a repeated Open keeps the existing poller thread
      /// rather than starting a second one.
      /// </summary>
      public override void Open()
      {
         this.Status = Status.Connected;

         // Do we already have a polling thread going?
         //
         if (this.statusPollerThread == null)
         {
            this.statusPollerThread = new System.Threading.Thread(this.PollStatus) { IsBackground = true };
            // The poller takes the caller's culture, so culture-sensitive formatting matches the
            // opening thread.
            this.statusPollerThread.CurrentCulture = System.Threading.Thread.CurrentThread.CurrentCulture;
            this.statusPollerThread.Name = "mock processor";
            this.statusPollerThread.Start();
         }
      }

      public override void Close()
      {
         if (this.statusPollerThread != null)
         {
            // Abort stops the poller, Join waits up to 60 seconds, and clearing the field lets a
            // later Open start a fresh thread.
            this.statusPollerThread.Abort();
            this.statusPollerThread.Join(new TimeSpan(0, 0, 60));
            this.statusPollerThread = null;
         }

         this.Status = Status.Offline;
      }

      /// <summary>
      /// No port exists, so purge and both writes discard their input.
      /// </summary>
      public override void Purge() {}
      public override void Write(byte[] buffer) {}
      public override void Write(byte[] buffer, int length) { }

      /// <summary>
      /// Needs the same handler type as the setters.
      /// </summary>
      public void LoadConfiguration(string filePathName)
      {
         (this.handler as NullDeviceCommsHandler).LoadConfiguration(filePathName);
      }

      /// <summary>
      /// Returns the expected overshoot we get
      /// </summary>
      /// <param name="target"></param>
      /// <param name="previous"></param>
      /// <returns></returns>
      public double GetSimulatedOvershoot(double target, double previous, double ambient)
      {
         return base.GetOvershoot(target, previous, ambient);
      }

      /// <summary>
      /// Returns the expected undershoot we get
      /// </summary>
      /// <param name="target"></param>
      /// <param name="previous"></param>
      /// <returns></returns>
      public double GetSimulatedUndershoot(double target, double previous, double ambient)
      {
         return base.GetUndershoot(target, previous, ambient);
      }

      /// <summary>
      /// Raises an asynchronous error from the machine, which should reset the queue
      /// </summary>
      /// <param name="errorType"></param>
      public void TriggerAsyncMachineError(ErrorType errorType)
      {
         this.AsyncFireMachineError(errorType);
      }

      /// <summary>
      /// Triggers and asynchronous warning event
      /// </summary>
      /// <param name="warningType"></param>
      public void TriggerAsyncMachineWarning(ErrorType warningType)
      {
         this.AsyncFireMachineWarning(warningType);
      }

      /// <summary>
      /// Sets RaiseError, then encodes the error as one status bit; for example LidOpen gives 1
      /// &lt;&lt; 14 = 16384. Unlisted types set 0 while RaiseError stays true.
      /// </summary>
      public void RaiseCyclerError(ErrorType errorType)
      {
         NullDeviceCommsHandler ndch = this.handler as NullDeviceCommsHandler;

         ndch.RaiseError = true;
         switch (errorType)
         {
            case ErrorType.CommsError:
               ndch.ErrorStatusValue = 1;
               break;
            case ErrorType.DetectorMotorJammed:
               ndch.ErrorStatusValue = 2;
               break;
            case ErrorType.RotorStalledOrStopped:
               ndch.ErrorStatusValue = 4;
               break;
            case ErrorType.SourceMotorJammed:
               ndch.ErrorStatusValue = 8;
               break;
            case ErrorType.AirTemperatureOver140:
               ndch.ErrorStatusValue = (1 << 4);
               break;
            case ErrorType.ThermistorOpenCircuit:
               ndch.ErrorStatusValue = (1 << 7);
               break;
            case ErrorType.LidOpen:
               ndch.ErrorStatusValue = (1 << 14);
               break;
            case ErrorType.WatchdogReset:
               ndch.ErrorStatusValue = (1 << 15);
               break;
            default:
               ndch.ErrorStatusValue = 0;
               break;
         }
      }
   }
}
