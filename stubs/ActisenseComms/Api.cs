// Stand-in for the gateway vendor's library ActisenseComms.API and for the USB gateway that it
// drives, which these machines lack. It holds only the members that MainForm calls, written from
// those calls. The ports come from ports.txt beside it; every port has a simulated NMEA 2000 bus
// (Gateway.cs) that lasts as long as the process.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;

namespace ActisenseComms.API
{
    public enum ARLErrorCodes_t
    {
        ARL_OK = 0,
        ARL_ERROR = 1
    }

    public delegate void Callback(IntPtr UserData);

    public enum DecodeData_t
    {
        StartupStatus,
        TotalTime,
        CanConfig,
        HardwareInfo,
        PortBaudCodes,
        PortPCodes,
        ProductInfoN2K,
        CanInfoField1,
        CanInfoField2,
        CanInfoField3,
        RxPGN,
        TxPGN,
        RxPGNList,
        TxPGNList,
        HardwareBaudCodes,
        OperatingMode
    }

    public enum DecodeReason_t
    {
        OK,
        Failed
    }

    // The decoded structures carry no fields: the form reads none of them.
    public struct sDecodeTag { }
    public struct sExcelDate { }
    public struct sExcelTime { }
    public struct sDecodeStartupStatus { }
    public struct sDecodeTotalTime { }
    public struct sDecodeCanConfig { }
    public struct sDecodeHardwareInfo { }
    public struct sDecodePortBaudCodes { }
    public struct sDecodeArray_u8 { }
    public struct sDecodeProductInfoN2K { }
    public struct sDecodeCanInfoField { }
    public struct sDecodeRxPGN { }
    public struct sDecodeTxPGN { }
    public struct sDecodeRxPGNList { }
    public struct sDecodeTxPGNList { }
    public struct sDecodeOperatingMode { }

    public static class AComms
    {
        public enum ePortEnumStatus
        {
            Available,
            InUse,
            Unavailable
        }

        public struct sPortEnum
        {
            public uint Size;
            public uint[] Ports;
            public ePortEnumStatus[] PortStatus;
        }

        private static readonly Dictionary<uint, IntPtr> PortNames = new Dictionary<uint, IntPtr>();
        private static readonly Dictionary<uint, ePortEnumStatus> PortStates = new Dictionary<uint, ePortEnumStatus>();

        public static ARLErrorCodes_t Create(ref int handle)
        {
            handle = Gateway.Create();
            return ARLErrorCodes_t.ARL_OK;
        }

        /// <summary>
        /// Reads ports.txt anew on every call: "number status name" a line, # starts a comment.
        /// </summary>
        public static ARLErrorCodes_t EnumerateSerialPorts(ref sPortEnum portEnum)
        {
            List<uint> ports = new List<uint>();
            List<ePortEnumStatus> states = new List<ePortEnumStatus>();
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ports.txt");
            lock (PortNames)
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#"))
                        continue;
                    string[] fields = line.Trim().Split(new[] { ' ', '\t' }, 3, StringSplitOptions.RemoveEmptyEntries);
                    uint port = uint.Parse(fields[0]);
                    ePortEnumStatus status = (ePortEnumStatus)Enum.Parse(typeof(ePortEnumStatus), fields[1]);
                    IntPtr old;
                    if (PortNames.TryGetValue(port, out old))
                        Marshal.FreeHGlobal(old);
                    PortNames[port] = Marshal.StringToHGlobalAnsi(fields.Length > 2 ? fields[2] : "");
                    PortStates[port] = status;
                    ports.Add(port);
                    states.Add(status);
                }
            }
            portEnum.Size = (uint)ports.Count;
            portEnum.Ports = ports.ToArray();
            portEnum.PortStatus = states.ToArray();
            return ARLErrorCodes_t.ARL_OK;
        }

        /// <summary>
        /// The port's name from the last enumeration, as a pointer to an ANSI string that stays
        /// valid until the next enumeration.
        /// </summary>
        public static IntPtr EnumerateSerialPortsGetName(uint port)
        {
            lock (PortNames)
            {
                IntPtr name;
                return PortNames.TryGetValue(port, out name) ? name : IntPtr.Zero;
            }
        }

        /// <summary>
        /// Opens the handle on an Available port. The baud rate is taken as given: the stand-in
        /// has no serial line.
        /// </summary>
        public static ARLErrorCodes_t Open(int handle, uint port, int baudRate)
        {
            ePortEnumStatus status;
            lock (PortNames)
            {
                if (!PortStates.TryGetValue(port, out status) || status != ePortEnumStatus.Available)
                    return ARLErrorCodes_t.ARL_ERROR;
            }
            return Gateway.Get(handle).Open(Bus.ForPort(port));
        }

        public static ARLErrorCodes_t Close(int handle)
        {
            return Gateway.Get(handle).Close();
        }
    }

    public static class NMEA2K
    {
        public struct N2KMsg_s
        {
            public uint PGN;
            public uint Timestamp;
            public byte Src;
            public byte Dest;
            public uint Size;
            public byte Priority;
            public byte[] Data;
        }

        public static ARLErrorCodes_t Write(int handle, ref N2KMsg_s msg)
        {
            return Gateway.Get(handle).Write(msg);
        }

        /// <summary>
        /// Copies the oldest frame queued for the handle into msg, with a Data array of its own.
        /// </summary>
        public static ARLErrorCodes_t Read(int handle, ref N2KMsg_s msg)
        {
            return Gateway.Get(handle).Read(ref msg);
        }

        public static ARLErrorCodes_t SetRxCallback(int handle, Callback callback, IntPtr userData)
        {
            Gateway.Get(handle).SetRxCallback(callback, userData);
            return ARLErrorCodes_t.ARL_OK;
        }
    }

    public static class Log
    {
        /// <summary>
        /// From now on every frame written or received on the handle is appended to name + ".log"
        /// in the working directory. The level is accepted as given.
        /// </summary>
        public static ARLErrorCodes_t Enable(int handle, string name, uint level)
        {
            Gateway.Get(handle).LogFile = Path.GetFullPath(name + ".log");
            return ARLErrorCodes_t.ARL_OK;
        }
    }

    public static class Decode
    {
        public delegate void Callback(IntPtr UserData, DecodeData_t DecodedData, DecodeReason_t DecodeReason);

        public static ARLErrorCodes_t SetCallback(int handle, Callback callback, IntPtr userData)
        {
            Gateway.Get(handle).SetDecodeCallback(callback, userData);
            return ARLErrorCodes_t.ARL_OK;
        }

        public static ARLErrorCodes_t GetStartupStatus(int handle, ref sDecodeStartupStatus data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetTotalTime(int handle, ref sDecodeTotalTime data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetCanConfig(int handle, ref sDecodeCanConfig data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetHardwareInfo(int handle, ref sDecodeHardwareInfo data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetPortBaudCodes(int handle, ref sDecodePortBaudCodes data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetPortPCodes(int handle, ref sDecodeArray_u8 data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetProductInfoN2K(int handle, ref sDecodeProductInfoN2K data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetCanInfoField1(int handle, ref sDecodeCanInfoField data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetCanInfoField2(int handle, ref sDecodeCanInfoField data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetCanInfoField3(int handle, ref sDecodeCanInfoField data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetRxPGN(int handle, ref sDecodeRxPGN data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetTxPGN(int handle, ref sDecodeTxPGN data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetRxPGNList(int handle, ref sDecodeRxPGNList data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetTxPGNList(int handle, ref sDecodeTxPGNList data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetHardwareBaudCodes(int handle, ref sDecodePortBaudCodes data) { return Gateway.Get(handle).OpenStatus; }
        public static ARLErrorCodes_t GetOperatingMode(int handle, ref sDecodeOperatingMode data) { return Gateway.Get(handle).OpenStatus; }
    }
}
