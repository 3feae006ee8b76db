/*
 * A Windows Forms tool that finds devices on an NMEA 2000 bus through a serial gateway, shows
 * rudder angle and temperature from a chosen device, and reads and writes that device's stored
 * settings. After the port is opened, a broadcast request for address claims starts the flow: each
 * claim reply adds a device to the list and triggers a product-information request to that
 * address. Incoming frames arrive on a library callback and are posted to the UI thread, where
 * UpdatePgnList sorts them by PGN. Setting reads and writes send group-function frames and then
 * poll the static Globals fields, which UpdatePgnList fills from the device's reply. Only one such
 * request may be outstanding at a time, because every exchange shares those fields.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ActisenseComms.API;

namespace EngineInterfaceConfigNet
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Handle set by AComms.Create in the constructor. Every later library call, including
        /// open, read, write, close and log, passes it.
        /// </summary>
        private int ActiHandle;
        /// <summary>
        /// Result of the most recent library call that stores its result here. Callers overwrite it
        /// without reading it back.
        /// </summary>
        private ARLErrorCodes_t Error = ARLErrorCodes_t.ARL_OK;
        private int Counter = 0;
        private Decode.Callback ResponseReceivedDelegate;
        private bool Connected = false;
        /// <summary>
        /// Port opened by the last successful connect. WndProc matches a removed port against it,
        /// so it must stay set while Connected is true.
        /// </summary>
        private SerialPortInfo CurrentSerialPort;

        /// <summary>
        /// PGN numbers used to sort incoming frames in UpdatePgnList and to address outgoing
        /// requests.
        /// </summary>
        private const int CAN_ADDCLAIM_PGN = 60928;
        private const int CAN_ISOREQ_PGN = 59904;
        private const int CAN_PRODUCTINFO_PGN = 126996;
        private const int CAN_GROUPFUNCTION_PGN = 126208;
        private const int CAN_CONFIGURATIONINFORMATION_PGN = 126998;
        private const int CAN_MODULCOFIGURATION_PGN = 127490;
        private const int CAN_BENNETT_TRIMTAB_CALIBRATION_PGN = 65289;
        private const int CAN_TRIMTAB_PGN = 130576;
        private const int CAN_RUDDER_PGN = 127245;
        private const int CAN_TEMPERATURE_PGN = 130312;

        /// <summary>
        /// One message buffer, refilled by each NMEA2K.Read in the receive callback before it is
        /// posted to the UI thread.
        /// </summary>
        private NMEA2K.N2KMsg_s N2KMsg = new NMEA2K.N2KMsg_s();
        private Callback RxCallback;
        private UpdateN2KListDelegate updateN2KListDelegate;

        /// <summary>
        /// Windows message and event codes checked in WndProc: the device-change message, a
        /// device's arrival, its completed removal, and the port device type.
        /// </summary>
        public const int WM_DEVICECHANGE = 0x0219;
        public const int DBT_DEVICEARRIVAL = 0x8000;
        public const int DBT_DEVICEREMOVECOMPLETE = 0x8004;
        public const int DBT_DEVTYP_PORT = 3;

        private DecodeData_t ExpectedSetResponse;
        private UpdateResponseListDelegate updateResponseListDelegate;

        private static System.Diagnostics.TraceSource mySource = new System.Diagnostics.TraceSource("TraceSourceApp");

        /// <summary>
        /// Imported from user32 so the constructor can pass the form's window handle for
        /// device-change notifications.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterDeviceNotification", CharSet = CharSet.Auto)]
        public static extern IntPtr RegisterDeviceNotification(IntPtr hRecipient, IntPtr NotificationFilter, int Flags);

        /// <summary>
        /// The two UI delegates are created before anything can call them. After the controls
        /// exist, the port list is filled and the library handle is created, and logging is then
        /// enabled on that handle.
        /// </summary>
        public MainForm()
        {
            updateN2KListDelegate = new UpdateN2KListDelegate(UpdatePgnList);
            updateResponseListDelegate = new UpdateResponseListDelegate(UpdateResponseList);
            InitializeComponent();
            // Tooltip texts for source codes 1 to 4. These match the range that
            // buttonTEMPsouceWrite_Click accepts.
            toolTipSource.SetToolTip(textBoxTEMPsource, "1  Aussentemperatur\n2  Innentemperatur\n3  Motorraumtemperatur\n4  Kabinentemperatur");
            InitializeSerialPort();
            // Creating the handle fills ActiHandle. Log.Enable and every later library call depend
            // on it, so this must run before them.
            Error = AComms.Create(ref ActiHandle);
            Log.Enable(ActiHandle, "RFT-1_DataLog", 3u);
            // Reading this.Handle here forces the window to be created before the constructor
            // ends.
            RegisterDeviceNotification(this.Handle, IntPtr.Zero, 0);
        }

        /// <summary>
        /// Rebuilds the port drop-down from the library's enumeration. Each entry keeps its port
        /// number and status, which ConnectButton_Click checks before opening the port.
        /// </summary>
        private void UpdatePortList()
        {
            AComms.sPortEnum portEnum = new AComms.sPortEnum();
            Error = AComms.EnumerateSerialPorts(ref portEnum);
            // Old entries are cleared first, so repeated device-change refreshes do not pile up
            // duplicates.
            PortName.Items.Clear();
            for (uint i = 0; i < portEnum.Size; i++)
            {
                // The library returns an unmanaged ANSI string for each port. It is copied into a
                // managed string before it is stored.
                string name = Marshal.PtrToStringAnsi(AComms.EnumerateSerialPortsGetName(portEnum.Ports[i]));
                // The drop-down shows SerialPortInfo.ToString. For example, port 3 with name "USB
                // Serial" appears as "COM3: USB Serial".
                PortName.Items.Add(new SerialPortInfo(name, portEnum.Ports[i], portEnum.PortStatus[i]));
            }
        }

        /// <summary>
        /// Called from the constructor and from WndProc whenever a port appears or disappears. The
        /// selection always falls back to the first entry.
        /// </summary>
        public void InitializeSerialPort()
        {
            UpdatePortList();
            // The first port is selected when any is enumerated; with none the list stays empty.
            if (PortName.Items.Count > 0)
                PortName.SelectedIndex = 0;
        }

        private void Connect(uint port, int baudRate)
        {
            // The callbacks are registered before the port is opened, so the gateway's startup
            // status and the first frames reach the form. The delegates are kept in fields so
            // they stay alive while the library holds them.
            RxCallback = new Callback(N2kRxCallbackHandler);
            ResponseReceivedDelegate = new Decode.Callback(ResponseReceived);
            NMEA2K.SetRxCallback(ActiHandle, RxCallback, IntPtr.Zero);
            Decode.SetCallback(ActiHandle, ResponseReceivedDelegate, IntPtr.Zero);
            // The handle is opened on the chosen port at the given baud rate. From here on, the
            // callbacks registered above may fire on library threads.
            Error = AComms.Open(ActiHandle, port, baudRate);
        }

        /// <summary>
        /// Closes the port and resets everything tied to a selected device. It is used by both the
        /// connect button and a port removal in WndProc.
        /// </summary>
        private void Disconnect()
        {
            // A zero handle means AComms.Create never set one, so there is nothing to close.
            if (ActiHandle == 0)
                return;

            Error = AComms.Close(ActiHandle);
            // The receive callback is cleared after closing, so the form receives no more frames.
            NMEA2K.SetRxCallback(ActiHandle, null, IntPtr.Zero);
            buttonCalibrate.Enabled = false;
            buttonReset.Enabled = false;
            // Clearing this flag makes UpdatePgnList ignore rudder and temperature frames until a
            // device is selected again.
            Globals.DeviceReadyConnect = false;
            aGaugeRudder.Value = 0f;
            textBoxTrimTabLeft.Text = "";
            textBoxTrimTabRight.Text = "";
            textBoxRFInstance.Text = "";
            textBoxRFIntervall.Text = "";
            textBoxTEMPinstance.Text = "";
            textBoxTEMPsource.Text = "";
            checkBoxTMPenable.Checked = false;
            // The six write buttons are disabled together. They are only re-enabled once an RFT-1
            // is confirmed in buttonSelectDevice_Click.
            ButtonDisable();
        }

        /// <summary>
        /// Toggles between connecting and disconnecting based on Connected. Any exception from
        /// either branch is reduced to one message box.
        /// </summary>
        private void ConnectButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (!Connected)
                {
                    // Fixed gateway baud rate. No other rate is offered.
                    int baudRate = 115200;
                    // If no port is listed, SelectedItem is null, and the status check below
                    // throws into the catch block.
                    CurrentSerialPort = (SerialPortInfo)PortName.SelectedItem;
                    // Only a port the enumeration marked Available is opened. InUse and
                    // Unavailable each get their own message.
                    if (CurrentSerialPort.status == AComms.ePortEnumStatus.Available)
                    {
                        Connect(CurrentSerialPort.port, baudRate);
                        Connected = true;
                        buttonSelectDevice.Enabled = true;
                        ConnectButton.Text = "Disconnect";
                        PortName.Enabled = false;
                        // The UI thread blocks for 1 s after opening, before the broadcast
                        // address-claim request is sent.
                        Thread.Sleep(1000);
                        // Replies to this request come back through N2kRxCallbackHandler into
                        // UpdatePgnList, which fills comboBoxDeviceAddress.
                        AskN2KDevicesForCANName();
                    }
                    else
                    {
                        if (CurrentSerialPort.status == AComms.ePortEnumStatus.InUse)
                            MessageBox.Show("Another application has already openned the port");
                        if (CurrentSerialPort.status == AComms.ePortEnumStatus.Unavailable)
                            MessageBox.Show("Port is unavailable");
                    }
                }
                else
                {
                    Disconnect();
                    Connected = false;
                    PortName.Enabled = true;
                    ConnectButton.Text = "Connect";
                    buttonSelectDevice.Enabled = false;
                    // The device list is emptied on disconnect, so a later connect rebuilds it
                    // from fresh address claims.
                    comboBoxDeviceAddress.Items.Clear();
                    comboBoxDeviceAddress.Text = "";
                }
            }
            catch (Exception)
            {
                MessageBox.Show("Oops something went wrong :-)");
            }
        }

        private void comboBoxDeviceAdress_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs on the UI thread for each received frame and dispatches on its PGN. Address claims
        /// and product info build the device list; group-function replies feed ReadByteTask and
        /// WriteByteTask; rudder and temperature frames update the display only for the selected
        /// device.
        /// </summary>
        private void UpdatePgnList(NMEA2K.N2KMsg_s Msg)
        {
            if (Msg.PGN == CAN_ADDCLAIM_PGN)
            {
                // The first four data bytes form a little-endian number, and shifting it right by
                // 21 keeps the top 11 bits as the manufacturer code. For example, 0x22200000 gives
                // 0x111, which is 273.
                uint canName = BitConverter.ToUInt32(Msg.Data, 0);
                uint manufacturerCode = canName >> 21;
                string manufacturer = ManufacturerText(Convert.ToInt32(manufacturerCode));
                string address = Msg.Src.ToString("000");
                // The class is the upper 7 bits of byte 6 and the function is byte 5. For example,
                // byte 6 = 80 and byte 5 = 155 give class 40, function 155: "Steering and Control
                // Surfaces, Rudder". The three-digit address prefix is what
                // buttonSelectDevice_Click later parses back.
                string entry = address + ": " + manufacturer + DeviceClassFunctionName(Msg.Data[6] >> 1, Msg.Data[5]);

                // FindString matches by prefix, so an entry that already gained a " | model"
                // suffix still counts as present and is not added a second time.
                if (comboBoxDeviceAddress.FindString(entry) < 0)
                    comboBoxDeviceAddress.Items.Add(entry);
                // An empty placeholder item, if one exists, is removed. The first device is then
                // selected only when nothing is selected yet, so a user's choice is kept.
                comboBoxDeviceAddress.Items.Remove("");
                if (comboBoxDeviceAddress.Items.Count > 0 && comboBoxDeviceAddress.SelectedIndex == -1)
                    comboBoxDeviceAddress.SelectedIndex = 0;

                // Each claim triggers a product-information request to that address. Its reply is
                // handled in the branch below.
                AskN2KDevicesForProductInformation(Msg.Src);
            }

            if (Msg.PGN == CAN_PRODUCTINFO_PGN)
            {
                // The model text is taken as the 32 bytes starting at data byte 4, one character
                // per byte, and appended unchanged.
                string modelId = "";
                for (int i = 0; i < 32; i++)
                    modelId += Convert.ToChar(Msg.Data[4 + i]);

                string address = Msg.Src.ToString("000");
                // The product-info reply is tied to its list entry through the three-digit address
                // prefix. When no entry starts with that address, the reply is ignored.
                int index = comboBoxDeviceAddress.FindString(address);
                if (index >= 0)
                {
                    string entry = comboBoxDeviceAddress.Items[index].ToString();
                    // The model is appended only once, even if product info arrives again for the
                    // same device.
                    if (!entry.Contains(" | "))
                        comboBoxDeviceAddress.Items[index] = entry + " | " + modelId;
                }
            }

            if (Msg.PGN == CAN_GROUPFUNCTION_PGN)
            {
                // Only the first reply is latched while MessageAvailable is false. Later replies
                // are ignored until ReadByteTask or WriteByteTask clears the flag, so the stored
                // address and value always belong together.
                if (Msg.Src == Globals.SelectedDeviceAddress && !Globals.MessageAvailable)
                {
                    Globals.GroupFunctionCode = Msg.Data[0];
                    Globals.EEpromAddress = Msg.Data[5];
                    Globals.EEpromValue = Msg.Data[7];
                    Globals.MessageAvailable = true;
                }
            }

            if (Msg.PGN == CAN_RUDDER_PGN)
            {
                // DeviceReadyConnect is set only after the selected device identified itself as
                // type 141, so frames from other devices never move the gauge.
                if (Msg.Src == Globals.SelectedDeviceAddress && Globals.DeviceReadyConnect)
                {
                    // Data bytes 4 and 5 hold a signed little-endian angle in units of 0.0001 rad.
                    // For example, a raw value of 5236 gives 0.5236 rad, which is 30.00°. The
                    // gauge receives the negated value, -30, within its -90 to 90 range.
                    float radians = BitConverter.ToInt16(Msg.Data, 4) / 10000f;
                    float degrees = radians * 57.295776f;
                    textBoxTrimTabLeft.Text = degrees.ToString("N2");
                    aGaugeRudder.Value = -degrees;
                    // Stop followed by Start restarts the 1 s countdown. The "-.-" placeholder
                    // appears only after a full second without a rudder frame.
                    timerNMEA2k_DataCheck.Stop();
                    timerNMEA2k_DataCheck.Start();
                }
            }

            if (Msg.PGN == CAN_TEMPERATURE_PGN)
            {
                if (Msg.Src == Globals.SelectedDeviceAddress && Globals.DeviceReadyConnect)
                {
                    // Bytes 3 (low) and 4 (high) hold the temperature in 0.01 K, and 27315 is
                    // 273.15 K. For example, a raw value of 29815 gives (29815 - 27315) / 100 =
                    // 25.00 °C, shown in the right-hand box.
                    float celsius = ((Msg.Data[4] << 8 | Msg.Data[3]) - 27315) / 100f;
                    textBoxTrimTabRight.Text = celsius.ToString("N2");
                    // Restarts the 5 s countdown whose tick, timer1_Tick, replaces the temperature
                    // with "-.-".
                    timerTrimdataCheck.Stop();
                    timerTrimdataCheck.Start();
                }
            }
        }

        /// <summary>
        /// Called by the library on its own thread whenever a frame is ready. It reads the frame
        /// into the shared N2KMsg buffer.
        /// </summary>
        private void N2kRxCallbackHandler(IntPtr UserData)
        {
            Counter++;
            Error = NMEA2K.Read(ActiHandle, ref N2KMsg);
            // The frame is passed to UpdatePgnList through BeginInvoke, so all control and Globals
            // updates happen on the UI thread. The callback thread does not wait for that to
            // finish.
            if (Error == ARLErrorCodes_t.ARL_OK && comboBoxDeviceAddress.InvokeRequired)
                comboBoxDeviceAddress.BeginInvoke(updateN2KListDelegate, new object[] { N2KMsg });
        }

        /// <summary>
        /// Watches device-change broadcasts so the port list follows ports being plugged in or
        /// removed. An open port that disappears is closed. Every message is still passed to the
        /// base class at the end.
        /// </summary>
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WM_DEVICECHANGE)
            {
                int eventType = m.WParam.ToInt32();
                if (eventType == DBT_DEVICEARRIVAL)
                {
                    // Only the common header is read first, to learn the device type before the
                    // broadcast is read as a port structure.
                    DEV_BROADCAST_HDR header = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                    // While connected, arrivals are ignored so the list and the selected port are
                    // left alone.
                    if (header.dbcc_devicetype == DBT_DEVTYP_PORT && !Connected)
                    {
                        InitializeSerialPort();
                    }
                }
                else if (eventType == DBT_DEVICEREMOVECOMPLETE)
                {
                    DEV_BROADCAST_HDR header = (DEV_BROADCAST_HDR)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_HDR));
                    if (header.dbcc_devicetype == DBT_DEVTYP_PORT)
                    {
                        if (Connected)
                        {
                            // The broadcast is read again as a port structure to get the port
                            // name. That name is matched against the "COMn" before the colon in
                            // the "COMn: name" text of the open port.
                            DEV_BROADCAST_PORT port = (DEV_BROADCAST_PORT)Marshal.PtrToStructure(m.LParam, typeof(DEV_BROADCAST_PORT));
                            if (CurrentSerialPort.ToString().StartsWith(port.dbcc_name + ":"))
                            {
                                Disconnect();
                                Connected = false;
                                // After the automatic disconnect, the list is rebuilt, so the
                                // removed port is no longer offered.
                                InitializeSerialPort();
                                ConnectButton.Text = "Connect";
                            }
                        }
                        else
                        {
                            InitializeSerialPort();
                        }
                    }
                }
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Broadcasts an ISO request from source 255 to destination 255. The three data bytes give,
        /// little-endian, the requested PGN 0x00EE00 = 60928, which is CAN_ADDCLAIM_PGN. Only the
        /// first Size = 3 bytes of the 223-byte buffer are sent.
        /// </summary>
        private void AskN2KDevicesForCANName()
        {
            NMEA2K.N2KMsg_s msg = new NMEA2K.N2KMsg_s();
            msg.PGN = CAN_ISOREQ_PGN;
            msg.Timestamp = 0u;
            msg.Src = 255;
            msg.Dest = 255;
            msg.Size = 3u;
            msg.Priority = 7;
            msg.Data = new byte[223];
            msg.Data[0] = 0x00;
            msg.Data[1] = 0xEE;
            msg.Data[2] = 0x00;
            NMEA2K.Write(ActiHandle, ref msg);
        }

        /// <summary>
        /// Same request form as above, sent only to the given address. The bytes 0x14, 0xF0, 0x01
        /// give 0x01F014 = 126996, which is CAN_PRODUCTINFO_PGN.
        /// </summary>
        private void AskN2KDevicesForProductInformation(byte DestinationAddress)
        {
            NMEA2K.N2KMsg_s msg = new NMEA2K.N2KMsg_s();
            msg.PGN = CAN_ISOREQ_PGN;
            msg.Timestamp = 0u;
            msg.Src = 255;
            msg.Dest = DestinationAddress;
            msg.Size = 3u;
            msg.Priority = 6;
            msg.Data = new byte[223];
            msg.Data[0] = 0x14;
            msg.Data[1] = 0xF0;
            msg.Data[2] = 0x01;
            NMEA2K.Write(ActiHandle, ref msg);
        }

        /// <summary>
        /// Group-function read request to the selected device. Bytes 1 to 3 (2, 242, 1) give,
        /// little-endian, 0x01F202 = 127490, which is CAN_MODULCOFIGURATION_PGN. Byte 7 carries the
        /// setting address. The reply is picked up in UpdatePgnList.
        /// </summary>
        private void SendGroupFunctionReadEeprom(byte EEpAddress)
        {
            NMEA2K.N2KMsg_s msg = new NMEA2K.N2KMsg_s();
            msg.PGN = CAN_GROUPFUNCTION_PGN;
            msg.Timestamp = 0u;
            msg.Src = 255;
            msg.Dest = Globals.SelectedDeviceAddress;
            msg.Size = 8u;
            msg.Priority = 7;
            msg.Data = new byte[223];
            msg.Data[0] = 3;
            msg.Data[1] = 2;
            msg.Data[2] = 242;
            msg.Data[3] = 1;
            msg.Data[4] = 0;
            msg.Data[5] = 1;
            msg.Data[6] = 2;
            msg.Data[7] = EEpAddress;
            NMEA2K.Write(ActiHandle, ref msg);
        }

        /// <summary>
        /// Same frame layout as the read, with function byte 5, Size 9, and the new value in byte
        /// 8. A failed library write shows a transfer-error message. A missing device reply is
        /// detected only by WriteByteTask.
        /// </summary>
        private void SendGroupFunctionWriteEeprom(byte EEpAddress, byte EEpromValue)
        {
            NMEA2K.N2KMsg_s msg = new NMEA2K.N2KMsg_s();
            msg.PGN = CAN_GROUPFUNCTION_PGN;
            msg.Timestamp = 0u;
            msg.Src = 255;
            msg.Dest = Globals.SelectedDeviceAddress;
            msg.Size = 9u;
            msg.Priority = 7;
            msg.Data = new byte[223];
            msg.Data[0] = 5;
            msg.Data[1] = 2;
            msg.Data[2] = 242;
            msg.Data[3] = 1;
            msg.Data[4] = 0;
            msg.Data[5] = 1;
            msg.Data[6] = 2;
            msg.Data[7] = EEpAddress;
            msg.Data[8] = EEpromValue;
            ARLErrorCodes_t result = NMEA2K.Write(ActiHandle, ref msg);
            if (result != ARLErrorCodes_t.ARL_OK)
                MessageBox.Show("Übertragungsfehler");
        }

        /// <summary>
        /// Broadcasts a calibration frame on PGN 65289. The device function goes in byte 2 and the
        /// device address in byte 3. Bytes 5 to 7 are filled with 255.
        /// </summary>
        private void SendTimTabCalibration(byte DeviceAddress, byte DeviceFunction)
        {
            NMEA2K.N2KMsg_s msg = new NMEA2K.N2KMsg_s();
            msg.PGN = CAN_BENNETT_TRIMTAB_CALIBRATION_PGN;
            msg.Timestamp = 0u;
            msg.Src = 255;
            msg.Dest = 255;
            msg.Size = 8u;
            msg.Priority = 6;
            msg.Data = new byte[223];
            msg.Data[0] = 140;
            msg.Data[1] = 128;
            msg.Data[2] = DeviceFunction;
            msg.Data[3] = DeviceAddress;
            msg.Data[4] = 0;
            msg.Data[5] = 255;
            msg.Data[6] = 255;
            msg.Data[7] = 255;
            NMEA2K.Write(ActiHandle, ref msg);
        }

        private void UpdateResponseList(string output)
        {
        }

        private void ThreadSafe_UpdateResponseList(string output)
        {
        }

        /// <summary>
        /// Walks the public fields of a structure. Nested sDecodeTag fields are recursed into one
        /// level deeper, and date and time fields are skipped. The indent is three spaces per level
        /// plus three, so level 0 gives 3 spaces and level 1 gives 6.
        /// </summary>
        private void DumpStructure(object structure, Type type, int level)
        {
            string indent = new string(' ', 3 * (level + 1));
            foreach (FieldInfo field in type.GetFields())
            {
                if (field.FieldType == typeof(sDecodeTag))
                {
                    StringBuilder line = new StringBuilder(indent);
                    line.Append(field.Name);
                    DumpStructure(field.GetValue(structure), field.FieldType, level + 1);
                }
                else if (field.FieldType == typeof(sExcelDate) || field.FieldType == typeof(sExcelTime))
                {
                    continue;
                }
                else if (field.FieldType.IsArray)
                {
                    StringBuilder line = new StringBuilder(indent);
                    line.Append(field.Name);
                    line.Append(" = ");
                    Array values = (Array)field.GetValue(structure);
                    for (int i = 0; i < values.Length; i++)
                        line.Append(values.GetValue(i).ToString() + ", ");
                }
                else
                {
                    StringBuilder line = new StringBuilder(indent);
                    line.Append(field.Name);
                    line.Append(" = ");
                    line.Append(field.GetValue(structure));
                }
            }
        }

        private void DumpStructure(object structure)
        {
            DumpStructure(structure, structure.GetType(), 0);
        }

        /// <summary>
        /// Called by the library for decoded gateway responses, such as startup status or hardware
        /// info. A non-OK reason stops early. Otherwise the switch fetches the structure matching
        /// DecodedData from the handle and passes it to DumpStructure.
        /// </summary>
        public void ResponseReceived(IntPtr UserData, DecodeData_t DecodedData, DecodeReason_t DecodeReason)
        {
            if (DecodeReason != DecodeReason_t.OK)
            {
                ThreadSafe_UpdateResponseList("Error: " + Enum.GetName(typeof(DecodeData_t), DecodedData) + " " + Enum.GetName(typeof(DecodeReason_t), DecodeReason));
                return;
            }

            // Each case uses the getter that matches its DecodeData_t value. Values not listed are
            // ignored.
            switch (DecodedData)
            {
                case DecodeData_t.StartupStatus:
                    {
                        sDecodeStartupStatus data = new sDecodeStartupStatus();
                        Decode.GetStartupStatus(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.TotalTime:
                    {
                        sDecodeTotalTime data = new sDecodeTotalTime();
                        Decode.GetTotalTime(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.CanConfig:
                    {
                        sDecodeCanConfig data = new sDecodeCanConfig();
                        Decode.GetCanConfig(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.HardwareInfo:
                    {
                        sDecodeHardwareInfo data = new sDecodeHardwareInfo();
                        Decode.GetHardwareInfo(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.PortBaudCodes:
                    {
                        sDecodePortBaudCodes data = new sDecodePortBaudCodes();
                        Decode.GetPortBaudCodes(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.PortPCodes:
                    {
                        sDecodeArray_u8 data = new sDecodeArray_u8();
                        Decode.GetPortPCodes(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.ProductInfoN2K:
                    {
                        sDecodeProductInfoN2K data = new sDecodeProductInfoN2K();
                        Decode.GetProductInfoN2K(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.CanInfoField1:
                    {
                        sDecodeCanInfoField data = new sDecodeCanInfoField();
                        Decode.GetCanInfoField1(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.CanInfoField2:
                    {
                        sDecodeCanInfoField data = new sDecodeCanInfoField();
                        Decode.GetCanInfoField2(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.CanInfoField3:
                    {
                        sDecodeCanInfoField data = new sDecodeCanInfoField();
                        Decode.GetCanInfoField3(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.RxPGN:
                    {
                        sDecodeRxPGN data = new sDecodeRxPGN();
                        Decode.GetRxPGN(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.TxPGN:
                    {
                        sDecodeTxPGN data = new sDecodeTxPGN();
                        Decode.GetTxPGN(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.RxPGNList:
                    {
                        sDecodeRxPGNList data = new sDecodeRxPGNList();
                        Decode.GetRxPGNList(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.TxPGNList:
                    {
                        sDecodeTxPGNList data = new sDecodeTxPGNList();
                        Decode.GetTxPGNList(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.HardwareBaudCodes:
                    {
                        sDecodePortBaudCodes data = new sDecodePortBaudCodes();
                        Decode.GetHardwareBaudCodes(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
                case DecodeData_t.OperatingMode:
                    {
                        sDecodeOperatingMode data = new sDecodeOperatingMode();
                        Decode.GetOperatingMode(ActiHandle, ref data);
                        DumpStructure(data);
                        break;
                    }
            }
        }

        /// <summary>
        /// Maps the 11-bit manufacturer code from an address claim to a display name. Several codes
        /// map to the same name.
        /// </summary>
        private static readonly Dictionary<int, string> ManufacturerNames = new Dictionary<int, string>
        {
            { 69, "ARKS Enterprises, Inc." },
            { 78, "FW Murphy/Enovation Controls" },
            { 80, "Twin Disc" },
            { 85, "Kohler Power Systems" },
            { 88, "Hemisphere GPS Inc" },
            { 116, "BEP Marine" },
            { 135, "Airmar" },
            { 137, "Maretron" },
            { 140, "Lowrance" },
            { 144, "Mercury Marine" },
            { 147, "Nautibus Electronic GmbH" },
            { 148, "Blue Water Data" },
            { 154, "Westerbeke" },
            { 161, "Offshore Systems (UK) Ltd." },
            { 163, "Evinrude/BRP" },
            { 165, "CPAC Systems AB" },
            { 168, "Xantrex Technology Inc." },
            { 172, "Yanmar Marine" },
            { 174, "Volvo Penta" },
            { 175, "Honda Marine" },
            { 176, "Carling Technologies Inc. (Moritz Aerospace)" },
            { 185, "Beede Instruments" },
            { 192, "Floscan Instrument Co. Inc." },
            { 193, "Nobletec" },
            { 198, "Mystic Valley Communications" },
            { 199, "Actia" },
            { 200, "Honda Marine" },
            { 201, "Disenos Y Technologia" },
            { 211, "Digital Switching Systems" },
            { 215, "Xintex/Atena" },
            { 224, "EMMI NETWORK S.L." },
            { 225, "Honda Marine" },
            { 228, "ZF" },
            { 229, "Garmin" },
            { 233, "Brightwater Sensor Works" },
            { 235, "Sailormade Marine Telemetry/Tetra Technology LTD" },
            { 243, "Eride" },
            { 250, "Honda Marine" },
            { 257, "Honda Motor Company LTD" },
            { 272, "Groco" },
            { 273, "Actisense" },
            { 274, "Amphenol LTW Technology" },
            { 275, "Navico" },
            { 283, "Hamilton Jet" },
            { 285, "Sea Recovery" },
            { 286, "Coelmo SRL Italy" },
            { 295, "BEP Marine" },
            { 304, "Empir Bus" },
            { 305, "NovAtel" },
            { 306, "Sleipner Motor AS" },
            { 307, "MBW Technologies" },
            { 311, "Fischer Panda" },
            { 315, "ICOM" },
            { 328, "Qwerty" },
            { 329, "Dief" },
            { 341, "Böning Automationstechnologie GmbH & Co. KG" },
            { 345, "Korean Maritime University" },
            { 351, "Thrane and Thrane" },
            { 355, "Mastervolt" },
            { 356, "Fischer Panda Generators" },
            { 358, "Victron Energy" },
            { 370, "Rolls Royce Marine" },
            { 373, "Electronic Design" },
            { 374, "Northern Lights" },
            { 378, "Glendinning" },
            { 381, "B & G" },
            { 384, "Rose Point Navigation Systems" },
            { 385, "Johnson Outdoors Marine Electronics Inc Geonav" },
            { 394, "Capi 2" },
            { 396, "Beyond Measure" },
            { 400, "Livorsi Marine" },
            { 404, "ComNav" },
            { 409, "Chetco" },
            { 419, "Fusion Electronics" },
            { 421, "Standard Horizon" },
            { 422, "True Heading AB" },
            { 426, "Egersund Marine Electronics AS" },
            { 427, "em-trak Marine Electronics" },
            { 431, "Tohatsu Co, JP" },
            { 437, "Digital Yacht" },
            { 438, "Comar Systems Limited" },
            { 440, "Cummins" },
            { 443, "VDO (aka Continental-Corporation)" },
            { 451, "Parker Hannifin aka Village Marine Tech" },
            { 459, "Alltek Marine Electronics Corp" },
            { 460, "SAN GIORGIO S.E.I.N" },
            { 466, "Veethree Electronics & Marine" },
            { 467, "Humminbird Marine Electronics" },
            { 470, "SI-TEX Marine Electronics" },
            { 471, "Sea Cross Marine AB" },
            { 475, "GME aka Standard Communications Pty LTD" },
            { 476, "Humminbird Marine Electronics" },
            { 478, "Ocean Sat BV" },
            { 481, "Chetco Digitial Instruments" },
            { 493, "Watcheye" },
            { 499, "Lcj Capteurs" },
            { 502, "Attwood Marine" },
            { 503, "Naviop S.R.L." },
            { 504, "Vesper Marine Ltd" },
            { 510, "Marinesoft Co. LTD" },
            { 517, "NoLand Engineering" },
            { 518, "Transas USA" },
            { 529, "National Instruments Korea" },
            { 532, "Onwa Marine" },
            { 571, "Marinecraft (South Korea)" },
            { 573, "McMurdo Group aka Orolia LTD" },
            { 578, "Advansea" },
            { 579, "KVH" },
            { 580, "San Jose Technology" },
            { 583, "Yacht Control" },
            { 586, "Suzuki Motor Corporation" },
            { 591, "US Coast Guard" },
            { 595, "Ship Module aka Customware" },
            { 600, "Aquatic AV" },
            { 605, "Aventics GmbH" },
            { 606, "Intellian" },
            { 612, "SamwonIT" },
            { 614, "Arlt Tecnologies" },
            { 637, "Bavaria Yacts" },
            { 641, "Diverse Yacht Services" },
            { 644, "Wema U.S.A dba KUS" },
            { 645, "Garmin" },
            { 658, "Shenzhen Jiuzhou Himunication" },
            { 688, "Rockford Corp" },
            { 704, "JL Audio" },
            { 715, "Autonnic" },
            { 717, "Yacht Devices" },
            { 734, "REAP Systems" },
            { 735, "Au Electronics Group" },
            { 739, "LxNav" },
            { 743, "DaeMyung" },
            { 744, "Woosung" },
            { 773, "Clarion US" },
            { 776, "HMI Systems" },
            { 777, "Ocean Signal" },
            { 778, "Seekeeper" },
            { 781, "Poly Planar" },
            { 785, "Fischer Panda DE" },
            { 795, "Broyda Industries" },
            { 796, "Canadian Automotive" },
            { 797, "Tides Marine" },
            { 798, "Lumishore" },
            { 799, "Still Water Designs and Audio" },
            { 802, "BJ Technologies (Beneteau)" },
            { 803, "Gill Sensors" },
            { 811, "Blue Water Desalination" },
            { 815, "FLIR" },
            { 824, "Undheim Systems" },
            { 838, "TeamSurv" },
            { 844, "Fell Marine" },
            { 847, "Oceanvolt" },
            { 862, "Prospec" },
            { 868, "Data Panel Corp" },
            { 890, "L3 Technologies" },
            { 894, "Rhodan Marine Systems" },
            { 896, "Nexfour Solutions" },
            { 905, "ASA Electronics" },
            { 909, "Marines Co (South Korea)" },
            { 911, "Nautic-on" },
            { 930, "Ecotronix" },
            { 962, "Timbolier Industries" },
            { 963, "TJC Micro" },
            { 968, "Cox Powertrain" },
            { 969, "Blue Seas" },
            { 1850, "Teleflex Marine (SeaStar Solutions)" },
            { 1851, "Raymarine" },
            { 1852, "Navionics" },
            { 1853, "Japan Radio Co" },
            { 1854, "Northstar Technologies" },
            { 1855, "Furuno" },
            { 1856, "Trimble" },
            { 1857, "Simrad" },
            { 1858, "Litton" },
            { 1859, "Kvasar AB" },
            { 1860, "MMP" },
            { 1861, "Vector Cantech" },
            { 1862, "Yamaha Marine" },
            { 1863, "Faria Instruments" }
        };

        /// <summary>
        /// Unknown codes give an empty string, so the list entry then shows just the address and
        /// the class text.
        /// </summary>
        private static string ManufacturerText(int MCode)
        {
            string manufacturer;
            if (!ManufacturerNames.TryGetValue(MCode, out manufacturer))
                manufacturer = "";
            return manufacturer;
        }

        /// <summary>
        /// Device-class names keyed by the 7-bit class taken from byte 6 of an address claim.
        /// </summary>
        private static readonly Dictionary<int, string> DeviceClassNames = new Dictionary<int, string>
        {
            { 10, "System tools" },
            { 20, "Safety Systems" },
            { 25, "Internetwork Device" },
            { 30, "Electrical Distribution" },
            { 35, "Electrical Generation" },
            { 40, "Steering and Control Surfaces" },
            { 50, "Propulsion systems" },
            { 60, "Navigation systems" },
            { 70, "Communications systems" },
            { 75, "Sensor Communication Interface" },
            { 80, "Instrumentation/general systems" },
            { 85, "External Environment" },
            { 90, "Environmental (HVAC) systems" },
            { 100, "Deck, cargo, and fishing equipment systems" },
            { 120, "Display" },
            { 125, "Entertainment" }
        };

        /// <summary>
        /// Function names grouped by device class. The same function number means different things
        /// in different classes. For example, 140 is "Engine" in class 35 but "Mode Controller" in
        /// class 40.
        /// </summary>
        private static readonly Dictionary<int, Dictionary<int, string>> DeviceFunctionNames = new Dictionary<int, Dictionary<int, string>>
        {
            { 10, new Dictionary<int, string>
                {
                    { 130, "Diagnostic" },
                    { 140, "Bus Traffic Logger" }
                } },
            { 20, new Dictionary<int, string>
                {
                    { 110, "Alarm Enunciator" },
                    { 130, "Emergency Position Indicating Radio Beacon(EPIRB)" },
                    { 135, "Man Overboard" },
                    { 140, "Voyage Data Recorder" },
                    { 150, "Camera" }
                } },
            { 25, new Dictionary<int, string>
                {
                    { 130, "PC Gateway" },
                    { 131, "NMEA 2000 to Analog Gateway" },
                    { 132, "Analog to NMEA 2000 Gateway" },
                    { 135, "NMEA 0183 Gateway" },
                    { 140, "Router" },
                    { 150, "Bridge" },
                    { 160, "Repeater" }
                } },
            { 30, new Dictionary<int, string>
                {
                    { 130, "Binary Event Monitor" },
                    { 140, "Load Controller" },
                    { 141, "AC/DC Input" },
                    { 150, "Function Controller" }
                } },
            { 35, new Dictionary<int, string>
                {
                    { 130, "Follow-up Controller" },
                    { 140, "Engine" },
                    { 141, "DC Generator/Alternator" },
                    { 142, "Solar Panel (Solar Array)" },
                    { 143, "Wind Generator (DC)" },
                    { 144, "Fuel Cell" },
                    { 145, "Network Power Supply" },
                    { 151, "AC Generator" },
                    { 152, "AC Bus" },
                    { 153, "AC Mains (Utility/Shore)" },
                    { 154, "AC Output" },
                    { 160, "Power Converter - Battery Charger" },
                    { 161, "Power Converter - Battery Charger + Inverter" },
                    { 162, "Power Converter - Inverter" },
                    { 163, "Power Converter - DC" },
                    { 170, "Battery" },
                    { 180, "Engine Gateway" }
                } },
            { 40, new Dictionary<int, string>
                {
                    { 130, "Follow-up Controller" },
                    { 140, "Mode Controller" },
                    { 150, "Autopilot" },
                    { 155, "Rudder" },
                    { 160, "Heading Sensors" },
                    { 170, "Trim (Tabs)/Interceptors" },
                    { 180, "Attitude (Pitch, Roll, Yaw) Control" }
                } },
            { 50, new Dictionary<int, string>
                {
                    { 130, "Engineroom monitoring" },
                    { 140, "Engine Interface" },
                    { 141, "DC Generator/Alternator" },
                    { 150, "Engine Controller" },
                    { 151, "AC Generator" },
                    { 155, "Motor" },
                    { 160, "Engine Gateway" },
                    { 165, "Transmission" },
                    { 170, "Throttle/Shift Control" },
                    { 180, "Actuator" },
                    { 190, "Gauge Interface" },
                    { 200, "Gauge Lage" },
                    { 210, "Gauge small" }
                } },
            { 60, new Dictionary<int, string>
                {
                    { 130, "Sounder, depth" },
                    { 135, "Bottom Depth/Speed" },
                    { 140, "Ownship Attitude" },
                    { 145, "Ownship Position (GNSS)" },
                    { 150, "Ownship Position (Loran C)" },
                    { 155, "Speed Sensor" },
                    { 160, "Turn Rate Indicator" },
                    { 170, "Integrated Navigation" },
                    { 175, "Integrated Navigation System" },
                    { 190, "Navigation Management" },
                    { 195, "Automatic Identification System (AIS)" },
                    { 200, "Radar and/or Radar Plotting" },
                    { 201, "Infrared Imaging" },
                    { 205, "Electronic Chart Display & Information System (ECDIS)" },
                    { 210, "Electronic Chart System (ECS)" },
                    { 220, "Direction Finder" },
                    { 230, "Voyage Status" }
                } },
            { 70, new Dictionary<int, string>
                {
                    { 130, "Emergency Position Indicating Beacon (EPIRB)" },
                    { 140, "Automatic Identification System" },
                    { 150, "Digital Selective Calling (DSC)" },
                    { 160, "Data Receiver" },
                    { 170, "Satellite" },
                    { 180, "Radio-Telephone (MF/HF)" },
                    { 190, "Radio-Telephone (VHF)" }
                } },
            { 75, new Dictionary<int, string>
                {
                    { 130, "Temperature" },
                    { 140, "Pressure" },
                    { 150, "Fluid Level" },
                    { 160, "Flow" },
                    { 170, "Humidity" }
                } },
            { 80, new Dictionary<int, string>
                {
                    { 130, "Time/Date systems" },
                    { 140, "Voyage Data Recorder" },
                    { 150, "Integrated Instrumentation" },
                    { 160, "General Purpose Displays" },
                    { 170, "General Sensor Box" },
                    { 180, "Weather Instruments" },
                    { 190, "Transducer/general" },
                    { 200, "NMEA 0183 Converter" }
                } },
            { 85, new Dictionary<int, string>
                {
                    { 130, "Atmospheric" },
                    { 160, "Aquatic" }
                } },
            { 90, new Dictionary<int, string>
                {
                    { 130, "HVAC" }
                } },
            { 100, new Dictionary<int, string>
                {
                    { 130, "Scale (Catch)" }
                } },
            { 120, new Dictionary<int, string>
                {
                    { 130, "Display" },
                    { 140, "Alarm Enunciator" }
                } },
            { 125, new Dictionary<int, string>
                {
                    { 130, "Multimedia Player" },
                    { 140, "Multimedia Controller" }
                } }
        };

        /// <summary>
        /// Both lookups fall back to an empty string. For example, class 40 with an unknown
        /// function 999 gives " - Steering and Control Surfaces, ".
        /// </summary>
        private static string DeviceClassFunctionName(int ClassName, int FunctionName)
        {
            string className;
            if (!DeviceClassNames.TryGetValue(ClassName, out className))
                className = "";

            string functionName;
            Dictionary<int, string> functions;
            // The function is looked up only inside its own class's table. An unknown class
            // therefore also gives an empty function name.
            if (!DeviceFunctionNames.TryGetValue(ClassName, out functions) || !functions.TryGetValue(FunctionName, out functionName))
                functionName = "";

            return " - " + className + ", " + functionName;
        }

        /// <summary>
        /// Selects the device whose list entry is chosen and checks its type. If it is an RFT-1,
        /// the device's stored settings are loaded into the controls, one awaited read after
        /// another.
        /// </summary>
        private async void buttonSelectDevice_Click(object sender, EventArgs e)
        {
            if (comboBoxDeviceAddress.SelectedIndex == -1)
                return;

            string selection = comboBoxDeviceAddress.SelectedItem.ToString();
            // The entry starts with the three-digit address written by UpdatePgnList. For example,
            // "023: …" gives 23.
            Globals.SelectedDeviceAddress = Convert.ToByte(selection.Remove(3));
            buttonReset.Enabled = true;
            // ReadByteTask gives 255 when the device does not answer the type read in time, and
            // 255 does not match the RFT-1 type code.
            Globals.Modultype = await ReadByteTask(1);

            if (Globals.Modultype == 141)
            {
                MessageBox.Show("RFT-1 Ruderlagegeber gefunden", "suche Gerät", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                // Set before the settings are read, so rudder and temperature frames from the
                // device are shown at once.
                Globals.DeviceReadyConnect = true;
                ButtonEnable();
                // Each read is awaited before the next one starts, because they all share the
                // single set of Globals fields. Each read can take up to about 2 s if the device
                // stays silent.
                textBoxRFInstance.Text = Convert.ToString(await ReadByteTask(10));
                textBoxRFIntervall.Text = Convert.ToString(await ReadByteTask(11));
                // A stored 0 unchecks the box and any other byte checks it. A timed-out read
                // returns 255 and so also checks it.
                checkBoxRudderInvert.Checked = Convert.ToBoolean(await ReadByteTask(12));
                checkBoxTMPenable.Checked = Convert.ToBoolean(await ReadByteTask(20));
                textBoxTEMPinstance.Text = Convert.ToString(await ReadByteTask(21));
                textBoxTEMPsource.Text = Convert.ToString(await ReadByteTask(22));
            }
            else
            {
                MessageBox.Show("Gerät nicht bereit oder \nfalsches Gerät ausgewählt!", "suche Gerät", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                Globals.DeviceReadyConnect = false;
            }
        }

        /// <summary>
        /// A read request is sent and MessageAvailable is polled every 10 ms, up to 200 times,
        /// which is about 2 s. The returned value is that of the reply for this address, or 255
        /// when none arrives.
        /// </summary>
        private async Task<byte> ReadByteTask(byte Address)
        {
            // A reply left from an earlier request is dropped, so it cannot take this one's place.
            Globals.MessageAvailable = false;
            SendGroupFunctionReadEeprom(Address);
            byte value = 255;
            for (int i = 0; i < 200; i++)
            {
                // Awaiting, rather than sleeping, lets the UI thread run the queued UpdatePgnList
                // calls that set MessageAvailable during the wait.
                await Task.Delay(10);
                if (Globals.MessageAvailable && Globals.EEpromAddress == Address)
                {
                    value = Globals.EEpromValue;
                    break;
                }
                // A reply for another address is dropped, and the next one is waited for.
                Globals.MessageAvailable = false;
            }
            // The flag is cleared so the next reply can be taken by UpdatePgnList for the
            // following request.
            Globals.MessageAvailable = false;
            return value;
        }

        private async Task<bool> WriteByteTask(byte Address, byte Value)
        {
            // The flag is cleared before sending, so the device's reply to this write is taken
            // here and not left for the next read. The result is true once that reply arrives.
            Globals.MessageAvailable = false;
            bool replied = false;
            SendGroupFunctionWriteEeprom(Address, Value);
            // At most 50 polls of 5 ms each, so about 250 ms before false is returned.
            for (int i = 0; i < 50; i++)
            {
                await Task.Delay(5);
                if (Globals.MessageAvailable && Globals.EEpromAddress == Address)
                {
                    replied = true;
                    break;
                }
                Globals.MessageAvailable = false;
            }
            Globals.MessageAvailable = false;
            return replied;
        }

        /// <summary>
        /// Sends a calibration frame for the selected device with function 0, then starts a 30 s
        /// timer. The button stays disabled until that timer's tick re-enables it.
        /// </summary>
        private void buttonCalibrate_Click(object sender, EventArgs e)
        {
            buttonCalibrate.Enabled = false;
            SendTimTabCalibration(Globals.SelectedDeviceAddress, 0);
            timerCalibrationTimeout.Enabled = true;
            timerCalibrationTimeout.Start();
        }

        /// <summary>
        /// Tick after 1 s with no rudder frame, because UpdatePgnList restarts the timer on each
        /// frame. It shows "-.-" in the rudder box.
        /// </summary>
        private void timerNMEA2k_DataCheck_Tick(object sender, EventArgs e)
        {
            Globals.NMEA2k_Data = false;
            textBoxTrimTabLeft.Text = "-.-";
        }

        /// <summary>
        /// Tick after 5 s with no temperature frame. This timer is enabled from the start, so the
        /// placeholder also appears before any device is selected.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Globals.TrimTabData = false;
            textBoxTrimTabRight.Text = "-.-";
        }

        /// <summary>
        /// Stops itself after one tick, so the timeout message is shown once per calibration
        /// attempt.
        /// </summary>
        private void timerCalibrationTimeout_Tick(object sender, EventArgs e)
        {
            MessageBox.Show("Calibration Timeout try again");
            timerCalibrationTimeout.Stop();
            buttonCalibrate.Enabled = true;
        }

        /// <summary>
        /// Sends a group-function frame in the write layout with byte 6 = 9 and zero address and
        /// value. The rudder and temperature boxes are cleared first; the timers or new frames fill
        /// them again.
        /// </summary>
        private void buttonReset_Click(object sender, EventArgs e)
        {
            NMEA2K.N2KMsg_s msg = new NMEA2K.N2KMsg_s();
            msg.PGN = CAN_GROUPFUNCTION_PGN;
            msg.Timestamp = 0u;
            msg.Src = 255;
            msg.Dest = Globals.SelectedDeviceAddress;
            msg.Size = 9u;
            msg.Priority = 7;
            msg.Data = new byte[223];
            msg.Data[0] = 5;
            msg.Data[1] = 2;
            msg.Data[2] = 242;
            msg.Data[3] = 1;
            msg.Data[4] = 0;
            msg.Data[5] = 1;
            msg.Data[6] = 9;
            msg.Data[7] = 0;
            msg.Data[8] = 0;
            textBoxTrimTabLeft.Text = "";
            textBoxTrimTabRight.Text = "";
            ARLErrorCodes_t result = NMEA2K.Write(ActiHandle, ref msg);
            if (result != ARLErrorCodes_t.ARL_OK)
                MessageBox.Show("Übertragungsfehler");
        }

        /// <summary>
        /// The six write buttons are enabled together only after a device reports type 141.
        /// ButtonDisable undoes this on disconnect.
        /// </summary>
        private void ButtonEnable()
        {
            buttonRFInstanceWrite.Enabled = true;
            buttonRFintervallWrite.Enabled = true;
            buttonRFInvertWrite.Enabled = true;
            buttonTEMPenableWrite.Enabled = true;
            buttonTEMPinstanceWrite.Enabled = true;
            buttonTEMPsouceWrite.Enabled = true;
        }

        private void ButtonDisable()
        {
            buttonRFInstanceWrite.Enabled = false;
            buttonRFintervallWrite.Enabled = false;
            buttonRFInvertWrite.Enabled = false;
            buttonTEMPenableWrite.Enabled = false;
            buttonTEMPinstanceWrite.Enabled = false;
            buttonTEMPsouceWrite.Enabled = false;
        }

        private async void buttonRFInstanceWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // Convert.ToByte throws for empty, non-numeric, negative or above-255 text. The
                // catch turns all of these into one message, and nothing is sent.
                await WriteByteTask(10, Convert.ToByte(textBoxRFInstance.Text));
            }
            catch
            {
                MessageBox.Show("bitte nur Zahlen zwischen 0 und 255 eingeben");
            }
        }

        private async void buttonRFintervallWrite_Click(object sender, EventArgs e)
        {
            try
            {
                byte interval = Convert.ToByte(textBoxRFIntervall.Text);
                // Values 0 to 255 parse, but only 50 to 200 are written. For example, 30 gets the
                // range message, and 300 fails to parse and gets the catch message.
                if (interval >= 50 && interval <= 200)
                    await WriteByteTask(11, interval);
                else
                    MessageBox.Show("bitte Wert zwischen 50 und 200 eingeben");
            }
            catch
            {
                MessageBox.Show("bitte nur Zahlen zwischen 50 und 200 eingeben");
            }
        }

        private async void buttonRFInvertWrite_Click(object sender, EventArgs e)
        {
            // A checked box is written as 1 and an unchecked box as 0, which is what
            // buttonSelectDevice_Click reads back.
            await WriteByteTask(12, Convert.ToByte(checkBoxRudderInvert.Checked));
        }

        private async void buttonTEMPinstanceWrite_Click(object sender, EventArgs e)
        {
            try
            {
                await WriteByteTask(21, Convert.ToByte(textBoxTEMPinstance.Text));
            }
            catch
            {
                MessageBox.Show("bitte nur Zahlen zwischen 0 und 255 eingeben");
            }
        }

        private async void buttonTEMPsouceWrite_Click(object sender, EventArgs e)
        {
            try
            {
                byte source = Convert.ToByte(textBoxTEMPsource.Text);
                // Accepts the same source codes 1 to 4 listed in the tooltip. A value of 0 or 5 is
                // rejected before anything is sent.
                if (source >= 1 && source <= 4)
                    await WriteByteTask(22, source);
                else
                    MessageBox.Show("bitte Wert zwischen 1 und 4 eingeben");
            }
            catch
            {
                MessageBox.Show("bitte nur Zahlen zwischen 1 und 4 eingeben");
            }
        }

        private async void buttonTEMPenableWrite_Click(object sender, EventArgs e)
        {
            await WriteByteTask(20, Convert.ToByte(checkBoxTMPenable.Checked));
        }

        /// <summary>
        /// Drop-down entry for one enumerated port: name, port number and status. ToString gives
        /// "COMn: name", which WndProc also matches against.
        /// </summary>
        private class SerialPortInfo
        {
            public string name;
            public uint port;
            public AComms.ePortEnumStatus status;

            public SerialPortInfo(string name, uint port, AComms.ePortEnumStatus status)
            {
                this.name = name;
                this.port = port;
                this.status = status;
            }

            public override string ToString()
            {
                return string.Format("COM{0}: {1}", port, name);
            }
        }

        /// <summary>
        /// Static state shared by UpdatePgnList, which fills it, and the read, write and display
        /// code. Every access happens on the UI thread, since frames arrive through BeginInvoke and
        /// the async handlers resume there.
        /// </summary>
        public static class Globals
        {
            public static byte Modultype = 0;
            /// <summary>
            /// Latch for a group-function reply. UpdatePgnList sets it and stores EEpromAddress and
            /// EEpromValue only while it is false, and ReadByteTask and WriteByteTask clear it.
            /// </summary>
            public static bool MessageAvailable = false;
            /// <summary>
            /// 255 until a device is selected. Rudder, temperature and group-function frames are
            /// accepted only from this address.
            /// </summary>
            public static byte SelectedDeviceAddress = 255;
            public static byte GroupFunctionCode = 0;
            public static byte EEpromAddress = 0;
            public static byte EEpromValue = 0;
            public static bool TrimTabData = false;
            public static bool DeviceReadyConnect = false;
            public static bool NMEA2k_Data = false;
        }

        /// <summary>
        /// Formats a received frame as one tab-separated line: PGN, source, destination, size and
        /// timestamp, followed by the data bytes in hex. Address claims are tagged at the end.
        /// </summary>
        private class N2kMsgInfo
        {
            public string text;
            public uint PGN;
            public uint SRC;

            public N2kMsgInfo(NMEA2K.N2KMsg_s Msg)
            {
                text = string.Format("{0}\t{1}\t{2}\t{3:000}\t{4:00:00:00:00}\t", Msg.PGN, Msg.Src, Msg.Dest, Msg.Size, Msg.Timestamp);
                for (int i = 0; i < Msg.Size; i++)
                    text = text + " " + Msg.Data[i].ToString("X2");
                PGN = Msg.PGN;
                SRC = Msg.Src;
                if (Msg.PGN == CAN_ADDCLAIM_PGN)
                    text += "   -> Iso Addr Claim";
            }

            public override string ToString()
            {
                return text;
            }
        }

        /// <summary>
        /// First three fields of the Windows device-broadcast header that WndProc reads from
        /// LParam. Only dbcc_devicetype is checked.
        /// </summary>
        private struct DEV_BROADCAST_HDR
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
        }

        /// <summary>
        /// Port form of the broadcast. The port name follows the header inline as a fixed
        /// 256-character string, and CharSet.Auto picks the character width.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
        private struct DEV_BROADCAST_PORT
        {
            public int dbcc_size;
            public int dbcc_devicetype;
            public int dbcc_reserved;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string dbcc_name;
        }

        /// <summary>
        /// Signature used with BeginInvoke to pass a received frame from the library thread to
        /// UpdatePgnList on the UI thread.
        /// </summary>
        private delegate void UpdateN2KListDelegate(NMEA2K.N2KMsg_s Msg);

        private delegate void UpdateResponseListDelegate(string output);
    }
}
