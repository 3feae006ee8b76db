/*
 * Drives the main window through FormDriver to check the port list and the connect button against
 * the ports named in ports.txt. The form fills its list from that file at start and reads it again
 * on device arrival and removal notices, so tests that edit the file save its text first and write
 * it back in finally. PortBroadcast builds such a notice in unmanaged memory, passes it straight
 * to the form's WndProc and frees it afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace EngineInterfaceConfigNet.Tests
{
    public class ConnectionTests
    {
        /// <summary>
        /// Lies next to the test assembly and lists one port per line: a line such as "6 Available
        /// USB Serial Port (plugged in)" is shown as "COM6: USB Serial Port (plugged in)".
        /// </summary>
        private static readonly string PortsFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ports.txt");

        [Fact]
        public void StartListsTheGatewayPortsWithTheFirstSelected()
        {
            using (FormDriver driver = new FormDriver())
            {
                ComboBox ports = driver.Control<ComboBox>("PortName");
                Assert.Equal(new[] { "COM3: USB Serial Port (gateway stand-in)", "COM4: USB Serial Port (held by another program)", "COM5: USB Serial Port (unplugged)" },
                    ports.Items.Cast<object>().Select(port => port.ToString()));
                // The first port is selected at start, so Connect works without the user picking
                // one.
                Assert.Equal(0, ports.SelectedIndex);
            }
        }

        [Fact]
        public void ConnectAndDisconnectOnTheAvailablePort()
        {
            // Deleted first so the search below sees only lines written by this connect;
            // File.Delete does nothing when the file is absent.
            File.Delete("RFT-1_DataLog.log");
            using (FormDriver driver = new FormDriver())
            {
                // Click pumps messages for 50 ms, and the checks below rely on connecting having
                // finished by then, with no WaitFor.
                driver.Click("ConnectButton");
                Assert.Equal("Disconnect", driver.Text("ConnectButton"));
                Assert.False(driver.Control<ComboBox>("PortName").Enabled);
                Assert.True(driver.Control<Button>("buttonSelectDevice").Enabled);
                // Connecting sends a frame with PGN 59904 from and to address 255 carrying 00 EE
                // 00, and its log line ends with these fields.
                Assert.Contains(File.ReadAllLines("RFT-1_DataLog.log"), line => line.EndsWith("TX PGN 59904 SRC 255 DST 255 00 EE 00"));

                driver.Click("ConnectButton");
                Assert.Equal("Connect", driver.Text("ConnectButton"));
                Assert.True(driver.Control<ComboBox>("PortName").Enabled);
                Assert.False(driver.Control<Button>("buttonSelectDevice").Enabled);
                // Disconnecting also empties the discovered device list, and no message box
                // appears at any point.
                Assert.Empty(driver.Control<ComboBox>("comboBoxDeviceAddress").Items);
                Assert.Empty(driver.Messages);
            }
        }

        [Fact]
        public void PortsInUseOrUnavailableAreRefused()
        {
            using (FormDriver driver = new FormDriver())
            {
                ComboBox ports = driver.Control<ComboBox>("PortName");
                // Index 1 is the port held by another program and index 2 the unplugged one; each
                // refusal arrives as a message box, which FormDriver closes and records.
                ports.SelectedIndex = 1;
                driver.Click("ConnectButton");
                Assert.True(driver.WaitFor(() => driver.Messages.Count == 1));
                ports.SelectedIndex = 2;
                driver.Click("ConnectButton");
                Assert.True(driver.WaitFor(() => driver.Messages.Count == 2));

                Assert.Equal(new[] { "Another application has already openned the port", "Port is unavailable" }, driver.Messages);
                // After a refused attempt the button reads "Verbinden", and the port list stays
                // enabled for another choice.
                Assert.Equal("Verbinden", driver.Text("ConnectButton"));
                Assert.True(ports.Enabled);
                Assert.False(driver.Control<Button>("buttonSelectDevice").Enabled);
            }
        }

        [Fact]
        public void NoPortAtStartOpensTheWindowAndConnectFails()
        {
            // The file's text is kept so the finally block can put it back for the other tests.
            string shipped = File.ReadAllText(PortsFile);
            try
            {
                // A file holding only a line that starts with "#" lists no ports, so the form
                // starts with an empty list.
                File.WriteAllText(PortsFile, "# no gateway port\n");
                using (FormDriver driver = new FormDriver())
                {
                    // The window still opens, and Connect with no port shows a single general
                    // error message.
                    Assert.True(driver.Form.Visible);
                    Assert.Empty(driver.Control<ComboBox>("PortName").Items);
                    driver.Click("ConnectButton");
                    Assert.True(driver.WaitFor(() => driver.Messages.Count == 1));
                    Assert.Equal("Oops something went wrong :-)", driver.Messages[0]);
                    Assert.Equal("Verbinden", driver.Text("ConnectButton"));
                }
            }
            finally
            {
                File.WriteAllText(PortsFile, shipped);
            }
        }

        [Fact]
        public void PortChangesAsWindowsReportsThem()
        {
            string shipped = File.ReadAllText(PortsFile);
            try
            {
                using (FormDriver driver = new FormDriver())
                {
                    ComboBox ports = driver.Control<ComboBox>("PortName");
                    // The file is changed before the notice because the form reads it while
                    // handling the notice; the new port becomes the fourth entry after the three
                    // shipped ones.
                    File.WriteAllText(PortsFile, shipped + "6 Available USB Serial Port (plugged in)\n");
                    PortBroadcast(driver.Form, MainForm.DBT_DEVICEARRIVAL, "COM6");
                    Assert.Equal("COM6: USB Serial Port (plugged in)", ports.Items[3].ToString());

                    driver.Click("ConnectButton");
                    Assert.Equal("Disconnect", driver.Text("ConnectButton"));
                    // Removing the port that is connected drops the connection, so the button goes
                    // back to Connect.
                    PortBroadcast(driver.Form, MainForm.DBT_DEVICEREMOVECOMPLETE, "COM3");
                    Assert.Equal("Connect", driver.Text("ConnectButton"));

                    // With an empty file, the next removal notice leaves no ports at all.
                    File.WriteAllText(PortsFile, "");
                    PortBroadcast(driver.Form, MainForm.DBT_DEVICEREMOVECOMPLETE, "COM6");
                    Assert.Empty(ports.Items);
                }
            }
            finally
            {
                File.WriteAllText(PortsFile, shipped);
            }
        }

        /// <summary>
        /// Windows' part: a WM_DEVICECHANGE whose LParam points at a DEV_BROADCAST_PORT, the
        /// 12-byte header (size, device type 3, reserved) followed by the port name in the
        /// system's default character set, UTF-16 on Windows, as the form reads it.
        /// </summary>
        private static void PortBroadcast(MainForm form, int eventType, string portName)
        {
            // Room for the header and 256 characters; with 2-byte characters that is 12 + 512 =
            // 524 bytes, and the zero bytes after the name end it.
            byte[] broadcast = new byte[12 + Marshal.SystemDefaultCharSize * 256];
            // The size field at offset 0 holds the whole buffer length; the reserved field at
            // offset 8 stays zero.
            BitConverter.GetBytes(broadcast.Length).CopyTo(broadcast, 0);
            BitConverter.GetBytes(MainForm.DBT_DEVTYP_PORT).CopyTo(broadcast, 4);
            (Marshal.SystemDefaultCharSize == 2 ? Encoding.Unicode : Encoding.UTF8).GetBytes(portName).CopyTo(broadcast, 12);
            // The structure must live in unmanaged memory because the form reads it through the
            // pointer in LParam.
            IntPtr lParam = Marshal.AllocHGlobal(broadcast.Length);
            try
            {
                Marshal.Copy(broadcast, 0, lParam, broadcast.Length);
                // WParam carries the event type, arrival or removal complete.
                Message message = Message.Create(form.Handle, MainForm.WM_DEVICECHANGE, new IntPtr(eventType), lParam);
                // WndProc is protected, so it is called through reflection; the call is
                // synchronous, so the port list has already changed when PortBroadcast returns.
                typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { message });
            }
            finally
            {
                // Freed only after WndProc returns, so the form has to read the port name during
                // the call.
                Marshal.FreeHGlobal(lParam);
            }
        }
    }
}
