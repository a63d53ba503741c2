using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FENNORIO.Communications;
using FENNORIO.Configuration;
using FENNORIO.Main;
using FENNORIO.Messages;

namespace FENNORIO.Tests
{
    /// <summary>
    /// Drives the main window and its dialogs as a user would, through the window's own methods.
    /// </summary>
    internal static class MainWindowDriver
    {
        public const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>Removes the handlers the window's controls left on the config.</summary>
        public static void RemoveWindowHandlersFromConfig()
        {
            foreach (FieldInfo field in typeof(Config).GetFields(Private).Where(f => typeof(Delegate).IsAssignableFrom(f.FieldType)))
            {
                Delegate handlers = (Delegate)field.GetValue(Config.Instance);
                foreach (Delegate handler in handlers == null ? new Delegate[0] : handlers.GetInvocationList())
                    handlers = handler.Target is Control ? Delegate.Remove(handlers, handler) : handlers;
                field.SetValue(Config.Instance, handlers);
            }
        }

        /// <summary>
        /// Connects as StartCommunication does behind the licence check and hands the window the
        /// bridge.
        /// </summary>
        public static GUICommBridge Online(MainWindow window)
        {
            Config.Instance.CalibrationKeyByUser = new byte[] { 0x4B, 0x17, 0xD2, 0x68 };
            GUICommBridge bridge = new GUICommBridge(new GatewayCommBridge());
            bridge.SendBlockingMessage(new ConnectMessage(Config.Instance.CRO, Config.Instance.CanMessageThrottle));
            typeof(MainWindow).GetField("_guiBridge", Private).SetValue(window, bridge);
            window.OnlineStatus = true;
            return bridge;
        }

        /// <summary>Runs the UI thread's messages until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                Xunit.Assert.True(DateTime.Now < end, "timed out");
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        public static T Call<T>(MainWindow window, string method, params object[] args)
        {
            return (T)typeof(MainWindow).GetMethods(Private).First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(window, args);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Private).GetValue(owner);
        }

        /// <summary>Answers the next window of this title as a user would.</summary>
        public static void Answer(string title, Action<Form> answer)
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && f.Text == title);
                if (dialog != null)
                {
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        /// <summary>Types the file into a file dialog and clicks its button.</summary>
        public static void FileDialog(Form dialog, string file, string button)
        {
            AllControls(dialog).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            AllControls(dialog).OfType<Button>().First(b => b.Text == button).PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }
    }
}
