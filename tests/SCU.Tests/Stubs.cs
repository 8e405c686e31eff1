using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace SCU.Tests
{
    /// <summary>Starts the stand-ins of stubs/ for a test, as the README does.</summary>
    internal static class Stubs
    {
        public static readonly string Root = FindRoot(AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>Points the program's two addresses at the server stand-in, as stubs/start.sh does.</summary>
        static Stubs()
        {
            SettingsBase settings = (SettingsBase)typeof(Form_Update).Assembly.GetType("SCU.Properties.Settings").GetProperty("Default").GetValue(null);
            foreach (string name in new[] { "downloadListUrl", "winAppdownloadUrl" })
            {
                settings[name] = ((string)settings[name]).Replace("https://downloads.charger-vendor.example", "http://127.0.0.1:8000");
            }
        }

        private static string FindRoot(string dir)
        {
            return Directory.Exists(Path.Combine(dir, "stubs")) ? dir : FindRoot(Path.GetDirectoryName(dir.TrimEnd('/')));
        }

        public static StubProcess Server()
        {
            return new StubProcess("-m http.server 8000 --bind 127.0.0.1 --directory " + Path.Combine(Root, "stubs/server"), "Serving");
        }

        /// <summary>The device stand-in; its options as in stubs/device/device.py.</summary>
        public static StubProcess Device(string options = "")
        {
            return new StubProcess(Path.Combine(Root, "stubs/device/device.py") + " " + options, "device on");
        }

        /// <summary>A firmware file from the packer stand-in; its options as in stubs/packer/pack.py.</summary>
        public static byte[] Pack(string options = "")
        {
            string path = Path.GetTempFileName();
            using (new StubProcess(Path.Combine(Root, "stubs/packer/pack.py") + " " + path + " " + options, null))
            {
            }
            byte[] file = File.ReadAllBytes(path);
            File.Delete(path);
            return file;
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(watch.Elapsed.TotalSeconds < seconds, "timed out; open: " + string.Join(" | ", Application.OpenForms.Cast<Form>().Select(form => form.Text)));
                Thread.Sleep(100);
            }
        }
    }

    internal sealed class StubProcess : IDisposable
    {
        private readonly Process process;
        private readonly List<string> output = new List<string>();

        /// <summary>Runs python3 with arguments; waits for a line that starts with ready, or for the end when ready is null.</summary>
        public StubProcess(string arguments, string ready)
        {
            ProcessStartInfo info = new ProcessStartInfo("python3", "-u " + arguments) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
            this.process = Process.Start(info);
            this.process.OutputDataReceived += (sender, e) => { lock (this.output) { if (e.Data != null) this.output.Add(e.Data); } };
            this.process.BeginOutputReadLine();
            this.process.BeginErrorReadLine();
            if (ready == null)
            {
                this.process.WaitForExit();
                Assert.Equal(0, this.process.ExitCode);
                return;
            }
            Stubs.WaitUntil(() => this.Lines.Any(line => line.StartsWith(ready)), 10);
        }

        public string[] Lines
        {
            get { lock (this.output) return this.output.ToArray(); }
        }

        public void Signal(string name)
        {
            Process.Start("kill", "-" + name + " " + this.process.Id).WaitForExit();
        }

        public void Dispose()
        {
            if (!this.process.HasExited)
            {
                this.Signal("TERM");
                this.process.WaitForExit(5000);
            }
        }
    }

    /// <summary>The program's window on its own UI thread, as Program.Main runs it.</summary>
    internal sealed class Window : IDisposable
    {
        private Form_Update form;
        private readonly Thread thread;

        public Window(string culture = "en-US")
        {
            Assert.NotNull(Stubs.Root); // runs Stubs' static constructor: the addresses point at the server stand-in first
            this.thread = new Thread(() =>
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture);
                this.form = new Form_Update();
                Application.Run(this.form);
            });
            this.thread.SetApartmentState(ApartmentState.STA);
            this.thread.Start();
        }

        public T Ui<T>(Func<Form_Update, T> read)
        {
            Stubs.WaitUntil(() => this.form != null && this.form.IsHandleCreated, 60);
            return (T)this.form.Invoke(read, this.form);
        }

        public string Text(string control)
        {
            return this.Ui(form => Window.Field<Control>(form, control).Text);
        }

        public bool Visible(string control)
        {
            return this.Ui(form => Window.Field<Control>(form, control).Visible);
        }

        /// <summary>Clicks a button without waiting, since a click may open a message box.</summary>
        public void Click(string button)
        {
            this.Ui(form => form.BeginInvoke(new Action(Window.Field<Button>(form, button).PerformClick)));
        }

        /// <summary>Moves the X pointer as a user does (xdotool), so the window sees it enter and leave.</summary>
        public void MovePointer(Func<Form_Update, Point> where)
        {
            Point point = this.Ui(where);
            Process.Start("xdotool", "mousemove " + point.X + " " + point.Y).WaitForExit();
        }

        /// <summary>Waits for the device panel with the version the device reports.</summary>
        public void WaitForDevice()
        {
            Stubs.WaitUntil(() => this.Visible("panel_device") && this.Text("versionTitleLabel").StartsWith("V "), 60);
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        public static void SetField(object target, string name, object value)
        {
            target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).SetValue(target, value);
        }

        /// <summary>Calls a private method of the window; its exception, if any, is thrown as it is.</summary>
        public static void Call(object target, string method)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Waits for a message box, answers it and returns its caption and text.</summary>
        public static string[] Answer(DialogResult answer = DialogResult.OK)
        {
            Form box = null;
            Stubs.WaitUntil(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null && box.IsHandleCreated, 60);
            string[] texts = { box.Text, Window.Field<string>(box, "msgbox_text") };
            box.Invoke(new Action(() => box.DialogResult = answer));
            return texts;
        }

        /// <summary>Stops the device polling and lets its last task end before the window closes.</summary>
        public void Dispose()
        {
            if (this.form != null)
            {
                this.Ui(form => { Window.Field<Timer>(form, "timer6").Stop(); return 0; });
                Stubs.WaitUntil(() => this.Ui(form => Window.Field<IAsyncResult>(form, "asyncResult")?.IsCompleted ?? true));
                this.form.Invoke(new Action(this.form.Close));
            }
            this.thread.Join(10000);
        }
    }
}
