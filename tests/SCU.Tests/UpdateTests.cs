/*
 * Drives the updater window end to end against a stub server and a stub device process, clicking
 * its buttons and checking label text, panel visibility, dialog answers and the lines the device
 * printed. Each test opens the server, the window and a device in using blocks so they are
 * disposed in reverse order, and waits for the device to show before clicking. Conditions that
 * settle later are awaited through Stubs.WaitUntil, some with a limit of 60.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SCU.Tests
{
    public class UpdateTests
    {
        /// <summary>
        /// Progress text the window shows once a flash finishes; tests wait on it rather than on
        /// the progress bar.
        /// </summary>
        private const string Succeeded = "Update succeeded!";

        [Fact]
        public void Update_FlashesTheNewerFirmware_OnTheFirstClickAfterTheDeviceShows()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            using (StubProcess device = Stubs.Device("--version 1.0.0.0"))
            {
                window.WaitForDevice();
                // The firmware path is read from a private field of the form, so the test can
                // check the downloaded file without knowing where it is stored.
                string firmware = window.Ui(form => Window.Field<string>(form, "FIRMWARE_FILE_PATH"));
                Assert.True(File.Exists(firmware));
                window.Click("button_update");
                // Both labels must match: the success text alone would pass even if the version
                // title still showed the old 1.0.0.0.
                Stubs.WaitUntil(() => window.Text("label_progressInfo") == Succeeded && window.Text("versionTitleLabel") == "V 1.0.1.0", 60);
                Assert.True(window.Visible("tableLayoutPanel_updateStatus"));
                Assert.Equal("100%", window.Text("label_progress"));
                // The device's own checksum lines prove the written image arrived intact, not just
                // that the window reported success.
                Assert.Contains("AppCheckSum: 8192 bytes, sum matches", device.Lines);
                Assert.Contains("AppDataCheckSum: 1024 bytes, sum matches", device.Lines);
                Assert.Contains("RebootToApp: app valid", device.Lines);
                // A successful update is expected to remove the downloaded firmware file.
                Assert.False(File.Exists(firmware));
            }
        }

        [Fact]
        public void Update_OfDataThatIsNotWholeBlocks_ReachesTheEnd()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            using (StubProcess device = Stubs.Device("--version 1.0.0.0"))
            {
                window.WaitForDevice();
                // 0x404 is 1028 bytes, four past 1024, so the last piece of data is short; the
                // device line below must report exactly 1028.
                File.WriteAllBytes(window.Ui(form => Window.Field<string>(form, "FIRMWARE_FILE_PATH")), Stubs.Pack("--data-size 0x404"));
                window.Click("button_update");
                Stubs.WaitUntil(() => window.Text("label_progressInfo") == Succeeded, 60);
                Assert.Equal("100%", window.Text("label_progress"));
                Assert.Contains("AppDataCheckSum: 1028 bytes, sum matches", device.Lines);
            }
        }

        [Fact]
        public void Update_OfTheNewestFirmware_AsksToRepair_CancelKeepsIt_OkFlashesAgain()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            using (StubProcess device = Stubs.Device("--version 1.0.1.0"))
            {
                window.WaitForDevice();
                window.Click("button_update");
                // Answer returns the dialog's strings; index 1 holds the message. Cancel must
                // leave the status panel hidden, so nothing is flashed.
                Assert.Equal("The firmware is already the newest. Write it again to repair the device?", Window.Answer(DialogResult.Cancel)[1]);
                Assert.False(window.Visible("tableLayoutPanel_updateStatus"));
                window.Click("button_update");
                Window.Answer(DialogResult.OK);
                Stubs.WaitUntil(() => window.Text("label_progressInfo") == Succeeded, 60);
                Assert.Contains("RebootToApp: app valid", device.Lines);
            }
        }

        [Fact]
        public void Update_OfADeviceWithoutApp_FlashesWithoutAsking()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            using (StubProcess device = Stubs.Device("--empty"))
            {
                window.WaitForDevice();
                Assert.Equal("V 255.255.255.255", window.Text("versionTitleLabel"));
                window.Click("button_update");
                Stubs.WaitUntil(() => window.Text("label_progressInfo") == Succeeded, 60);
                Assert.Contains("RebootToApp: app valid", device.Lines);
            }
        }

        [Fact]
        public void Update_RefusedByTheDevice_StopsWithItsState()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            {
                using (StubProcess device = Stubs.Device("--version 1.0.0.0 --state 2"))
                {
                    window.WaitForDevice();
                    window.Click("button_update");
                    Stubs.WaitUntil(() => window.Text("label_progressInfo") == "The device refused the update (status 2).", 60);
                    // A refusal must stop the update before any erase reaches the device.
                    Assert.DoesNotContain(device.Lines, line => line.StartsWith("EraseApp"));
                }
                // Once the device is disposed, the window falls back to its wait panel.
                Stubs.WaitUntil(() => window.Visible("tableLayoutPanel_wait"));
            }
        }

        [Fact]
        public void CheckForUpdates_TellsOfANewerFirmware_OrThatThereIsNone()
        {
            using (Stubs.Server())
            using (Window window = new Window())
            {
                using (Stubs.Device("--version 1.0.0.0"))
                {
                    window.WaitForDevice();
                    window.Click("checkForUpdatesButton");
                    Assert.Equal(new[] { "Found the latest firmware", "Please click the Update button to update." }, Window.Answer());
                }
                // Waiting for the wait panel here keeps the second WaitForDevice from seeing the
                // first device.
                Stubs.WaitUntil(() => window.Visible("tableLayoutPanel_wait"));
                using (Stubs.Device("--version 1.0.1.0"))
                {
                    window.WaitForDevice();
                    window.Click("checkForUpdatesButton");
                    // With no newer firmware the dialog has an empty first string.
                    Assert.Equal(new[] { "", "The firmware is up to date; there is nothing to update." }, Window.Answer());
                }
            }
        }
    }
}
