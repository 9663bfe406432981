using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Text;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PowerOnStateEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PowerRestoreOptionEditor;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.PrivilegeLevelEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.IPMI.Classes
{
    /// <summary>
    /// Sends IPMI requests to the baseboard management controller through the Windows IPMI WMI
    /// provider (class Microsoft_IPMI, method RequestResponse) of the scope IPMIConnection opened.
    /// </summary>
    public class IpmiWmiClient
    {
        private const byte Chassis = 0x00, SensorEvent = 0x04, App = 0x06;
        private const byte BmcAddress = 0x20;
        private readonly ManagementScope scope;

        public IpmiWmiClient(ManagementScope scope)
        {
            this.scope = scope;
        }

        /// <summary>Get Chassis Status.</summary>
        public ChassisState GetChassisState()
        {
            byte[] data = Request(Chassis, 0x01).Checked();
            return new ChassisState
            {
                PowerState = (data[0] & 0x01) != 0 ? IpmiPowerState.On : IpmiPowerState.Off,
                PowerOnPolicy = (data[0] >> 5 & 0x03) == 3 ? PowerRestoreOption.Unknown : (PowerRestoreOption)(data[0] >> 5 & 0x03),
                LastPowerEvent = (LastPowerEvent)(data[1] & 0x1F)
            };
        }

        /// <summary>Get POH Counter: the counter times its minutes per count, in hours.</summary>
        public int PowerOnHours()
        {
            byte[] data = Request(Chassis, 0x0F).Checked();
            return (int)((long)BitConverter.ToUInt32(data, 1) * data[0] / 60);
        }

        /// <summary>Chassis Control; the completion code is returned.</summary>
        public byte SetPowerState(IpmiPowerState state)
        {
            byte control;
            switch (state)
            {
                case IpmiPowerState.Off: control = 0; break;
                case IpmiPowerState.On: control = 1; break;
                case IpmiPowerState.Cycle: control = 2; break;
                case IpmiPowerState.Reset: control = 3; break;
                case IpmiPowerState.SoftOff: control = 5; break;
                default: throw new ArgumentException("The power state " + state + " can't be set.");
            }
            return Request(Chassis, 0x02, control).CompletionCode;
        }

        /// <summary>Set Power Cycle Interval, in seconds.</summary>
        public bool SetPowerOnTime(byte interval)
        {
            return Request(Chassis, 0x0B, interval).CompletionCode == 0;
        }

        /// <summary>Set Power Restore Policy (GetCurrentPolicy leaves it unchanged).</summary>
        public IpmiResponse SetPowerRestorePolicy(PowerRestoreOption option)
        {
            return Request(Chassis, 0x06, (byte)option);
        }

        /// <summary>Set Channel Access, non-volatile settings; the privilege limit is left as it is.</summary>
        public bool SetChannelAccess(byte channel, bool enablePef, bool disableUserAuth, bool allowAccessMode)
        {
            byte access = (byte)(0x40 | (enablePef ? 0 : 0x20) | (disableUserAuth ? 0x08 : 0) | (allowAccessMode ? 0x02 : 0));
            return Request(App, 0x40, channel, access, 0x00).CompletionCode == 0;
        }

        /// <summary>The named users of the current channel by id (Get User Access, Get User Name).</summary>
        public Dictionary<int, string> GetUsers()
        {
            int maxUsers = Request(App, 0x44, 0x0E, 0x01).Checked()[0] & 0x3F;
            Dictionary<int, string> users = new Dictionary<int, string>();
            for (int id = 1; id <= maxUsers; id++)
            {
                IpmiResponse name = Request(App, 0x46, (byte)id);
                string text = name.CompletionCode == 0 ? Encoding.ASCII.GetString(name.Data).TrimEnd('\0', ' ') : "";
                if (text.Length > 0)
                {
                    users.Add(id, text);
                }
            }
            return users;
        }

        /// <summary>Get User Access: the user's privilege limit on the channel.</summary>
        public UserAccess GetUserPrivlige(byte userId, byte channel)
        {
            byte[] data = Request(App, 0x44, channel, userId).Checked();
            int level = data[3] & 0x0F;
            return new UserAccess { Privilege = level <= (int)PrivilegeLevel.Oem ? (PrivilegeLevel)level : PrivilegeLevel.None };
        }

        /// <summary>
        /// Get Sensor Reading and Get Sensor Thresholds. The values are the sensor's raw readings
        /// (the conversion factors live in the repository records, which are not read).
        /// </summary>
        public SensorReading GetSensorReading(byte sensorNumber, byte sensorType)
        {
            byte[] reading = Request(SensorEvent, 0x2D, sensorNumber).Checked();
            IpmiResponse thresholds = Request(SensorEvent, 0x27, sensorNumber);
            byte[] t = thresholds.CompletionCode == 0 && thresholds.Data.Length >= 7 ? thresholds.Data : new byte[7];
            string[] states = { "below lower non-critical", "below lower critical", "below lower non-recoverable",
                "above upper non-critical", "above upper critical", "above upper non-recoverable" };
            int state = reading.Length > 2 ? reading[2] : 0;
            return new SensorReading
            {
                Description = "Sensor " + sensorNumber + " (type 0x" + sensorType.ToString("X2") + ")",
                EventDescription = (reading[1] & 0x20) != 0 ? "reading unavailable"
                    : string.Join(", ", states.Where((s, i) => (state >> i & 1) != 0).DefaultIfEmpty("normal")),
                Reading = reading[0],
                ThresholdLowerNoncritical = t[1],
                ThresholdLowerCritical = t[2],
                ThresholdLowerNonRecoverable = t[3],
                ThresholdUpperNoncritical = t[4],
                ThresholdUpperCritical = t[5],
                ThresholdUpperNonRecoverable = t[6]
            };
        }

        private IpmiResponse Request(byte networkFunction, byte command, params byte[] data)
        {
            using (ManagementClass ipmi = new ManagementClass(scope, new ManagementPath("Microsoft_IPMI"), null))
            {
                ManagementObject bmc = ipmi.GetInstances().Cast<ManagementObject>().First();
                ManagementBaseObject input = bmc.GetMethodParameters("RequestResponse");
                input["NetworkFunction"] = networkFunction;
                input["Lun"] = (byte)0;
                input["ResponderAddress"] = BmcAddress;
                input["Command"] = command;
                input["RequestDataSize"] = (uint)data.Length;
                input["RequestData"] = data;
                ManagementBaseObject output = bmc.InvokeMethod("RequestResponse", input, null);
                byte[] response = (byte[])output["ResponseData"] ?? new byte[] { Convert.ToByte(output["CompletionCode"]) };
                return new IpmiResponse { CompletionCode = response[0], Data = response.Skip(1).ToArray() };
            }
        }
    }

    /// <summary>An IPMI response: the completion code and the data after it.</summary>
    public class IpmiResponse
    {
        public byte CompletionCode { get; set; }

        public byte[] Data { get; set; }

        internal byte[] Checked()
        {
            if (CompletionCode != 0)
            {
                throw new Exception("The IPMI request failed with completion code 0x" + CompletionCode.ToString("X2"));
            }
            return Data;
        }
    }

    [Flags]
    public enum LastPowerEvent
    {
        None = 0, AcFailed = 1, PowerOverload = 2, PowerInterlock = 4, PowerFault = 8, PowerOnByCommand = 16
    }

    public class ChassisState
    {
        public IpmiPowerState PowerState { get; set; }

        public PowerRestoreOption PowerOnPolicy { get; set; }

        public LastPowerEvent LastPowerEvent { get; set; }
    }

    public class UserAccess
    {
        public PrivilegeLevel Privilege { get; set; }
    }

    public class SensorReading
    {
        public string Description { get; set; }

        public string EventDescription { get; set; }

        public double Reading { get; set; }

        public double ThresholdLowerCritical { get; set; }

        public double ThresholdLowerNoncritical { get; set; }

        public double ThresholdLowerNonRecoverable { get; set; }

        public double ThresholdUpperCritical { get; set; }

        public double ThresholdUpperNoncritical { get; set; }

        public double ThresholdUpperNonRecoverable { get; set; }
    }
}
