/*
 * Checks discovery of the two bus nodes, the reading and writing of the rudder sensor's settings,
 * the entry checks on those fields and the live rudder and temperature readouts. Each test gets a
 * connected window from Connected, picks a node with Select, which waits until the sensor's
 * settings have been read in, and compares the six setting fields through AssertSettings. The
 * settings a first selection reads are 0, 100, unchecked, checked, 0 and 1, and tests that change
 * them restore exactly these.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace EngineInterfaceConfigNet.Tests
{
    /// <summary>
    /// The devices on the stand-in gateway's bus: its own node at 0 and the rudder sensor at 35.
    /// The sensor keeps its settings for as long as the test process runs, so a test that writes
    /// them writes the stored values back at its end.
    /// </summary>
    public class DeviceTests
    {
        /// <summary>
        /// The message the form shows when the selected node answers as the rudder sensor.
        /// </summary>
        private const string Found = "RFT-1 Ruderlagegeber gefunden";
        /// <summary>
        /// One write button per setting field; WriteSettings clicks them in this order, and all of
        /// them stay disabled until the sensor has been selected.
        /// </summary>
        private static readonly string[] WriteButtons = { "buttonRFInstanceWrite", "buttonRFintervallWrite", "buttonRFInvertWrite", "buttonTEMPenableWrite", "buttonTEMPinstanceWrite", "buttonTEMPsouceWrite" };

        /// <summary>
        /// Waits until two devices are listed and each entry has gained its " | " model part, which
        /// shows discovery has finished for both nodes; the caller owns the returned driver and
        /// disposes it.
        /// </summary>
        private static FormDriver Connected()
        {
            FormDriver driver = new FormDriver();
            driver.Click("ConnectButton");
            ComboBox devices = driver.Control<ComboBox>("comboBoxDeviceAddress");
            Assert.True(driver.WaitFor(() => devices.Items.Count == 2 && devices.Items.Cast<object>().All(item => item.ToString().Contains(" | "))));
            return driver;
        }

        private static void Select(FormDriver driver, string address, string message)
        {
            ComboBox devices = driver.Control<ComboBox>("comboBoxDeviceAddress");
            // FindString returns the first entry that starts with the address, so "035" picks the
            // sensor wherever it sits in the list.
            devices.SelectedIndex = devices.FindString(address);
            // Cleared so the wait below matches only a message raised by this selection.
            driver.Messages.Clear();
            // The source is read last, so the selection is done once it is filled in again.
            driver.Control<TextBox>("textBoxTEMPsource").Text = "";
            driver.Click("buttonSelectDevice");
            // Both must hold, because the message alone can arrive before all the settings are
            // read in.
            Assert.True(driver.WaitFor(() => driver.Messages.Contains(message) && driver.Text("textBoxTEMPsource") != ""));
        }

        /// <summary>
        /// Fills every field first, then writes each through its own button; each click pumps for
        /// 50 ms, and nothing here waits for the sensor to confirm.
        /// </summary>
        private static void WriteSettings(FormDriver driver, string instance, string interval, bool invert, bool temperature, string temperatureInstance, string source)
        {
            driver.Control<TextBox>("textBoxRFInstance").Text = instance;
            driver.Control<TextBox>("textBoxRFIntervall").Text = interval;
            driver.Control<CheckBox>("checkBoxRudderInvert").Checked = invert;
            driver.Control<CheckBox>("checkBoxTMPenable").Checked = temperature;
            driver.Control<TextBox>("textBoxTEMPinstance").Text = temperatureInstance;
            driver.Control<TextBox>("textBoxTEMPsource").Text = source;
            foreach (string button in WriteButtons)
                driver.Click(button);
        }

        private static void AssertSettings(FormDriver driver, string instance, string interval, bool invert, bool temperature, string temperatureInstance, string source)
        {
            // Compared as one array so a failure shows all six values together; the checkboxes
            // compare as bools and the rest as the text shown.
            Assert.Equal(new object[] { instance, interval, invert, temperature, temperatureInstance, source }, new object[]
            {
                driver.Text("textBoxRFInstance"), driver.Text("textBoxRFIntervall"), driver.Control<CheckBox>("checkBoxRudderInvert").Checked,
                driver.Control<CheckBox>("checkBoxTMPenable").Checked, driver.Text("textBoxTEMPinstance"), driver.Text("textBoxTEMPsource")
            });
        }

        [Fact]
        public void DiscoveryListsEachNodeWithItsClassFunctionAndModel()
        {
            using (FormDriver driver = Connected())
            {
                // Sorted, so the order in which the nodes answered is not checked; each entry is
                // the three-digit address, manufacturer, class and function, then the model padded
                // to 32 characters.
                Assert.Equal(new[]
                {
                    "000: Actisense - Internetwork Device, PC Gateway | " + "NGT-1".PadRight(32),
                    "035:  - Steering and Control Surfaces, Rudder | " + "Rudder angle sensor".PadRight(32)
                }, driver.Control<ComboBox>("comboBoxDeviceAddress").Items.Cast<object>().Select(item => item.ToString()).OrderBy(item => item));
            }
        }

        [Fact]
        public void SelectingReadsTheSensorAndRefusesOtherDevices()
        {
            using (FormDriver driver = Connected())
            {
                ComboBox devices = driver.Control<ComboBox>("comboBoxDeviceAddress");
                // Node 0 is the gateway's own node, which the form refuses with a message, leaving
                // the write buttons disabled.
                devices.SelectedIndex = devices.FindString("000");
                driver.Click("buttonSelectDevice");
                Assert.True(driver.WaitFor(() => driver.Messages.Count == 1));
                Assert.Equal("Gerät nicht bereit oder \nfalsches Gerät ausgewählt!", driver.Messages[0]);
                Assert.All(WriteButtons, button => Assert.False(driver.Control<Button>(button).Enabled));

                Select(driver, "035", Found);
                Assert.All(WriteButtons, button => Assert.True(driver.Control<Button>(button).Enabled));
                // Selecting the sensor enables writing and fills in its current settings.
                AssertSettings(driver, "0", "100", false, true, "0", "1");
            }
        }

        [Fact]
        public void WriteButtonsStoreTheFieldsInTheSensor()
        {
            using (FormDriver driver = Connected())
            {
                Select(driver, "035", Found);
                try
                {
                    // Every value differs from the first read, so a read-back that still shows the
                    // old values fails.
                    WriteSettings(driver, "7", "150", true, false, "3", "2");
                    // Selecting again reads from the sensor, so the fields show what it stored
                    // rather than what was typed.
                    Select(driver, "035", Found);
                    AssertSettings(driver, "7", "150", true, false, "3", "2");
                }
                finally
                {
                    WriteSettings(driver, "0", "100", false, true, "0", "1");
                }
            }
        }

        [Fact]
        public void EntryChecksShowTheirMessageAndWriteNothing()
        {
            using (FormDriver driver = Connected())
            {
                Select(driver, "035", Found);
                // Select left the found message in the list; clearing it makes the four messages
                // below the whole output of these writes.
                driver.Messages.Clear();
                // Four refused entries: a non-numeric instance, interval 30 below the range and
                // 300 above it, which get differently worded messages, and source 9 outside 1 to
                // 4.
                driver.Control<TextBox>("textBoxRFInstance").Text = "abc";
                driver.Click("buttonRFInstanceWrite");
                driver.Control<TextBox>("textBoxRFIntervall").Text = "30";
                driver.Click("buttonRFintervallWrite");
                driver.Control<TextBox>("textBoxRFIntervall").Text = "300";
                driver.Click("buttonRFintervallWrite");
                driver.Control<TextBox>("textBoxTEMPsource").Text = "9";
                driver.Click("buttonTEMPsouceWrite");
                Assert.True(driver.WaitFor(() => driver.Messages.Count == 4));
                Assert.Equal(new[]
                {
                    "bitte nur Zahlen zwischen 0 und 255 eingeben",
                    "bitte Wert zwischen 50 und 200 eingeben",
                    "bitte nur Zahlen zwischen 50 und 200 eingeben",
                    "bitte Wert zwischen 1 und 4 eingeben"
                }, driver.Messages);

                // Reading the sensor again shows the first values, so none of the refused entries
                // reached it.
                Select(driver, "035", Found);
                AssertSettings(driver, "0", "100", false, true, "0", "1");
            }
        }

        [Fact]
        public void LiveValuesFollowTheSensorAndItsSettings()
        {
            Environment.SetEnvironmentVariable("STANDIN_RUDDER_DEG", "12.5");
            Environment.SetEnvironmentVariable("STANDIN_TEMPERATURE_C", "21.5");
            using (FormDriver driver = Connected())
            {
                try
                {
                    Select(driver, "035", Found);
                    AGauge gauge = driver.Control<AGauge>("aGaugeRudder");
                    // The readouts use N2 in the current culture, so the expected text is built
                    // the same way instead of being written out.
                    Assert.True(driver.WaitFor(() => driver.Text("textBoxTrimTabLeft") == 12.5.ToString("N2") && driver.Text("textBoxTrimTabRight") == 21.5.ToString("N2")));
                    // The gauge shows the rudder reading with its sign reversed, checked to one
                    // decimal place: 12.5 reads as -12.5.
                    Assert.Equal(-12.5, gauge.Value, 1);

                    driver.Control<CheckBox>("checkBoxRudderInvert").Checked = true;
                    driver.Click("buttonRFInvertWrite");
                    Assert.True(driver.WaitFor(() => driver.Text("textBoxTrimTabLeft") == (-12.5).ToString("N2")));
                    Assert.Equal(12.5, gauge.Value, 1);

                    driver.Control<CheckBox>("checkBoxTMPenable").Checked = false;
                    driver.Click("buttonTEMPenableWrite");
                    // Disabling the temperature turns its readout into "-.-"; this wait allows
                    // 7000 ms instead of the default 5000.
                    Assert.True(driver.WaitFor(() => driver.Text("textBoxTrimTabRight") == "-.-", 7000));
                }
                finally
                {
                    // Restores the settings and clears both variables, so later tests see the
                    // first values and no set rudder or temperature.
                    WriteSettings(driver, "0", "100", false, true, "0", "1");
                    Environment.SetEnvironmentVariable("STANDIN_RUDDER_DEG", null);
                    Environment.SetEnvironmentVariable("STANDIN_TEMPERATURE_C", null);
                }
            }
        }

        [Fact]
        public void ResetClearsTheReadoutsUntilTheSensorHasRestarted()
        {
            using (FormDriver driver = Connected())
            {
                Select(driver, "035", Found);
                // With no variable set, the rudder readout settles at 0 in N2 format.
                Assert.True(driver.WaitFor(() => driver.Text("textBoxTrimTabLeft") == 0.ToString("N2")));

                // PerformClick is called directly rather than through Click, so no messages are
                // pumped before the two checks below look at the cleared boxes.
                driver.Control<Button>("buttonReset").PerformClick();
                Assert.Equal("", driver.Text("textBoxTrimTabLeft"));
                Assert.Equal("", driver.Text("textBoxTrimTabRight"));

                // Only frames sent after the reset carry the new reading.
                Stopwatch sinceReset = Stopwatch.StartNew();
                Environment.SetEnvironmentVariable("STANDIN_RUDDER_DEG", "-5");
                try
                {
                    Assert.True(driver.WaitFor(() => driver.Text("textBoxTrimTabLeft") == (-5).ToString("N2")));
                    Assert.True(sinceReset.ElapsedMilliseconds >= 900, "the rudder value came back before the restart");
                }
                finally
                {
                    Environment.SetEnvironmentVariable("STANDIN_RUDDER_DEG", null);
                }

                // The sensor's answer to the reset is not read as the module type.
                Select(driver, "035", Found);
            }
        }
    }
}
