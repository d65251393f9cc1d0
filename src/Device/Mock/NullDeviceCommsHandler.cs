/*
 * Simulates an RGQ instrument in memory, so commands sent through the communication handler get
 * plausible replies without hardware. Identity and calibration words are read from an XML file by
 * LoadConfiguration, which must run before any property or command that looks them up, and are
 * returned to callers as high and low bytes. Execute dispatches on the command's runtime type
 * under a lock on this instance, updates a simulated status word and writes that status into each
 * command it handles. A set-temperature command starts RampTemperature asynchronously, which moves
 * the current temperature towards the target under the same lock and raises the at-target bit when
 * it arrives. A one-shot error flag can replace the status reported for the next executed command.
 */
namespace SelmeRa.RGQDeviceController.Device.Mock
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using System.Xml.Linq;
    using Ralsatra.ApplicationFramework.Internationalization;
    using SelmeRa.RGQDeviceController.Common;
    using SelmeRa.RGQDeviceController.Device.RGQ;
    using SelmeRa.RGQDeviceController.Device.RGQ.Commands;
    using static SelmeRa.RGQDeviceController.Resources.LogMessages;

    /// <summary>
    /// A communications handler used to communicate with a device which 
    /// doesn't really exist, but simply returns fake data. Used for offline 
    /// active development purposes.
    /// </summary>
    public partial class NullDeviceCommsHandler : CommunicationHandler
    {
        /// <summary>
        /// The configuration values of the simulated instrument.
        /// </summary>
        private Dictionary<string, Word> configuration;

        /// <summary>
        /// The current status of this instance.
        /// </summary>
        private RGQStatus status;

        /// <summary>
        /// Used for ramping the temperature when simulating the device.
        /// </summary>
        private double targetTemperature;

        /// <summary>
        /// Used for ramping the temperature when simulating the device.
        /// </summary>
        private double currentTemperature;

        /// <summary>
        /// The temperature reported as the block temperature.
        /// </summary>
        private double blockTemperature;

        /// <summary>
        /// The <see cref="ITimeBase"/>.
        /// </summary>
        private ITimeBase timeBase;

        /// <summary>
        /// Whether the next executed command should report an error.
        /// </summary>
        private bool raiseError;

        /// <summary>
        /// The status value we should send back having raised an error.
        /// </summary>
        private int errorStatusValue;

        /// <summary>
        /// Temperature ramper delegate used for ramping the temperature when
        /// simulating the device.
        /// </summary>
        private event MethodInvoker StartRampingTemperature;

        /// <summary>
        /// The room temperature the simulated device starts at and reports as its ambient temperature.
        /// </summary>
        private const double RoomTemperature = 25.0;

        /// <summary>
        /// Initializes a new instance of the <see cref="NullDeviceCommsHandler"/> class; its
        /// configuration comes from <see cref="LoadConfiguration"/>.
        /// </summary>
        public NullDeviceCommsHandler(ILog logger)
            : base(logger)
        {
            // Starts empty, so every configuration lookup in the properties or in Execute throws
            // KeyNotFoundException until LoadConfiguration has replaced this dictionary.
            this.configuration = new Dictionary<string, Word>();
            this.status = new RGQStatus();
            // All three temperatures start equal, so the first ramp starts from 25.0 and the
            // ambient reading stays at 25.0, since nothing in this class changes blockTemperature
            // afterwards.
            this.currentTemperature = RoomTemperature;
            this.targetTemperature = RoomTemperature;
            this.blockTemperature = RoomTemperature;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NullDeviceCommsHandler"/> class.
        /// </summary>
        public NullDeviceCommsHandler(ITimeBase timeBase, ILog logger)
            : this(logger)
        {
            // Supplies the Delay used between ramp steps in RampTemperature.
            this.timeBase = timeBase;
        }

        /// <summary>
        /// Sets the configuration based on the passed parameter.
        /// </summary>
        /// <param name="filePathName">
        /// The name of the file, containing the config.
        /// </param>
        public void LoadConfiguration(string filePathName)
        {
            // Replaces the whole dictionary, so any values set through the properties beforehand
            // are discarded.
            this.configuration = Parse(new FileStream(filePathName, FileMode.Open));
        }

        /// <summary>
        /// Gets or sets a value indicating the unit identifier.
        /// </summary>
        public string SerialNumber
        {
            get
            {
                // The stored date code counts months from January 2000, starting at 1; for
                // example, 295 gives (294 % 12) + 1 = 7.
                int month = (this.configuration["SERIAL_NUMBER"] - 1) % 12 + 1;
                // Using the same example, 2000 + 294 / 12 = 2024, so the serial number uses the
                // two-digit year 24.
                int year = 2000 + (this.configuration["SERIAL_NUMBER"] - 1) / 12;
                int unit = this.configuration["UNIT_NUMBER"];

                // Units below 100 get one leading zero; with unit 57, month 7 and year 24, this
                // branch returns "724057".
                if (this.configuration["UNIT_NUMBER"] < 100)
                {
                    return string.Format(
                        CultureInfo.InvariantCulture, "{0}{1}0{2}", month, year % 100, unit);
                }

                // Neither the month nor the year is padded here, so a single-digit month produces
                // a string one character shorter than a two-digit month.
                return string.Format(
                    CultureInfo.InvariantCulture, "{0}{1}{2}", month, year % 100, unit);
            }

            set
            {
                // Requires at least four characters; shorter strings make Substring throw
                // ArgumentOutOfRangeException, and non-digits make the conversion throw
                // FormatException.
                string digits = value.Substring(0, 2);
                ushort dateCode = Convert.ToUInt16(digits, CultureInfo.InvariantCulture);

                digits = value.Substring(2, 2);
                // The second pair of digits counts whole years of 12 months, added to the first
                // pair; for example, "0724123" gives 7 + 24 * 12 = 295, and the getter turns 295
                // back into month 7 and year 24.
                dateCode += Convert.ToUInt16(Convert.ToUInt16(digits, CultureInfo.InvariantCulture) * 12, CultureInfo.InvariantCulture);

                // Everything after the fourth character is the unit number, which must fit into an
                // unsigned 16-bit value or the conversion throws OverflowException.
                digits = value.Substring(4);
                ushort unit = Convert.ToUInt16(digits, CultureInfo.InvariantCulture);

                // Both words are written only after all three parses succeed, so a bad string
                // leaves the configuration unchanged.
                this.configuration["SERIAL_NUMBER"] = new Word(dateCode);
                this.configuration["UNIT_NUMBER"] = new Word(unit);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the optics key.
        /// </summary>
        public int OpticsKey
        {
            get 
            { 
                return this.configuration["OPTICS_KEY"]; 
            }

            set 
            { 
                // Values outside 0 to 65535 make Convert.ToUInt16 throw OverflowException instead
                // of being truncated.
                this.configuration["OPTICS_KEY"] = new Word(Convert.ToUInt16(value)); 
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the distribution channel.
        /// </summary>
        public int DistributionChannel
        {
            get
            {
                return this.configuration["DESTINATION_TYPE"];
            }

            set
            {
                // The distribution channel is stored under the DESTINATION_TYPE key, which
                // GetDistributorChannelCommand also reads.
                this.configuration["DESTINATION_TYPE"] = new Word(Convert.ToUInt16(value));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether we should raise an error.
        /// </summary>
        public bool RaiseError
        {
            get
            {
                return this.raiseError;
            }

            set
            {
                // Execute clears this flag after using it once, so each true value affects only
                // one command.
                this.raiseError = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating the status value we should send back having raised an error.
        /// </summary>
        /// <value>The error status value.</value>
        public int ErrorStatusValue
        {
            get
            {
                return this.errorStatusValue;
            }

            set
            {
                // The value is cast to ushort when used, so only its low 16 bits reach the
                // command.
                this.errorStatusValue = value;
            }
        }

        /// <summary>
        /// To avoid locks do not synchronise this method.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "A simple case-statement with a lot of cases.")]
        internal override bool Execute(RGQCommand cmd)
        {
            // The same lock guards the status and temperature fields that RampTemperature changes
            // from its background call.
            lock (this)
            {
                Type type = cmd.GetType();

                RalsatraMessage message = new RalsatraMessage(MessageKeys.NullDeviceCommsHandler_Debug_Executing_msg, new object[] { type.Name });
                this.Log.Debug(message);

                // Each query branch writes the high byte to position 0 and the low byte to
                // position 1 of the command's reply.
                if (typeof(GetVersionCommand).Equals(type))
                {
                    cmd.SetByteValue(0, this.configuration["MX_FIRM_VER"].HighByte);
                    cmd.SetByteValue(1, this.configuration["MX_FIRM_VER"].LowByte);
                }
                else if (typeof(GetMachineDateCommand).Equals(type))
                {
                    cmd.SetByteValue(0, this.configuration["SERIAL_NUMBER"].HighByte);
                    cmd.SetByteValue(1, this.configuration["SERIAL_NUMBER"].LowByte);
                }
                else if (typeof(GetMachineSerialCommand).Equals(type))
                {
                    cmd.SetByteValue(0, this.configuration["UNIT_NUMBER"].HighByte);
                    cmd.SetByteValue(1, this.configuration["UNIT_NUMBER"].LowByte);
                }
                else if (typeof(GetDistributorChannelCommand).Equals(type))
                {
                    cmd.SetByteValue(0, this.configuration["DESTINATION_TYPE"].HighByte);
                    cmd.SetByteValue(1, this.configuration["DESTINATION_TYPE"].LowByte);
                }
                else if (typeof(GetOpticsConfigCommand).Equals(type))
                {
                    cmd.SetByteValue(0, this.configuration["OPTICS_KEY"].HighByte);
                    cmd.SetByteValue(1, this.configuration["OPTICS_KEY"].LowByte);
                }
                else if (typeof(GetTemperatureCalibrationPointCommand).Equals(type))
                {
                    // Calibration points use odd command codes from 61 up; 61 maps to
                    // TPR_CALIB_ACTUAL_1, and 63 maps to TPR_CALIB_ACTUAL_2.
                    int point = ((GetTemperatureCalibrationPointCommand)cmd).Command;
                    int index = (point - 61) / 2;

                    cmd.SetByteValue(0, this.configuration[string.Format(CultureInfo.InvariantCulture, "TPR_CALIB_ACTUAL_{0}", index + 1)].HighByte);
                    cmd.SetByteValue(1, this.configuration[string.Format(CultureInfo.InvariantCulture, "TPR_CALIB_ACTUAL_{0}", index + 1)].LowByte);
                }
                else if (typeof(GetTemperatureCalibrationAppliedCommand).Equals(type))
                {
                    // Applied values use even command codes from 62 up; 62 maps to
                    // TPR_CALIB_APPLIED_1, and 64 maps to TPR_CALIB_APPLIED_2.
                    int point = ((GetTemperatureCalibrationAppliedCommand)cmd).Command;
                    int index = (point - 62) / 2;

                    cmd.SetByteValue(0, this.configuration[string.Format(CultureInfo.InvariantCulture, "TPR_CALIB_APPLIED_{0}", index + 1)].HighByte);
                    cmd.SetByteValue(1, this.configuration[string.Format(CultureInfo.InvariantCulture, "TPR_CALIB_APPLIED_{0}", index + 1)].LowByte);
                }
                else if (typeof(GetCalibratedOvershootCommand).Equals(type))
                {
                    // The requested point comes from byte 1 of the command, which is zero-based;
                    // point 0 reads APP_LID_TPR_1, and the reply then overwrites that byte.
                    int point = cmd.GetByteValue(1);

                    cmd.SetByteValue(0, this.configuration[string.Format(CultureInfo.InvariantCulture, "APP_LID_TPR_{0}", point + 1)].HighByte);
                    cmd.SetByteValue(1, this.configuration[string.Format(CultureInfo.InvariantCulture, "APP_LID_TPR_{0}", point + 1)].LowByte);
                }
                else if (typeof(GetStatusCommand).Equals(type))
                {
                    Word word = new Word(this.status.GetStatus());

                    cmd.SetByteValue(0, word.HighByte);
                    cmd.SetByteValue(1, word.LowByte);
                }
                else if (typeof(GetStatus2Command).Equals(type))
                {
                    Word word = new Word(this.status.GetFaultStatus());

                    cmd.SetByteValue(0, word.HighByte);
                    cmd.SetByteValue(1, word.LowByte);
                }
                else if (typeof(GetTemperatureCommand).Equals(type))
                {
                    // Reported in hundredths of a degree; 25.0 becomes 2500. Negative values or
                    // values above 655.35 make Convert.ToUInt16 throw OverflowException.
                    Word word = new Word(Convert.ToUInt16(this.currentTemperature * 100));

                    cmd.SetByteValue(0, word.HighByte);
                    cmd.SetByteValue(1, word.LowByte);
                }
                else if (typeof(GetAmbientTemperatureCommand).Equals(type))
                {
                    // Reported in tenths of a degree, unlike the block temperature; 25.0 becomes
                    // 250.
                    Word word = new Word(Convert.ToUInt16(this.blockTemperature * 10));

                    cmd.SetByteValue(0, word.HighByte);
                    cmd.SetByteValue(1, word.LowByte);
                }
                else if (typeof(StartAcquisitionCommand).Equals(type))
                {
                    // OR sets bit 0x0400 whether or not it was already set.
                    this.status.SetStatus((ushort)(this.status.GetStatus() | 0x0400));
                }
                else if (typeof(GetLastAcquisitionCommand).Equals(type))
                {
                    // Seeding from the current millisecond gives only 1000 possible sequences of
                    // fake data.
                    var randomizer = new Random(DateTime.Now.Millisecond);

                    var data = new ushort[4000];
                    for (int index = 0; index < data.Length; ++index)
                    {
                        // Random.Next excludes its upper bound, so the values range from 0 to
                        // 65534.
                        data[index] = Convert.ToUInt16(randomizer.Next(0, ushort.MaxValue));
                    }

                    ((GetLastAcquisitionCommand)cmd).FakeData(data);

                    if (this.status.IsAcquisitionDataReady())
                    {
                        // XOR flips bit 0x0400, and the flip happens only when
                        // IsAcquisitionDataReady reports true.
                        this.status.SetStatus((ushort)(this.status.GetStatus() ^ 0x0400));
                    }
                }
                else if (typeof(SetTemperatureCommand).Equals(type))
                {
                    // The at-target bit 0x2000 is flipped only when IsAtTargetTemperature reports
                    // true, so a new target always starts with it cleared.
                    if (this.status.IsAtTargetTemperature())
                    {
                        this.status.SetStatus((ushort)(this.status.GetStatus() ^ 0x2000));
                    }

                    // The command value is in hundredths of a degree; 9500 gives a target of 95.0.
                    this.targetTemperature = 0.01 * ((SetTemperatureCommand)cmd).Value;

                    this.StartRampingTemperature = new MethodInvoker(this.RampTemperature);
                    // The ramp runs asynchronously, so Execute returns at once; an older ramp
                    // still running sees the changed target and stops.
                    this.StartRampingTemperature.BeginInvoke(null, null);

                    if (!this.status.IsTemperatureControlOn())
                    {
                        // Turns on bit 0x0200 only when IsTemperatureControlOn reports false, so
                        // the bit is never toggled off here.
                        this.status.SetStatus((ushort)(this.status.GetStatus() | 0x0200));
                    }
                }
                else if (typeof(StartRotorCommand).Equals(type))
                {
                    this.status.SetStatus((ushort)(this.status.GetStatus() | 0x0800));
                }
                else if (typeof(StopRotorCommand).Equals(type))
                {
                    if (this.status.IsRotorSpinning())
                    {
                        // XOR clears bit 0x0800 only after IsRotorSpinning reports true; an
                        // unguarded XOR would set it again.
                        this.status.SetStatus((ushort)(this.status.GetStatus() ^ 0x0800));
                    }
                }
                else if (typeof(TurnOffTempControlCommand).Equals(type))
                {
                    if (this.status.IsTemperatureControlOn())
                    {
                        // Turning off temperature control also stops the rotor, but only while
                        // control was on.
                        this.status.SetStatus((ushort)(this.status.GetStatus() ^ 0x0200));

                        if (this.status.IsRotorSpinning())
                        {
                            this.status.SetStatus((ushort)(this.status.GetStatus() ^ 0x0800));
                        }
                    }
                }

                // Every command, including unrecognised ones, receives the current status word.
                cmd.FakeStatus(this.status.GetStatus());

                // Raise error support code...
                if (this.RaiseError)
                {
                    // Cleared before the override, so only this one command reports the error.
                    this.RaiseError = false;
                    // Replaces the status that was just set, while the command's data and the
                    // simulated state keep the changes made above.
                    cmd.FakeStatus((ushort)this.ErrorStatusValue);
                }
            }

            // Always succeeds; an error is reported only through the status value.
            return true;
        }

        /// <summary>
        /// Parse configuration file, and obtain the list of top level elements.
        /// </summary>
        /// <param name="stream">
        /// The FileStream of the configurations
        /// </param>
        /// <returns>The list of words from configuration file</returns>
        private static Dictionary<string, Word> Parse(Stream stream)
        {
            Dictionary<string, Word> words = new Dictionary<string, Word>();

            // Prohibiting DTD processing makes a file with a document type declaration fail to
            // load rather than be expanded.
            using (XmlTextReader reader = new XmlTextReader(stream) { DtdProcessing = DtdProcessing.Prohibit })
            {
                XElement xml = XElement.Load(reader);

                // Each fixed element must be present, because Element returns null for a missing
                // name and reading Value then throws NullReferenceException; values must parse as
                // unsigned 16-bit integers.
                words.Add(
                    "MX_FIRM_VER",
                    new Word(
                        ushort.Parse(xml.Element(XName.Get("MX_FIRM_VER")).Value, CultureInfo.InvariantCulture)));
                
                words.Add(
                    "SERIAL_NUMBER",
                    new Word(
                        ushort.Parse(xml.Element(XName.Get("SERIAL_NUMBER")).Value, CultureInfo.InvariantCulture)));
                
                words.Add(
                    "UNIT_NUMBER",
                    new Word(
                        ushort.Parse(xml.Element(XName.Get("UNIT_NUMBER")).Value, CultureInfo.InvariantCulture)));

                words.Add(
                    "DESTINATION_TYPE",
                    new Word(
                        ushort.Parse(xml.Element(XName.Get("DESTINATION_TYPE")).Value, CultureInfo.InvariantCulture)));

                words.Add(
                    "OPTICS_KEY",
                    new Word(
                        ushort.Parse(xml.Element(XName.Get("OPTICS_KEY")).Value, CultureInfo.InvariantCulture)));

                /////////////////thermal probe values////////////////
                foreach (XElement el in xml.Element(XName.Get("TPR_CALIBRATION")).Elements())
                {
                    // Dictionary.Add throws ArgumentException if a child name repeats a key that
                    // is already present, including the fixed ones above.
                    words.Add(
                        el.Name.ToString(),
                        new Word(
                            ushort.Parse(el.Value, CultureInfo.InvariantCulture)));
                }

                // The lid children must be named APP_LID_TPR_n for GetCalibratedOvershootCommand
                // to find them.
                foreach (XElement el in xml.Element(XName.Get("TPR_LID_CALIBRATION")).Elements())
                {
                    words.Add(
                        el.Name.ToString(),
                        new Word(
                            ushort.Parse(el.Value, CultureInfo.InvariantCulture)));
                }
            }

            return words;
        }

        /////////////////////////////Temperature ramper///////////////////////////////
        private void RampTemperature()
        {
            // A ramp ends without reaching its target once a later command has set another target.
            double target = this.targetTemperature;
            // The comparison reads currentTemperature without taking the lock, while steps from
            // other ramps may still be changing it.
            bool ramp_up = (currentTemperature < targetTemperature);
            // Equal temperatures take the ramp-down branch, whose loop does not run, so the
            // at-target bit is set without any delay.
            bool ramp_down = (currentTemperature >= targetTemperature);
            if (ramp_up)
            {
                // Each step adds 0.15 after one delay; from 25.0 to 95.0 this takes 467 steps and
                // ends near 95.05, overshooting the target slightly.
                while (currentTemperature < targetTemperature && target == this.targetTemperature)
                {
                    this.timeBase.Delay(100);
                    lock (this)
                    {
                        this.currentTemperature += 0.15;
                    }
                }

                lock (this)
                {
                    // The bit is set only if no later command has changed the target; otherwise
                    // the newer ramp decides when it is reached.
                    if (target == this.targetTemperature)
                    {
                        this.status.SetStatus((ushort)(this.status.GetStatus() | 0x2000));
                    }
                }
            }

            if (ramp_down)
            {
                // Ramping down subtracts 0.15 per step and may end up to one step below the
                // target.
                while (currentTemperature > this.targetTemperature && target == this.targetTemperature)
                {
                    this.timeBase.Delay(100);
                    lock (this)
                    {
                        // Bit 0x0080 of the fault status is set on every cooling step while the
                        // temperature falls.
                        this.status.SetFaultStatus((ushort)(this.status.GetFaultStatus() | 0x0080));

                        this.currentTemperature -= 0.15;
                    }
                }

                lock (this)
                {
                    // The fault bit is flipped with XOR only when IsCoolingFlapOpen reports true.
                    if (this.status.IsCoolingFlapOpen())
                    {
                        this.status.SetFaultStatus((ushort)(this.status.GetFaultStatus() ^ 0x0080));
                    }

                    // As with ramping up, only a ramp whose target is still current reports that
                    // the target has been reached.
                    if (target == this.targetTemperature)
                    {
                        this.status.SetStatus((ushort)(this.status.GetStatus() | 0x2000));
                    }
                }
            }
        }
    }
}
