/*
 * Checks the window's first screen. With the server process running, it opens on the waiting
 * panel, with texts in the UI thread's culture: Chinese for zh-CN and English for en-US. With no
 * server, it shows the server error message box and still stays on the waiting panel.
 */
using Xunit;

namespace SCU.Tests
{
    public class StartTests
    {
        [Fact]
        public void Start_OpensOnTheWaitingScreenInTheUiLanguage()
        {
            using (Stubs.Server())
            {
                using (Window window = new Window("zh-CN"))
                {
                    Assert.Equal("等待连接...", window.Text("label3"));
                    Assert.True(window.Visible("tableLayoutPanel_wait"));
                    Assert.False(window.Visible("panel_device"));
                }
                using (Window window = new Window("en-US"))
                {
                    Assert.Equal("Waiting for connection...", window.Text("label3"));
                    Assert.Equal("Current firmware version", window.Text("label2"));
                    Assert.Equal("Check for updates", window.Text("checkForUpdatesButton"));
                    Assert.Equal("Update", window.Text("button_update"));
                    Assert.Equal("Latest firmware information", window.Text("updateMessgeLabel"));
                    Assert.Equal("Rename", window.Text("button_rename"));
                }
            }
        }

        [Fact]
        public void Start_WithTheServerDown_ShowsServerAbnormal()
        {
            // No server process is started here, so fetching the download list fails.
            // Window.Answer waits for the box, presses OK and returns its caption and text.
            using (Window window = new Window())
            {
                Assert.Equal(new[] { "Server abnormal", "The server can't be reached; please try again later." }, Window.Answer());
                Assert.True(window.Visible("tableLayoutPanel_wait"));
            }
        }
    }
}
