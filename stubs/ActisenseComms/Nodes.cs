// Stand-ins for the two devices on the gateway's bus (see Gateway.cs): the gateway's own node and
// the rudder-angle sensor with its temperature input. They answer what the PC asks of them, and
// the sensor keeps its stored settings and sends live rudder and temperature frames.
using System;
using System.Diagnostics;
using System.Globalization;
using System.Text;
using System.Threading;

namespace ActisenseComms.API
{
    internal class Node
    {
        protected const uint IsoRequestPgn = 59904;
        protected const uint AddressClaimPgn = 60928;
        protected const uint ProductInformationPgn = 126996;
        protected const byte Global = 255;

        private readonly Bus bus;
        protected readonly byte Address;
        private readonly byte[] name;
        private readonly byte[] productInformation = new byte[134];

        public Node(Bus bus, byte address, uint manufacturerCode, byte deviceClass, byte deviceFunction, string modelId)
        {
            this.bus = bus;
            Address = address;
            // The NAME: identity number in bits 0-20, manufacturer code in 21-31, function in
            // byte 5, class in bits 1-7 of byte 6, and the marine industry group in byte 7.
            ulong value = address | (ulong)manufacturerCode << 21 | (ulong)deviceFunction << 40 | (ulong)deviceClass << 49 | 0xC0UL << 56;
            name = BitConverter.GetBytes(value);
            // Product information: NMEA 2000 version 2.100 and product code, then the model ID,
            // software version, model version and serial code, 32 bytes each padded with spaces.
            BitConverter.GetBytes((ushort)2100).CopyTo(productInformation, 0);
            BitConverter.GetBytes((ushort)(1000 + address)).CopyTo(productInformation, 2);
            string[] fields = { modelId, "1.0", "1", (100000 + address).ToString() };
            for (int i = 0; i < fields.Length; i++)
                Encoding.ASCII.GetBytes(fields[i].PadRight(32)).CopyTo(productInformation, 4 + 32 * i);
            productInformation[132] = 1;
            productInformation[133] = 1;
        }

        /// <summary>
        /// A frame that the PC wrote. The node hears it when it goes to the global address or
        /// to the node's own.
        /// </summary>
        public void Hear(NMEA2K.N2KMsg_s frame)
        {
            if (frame.Dest != Global && frame.Dest != Address)
                return;
            if (frame.PGN == IsoRequestPgn && frame.Data.Length >= 3)
            {
                uint requested = PgnAt(frame.Data, 0);
                if (requested == AddressClaimPgn)
                    SendAddressClaim();
                else if (requested == ProductInformationPgn)
                    Send(ProductInformationPgn, frame.Src, productInformation);
            }
            else if (frame.Dest == Address)
            {
                HandleAddressed(frame);
            }
        }

        protected virtual void HandleAddressed(NMEA2K.N2KMsg_s frame)
        {
        }

        protected static uint PgnAt(byte[] data, int index)
        {
            return (uint)(data[index] | data[index + 1] << 8 | data[index + 2] << 16);
        }

        protected void SendAddressClaim()
        {
            Send(AddressClaimPgn, Global, name);
        }

        protected void Send(uint pgn, byte destination, byte[] data)
        {
            NMEA2K.N2KMsg_s frame = new NMEA2K.N2KMsg_s
            {
                PGN = pgn,
                Src = Address,
                Dest = destination,
                Size = (uint)data.Length,
                Priority = 6,
                Data = data
            };
            bus.ToPc(frame);
        }

        protected bool BusOpen
        {
            get { return bus.HasListeners; }
        }
    }

    /// <summary>
    /// The rudder-angle sensor at address 35. Its readings come from the environment variables
    /// STANDIN_RUDDER_DEG (degrees, 0 when unset) and STANDIN_TEMPERATURE_C (°C, 20 when unset),
    /// read again for every frame.
    /// </summary>
    internal sealed class RudderSensor : Node
    {
        private const uint GroupFunctionPgn = 126208;
        private const uint ModuleConfigurationPgn = 127490;
        private const uint RudderPgn = 127245;
        private const uint TemperaturePgn = 130312;
        private const byte RudderInstance = 10, Interval = 11, Invert = 12;
        private const byte TemperatureEnable = 20, TemperatureInstance = 21, TemperatureSource = 22;

        private readonly byte[] settings = new byte[256];
        private readonly Stopwatch clock = Stopwatch.StartNew();
        private long quietUntil;
        private bool claimPending;

        public RudderSensor(Bus bus)
            : base(bus, 35, 2046, 40, 155, "Rudder angle sensor")
        {
            settings[1] = 141;
            settings[Interval] = 100;
            settings[TemperatureEnable] = 1;
            settings[TemperatureSource] = 1;
            Thread thread = new Thread(Run);
            thread.IsBackground = true;
            thread.Name = "Rudder sensor stand-in";
            thread.Start();
        }

        /// <summary>
        /// Group functions on the module configuration: 3 reads a stored byte, 5 with field 2
        /// stores one, and 5 with field 9 restarts the sensor. Each 5 is answered with a 6 that
        /// repeats its address, field and value.
        /// </summary>
        protected override void HandleAddressed(NMEA2K.N2KMsg_s frame)
        {
            byte[] data = frame.Data;
            if (frame.PGN != GroupFunctionPgn || data.Length < 8 || PgnAt(data, 1) != ModuleConfigurationPgn)
                return;
            lock (settings)
            {
                if (data[0] == 5 && data.Length >= 9)
                    Send(GroupFunctionPgn, frame.Src, new byte[] { 6, data[1], data[2], data[3], 0, data[7], data[6], data[8] });
                if (data[0] == 3)
                    Send(GroupFunctionPgn, frame.Src, new byte[] { 4, data[1], data[2], data[3], 0, data[7], 2, settings[data[7]] });
                else if (data[0] == 5 && data[6] == 2 && data.Length >= 9)
                    settings[data[7]] = data[8];
                else if (data[0] == 5 && data[6] == 9)
                {
                    quietUntil = clock.ElapsedMilliseconds + 1000;
                    claimPending = true;
                }
            }
        }

        private void Run()
        {
            long nextRudder = 0, nextTemperature = 0;
            while (true)
            {
                Thread.Sleep(5);
                lock (settings)
                {
                    long now = clock.ElapsedMilliseconds;
                    if (!BusOpen || now < quietUntil)
                        continue;
                    if (claimPending)
                    {
                        claimPending = false;
                        SendAddressClaim();
                    }
                    if (now >= nextRudder)
                    {
                        nextRudder = now + settings[Interval];
                        SendRudder();
                    }
                    if (now >= nextTemperature)
                    {
                        nextTemperature = now + 1000;
                        if (settings[TemperatureEnable] != 0)
                            SendTemperature();
                    }
                }
            }
        }

        private void SendRudder()
        {
            short position = (short)Math.Round(Reading("STANDIN_RUDDER_DEG", 0) * Math.PI / 180 * 10000);
            if (settings[Invert] != 0)
                position = (short)-position;
            byte[] data = { settings[RudderInstance], 0xFF, 0xFF, 0xFF, 0, 0, 0xFF, 0xFF };
            BitConverter.GetBytes(position).CopyTo(data, 4);
            Send(RudderPgn, Global, data);
        }

        private void SendTemperature()
        {
            ushort kelvin = (ushort)Math.Round((Reading("STANDIN_TEMPERATURE_C", 20) + 273.15) * 100);
            byte[] data = { 0xFF, settings[TemperatureInstance], settings[TemperatureSource], 0, 0, 0xFF, 0xFF, 0xFF };
            BitConverter.GetBytes(kelvin).CopyTo(data, 3);
            Send(TemperaturePgn, Global, data);
        }

        private static double Reading(string variable, double unset)
        {
            double value;
            string text = Environment.GetEnvironmentVariable(variable);
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : unset;
        }
    }
}
