using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EngineInterfaceConfigNet.Tests
{
    public class ConnectionTests
    {
        [Fact]
        public void StartListsTheGatewayPortsWithTheFirstSelected()
        {
            using (FormDriver driver = new FormDriver())
            {
                ComboBox ports = driver.Control<ComboBox>("PortName");
                Assert.Equal(new[] { "COM3: USB Serial Port (gateway stand-in)", "COM4: USB Serial Port (held by another program)", "COM5: USB Serial Port (unplugged)" },
                    ports.Items.Cast<object>().Select(port => port.ToString()));
                Assert.Equal(0, ports.SelectedIndex);
            }
        }

        [Fact]
        public void ConnectAndDisconnectOnTheAvailablePort()
        {
            File.Delete("RFT-1_DataLog.log");
            using (FormDriver driver = new FormDriver())
            {
                driver.Click("ConnectButton");
                Assert.Equal("Disconnect", driver.Text("ConnectButton"));
                Assert.False(driver.Control<ComboBox>("PortName").Enabled);
                Assert.True(driver.Control<Button>("buttonSelectDevice").Enabled);
                Assert.Contains(File.ReadAllLines("RFT-1_DataLog.log"), line => line.EndsWith("TX PGN 59904 SRC 255 DST 255 00 EE 00"));

                driver.Click("ConnectButton");
                Assert.Equal("Connect", driver.Text("ConnectButton"));
                Assert.True(driver.Control<ComboBox>("PortName").Enabled);
                Assert.False(driver.Control<Button>("buttonSelectDevice").Enabled);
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
                ports.SelectedIndex = 1;
                driver.Click("ConnectButton");
                Assert.True(driver.WaitFor(() => driver.Messages.Count == 1));
                ports.SelectedIndex = 2;
                driver.Click("ConnectButton");
                Assert.True(driver.WaitFor(() => driver.Messages.Count == 2));

                Assert.Equal(new[] { "Another application has already openned the port", "Port is unavailable" }, driver.Messages);
                Assert.Equal("Verbinden", driver.Text("ConnectButton"));
                Assert.True(ports.Enabled);
                Assert.False(driver.Control<Button>("buttonSelectDevice").Enabled);
            }
        }
    }
}
