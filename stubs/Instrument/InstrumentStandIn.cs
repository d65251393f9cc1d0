// Stand-in for the SelmeRa Q instrument, a device that cannot be had: answers the library's serial protocol.
namespace SelmeRa.Instrument
{
    using System;
    using System.Collections.Generic;
    using System.Threading;

    /// <summary>
    /// A plain stand-in of the instrument on a pseudo-terminal: it answers each 5-byte command packet
    /// (<c>0x35 cmd paramLow paramHigh 0x53</c>) with its answer frame and the status frame, and the scan
    /// request with a scan frame. Its chamber ramps at a fixed rate in real time; its fluorescence follows
    /// that temperature: tubes 1-24 hold three reference dyes whose signal dips as they melt near 50, 75 and 95 °C.
    /// </summary>
    public sealed class InstrumentStandIn : IDisposable
    {
        private const byte FrameStart = 0x35;
        private const byte FrameEnd = 0x53;
        private const byte StatusFrame = 0x1B;
        private const ushort TemperatureControl = 0x0200;
        private const ushort DataReady = 0x0400;
        private const ushort RotorSpinning = 0x0800;
        private const ushort AtTarget = 0x2000;
        private const ushort CoolingFlapOpen = 0x0080;
        private const double RampRate = 20;
        private const double Ambient = 23.5;

        private static readonly double[] MeltingTemperatures = { 50.4, 75.6, 95.3 };

        /// <summary>The chamber temperatures at which the samples reach 35, 50, 75 and 95 °C: the samples lag the chamber.</summary>
        private static readonly double[] ChamberAtSample = { 35, 50.8, 76.6, 97.1 };
        private static readonly double[] SampleAtChamber = { 35, 50, 75, 95 };

        private readonly object sync = new object();
        private readonly Random noise = new Random(11);
        private readonly int[] otvSet = { 500, 750, 950 };
        private readonly int[] otvApplied = { 508, 766, 971 };
        private readonly byte[] overshoots = { 5, 8 };
        private PseudoTerminal terminal;
        private Thread server;
        private volatile bool stopping;
        private volatile bool dropNextCommand;
        private volatile bool corruptNextScan;
        private ushort status;
        private ushort status2;
        private double temperature = 25;
        private double target = 25;
        private DateTime lastUpdate = DateTime.UtcNow;
        private int rotorSize = 72;
        private int revolutions = 1;
        private int runCounter = 137;

        /// <summary>Gets or sets a value indicating whether the next command is left unanswered.</summary>
        public bool DropNextCommand
        {
            get { return dropNextCommand; }
            set { dropNextCommand = value; }
        }

        /// <summary>Gets or sets a value indicating whether the next scan frame is sent with a wrong checksum.</summary>
        public bool CorruptNextScan
        {
            get { return corruptNextScan; }
            set { corruptNextScan = value; }
        }

        /// <summary>Opens the pseudo-terminal and starts answering; returns the port to open.</summary>
        public string Start()
        {
            terminal = new PseudoTerminal();
            server = new Thread(Serve) { IsBackground = true, Name = "instrument stand-in" };
            server.Start();
            return terminal.SlavePath;
        }

        public void Dispose()
        {
            stopping = true;
            if (server != null)
                server.Join();
            if (terminal != null)
                terminal.Dispose();
        }

        private void Serve()
        {
            var buffer = new byte[4096];
            var pending = new List<byte>();
            while (!stopping)
            {
                var count = terminal.Read(buffer, 100);
                for (var i = 0; i < count; i++)
                    pending.Add(buffer[i]);
                while (pending.Count >= 5)
                {
                    if (pending[0] == FrameStart && pending[4] == FrameEnd)
                    {
                        Answer(pending[1], pending[2], pending[3]);
                        pending.RemoveRange(0, 5);
                    }
                    else
                    {
                        pending.RemoveAt(0);
                    }
                }
            }
        }

        private void Answer(byte command, byte low, byte high)
        {
            lock (sync)
            {
                Advance();
                if (dropNextCommand)
                {
                    dropNextCommand = false;
                    return;
                }

                var parameter = low | high << 8;
                var reply = command;
                int? word = null;
                switch (command)
                {
                    case 26 when high == 253: reply = 27; low = (byte)status; high = (byte)(status >> 8); break;
                    case 26 when high == 0xE8: reply = 28; word = status2; break;
                    case 26 when high == 245: reply = 29; word = 0x2109; break;
                    case 15 when high == 255: reply = 16; word = (int)Math.Round(temperature * 100); break;
                    case 15 when high == 251: reply = 14; word = (int)Math.Round(Ambient * 10); break;
                    case 44: word = (2021 - 2000) * 12 + 6; break;
                    case 45: word = 117; break;
                    case 70: word = 1; break;
                    case 69: word = 6; break;
                    case 68: word = runCounter; break;
                    case 58: runCounter++; break;
                    case 20 when high == 79: low = 12; break;
                    case 61: case 63: case 65: word = otvSet[(command - 61) / 2]; break;
                    case 62: case 64: case 66: word = otvApplied[(command - 62) / 2]; break;
                    case 51: case 53: case 55: otvSet[(command - 51) / 2] = parameter; break;
                    case 52: case 54: case 56: otvApplied[(command - 52) / 2] = parameter; break;
                    case 91: low = high < overshoots.Length ? overshoots[high] : (byte)255; break;
                    case 4: rotorSize = parameter; break;
                    case 5: status = (ushort)(parameter == 1 ? status | RotorSpinning : status & ~RotorSpinning); break;
                    case 34:
                        target = parameter / 100.0;
                        status = (ushort)((status | TemperatureControl) & ~AtTarget);
                        break;
                    case 35: status &= unchecked((ushort)~(TemperatureControl | RotorSpinning)); break;
                    case 17:
                        revolutions = parameter;
                        status |= DataReady;
                        break;
                    case 18:
                        status &= unchecked((ushort)~DataReady);
                        terminal.Write(Concat(ScanFrame(), StatusFrameBytes()));
                        return;
                }

                // A word goes high byte first (GetWordValue); a plain acknowledgement echoes the parameter.
                if (word.HasValue)
                {
                    low = (byte)(word.Value >> 8);
                    high = (byte)word.Value;
                }

                terminal.Write(Concat(new byte[] { FrameStart, reply, low, high, FrameEnd }, StatusFrameBytes()));
            }
        }

        /// <summary>Moves the chamber temperature towards the target at the ramp rate.</summary>
        private void Advance()
        {
            var now = DateTime.UtcNow;
            var step = RampRate * (now - lastUpdate).TotalSeconds;
            lastUpdate = now;
            if ((status & TemperatureControl) == 0)
            {
                status2 = 0;
                return;
            }

            var cooling = temperature > target;
            temperature = cooling ? Math.Max(target, temperature - step) : Math.Min(target, temperature + step);
            status2 = temperature > target ? CoolingFlapOpen : (ushort)0;
            if (temperature == target)
                status |= AtTarget;
        }

        private byte[] StatusFrameBytes()
        {
            return new byte[] { FrameStart, StatusFrame, (byte)status, (byte)(status >> 8), FrameEnd };
        }

        /// <summary>
        /// <c>0xAC 18 lengthLow lengthHigh</c>, the scans as big-endian words (72 positions a revolution for a
        /// 36-well rotor, a position per well otherwise), the Fletcher checksum of the scans (low, high), <c>0xCA</c>.
        /// </summary>
        private byte[] ScanFrame()
        {
            var positions = rotorSize == 36 ? 72 : rotorSize;
            var length = revolutions * positions * 2;
            var frame = new byte[length + 7];
            frame[0] = 0xAC;
            frame[1] = 18;
            frame[2] = (byte)length;
            frame[3] = (byte)(length >> 8);
            for (var k = 0; k < revolutions * positions; k++)
            {
                var value = Fluorescence(rotorSize == 36 ? k % positions / 2 : k % positions);
                frame[4 + 2 * k] = (byte)(value >> 8);
                frame[5 + 2 * k] = (byte)value;
            }

            int sumLow = 0, sumHigh = 0;
            for (var i = 4; i < 4 + length; i++)
            {
                sumLow = (sumLow + frame[i]) & 0xFF;
                sumHigh = (sumHigh + sumLow) & 0xFF;
            }

            var checksum = sumHigh << 8 | sumLow;
            if (corruptNextScan)
            {
                corruptNextScan = false;
                checksum ^= 0xFFFF;
            }

            frame[length + 4] = (byte)checksum;
            frame[length + 5] = (byte)(checksum >> 8);
            frame[length + 6] = 0xCA;
            return frame;
        }

        /// <summary>Counts of a tube (0-based) at the current temperature: for tubes 1-24 a dye whose signal dips at its melting temperature, flat otherwise.</summary>
        private ushort Fluorescence(int tube)
        {
            var signal = 6000.0;
            if (tube < 24)
                signal = 40000 * (1 - 0.6 * Math.Exp(-Math.Pow((SampleTemperature() - MeltingTemperatures[tube % 12 / 4]) / 0.3, 2)));
            signal *= 1 + 0.02 * (noise.NextDouble() - 0.5);
            return (ushort)Math.Max(0, Math.Min(65535, Math.Round(signal)));
        }

        /// <summary>The sample temperature at the current chamber temperature, interpolated between the lags.</summary>
        private double SampleTemperature()
        {
            var i = 1;
            while (i < ChamberAtSample.Length - 1 && temperature > ChamberAtSample[i])
                i++;
            return SampleAtChamber[i - 1] + (temperature - ChamberAtSample[i - 1]) * (SampleAtChamber[i] - SampleAtChamber[i - 1]) / (ChamberAtSample[i] - ChamberAtSample[i - 1]);
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            var result = new byte[first.Length + second.Length];
            first.CopyTo(result, 0);
            second.CopyTo(result, first.Length);
            return result;
        }
    }
}
