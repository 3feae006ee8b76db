/*
 * Hosts the main window on the test thread and feeds it Windows messages by pumping with
 * Application.DoEvents, which the constructor, Click and WaitFor all rely on. Controls are reached
 * through their private field names by reflection. A WinForms timer ticks during that pumping and
 * inside any message box's own modal loop, which is how CloseMessageBoxes records and closes the
 * boxes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace EngineInterfaceConfigNet.Tests
{
    /// <summary>
    /// Opens MainForm as the program does and works its controls the way a user would. Message
    /// boxes are closed as they appear, and their texts are kept in Messages.
    /// </summary>
    internal sealed class FormDriver : IDisposable
    {
        public readonly MainForm Form;
        /// <summary>
        /// Filled in the order boxes are closed; tests clear it to look only at later messages.
        /// </summary>
        public readonly List<string> Messages = new List<string>();
        /// <summary>
        /// A WinForms timer ticks on this thread's message loop, including the modal loop of an
        /// open message box, so it can close a box that would otherwise block the test.
        /// </summary>
        private readonly System.Windows.Forms.Timer messageBoxCloser = new System.Windows.Forms.Timer { Interval = 50 };

        public FormDriver()
        {
            // Lets work the form posts to its synchronization context run on this thread while
            // messages are pumped.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            messageBoxCloser.Tick += CloseMessageBoxes;
            // Started before the form exists, so a box raised while the form starts up is closed
            // too.
            messageBoxCloser.Start();
            Form = new MainForm();
            Form.Show();
            // 200 ms of pumping lets the form's startup handling run before the first check.
            Pump(200);
        }

        public T Control<T>(string name) where T : Control
        {
            // Throws if no private field has that name or its value is not a T.
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form);
        }

        public string Text(string name)
        {
            return Control<Control>(name).Text;
        }

        public void Click(string button)
        {
            Control<Button>(button).PerformClick();
            Pump(50);
        }

        /// <summary>
        /// Pumps the message loop until the condition holds, for at most the given time.
        /// </summary>
        public bool WaitFor(Func<bool> condition, int milliseconds = 5000)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // The condition is checked before each round, so one that already holds returns true
            // without pumping.
            while (!condition())
            {
                if (clock.ElapsedMilliseconds > milliseconds)
                    return false;
                Pump(10);
            }
            return true;
        }

        public void Pump(int milliseconds)
        {
            Stopwatch clock = Stopwatch.StartNew();
            // The do-while processes events at least once, even for 0 ms; the 5 ms sleep keeps the
            // loop from spinning.
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (clock.ElapsedMilliseconds < milliseconds);
        }

        private void CloseMessageBoxes(object sender, EventArgs e)
        {
            // Copied to a list first because closing a form changes Application.OpenForms during
            // the loop.
            foreach (Form open in Application.OpenForms.Cast<Form>().ToList())
            {
                // Message boxes are recognised by type name, and their text is read from a private
                // field of that type.
                if (open.GetType().Name != "MessageBoxForm")
                    continue;
                FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                Messages.Add((string)text.GetValue(open));
                open.Close();
            }
        }

        public void Dispose()
        {
            // Disconnects first if still connected, so the port is released before the window goes
            // away.
            if (Text("ConnectButton") == "Disconnect")
                Click("ConnectButton");
            messageBoxCloser.Stop();
            Form.Close();
            Form.Dispose();
            // Pumps once more so the messages from closing the window are handled before the next
            // driver is created.
            Pump(50);
        }
    }
}
