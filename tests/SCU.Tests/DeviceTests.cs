/*
 * Runs the update window and a serial device process together and checks what the user sees. The
 * cases are the device panel with its version and newest firmware, refusal of a device with
 * another ODM number, the rename box sliding in on hover, and UartLink failing when the device
 * stops or dies. Each window test starts the HTTP server process first, since the window fetches
 * its download list from it. Processes and windows are all ended through using blocks.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;

namespace SCU.Tests
{
    public class DeviceTests
    {
        [Fact]
        public void DeviceFound_ShowsItsVersionAndNewestFirmware_UntilUnplugged()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            {
                string firmware = window.Ui(form => Window.Field<string>(form, "FIRMWARE_FILE_PATH"));
                // With the file deleted, the later File.Exists check shows the window fetched the
                // firmware again after finding the device.
                File.Delete(firmware);
                using (Stubs.Device("--version 1.0.0.0"))
                {
                    window.WaitForDevice();
                    Assert.Equal("V 1.0.0.0", window.Text("versionTitleLabel"));
                    Assert.Equal("C4EVO V1.0.1.0", window.Text("updateNameVersionLabel"));
                    Assert.Equal("1. Improved charge management\n2. Fixed known issues", window.Text("informationLabel"));
                    Assert.NotNull(window.Ui(form => Window.Field<PictureBox>(form, "deviceImage").Image));
                    Assert.IsType<UartLink>(window.Ui(form => Window.Field<SmartLink>(form, "smartLink")));
                    Assert.True(File.Exists(firmware));
                }
                // Once the device process has ended, the window must return to the waiting screen
                // before a second device starts.
                Stubs.WaitUntil(() => window.Visible("tableLayoutPanel_wait") && !window.Visible("panel_device"));
                using (Stubs.Device("--version 1.0.1.0"))
                {
                    window.WaitForDevice();
                    // A new version label shows the window reads the version again for each device
                    // it finds.
                    Assert.Equal("V 1.0.1.0", window.Text("versionTitleLabel"));
                }
            }
        }

        [Fact]
        public void DeviceFound_C4evoOfAnotherOdm_IsRefused()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            using (StubProcess device = Stubs.Device("--model C4EVO --odm 2"))
            {
                Stubs.WaitUntil(() => window.Text("label_deviceInfo") == "The device not support.", 60);
                // The device printed QueryDeviceInfo, so the refusal came after a real query and
                // not from a lack of connection.
                Assert.Contains("QueryDeviceInfo", device.Lines);
                Assert.False(window.Visible("panel_device"));
            }
        }

        [Fact]
        public void Rename_HoverSlidesTheEditBoxIn_AndTheTypedNameReachesTheDevice()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            using (StubProcess device = Stubs.Device())
            {
                window.WaitForDevice();
                // Records the hidden position so the end of the test can check the box returns
                // exactly there.
                int hidden = window.Ui(form => Window.Field<Control>(form, "tableLayoutPanel_rename").Top);
                window.MovePointer(form => Window.Field<Control>(form, "button_rename").PointToScreen(new Point(20, 20)));
                Stubs.WaitUntil(() => window.Ui(form => Window.Field<Control>(form, "tableLayoutPanel_rename").Top) == 0);
                window.Ui(form => Window.Field<Control>(form, "textBox_rename").Text = "Garage12");
                window.Click("button_rename");
                Stubs.WaitUntil(() => device.Lines.Contains("RenameDevice: Garage12"));
                // Moves the pointer well away from the button so the window sees it leave and
                // slides the box back.
                window.MovePointer(form => form.PointToScreen(new Point(700, 100)));
                Stubs.WaitUntil(() => window.Ui(form => Window.Field<Control>(form, "tableLayoutPanel_rename").Top) == hidden);
            }
        }

        [Fact]
        public void UartLink_FailsWhenNoReplyComes_OrTheDeviceGoesAwayMidReply()
        {
            UartLink link = new UartLink(1000);
            using (StubProcess device = Stubs.Device("--odm 3"))
            {
                Assert.True(link.SearchBeltazaDevice());
                Assert.Equal(3, link.GetOdmNo());
                Assert.Equal("C4EVO", System.Text.Encoding.ASCII.GetString(link.RxBuffer, 21, 5));
                // STOP pauses the process, so the query gets no reply and fails after the 1000 ms
                // timeout.
                device.Signal("STOP");
                Assert.False(link.QueryDeviceInfoCmd());
                // The query runs on another task so it is still waiting when KILL ends the
                // process. Wait(5000) then checks it returns false instead of hanging.
                Task<bool> query = Task.Run(() => link.QueryDeviceInfoCmd());
                Thread.Sleep(300);
                device.Signal("KILL");
                Assert.True(query.Wait(5000), "no answer after the device went away");
                Assert.False(query.Result);
            }
            // The same link must find a fresh device, which works because SearchBeltazaDevice
            // closes the old port first.
            using (Stubs.Device())
            {
                Assert.True(link.SearchBeltazaDevice());
            }
            link.Close();
        }
    }
}
