// Stand-in for the SelmeRa Q instrument, a device that cannot be had: run by hand, it prints its port and answers until stopped.
namespace SelmeRa.Instrument
{
    using System;
    using System.Threading;

    internal static class Program
    {
        private static void Main()
        {
            var instrument = new InstrumentStandIn();
            Console.WriteLine(instrument.Start());
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
