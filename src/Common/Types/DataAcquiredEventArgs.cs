 namespace SelmeRa.RGQDeviceController.Common.Types {
 using System;
 using System.Collections.Generic;

 /// <summary>
 /// Event args class for thermocycling data acquisition
 /// </summary>
 public class DataAcquiredEventArgs : EventArgs{
     private List<double> data_;
     private Channel channel_;
     /// <summary>
	 /// Constructor for acquisition event args
	 /// </summary>
	 /// <param name="acquisitionChannel">Channel the data are coming from</param>
	 /// <param name="rawData">Raw thermocycling data</param>
	 public DataAcquiredEventArgs(Channel acquisitionChannel, double[] rawData) {
        data_ = new List<double>(0);

        // Stores the Clone result rather than the caller's reference, so these args never hold
        // acquisitionChannel itself.
        channel_ = acquisitionChannel.Clone();

        // AddRange copies the values, so later writes to rawData don't show here; a null rawData
        // throws ArgumentNullException.
        data_.AddRange(rawData);
     }

     private DataAcquiredEventArgs() {
        data_ = new List<double>(0);
     }

	 /// <summary>
	 /// Thermocycling data
	 /// </summary>
	 public IEnumerator<double> RawData {
        // Each read returns a new enumerator over the stored list, and callers cannot change the
        // list through it.
        get { return data_.GetEnumerator(); }
     }

     /// <summary>
	 /// Channel the data are coming from
	 /// </summary>
	 public Channel AcquisitionChannel {
        get { return channel_; }
     }

   }
}
