/*
 * Runs a firmware update tool for a device reached over a HID link, with a UART link as fallback,
 * and drives it from timers and a background worker. Every 500 ms timer6 starts AsyncThread on a
 * delegate's BeginInvoke, but only once the previous run has completed. It passes nextTaskType and
 * then resets that field to tyCheck, so the device is polled with check runs unless a button or
 * timer1 has queued an update or rename. A check run finds the device and reads its info from
 * RxBuffer; on a new connection it fills the UI and asks the server's download list whether newer
 * firmware exists, downloading it to a file in the Personal folder. An update run loads, decrypts
 * and checksums that file, matches it to the device, then sends the update, erase, write, checksum
 * and reboot commands in that order. The worker and the UI share smartLink and the flags
 * isDeviceConnect, linkStatus, isVersion and isUpdating.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using GARVORO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Timer = System.Windows.Forms.Timer;

namespace SCU
{
    public class Form_Update : Form
    {
        /// <summary>
        /// Selects what a single AsyncThread run does.
        /// </summary>
        private enum TaskType : int
        {
            tyCheck = 0,
            tyUpdate = 1,
            tyRename = 2,
        }

        /// <summary>
        /// Task the next timer6 tick will start. Each start resets it to tyCheck, so a queued
        /// update or rename is used by exactly one run.
        /// </summary>
        private Form_Update.TaskType nextTaskType;
        /// <summary>
        /// Task of the run in progress. The message helpers read it to decide which label gets the
        /// text.
        /// </summary>
        private Form_Update.TaskType taskType;
        /// <summary>
        /// Offset past the file header, in bytes, of the word GetFlashHdInfoTab reads as the info
        /// table's address.
        /// </summary>
        private const uint TARGET_INFO_TAB_VECTOR_ADD = 40u;
        /// <summary>
        /// When AppInfoTable.AppDataCheck equals this marker, GetFlashHdInfoTab overwrites those
        /// four bytes in the buffer with 0xFF.
        /// </summary>
        private const uint APP_DATA_CHECK = 2857749555u;
        /// <summary>
        /// Same value as uint.MaxValue. An AppDataCheck with this value is accepted and left
        /// unchanged.
        /// </summary>
        private const uint APP_DATA_CHECK_NULL = 4294967295u;
        /// <summary>
        /// Set at the end of a run that threw nothing, and cleared in the catch. While it is true,
        /// AsyncThread skips the device search.
        /// </summary>
        private bool isDeviceConnect;
        private Form_Update.MyDelegate myDelegate;
        private IAsyncResult asyncResult;
        private Form_Update.LinkUIDelegate linkUIDelegate;
        private Form_Update.CheckUIDelegate checkUIDelegate;
        private Form_Update.NoLinkUIDelegate noLinkUIDelegate;
        /// <summary>
        /// Target Y offset for the rename table. timer3 moves the table toward it; 0 means
        /// expanded, and panel_rename_edit.Location.Y - 45 means collapsed.
        /// </summary>
        private int reHeight;
        /// <summary>
        /// Link currently in use, either hidLink or uartLink. SearchBeltazaDevice swaps between
        /// them.
        /// </summary>
        private SmartLink smartLink;
        private string appStr;
        private string firmWareStr;
        private byte languageIndex;
        /// <summary>
        /// Set once LinkUIUpdate has filled the UI for the current connection, so the UI is not
        /// refilled on every poll. NoLinkUIUpdate clears it.
        /// </summary>
        private bool linkStatus;
        private bool isEnglish;
        private bool isStatus;
        /// <summary>
        /// Set by UIUpdate when the server firmware is newer than the device's. update_button_Click
        /// uses it to skip the reinstall prompt.
        /// </summary>
        private bool isVersion;
        private bool isCheckClicked;
        /// <summary>
        /// Set by the update button and cleared when the update finishes or fails. It blocks manual
        /// checks and decides whether a failure resets the UI.
        /// </summary>
        private bool isUpdating;
        /// <summary>
        /// Destination of the firmware download. LoadFirmWareFile reads this file, and a successful
        /// update deletes it.
        /// </summary>
        private string FIRMWARE_FILE_PATH = string.Concat(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "\\Firmware.fwd");
        private Color CORRECT_COLOR = Color.Green;
        private Color ERR_COLOR = Color.Red;
        private HidLink hidLink = new HidLink(3000);
        private UartLink uartLink = new UartLink(200);
        private Stopwatch sw = new Stopwatch();
        private Form_UpdateRemind form_remind = new Form_UpdateRemind();
        private bool isFirstInput = true;
        private string name = "";
        private string appVersionId = "";
        /// <summary>
        /// Endpoints read from application settings: the download list of device models and the
        /// desktop app's own version info.
        /// </summary>
        private string downloadListUrl = Properties.Settings.Default.downloadListUrl;
        private string winAppdownloadUrl = Properties.Settings.Default.winAppdownloadUrl;
        private string information = "";
        private string informationEn = "";
        private string img = "";
        private string firmwareUrl = "";
        private string versionNumber = "";
        private string deviceName = "";
        private ResourceManager resourceManager;
        private IContainer components;
        private Label label_deviceInfo;
        private Panel panel2;
        private Timer timer6;
        private Timer timer1;
        private Panel panel1;
        private PictureBox pictureBox4;
        private TableLayoutPanel tableLayoutPanel_updateInfo;
        private Label updateMessgeLabel;
        private Label updateNameVersionLabel;
        private PictureBox pictureBox5;
        private Label informationLabel;
        private TableLayoutPanel tableLayoutPanel_updateStatus;
        private Panel panel_progress;
        private Label label_progress;
        private ProgressBar progressBar_update;
        private Panel panel_space;
        private Label label_progressInfo;
        private PictureBox updateImg;
        private Panel panel_device;
        private PictureBox deviceImage;
        private Label label2;
        private PictureBox pictureBox3;
        private Label versionTitleLabel;
        private RoundButton button_update;
        private RoundButton checkForUpdatesButton;
        private TableLayoutPanel tableLayoutPanel_wait;
        private PictureBox pictureBox6;
        private Label label3;
        private Timer timer3;
        private Panel panel_rename;
        private TableLayoutPanel tableLayoutPanel_rename;
        private Panel panel_rename_edit;
        private TextBox textBox_rename;
        private Label label1;
        private RoundButton button_rename;
        /// <summary>
        /// Last download-list body fetched by UIUpdate; null when the request failed.
        /// </summary>
        private string httpResponse = "";

        [DllImport("user32.dll")]
        internal static extern bool GetCursorPos(out Point lpPoint);
        private Timer timer4;

        /// <summary>
        /// Chooses Chinese or English string resources by UI culture. For Chinese the designer
        /// texts stay; otherwise six control texts are replaced from ResourceEn and isEnglish is
        /// set. UIEmpty and InitPara must run after InitializeComponent because they touch the
        /// controls it creates.
        /// </summary>
        public Form_Update()
        {
            // Substring match, so any culture name containing zh-CN selects Chinese and every
            // other culture falls back to English.
            if (CultureInfo.CurrentUICulture.Name.Contains("zh-CN"))
            {
                this.resourceManager = new ResourceManager(typeof(Properties.ResourceZh));
                this.InitializeComponent();
            }
            else
            {
                this.resourceManager = new ResourceManager(typeof(Properties.ResourceEn));
                this.InitializeComponent();
                this.label3.Text = this.resourceManager.GetString("label3.Text");
                this.label2.Text = this.resourceManager.GetString("label2.Text");
                this.checkForUpdatesButton.Text = this.resourceManager.GetString("checkForUpdatesButton.Text");
                this.button_update.Text = this.resourceManager.GetString("button_update.Text");
                this.updateMessgeLabel.Text = this.resourceManager.GetString("updateMessgeLabel.Text");
                this.button_rename.Text = this.resourceManager.GetString("Rename.Text");
                // UIUpdate reads this flag to show informationEn instead of information.
                this.isEnglish = true;
            }
            this.UIEmpty();
            this.InitPara();
            // Raises the per-host HTTP connection limit of the process for the later WebRequest
            // and WebClient calls.
            ServicePointManager.DefaultConnectionLimit = 50;
        }

        private void lanrodexGoUpdate()
        {
            string currentVersion = "";
            try
            {
                FileVersionInfo versionInfo = FileVersionInfo.GetVersionInfo(Application.ExecutablePath);
                currentVersion = string.Format("{0}.{1}.{2}.{3}",
                    versionInfo.FileMajorPart,
                    versionInfo.FileMinorPart,
                    versionInfo.FileBuildPart,
                    versionInfo.FilePrivatePart);
            }
            catch (Exception)
            {
                throw;
            }
            // HttpGet returns null after a WebException, and the IsNullOrEmpty test skips parsing
            // in that case.
            string response = this.HttpGet(this.winAppdownloadUrl);
            if (!string.IsNullOrEmpty(response))
            {
                JObject jobject = (JObject)JsonConvert.DeserializeObject(response);
                jobject["information"].ToString();
                jobject["informationEn"].ToString();
                jobject["appUrl"].ToString();
                string latestVersion = jobject["versionNumber"].ToString();
                string.Compare(latestVersion, currentVersion);
            }
        }

        /// <summary>
        /// Blocking GET that returns the body decoded as UTF-8. On a WebException it shows the
        /// localized server-error box and returns null; any other exception reaches the caller.
        /// UIUpdate also calls it on the UI thread, so the window stalls until the response
        /// arrives.
        /// </summary>
        private string HttpGet(string api)
        {
            GC.Collect();
            string result = null;
            try
            {
                // Sets the allowed TLS versions for the whole process, not just this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(api);
                httpWebRequest.Method = "GET";
                httpWebRequest.ContentType = "text/html;charset=UTF-8";
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse())
                using (StreamReader streamReader = new StreamReader(httpWebResponse.GetResponseStream(), Encoding.UTF8))
                {
                    result = streamReader.ReadToEnd();
                }
            }
            catch (WebException)
            {
                MessageBox.Show(this.resourceManager.GetString("updateLater.Text"), this.resourceManager.GetString("ServerAbnormal.Text"));
            }
            return result;
        }

        /// <summary>
        /// Collapses the rename table by shifting it by panel_rename_edit.Location.Y - 45; at the
        /// designer Y of 3 this is -42. Polling then starts on the HID link, and the version
        /// request runs synchronously, because Invoke on a delegate runs on the calling thread.
        /// </summary>
        private void InitPara()
        {
            this.ResizeRenameLayout(this.reHeight = this.panel_rename_edit.Location.Y - 45);
            this.smartLink = this.hidLink;
            new Form_Update.ThreadFunDelegate(this.lanrodexGoUpdate).Invoke();
        }

        /// <summary>
        /// Tries HID first and falls back to UART. If the previous run left the UART link active,
        /// it is closed and HID is tried again first. Before switching to UART, the firmware
        /// buffer, header and info table are copied from hidLink, because the update steps read
        /// them through smartLink. Throws when neither link finds the device.
        /// </summary>
        private void SearchBeltazaDevice()
        {
            this.m_progressInfo_MessageEvent("Connecting the device...", this.CORRECT_COLOR);
            if (Equals(this.smartLink.GetType(), this.uartLink.GetType()))
            {
                this.smartLink.Close();
                this.smartLink = this.hidLink;
            }
            if (!this.smartLink.SearchBeltazaDevice())
            {
                this.uartLink.UpdateFileBuf = this.hidLink.UpdateFileBuf;
                this.uartLink.FileHeadInfo = this.hidLink.FileHeadInfo;
                this.uartLink.AppInfoTable = this.hidLink.AppInfoTable;
                if (Equals(this.smartLink.GetType(), this.hidLink.GetType()))
                {
                    this.smartLink.Close();
                    this.smartLink = this.uartLink;
                }
                if (!this.smartLink.SearchBeltazaDevice())
                {
                    throw new Exception("Connect the device failed.");
                }
            }
        }

        /// <summary>
        /// Sends the query and reads up to 10 model bytes from RxBuffer[21..30], stopping at the
        /// first zero. The model string C4EVO is refused unless GetOdmNo returns 1. On success,
        /// LinkUIUpdate is marshalled to the UI thread.
        /// </summary>
        private void QueryDeviceInfoCmd()
        {
            this.m_progressInfo_MessageEvent("Querying device information...", this.CORRECT_COLOR);
            if (!this.smartLink.QueryDeviceInfoCmd())
            {
                throw new Exception("Query device information failed.");
            }
            string str = "";
            for (int i = 0; i < 10; i++)
            {
                if (this.smartLink.RxBuffer[21 + i] == 0)
                {
                    break;
                }
                str += ((char)this.smartLink.RxBuffer[21 + i]).ToString();
            }
            if (this.smartLink.GetOdmNo() != 1 && str == "C4EVO")
            {
                throw new Exception("The device not support.");
            }
            this.linkUIDelegate = new Form_Update.LinkUIDelegate(this.LinkUIUpdate);
            this.Invoke(this.linkUIDelegate);
        }

        private void LinkUIUpdate()
        {
            if (!this.linkStatus)
            {
                this.isStatus = true;
                this.tableLayoutPanel_wait.Visible = false;
                this.panel_device.Visible = true;
                this.tableLayoutPanel_updateInfo.Visible = true;
                base.Refresh();
                this.linkStatus = true;
                byte[] array = new byte[8];
                int num = 21;
                int num2 = 0;
                while (num < 29)
                {
                    array[num2] = this.smartLink.RxBuffer[num];
                    num++;
                    num2++;
                }
                this.appVersionId = string.Concat(
                    this.smartLink.RxBuffer[17].ToString(),
                    ".",
                    this.smartLink.RxBuffer[18].ToString(),
                    ".",
                    this.smartLink.RxBuffer[19].ToString(),
                    ".",
                    this.smartLink.RxBuffer[20].ToString());
                this.versionTitleLabel.Text = "V " + this.appVersionId;
                this.name = Encoding.ASCII.GetString(array);
                this.Invoke(new Form_Update.UIDelegate(this.UIUpdate));
            }
        }

        /// <summary>
        /// Returns the form to its waiting state and clears the connection and check flags, so the
        /// next successful query runs LinkUIUpdate again.
        /// </summary>
        private void NoLinkUIUpdate()
        {
            this.UIEmpty();
            this.isCheckClicked = false;
            this.isVersion = false;
            this.isStatus = false;
            this.linkStatus = false;
            this.tableLayoutPanel_wait.Visible = true;
            this.tableLayoutPanel_updateInfo.Visible = false;
            this.panel_device.Visible = false;
            this.tableLayoutPanel_updateStatus.Visible = false;
        }

        /// <summary>
        /// Sends the update command and maps status byte RxBuffer[1] values 1 to 4 to localized
        /// errors; any other value continues. It then waits 2 s and searches again on the same
        /// link, without the HID/UART fallback, and throws if the device is not found.
        /// </summary>
        private void AppUpdateCmd()
        {
            this.m_progressInfo_MessageEvent(resourceManager.GetString("RebootAndRunTheNewSpplication.Text"), this.CORRECT_COLOR);
            if (!this.smartLink.AppUpdateCmd())
            {
                throw new Exception(resourceManager.GetString("UpdateFailure.Text"));
            }
            switch (this.smartLink.RxBuffer[1])
            {
                case 0:
                    break;
                case 1:
                    throw new Exception(resourceManager.GetString("DeviceStatus_1.Text"));
                case 2:
                    throw new Exception(resourceManager.GetString("DeviceStatus_2.Text"));
                case 3:
                    throw new Exception(resourceManager.GetString("DeviceStatus_3.Text"));
                case 4:
                    throw new Exception(resourceManager.GetString("DeviceStatus_4.Text"));
            }
            Thread.Sleep(2000);
            if (!this.smartLink.SearchBeltazaDevice())
            {
                throw new Exception(resourceManager.GetString("NotDisconnectDuring.Text"));
            }
        }

        /// <summary>
        /// Success needs both the command result and a zero in RxBuffer[2].
        /// </summary>
        private void EraseAppCmd()
        {
            this.m_progressInfo_MessageEvent(resourceManager.GetString("EraseApps.Text"), this.CORRECT_COLOR);
            if (!this.smartLink.EraseAppCmd() || this.smartLink.RxBuffer[2] != 0)
            {
                throw new Exception(resourceManager.GetString("EraseAppsFailed.Text"));
            }
        }

        /// <summary>
        /// Writes the application image in BLOCK_SIZE steps from AppStorageOffset until AppSize
        /// bytes are covered. With AppSize 1000 and a block of 256, four writes report progress
        /// 256, 512, 768 and 1000, because Math.Min caps the last step at AppSize. An AppSize of 0
        /// returns at once and also skips the checksum.
        /// </summary>
        private void WriteAppCmd()
        {
            if (this.smartLink.FileHeadInfo.AppSize == 0u)
            {
                return;
            }
            this.m_progressInfo_MessageEvent(resourceManager.GetString("InstallingTheApplication.Text"), this.CORRECT_COLOR);
            this.smartLink.AppUpdateWriteAddress = this.smartLink.FileHeadInfo.AppStorageOffset;
            while (this.smartLink.AppUpdateWriteAddress - this.smartLink.FileHeadInfo.AppStorageOffset < this.smartLink.FileHeadInfo.AppSize)
            {
                if (!this.smartLink.WriteAppCmd())
                {
                    throw new Exception(resourceManager.GetString("WriteFailed.Text"));
                }
                this.smartLink.AppUpdateWriteAddress += SmartLink.BLOCK_SIZE;
                // Progress is scaled to AppSize + DataSize, so the data phase can continue the
                // same bar.
                this.m_comm_ProgressEvent((int)Math.Min(this.smartLink.AppUpdateWriteAddress - this.smartLink.FileHeadInfo.AppStorageOffset, this.smartLink.FileHeadInfo.AppSize), (int)(this.smartLink.FileHeadInfo.AppSize + this.smartLink.FileHeadInfo.DataSize));
            }
            this.AppCheckSumCmd();
        }

        private void AppCheckSumCmd()
        {
            this.m_progressInfo_MessageEvent(resourceManager.GetString("StartCheckingTheApplication.Text"), this.CORRECT_COLOR);
            if (!this.smartLink.AppCheckSumCmd() || this.smartLink.RxBuffer[2] != 0)
            {
                throw new Exception(resourceManager.GetString("ApplicationVerificationFailed.Text"));
            }
        }

        /// <summary>
        /// Same loop as WriteAppCmd, but for the data section from DataStorageOffset. AppSize is
        /// added to the progress value, so with AppSize 1000 and DataSize 500 the bar runs from
        /// 1000 on to 1500. A DataSize of 0 skips both the writes and the checksum.
        /// </summary>
        private void WriteAppDataCmd()
        {
            if (this.smartLink.FileHeadInfo.DataSize == 0u)
            {
                return;
            }
            this.m_progressInfo_MessageEvent(resourceManager.GetString("UpdatingData.Text"), this.CORRECT_COLOR);
            this.smartLink.ExFlashUpdateWriteAddress = this.smartLink.FileHeadInfo.DataStorageOffset;
            while (this.smartLink.ExFlashUpdateWriteAddress - this.smartLink.FileHeadInfo.DataStorageOffset < this.smartLink.FileHeadInfo.DataSize)
            {
                if (!this.smartLink.WriteAppDataCmd())
                {
                    throw new Exception(resourceManager.GetString("UpdateFailure.Text"));
                }
                this.smartLink.ExFlashUpdateWriteAddress += SmartLink.BLOCK_SIZE;
                this.m_comm_ProgressEvent((int)(Math.Min(this.smartLink.ExFlashUpdateWriteAddress - this.smartLink.FileHeadInfo.DataStorageOffset, this.smartLink.FileHeadInfo.DataSize) + this.smartLink.FileHeadInfo.AppSize), (int)(this.smartLink.FileHeadInfo.AppSize + this.smartLink.FileHeadInfo.DataSize));
            }
            this.AppDataCheckSumCmd();
        }

        /// <summary>
        /// Unlike AppCheckSumCmd, which tests RxBuffer[2] for zero, this check compares RxBuffer[1]
        /// with SmartLink.ACK.
        /// </summary>
        private void AppDataCheckSumCmd()
        {
            this.m_progressInfo_MessageEvent(resourceManager.GetString("StartCheckingTheApplication.Text"), this.CORRECT_COLOR);
            if (!this.smartLink.AppDataCheckSumCmd() || this.smartLink.RxBuffer[1] != SmartLink.ACK)
            {
                throw new Exception(resourceManager.GetString("ApplicationVerificationFailed.Text"));
            }
        }

        private void RebootToAppCmd()
        {
            this.m_progressInfo_MessageEvent(resourceManager.GetString("RebootAndRunTheNewSpplication.Text"), this.CORRECT_COLOR);
            if (!this.smartLink.RebootToAppCmd())
            {
                throw new Exception(resourceManager.GetString("RestartFailed.Text"));
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread started by timer6. Every step signals failure by throwing,
        /// and the single catch turns the exception text into a UI message. For updates, the order
        /// load, match, update, erase, write app, write data, reboot must be kept, because each
        /// step relies on the state the previous one leaves.
        /// </summary>
        private void AsyncThread(Form_Update.TaskType type)
        {
            try
            {
                this.sw.Restart();
                if (!this.isDeviceConnect)
                {
                    this.SearchBeltazaDevice();
                }
                if (type == Form_Update.TaskType.tyUpdate)
                {
                    this.LoadFirmWareFile();
                    // LoadFirmWareFile fills only hidLink, so the UART link gets the same buffers
                    // in case it is the active one.
                    this.uartLink.UpdateFileBuf = this.hidLink.UpdateFileBuf;
                    this.uartLink.FileHeadInfo = this.hidLink.FileHeadInfo;
                    this.uartLink.AppInfoTable = this.hidLink.AppInfoTable;
                    this.FirmwareMatchCheck();
                    this.AppUpdateCmd();
                    this.EraseAppCmd();
                    this.WriteAppCmd();
                    this.WriteAppDataCmd();
                    this.RebootToAppCmd();
                    // Cleared before the success UI, so a later failure of a check run can reset
                    // the panels again.
                    this.isUpdating = false;
                    // Removes the downloaded file, so another update needs a fresh download by
                    // UIUpdate or the update button.
                    if (File.Exists(this.FIRMWARE_FILE_PATH))
                    {
                        File.Delete(this.FIRMWARE_FILE_PATH);
                    }
                    // The success state is applied through Invoke, because this code runs off the
                    // UI thread.
                    Task task = new Task(delegate
                    {
                        base.Invoke(new MethodInvoker(delegate
                        {
                            this.updateImg.Image = Properties.Resources.SuccessIcon;
                            this.versionTitleLabel.Text = "V " + this.versionNumber;
                            this.isVersion = false;
                        }));
                    });
                    task.Start();
                    this.m_progressInfo_MessageEvent(resourceManager.GetString("UpdateSucceed.Text"), this.CORRECT_COLOR);
                }
                else
                {
                    if (type == Form_Update.TaskType.tyRename)
                    {
                        this.RenameDeviceCmd();
                    }
                    else if (type == Form_Update.TaskType.tyCheck)
                    {
                        this.QueryDeviceInfoCmd();
                    }
                }
                // Reached only when no step threw, so the next run skips the device search.
                this.isDeviceConnect = true;
            }
            catch (Exception ex)
            {
                // The UI is reset only if the device had been linked and no update was in
                // progress. A failed update leaves the status panel up with the error text.
                if (!this.isUpdating && this.linkStatus)
                {
                    this.noLinkUIDelegate = new Form_Update.NoLinkUIDelegate(this.NoLinkUIUpdate);
                    this.Invoke(this.noLinkUIDelegate);
                }
                this.isUpdating = false;
                this.isDeviceConnect = false;
                // Goes to the device-info label for check runs and to the progress label
                // otherwise.
                this.m_comm_MessageEvent(ex.Message, this.ERR_COLOR);
            }
            finally
            {
                this.sw.Stop();
            }
        }

        /// <summary>
        /// Clears the 8-byte rename buffer and copies the text one char per byte, so "AB" becomes
        /// 41 42 followed by six zeros. The designer caps the text box at 8 characters, matching
        /// the buffer size.
        /// </summary>
        private void RenameDeviceCmd()
        {
            for (int i = 0; i < 8; i++)
            {
                this.smartLink.renameArray[i] = 0;
            }
            for (int j = 0; j < this.textBox_rename.Text.Length; j++)
            {
                this.smartLink.renameArray[j] = (byte)this.textBox_rename.Text.ToCharArray()[j];
            }
            if (!this.smartLink.RenameDeviceCmd())
            {
                throw new Exception("Rename failed.");
            }
            this.m_progressInfo_MessageEvent("Rename succeed.", this.CORRECT_COLOR);
        }

        /// <summary>
        /// Compares RxBuffer[1..8] with the eight DeviceID bytes of the file's info table, and
        /// RxBuffer[9..10] with its hardware major and minor version. Any mismatch stops the update
        /// before anything is erased.
        /// </summary>
        private void FirmwareMatchCheck()
        {
            bool flag = false;
            if (this.smartLink.RxBuffer[1] != this.smartLink.AppInfoTable.DeviceID0)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[2] != this.smartLink.AppInfoTable.DeviceID1)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[3] != this.smartLink.AppInfoTable.DeviceID2)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[4] != this.smartLink.AppInfoTable.DeviceID3)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[5] != this.smartLink.AppInfoTable.DeviceID4)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[6] != this.smartLink.AppInfoTable.DeviceID5)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[7] != this.smartLink.AppInfoTable.DeviceID6)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[8] != this.smartLink.AppInfoTable.DeviceID7)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[9] != this.smartLink.AppInfoTable.HwMajorVersion)
            {
                flag = true;
            }
            if (this.smartLink.RxBuffer[10] != this.smartLink.AppInfoTable.HwMinorVersion)
            {
                flag = true;
            }
            if (flag)
            {
                throw new Exception(resourceManager.GetString("UpdateIsTerminated.Text"));
            }
        }

        /// <summary>
        /// Callback given to BeginInvoke. timer6 learns of completion by polling
        /// asyncResult.IsCompleted instead.
        /// </summary>
        private void Completed(IAsyncResult result)
        {
        }

        /// <summary>
        /// Ignores messages while the current run is a check, so polling does not overwrite
        /// progress text. Calls from the worker are re-invoked on the label's thread.
        /// </summary>
        private void m_progressInfo_MessageEvent(string msg, Color color)
        {
            if (this.taskType == Form_Update.TaskType.tyCheck)
            {
                return;
            }
            if (this.label_progressInfo.InvokeRequired)
            {
                this.label_progressInfo.Invoke(new Form_Update.InvokeCallback_Msg(this.m_progressInfo_MessageEvent), msg, color);
                return;
            }
            this.label_progressInfo.ForeColor = color;
            this.label_progressInfo.Text = msg;
        }

        private void m_comm_MessageEvent(string msg, Color color)
        {
            if (this.taskType == Form_Update.TaskType.tyCheck)
            {
                this.m_deviceInfo_MessageEvent(msg, color);
            }
            else
            {
                this.m_progressInfo_MessageEvent(msg, color);
            }
        }

        /// <summary>
        /// Marshals to the UI thread, sets the bar, and places the percentage label at the bar's
        /// filled edge. With val 500, max 2000, bar width 334 and label width 38, the text is 25%
        /// and x = 500*334/2000 - 38 = 45. A negative x is clamped to 0.
        /// </summary>
        private void m_comm_ProgressEvent(int val, int max)
        {
            if (this.progressBar_update.InvokeRequired)
            {
                this.progressBar_update.Invoke(new Form_Update.InvokeCallback_Progress(this.m_comm_ProgressEvent), val, max);
                return;
            }
            this.progressBar_update.Maximum = max;
            this.progressBar_update.Value = val;
            this.label_progress.Text = (val * 100 / this.progressBar_update.Maximum).ToString() + "%";
            int num = val * this.progressBar_update.Width / this.progressBar_update.Maximum - this.label_progress.Width;
            int y = this.label_progress.Location.Y;
            this.label_progress.Location = new Point((num < 0) ? 0 : num, y);
        }

        /// <summary>
        /// Reads the whole file and parses the header struct at offset 0. The body, from the end of
        /// the header to header + AppSize + DataSize, is decrypted in place before the additive
        /// checksum is verified, so the checksum covers the decrypted words. The info table is then
        /// parsed and the bar reset to 0. Throws when the file is missing or either check fails.
        /// </summary>
        private void LoadFirmWareFile()
        {
            if (File.Exists(this.FIRMWARE_FILE_PATH))
            {
                this.hidLink.UpdateFileBuf = File.ReadAllBytes(this.FIRMWARE_FILE_PATH);
                this.hidLink.FileHeadInfo = (SmartLink.TFileHeadInfo)SCU.Form_Update.ByteToStruct(this.hidLink.UpdateFileBuf, 0, typeof(SmartLink.TFileHeadInfo));
                // The header's FileCheckSum serves as the initial rolling key and EncryptionKey as
                // the step value.
                this.DecryptFile(this.hidLink.UpdateFileBuf, this.hidLink.FileHeadInfo.AppSize + this.hidLink.FileHeadInfo.DataSize + (uint)Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo)), this.hidLink.FileHeadInfo.EncryptionKey, this.hidLink.FileHeadInfo.FileCheckSum);
                if (!this.FirmwareFileCheck(this.hidLink.UpdateFileBuf, this.hidLink.FileHeadInfo.AppSize + this.hidLink.FileHeadInfo.DataSize + (uint)Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo))))
                {
                    throw new Exception("The firmware checksum is error.");
                }
                if (!this.GetFlashHdInfoTab())
                {
                    throw new Exception("The firmware file information is incorrect.");
                }
                this.m_progressInfo_MessageEvent("The firmware file was loaded successfully.", this.CORRECT_COLOR);
                this.m_comm_ProgressEvent(0, (int)(this.hidLink.FileHeadInfo.AppSize + this.hidLink.FileHeadInfo.DataSize));
                return;
            }
            throw new Exception("The firmware file not exist.");
        }

        /// <summary>
        /// Clears every server-derived field and label and restores the default update icon.
        /// </summary>
        private void UIEmpty()
        {
            this.deviceName = "";
            this.information = "";
            this.informationEn = "";
            this.firmwareUrl = "";
            this.versionNumber = "";
            this.img = "";
            this.updateImg.Image = Properties.Resources.updateIcon;
            this.deviceImage.Image = null;
            this.versionTitleLabel.Text = "";
            this.updateNameVersionLabel.Text = "";
            this.informationLabel.Text = "";
        }

        private void UIUpdate()
        {
            this.httpResponse = "";
            this.httpResponse = this.HttpGet(this.downloadListUrl);
            Thread.Sleep(500);
            if (!string.IsNullOrEmpty(this.httpResponse))
            {
                JObject jobject = (JObject)JsonConvert.DeserializeObject(this.httpResponse);
                for (int i = 0; i < jobject["downloadList"].Count(); i++)
                {
                    // Strips NUL padding from the 8-byte device name, so a shorter name can equal
                    // the server's model string.
                    this.name = this.name.Replace("\0", "");
                    if (jobject["downloadList"][i]["model"].ToString().Equals(this.name))
                    {
                        this.deviceName = jobject["downloadList"][i]["deviceName"].ToString();
                        this.information = jobject["downloadList"][i]["information"].ToString();
                        this.informationEn = jobject["downloadList"][i]["informationEn"].ToString();
                        this.firmwareUrl = jobject["downloadList"][i]["firmwareUrl"].ToString();
                        this.versionNumber = jobject["downloadList"][i]["versionNumber"].ToString();
                        this.img = jobject["downloadList"][i]["img"].ToString();
                    }
                }
                if (!string.IsNullOrEmpty(this.img))
                {
                    this.deviceImage.Image = Image.FromStream(new MemoryStream(new WebClient().DownloadData(this.img)));
                }
                if (this.isEnglish)
                {
                    this.informationLabel.Text = this.informationEn;
                }
                else
                {
                    this.informationLabel.Text = this.information;
                }
                this.updateNameVersionLabel.Text = this.deviceName + " V" + this.versionNumber;
                if (this.smartLink.RxBuffer[17] > 20)
                {
                    this.isVersion = true;
                    if (!string.IsNullOrEmpty(this.firmwareUrl))
                    {
                        try
                        {
                            using (WebClient webClient = new WebClient())
                            {
                                webClient.DownloadFile(this.firmwareUrl, this.FIRMWARE_FILE_PATH);
                            }
                        }
                        catch (WebException)
                        {
                            MessageBox.Show(this.resourceManager.GetString("updateLater.Text"), this.resourceManager.GetString("ServerAbnormal.Text"));
                            return;
                        }
                        if (this.isCheckClicked)
                        {
                            MessageBox.Show(this.resourceManager.GetString("PleaseClickUpdate.Text"), this.resourceManager.GetString("FoundTheLatestFirmware.Text"));
                            return;
                        }
                    }
                    else if (this.isCheckClicked)
                    {
                        MessageBox.Show(this.resourceManager.GetString("NotUpdateable.Text"));
                        return;
                    }
                }
                else if (!string.IsNullOrEmpty(this.versionNumber))
                {
                    string[] array = this.versionNumber.Split('.');
                    // Each Convert.ToInt32 parses one dot-separated part of versionNumber, so that
                    // value needs four numeric parts.
                    if (this.smartLink.RxBuffer[17] < Convert.ToInt32(array[0]))
                    {
                        this.isVersion = true;
                    }
                    else if (this.smartLink.RxBuffer[17] == Convert.ToInt32(array[0]))
                    {
                        if (this.smartLink.RxBuffer[18] < Convert.ToInt32(array[1]))
                        {
                            this.isVersion = true;
                        }
                        else if (this.smartLink.RxBuffer[18] == Convert.ToInt32(array[1]))
                        {
                            if (this.smartLink.RxBuffer[19] < Convert.ToInt32(array[2]))
                            {
                                this.isVersion = true;
                            }
                            else if (this.smartLink.RxBuffer[19] == Convert.ToInt32(array[2]) && this.smartLink.RxBuffer[20] < Convert.ToInt32(array[3]))
                            {
                                this.isVersion = true;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(this.firmwareUrl) && this.isVersion)
                    {
                        try
                        {
                            using (WebClient webClient2 = new WebClient())
                            {
                                webClient2.DownloadFile(this.firmwareUrl, this.FIRMWARE_FILE_PATH);
                            }
                        }
                        catch (WebException)
                        {
                            MessageBox.Show(this.resourceManager.GetString("updateLater.Text"), this.resourceManager.GetString("ServerAbnormal.Text"));
                            return;
                        }
                        if (this.isCheckClicked)
                        {
                            MessageBox.Show(this.resourceManager.GetString("PleaseClickUpdate.Text"), this.resourceManager.GetString("FoundTheLatestFirmware.Text"));
                            return;
                        }
                    }
                    else if (this.isCheckClicked)
                    {
                        MessageBox.Show(this.resourceManager.GetString("NotUpdateable.Text"));
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// 20 ms one-shot. It turns the update request into the next task only while a check run is
        /// current; otherwise it just stops.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (this.taskType == Form_Update.TaskType.tyCheck)
            {
                this.nextTaskType = Form_Update.TaskType.tyUpdate;
            }
            this.timer1.Stop();
        }

        private void Form_Update_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Reads the info table's address at header + 40 and rejects 0 and all-ones. It subtracts
        /// AppStorageOffset to get an offset into the image: offset 0x8000 and address 0x8200 give
        /// 0x200, and the table is read at header + 0x200. An address below the offset wraps to a
        /// large uint and fails the AppSize test. The file's AppSize must not exceed the table's
        /// AppSize, and AppDataCheck must be either the marker, which is then set to 0xFF in the
        /// buffer, or all-ones.
        /// </summary>
        private bool GetFlashHdInfoTab()
        {
            uint num = BitConverter.ToUInt32(this.hidLink.UpdateFileBuf, Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo)) + (int)TARGET_INFO_TAB_VECTOR_ADD);
            if (num == 0u)
            {
                return false;
            }
            if (num == uint.MaxValue)
            {
                return false;
            }
            num -= this.hidLink.FileHeadInfo.AppStorageOffset;
            if (num > this.hidLink.FileHeadInfo.AppSize)
            {
                return false;
            }
            this.hidLink.AppInfoTable = (SmartLink.TFlashInfoTable)SCU.Form_Update.ByteToStruct(this.hidLink.UpdateFileBuf, Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo)) + (int)num, typeof(SmartLink.TFlashInfoTable));
            if (this.hidLink.FileHeadInfo.AppSize > this.hidLink.AppInfoTable.AppSize)
            {
                return false;
            }
            if (this.hidLink.AppInfoTable.AppDataCheck == APP_DATA_CHECK)
            {
                for (int i = 0; i < 4; i++)
                {
                    this.hidLink.UpdateFileBuf[Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo)) + (int)num + i] = byte.MaxValue;
                }
            }
            else if (this.hidLink.AppInfoTable.AppDataCheck != APP_DATA_CHECK_NULL)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sums little-endian 32-bit words from the end of the header to Size, letting the sum wrap
        /// in uint, and compares it with the header's FileCheckSum.
        /// </summary>
        private bool FirmwareFileCheck(byte[] FileBuf, uint Size)
        {
            uint num = 0u;
            for (int i = Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo)); i < Size; i += 4)
            {
                num += BitConverter.ToUInt32(FileBuf, i);
            }
            return num == this.hidLink.FileHeadInfo.FileCheckSum;
        }

        /// <summary>
        /// XORs each 32-bit word after the header with a rolling key and writes it back in place.
        /// After each word the key becomes (Key2 + Key1) ^ Key1. With Key1 3 and Key2 5, the words
        /// are XORed with 5, 11, 13 and so on.
        /// </summary>
        private void DecryptFile(byte[] FileBuf, uint Size, uint Key1, uint Key2)
        {
            for (int i = Marshal.SizeOf(typeof(SmartLink.TFileHeadInfo)); i < Size; i += 4)
            {
                uint num = BitConverter.ToUInt32(FileBuf, i) ^ Key2;
                Key2 += Key1;
                Key2 ^= Key1;
                byte[] bytes = BitConverter.GetBytes(num);
                for (int j = 0; j < 4; j++)
                {
                    FileBuf[i + j] = bytes[j];
                }
            }
        }

        /// <summary>
        /// Ignored while updating. A task sets isCheckClicked and invokes UIUpdate on the UI
        /// thread, so its result boxes appear, then shows the info panel. The flag stays set until
        /// NoLinkUIUpdate clears it.
        /// </summary>
        private void checkForUpdatesButton_Click(object sender, EventArgs e)
        {
            if (!this.isUpdating)
            {
                Task task = new Task(delegate
                {
                    this.isCheckClicked = true;
                    base.Invoke(new MethodInvoker(this.UIUpdate));
                    base.Invoke(new MethodInvoker(delegate
                    {
                        this.tableLayoutPanel_updateInfo.Visible = true;
                        this.tableLayoutPanel_updateStatus.Visible = false;
                    }));
                });
                task.Start();
            }
        }

        /// <summary>
        /// Ignored while timer1 is still pending. If newer firmware is known, or the major version
        /// is above 20, it switches to the status panel and starts timer1, which queues tyUpdate.
        /// Otherwise it asks to reinstall; on OK it downloads firmwareUrl, if set, over the
        /// existing file, waits 2 s on the UI thread and proceeds the same way. If no file exists,
        /// LoadFirmWareFile reports it.
        /// </summary>
        private void update_button_Click(object sender, EventArgs e)
        {
            if (!this.timer1.Enabled)
            {
                if (this.smartLink.RxBuffer[17] > 20 || this.isVersion)
                {
                    this.tableLayoutPanel_updateInfo.Visible = false;
                    this.tableLayoutPanel_updateStatus.Visible = true;
                    this.timer1.Start();
                    this.isUpdating = true;
                    return;
                }
                if (MessageBox.Show(this.resourceManager.GetString("FirmwareRepair.Text"), "", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    if (!string.IsNullOrEmpty(this.firmwareUrl))
                    {
                        try
                        {
                            using (WebClient webClient = new WebClient())
                            {
                                webClient.DownloadFile(this.firmwareUrl, this.FIRMWARE_FILE_PATH);
                            }
                        }
                        catch (WebException)
                        {
                            MessageBox.Show(this.resourceManager.GetString("updateLater.Text"), this.resourceManager.GetString("ServerAbnormal.Text"));
                            return;
                        }
                    }
                    Thread.Sleep(2000);
                    this.tableLayoutPanel_updateInfo.Visible = false;
                    this.tableLayoutPanel_updateStatus.Visible = true;
                    this.timer1.Start();
                    this.isUpdating = true;
                }
            }
        }

        /// <summary>
        /// Copies Marshal.SizeOf(type) bytes from offset into unmanaged memory and marshals them
        /// into a new object. Returns null when the buffer is too short: size 64 at offset 10 in a
        /// 70-byte buffer needs 74 bytes, so null comes back.
        /// </summary>
        public static object ByteToStruct(byte[] bytes, int offset, Type type)
        {
            int num = Marshal.SizeOf(type);
            if (num + offset > bytes.Length)
            {
                return null;
            }
            byte[] array = new byte[num];
            Array.Copy(bytes, offset, array, 0, num);
            IntPtr intPtr = Marshal.AllocHGlobal(num);
            Marshal.Copy(array, 0, intPtr, num);
            object result = Marshal.PtrToStructure(intPtr, type);
            Marshal.FreeHGlobal(intPtr);
            return result;
        }

        /// <summary>
        /// Marshals to the label's thread when needed, then sets text and colour.
        /// </summary>
        private void m_deviceInfo_MessageEvent(string msg, Color color)
        {
            if (this.label_deviceInfo.InvokeRequired)
            {
                this.label_deviceInfo.Invoke(new Form_Update.InvokeCallback_Msg(this.m_deviceInfo_MessageEvent), msg, color);
                return;
            }
            this.label_deviceInfo.ForeColor = color;
            this.label_deviceInfo.Text = msg;
        }

        /// <summary>
        /// Does not rename at once. While a check run is current, it queues tyRename for timer6's
        /// next tick.
        /// </summary>
        private void button_rename_Click(object sender, EventArgs e)
        {
            if (this.taskType == Form_Update.TaskType.tyCheck)
            {
                this.nextTaskType = Form_Update.TaskType.tyRename;
            }
        }

        /// <summary>
        /// Moves the rename table by a relative amount, so callers pass a delta, not a position.
        /// </summary>
        private void ResizeRenameLayout(int height)
        {
            this.tableLayoutPanel_rename.Location = new Point(this.tableLayoutPanel_rename.Location.X, this.tableLayoutPanel_rename.Location.Y + height);
        }

        /// <summary>
        /// Every 10 ms moves the table 2 px toward reHeight and stops within ±1. From Y 10 toward 0
        /// it steps 8, 6, 4, 2, 0. When it arrives collapsed with an empty text box, the grey
        /// placeholder state returns, so the next click clears the text again.
        /// </summary>
        private void timer3_Tick(object sender, EventArgs e)
        {
            int num = 2;
            if (this.tableLayoutPanel_rename.Location.Y > this.reHeight + num / 2)
            {
                this.ResizeRenameLayout(-num);
                return;
            }
            if (this.tableLayoutPanel_rename.Location.Y < this.reHeight - num / 2)
            {
                this.ResizeRenameLayout(num);
                return;
            }
            if (this.textBox_rename.Text == "" && this.reHeight == this.panel_rename_edit.Location.Y - 45)
            {
                this.isFirstInput = true;
                this.textBox_rename.ForeColor = Color.DarkGray;
            }
            this.timer3.Stop();
        }

        /// <summary>
        /// Polls the cursor, by default every 100 ms. When the cursor leaves panel_rename's bounds
        /// and the table is not already targeted as collapsed, it sets the collapsed target and
        /// starts the animation.
        /// </summary>
        private void timer4_Tick(object sender, EventArgs e)
        {
            Point position;
            Form_Update.GetCursorPos(out position);
            position = base.PointToClient(position);
            if (position.X <= this.panel_rename.Location.X || position.X >= this.panel_rename.Location.X + this.panel_rename.Width || position.Y <= this.panel_rename.Location.Y || position.Y >= this.panel_rename.Location.Y + this.panel_rename.Height)
            {
                if (this.reHeight != this.panel_rename_edit.Location.Y - 45)
                {
                    this.reHeight = this.panel_rename_edit.Location.Y - 45;
                    if (!this.timer3.Enabled)
                    {
                        this.timer3.Start();
                    }
                }
            }
        }

        /// <summary>
        /// Hovering the rename button sets target 0, expanding the table.
        /// </summary>
        private void button_rename_MouseEnter(object sender, EventArgs e)
        {
            if (this.reHeight != 0)
            {
                this.reHeight = 0;
                if (!this.timer3.Enabled)
                {
                    this.timer3.Start();
                }
            }
        }

        /// <summary>
        /// The first click after the placeholder state clears the box and switches to the input
        /// colour.
        /// </summary>
        private void textBox_rename_MouseClick(object sender, MouseEventArgs e)
        {
            if (this.isFirstInput)
            {
                this.isFirstInput = false;
                this.textBox_rename.Clear();
                this.textBox_rename.ForeColor = Color.Teal;
            }
        }

        private void textBox_rename_TextChanged(object sender, EventArgs e)
        {
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void label_deviceInfo_Click(object sender, EventArgs e)
        {
        }

        private void informationLabel_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts a new AsyncThread run only when none is pending or the last has completed.
        /// taskType is assigned inside the call, so it is set before the worker starts;
        /// nextTaskType then falls back to tyCheck.
        /// </summary>
        private void timer6_Tick(object sender, EventArgs e)
        {
            if (this.asyncResult == null || this.asyncResult.IsCompleted)
            {
                this.myDelegate = new Form_Update.MyDelegate(this.AsyncThread);
                this.asyncResult = this.myDelegate.BeginInvoke(this.taskType = this.nextTaskType, new AsyncCallback(this.Completed), null);
                this.nextTaskType = Form_Update.TaskType.tyCheck;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. timer6 (500 ms) and timer4 start enabled, so polling begins once
        /// the message loop runs. timer1 (20 ms) and timer3 (10 ms) start stopped until code starts
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SCU.Form_Update));
            this.label_deviceInfo = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.timer6 = new System.Windows.Forms.Timer(this.components);
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel_updateInfo = new System.Windows.Forms.TableLayoutPanel();
            this.updateMessgeLabel = new System.Windows.Forms.Label();
            this.updateNameVersionLabel = new System.Windows.Forms.Label();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.informationLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel_updateStatus = new System.Windows.Forms.TableLayoutPanel();
            this.panel_progress = new System.Windows.Forms.Panel();
            this.label_progress = new System.Windows.Forms.Label();
            this.progressBar_update = new System.Windows.Forms.ProgressBar();
            this.panel_space = new System.Windows.Forms.Panel();
            this.label_progressInfo = new System.Windows.Forms.Label();
            this.updateImg = new System.Windows.Forms.PictureBox();
            this.panel_device = new System.Windows.Forms.Panel();
            this.panel_rename = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_rename = new System.Windows.Forms.TableLayoutPanel();
            this.panel_rename_edit = new System.Windows.Forms.Panel();
            this.textBox_rename = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.button_rename = new GARVORO.RoundButton();
            this.deviceImage = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.versionTitleLabel = new System.Windows.Forms.Label();
            this.button_update = new GARVORO.RoundButton();
            this.checkForUpdatesButton = new GARVORO.RoundButton();
            this.tableLayoutPanel_wait = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.timer4 = new System.Windows.Forms.Timer(this.components);
            this.timer3 = new System.Windows.Forms.Timer(this.components);
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.tableLayoutPanel_updateInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.tableLayoutPanel_updateStatus.SuspendLayout();
            this.panel_progress.SuspendLayout();
            this.panel_space.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updateImg)).BeginInit();
            this.panel_device.SuspendLayout();
            this.panel_rename.SuspendLayout();
            this.tableLayoutPanel_rename.SuspendLayout();
            this.panel_rename_edit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceImage)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tableLayoutPanel_wait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.SuspendLayout();
            // 
            // label_deviceInfo
            // 
            this.label_deviceInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_deviceInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_deviceInfo.Font = new System.Drawing.Font("微软雅黑", 10.6F, System.Drawing.FontStyle.Bold);
            this.label_deviceInfo.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label_deviceInfo.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_deviceInfo.Location = new System.Drawing.Point(0, 0);
            this.label_deviceInfo.Name = "label_deviceInfo";
            this.label_deviceInfo.Size = new System.Drawing.Size(680, 37);
            this.label_deviceInfo.TabIndex = 13;
            this.label_deviceInfo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label_deviceInfo.Click += new System.EventHandler(this.label_deviceInfo_Click);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label_deviceInfo);
            this.panel2.Location = new System.Drawing.Point(354, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(680, 37);
            this.panel2.TabIndex = 16;
            // 
            // timer6
            // 
            this.timer6.Enabled = true;
            this.timer6.Interval = 500;
            this.timer6.Tick += new System.EventHandler(this.timer6_Tick);
            // 
            // timer1
            // 
            this.timer1.Interval = 20;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel1.Controls.Add(this.pictureBox4);
            this.panel1.Controls.Add(this.tableLayoutPanel_updateInfo);
            this.panel1.Controls.Add(this.tableLayoutPanel_updateStatus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(503, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(517, 681);
            this.panel1.TabIndex = 17;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox4.Location = new System.Drawing.Point(370, 622);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(100, 35);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox4.TabIndex = 12;
            this.pictureBox4.TabStop = false;
            // 
            // tableLayoutPanel_updateInfo
            // 
            this.tableLayoutPanel_updateInfo.ColumnCount = 1;
            this.tableLayoutPanel_updateInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_updateInfo.Controls.Add(this.updateMessgeLabel, 0, 0);
            this.tableLayoutPanel_updateInfo.Controls.Add(this.updateNameVersionLabel, 0, 1);
            this.tableLayoutPanel_updateInfo.Controls.Add(this.pictureBox5, 0, 2);
            this.tableLayoutPanel_updateInfo.Controls.Add(this.informationLabel, 0, 3);
            this.tableLayoutPanel_updateInfo.Location = new System.Drawing.Point(1, 103);
            this.tableLayoutPanel_updateInfo.Name = "tableLayoutPanel_updateInfo";
            this.tableLayoutPanel_updateInfo.RowCount = 4;
            this.tableLayoutPanel_updateInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel_updateInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 55F));
            this.tableLayoutPanel_updateInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.tableLayoutPanel_updateInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 209F));
            this.tableLayoutPanel_updateInfo.Size = new System.Drawing.Size(437, 497);
            this.tableLayoutPanel_updateInfo.TabIndex = 2;
            this.tableLayoutPanel_updateInfo.Visible = false;
            // 
            // updateMessgeLabel
            // 
            this.updateMessgeLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.updateMessgeLabel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.updateMessgeLabel.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.updateMessgeLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateMessgeLabel.Location = new System.Drawing.Point(3, 0);
            this.updateMessgeLabel.Name = "updateMessgeLabel";
            this.updateMessgeLabel.Size = new System.Drawing.Size(431, 30);
            this.updateMessgeLabel.TabIndex = 0;
            this.updateMessgeLabel.Text = "最新固件信息";
            this.updateMessgeLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // updateNameVersionLabel
            // 
            this.updateNameVersionLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.updateNameVersionLabel.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.updateNameVersionLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateNameVersionLabel.Location = new System.Drawing.Point(3, 64);
            this.updateNameVersionLabel.Name = "updateNameVersionLabel";
            this.updateNameVersionLabel.Size = new System.Drawing.Size(431, 31);
            this.updateNameVersionLabel.TabIndex = 1;
            this.updateNameVersionLabel.Text = "V 1.1.1.1";
            this.updateNameVersionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.pictureBox5.BackColor = System.Drawing.Color.Silver;
            this.pictureBox5.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox5.Location = new System.Drawing.Point(3, 120);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(431, 1);
            this.pictureBox5.TabIndex = 14;
            this.pictureBox5.TabStop = false;
            // 
            // informationLabel
            // 
            this.informationLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.informationLabel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.informationLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.informationLabel.Location = new System.Drawing.Point(3, 147);
            this.informationLabel.Name = "informationLabel";
            this.informationLabel.Size = new System.Drawing.Size(431, 329);
            this.informationLabel.TabIndex = 13;
            this.informationLabel.Text = "label3";
            this.informationLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.informationLabel.Click += new System.EventHandler(this.informationLabel_Click);
            // 
            // tableLayoutPanel_updateStatus
            // 
            this.tableLayoutPanel_updateStatus.ColumnCount = 1;
            this.tableLayoutPanel_updateStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_updateStatus.Controls.Add(this.panel_progress, 0, 1);
            this.tableLayoutPanel_updateStatus.Controls.Add(this.panel_space, 0, 2);
            this.tableLayoutPanel_updateStatus.Controls.Add(this.updateImg, 0, 0);
            this.tableLayoutPanel_updateStatus.Location = new System.Drawing.Point(54, 158);
            this.tableLayoutPanel_updateStatus.Name = "tableLayoutPanel_updateStatus";
            this.tableLayoutPanel_updateStatus.RowCount = 3;
            this.tableLayoutPanel_updateStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 102F));
            this.tableLayoutPanel_updateStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 62F));
            this.tableLayoutPanel_updateStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel_updateStatus.Size = new System.Drawing.Size(343, 230);
            this.tableLayoutPanel_updateStatus.TabIndex = 11;
            this.tableLayoutPanel_updateStatus.Visible = false;
            // 
            // panel_progress
            // 
            this.panel_progress.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_progress.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel_progress.Controls.Add(this.label_progress);
            this.panel_progress.Controls.Add(this.progressBar_update);
            this.panel_progress.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_progress.Location = new System.Drawing.Point(3, 105);
            this.panel_progress.Name = "panel_progress";
            this.panel_progress.Size = new System.Drawing.Size(337, 56);
            this.panel_progress.TabIndex = 9;
            // 
            // label_progress
            // 
            this.label_progress.AutoSize = true;
            this.label_progress.Font = new System.Drawing.Font("Segoe UI Symbol", 14F);
            this.label_progress.ForeColor = System.Drawing.Color.Green;
            this.label_progress.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_progress.Location = new System.Drawing.Point(3, 3);
            this.label_progress.Name = "label_progress";
            this.label_progress.Size = new System.Drawing.Size(38, 25);
            this.label_progress.TabIndex = 3;
            this.label_progress.Text = "0%";
            // 
            // progressBar_update
            // 
            this.progressBar_update.BackColor = System.Drawing.Color.LightSlateGray;
            this.progressBar_update.ForeColor = System.Drawing.Color.Red;
            this.progressBar_update.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.progressBar_update.Location = new System.Drawing.Point(0, 29);
            this.progressBar_update.Name = "progressBar_update";
            this.progressBar_update.Size = new System.Drawing.Size(334, 10);
            this.progressBar_update.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_update.TabIndex = 2;
            // 
            // panel_space
            // 
            this.panel_space.Controls.Add(this.label_progressInfo);
            this.panel_space.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_space.Location = new System.Drawing.Point(3, 167);
            this.panel_space.Name = "panel_space";
            this.panel_space.Size = new System.Drawing.Size(337, 60);
            this.panel_space.TabIndex = 12;
            // 
            // label_progressInfo
            // 
            this.label_progressInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_progressInfo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label_progressInfo.Font = new System.Drawing.Font("微软雅黑", 10.5F, System.Drawing.FontStyle.Bold);
            this.label_progressInfo.ForeColor = System.Drawing.Color.Green;
            this.label_progressInfo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label_progressInfo.Location = new System.Drawing.Point(0, 0);
            this.label_progressInfo.Name = "label_progressInfo";
            this.label_progressInfo.Size = new System.Drawing.Size(337, 60);
            this.label_progressInfo.TabIndex = 0;
            this.label_progressInfo.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // updateImg
            // 
            this.updateImg.Dock = System.Windows.Forms.DockStyle.Fill;
            this.updateImg.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.updateImg.Location = new System.Drawing.Point(3, 3);
            this.updateImg.Name = "updateImg";
            this.updateImg.Size = new System.Drawing.Size(337, 96);
            this.updateImg.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.updateImg.TabIndex = 13;
            this.updateImg.TabStop = false;
            // 
            // panel_device
            // 
            this.panel_device.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.panel_device.Controls.Add(this.panel_rename);
            this.panel_device.Controls.Add(this.deviceImage);
            this.panel_device.Controls.Add(this.label2);
            this.panel_device.Controls.Add(this.pictureBox3);
            this.panel_device.Controls.Add(this.versionTitleLabel);
            this.panel_device.Controls.Add(this.button_update);
            this.panel_device.Controls.Add(this.checkForUpdatesButton);
            this.panel_device.Location = new System.Drawing.Point(36, 0);
            this.panel_device.Name = "panel_device";
            this.panel_device.Size = new System.Drawing.Size(312, 681);
            this.panel_device.TabIndex = 26;
            this.panel_device.Visible = false;
            // 
            // panel_rename
            // 
            this.panel_rename.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel_rename.Controls.Add(this.tableLayoutPanel_rename);
            this.panel_rename.Location = new System.Drawing.Point(50, 575);
            this.panel_rename.Margin = new System.Windows.Forms.Padding(0);
            this.panel_rename.Name = "panel_rename";
            this.panel_rename.Size = new System.Drawing.Size(200, 97);
            this.panel_rename.TabIndex = 23;
            // 
            // tableLayoutPanel_rename
            // 
            this.tableLayoutPanel_rename.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel_rename.ColumnCount = 1;
            this.tableLayoutPanel_rename.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_rename.Controls.Add(this.panel_rename_edit, 0, 0);
            this.tableLayoutPanel_rename.Controls.Add(this.button_rename, 0, 1);
            this.tableLayoutPanel_rename.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_rename.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_rename.Name = "tableLayoutPanel_rename";
            this.tableLayoutPanel_rename.RowCount = 2;
            this.tableLayoutPanel_rename.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 47.19101F));
            this.tableLayoutPanel_rename.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 52.80899F));
            this.tableLayoutPanel_rename.Size = new System.Drawing.Size(200, 89);
            this.tableLayoutPanel_rename.TabIndex = 12;
            // 
            // panel_rename_edit
            // 
            this.panel_rename_edit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.panel_rename_edit.AutoSize = true;
            this.panel_rename_edit.Controls.Add(this.textBox_rename);
            this.panel_rename_edit.Controls.Add(this.label1);
            this.panel_rename_edit.Location = new System.Drawing.Point(31, 3);
            this.panel_rename_edit.Name = "panel_rename_edit";
            this.panel_rename_edit.Size = new System.Drawing.Size(137, 36);
            this.panel_rename_edit.TabIndex = 13;
            // 
            // textBox_rename
            // 
            this.textBox_rename.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.textBox_rename.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_rename.Font = new System.Drawing.Font("微软雅黑", 16F);
            this.textBox_rename.ForeColor = System.Drawing.Color.DarkGray;
            this.textBox_rename.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBox_rename.Location = new System.Drawing.Point(1, 2);
            this.textBox_rename.Margin = new System.Windows.Forms.Padding(0);
            this.textBox_rename.MaxLength = 8;
            this.textBox_rename.Name = "textBox_rename";
            this.textBox_rename.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.textBox_rename.ShortcutsEnabled = false;
            this.textBox_rename.Size = new System.Drawing.Size(128, 29);
            this.textBox_rename.TabIndex = 12;
            this.textBox_rename.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBox_rename.MouseClick += new System.Windows.Forms.MouseEventHandler(this.textBox_rename_MouseClick);
            this.textBox_rename.TextChanged += new System.EventHandler(this.textBox_rename_TextChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(179, 179, 179);
            this.label1.Location = new System.Drawing.Point(5, 21);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(129, 21);
            this.label1.TabIndex = 11;
            this.label1.Text = "———————";
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // button_rename
            // 
            this.button_rename.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.button_rename.BaseColor = System.Drawing.Color.FromArgb(255, 255, 255);
            this.button_rename.ControlState = GARVORO.ControlState.Normal;
            this.button_rename.Location = new System.Drawing.Point(16, 45);
            this.button_rename.Name = "button_rename";
            this.button_rename.Radius = 40;
            this.button_rename.RoundStyle = GARVORO.RoundStyle.All;
            this.button_rename.Size = new System.Drawing.Size(168, 40);
            this.button_rename.TabIndex = 14;
            this.button_rename.Text = "设备命名";
            this.button_rename.UseVisualStyleBackColor = true;
            this.button_rename.Click += new System.EventHandler(this.button_rename_Click);
            this.button_rename.MouseEnter += new System.EventHandler(this.button_rename_MouseEnter);
            // 
            // deviceImage
            // 
            this.deviceImage.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.deviceImage.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.deviceImage.Image = ((System.Drawing.Image)(resources.GetObject("deviceImage.Image")));
            this.deviceImage.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.deviceImage.Location = new System.Drawing.Point(32, 41);
            this.deviceImage.Name = "deviceImage";
            this.deviceImage.Size = new System.Drawing.Size(240, 280);
            this.deviceImage.TabIndex = 17;
            this.deviceImage.TabStop = false;
            // 
            // label2
            // 
            this.label2.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.label2.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.label2.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.label2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label2.Location = new System.Drawing.Point(32, 356);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(240, 25);
            this.label2.TabIndex = 18;
            this.label2.Text = "当前固件版本";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Silver;
            this.pictureBox3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox3.Location = new System.Drawing.Point(50, 385);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(200, 1);
            this.pictureBox3.TabIndex = 19;
            this.pictureBox3.TabStop = false;
            // 
            // versionTitleLabel
            // 
            this.versionTitleLabel.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.versionTitleLabel.Font = new System.Drawing.Font("微软雅黑", 14F);
            this.versionTitleLabel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.versionTitleLabel.Location = new System.Drawing.Point(32, 394);
            this.versionTitleLabel.Name = "versionTitleLabel";
            this.versionTitleLabel.Size = new System.Drawing.Size(240, 25);
            this.versionTitleLabel.TabIndex = 20;
            this.versionTitleLabel.Text = "V 1.0.0.2";
            this.versionTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_update
            // 
            this.button_update.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.button_update.BaseColor = System.Drawing.Color.White;
            this.button_update.ControlState = GARVORO.ControlState.Normal;
            this.button_update.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.button_update.Location = new System.Drawing.Point(68, 525);
            this.button_update.Name = "button_update";
            this.button_update.Radius = 40;
            this.button_update.RoundStyle = GARVORO.RoundStyle.All;
            this.button_update.Size = new System.Drawing.Size(168, 40);
            this.button_update.TabIndex = 22;
            this.button_update.Text = "更新";
            this.button_update.UseVisualStyleBackColor = false;
            this.button_update.Click += new System.EventHandler(this.update_button_Click);
            // 
            // checkForUpdatesButton
            // 
            this.checkForUpdatesButton.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.checkForUpdatesButton.BaseColor = System.Drawing.Color.White;
            this.checkForUpdatesButton.ControlState = GARVORO.ControlState.Normal;
            this.checkForUpdatesButton.Cursor = System.Windows.Forms.Cursors.Hand;
            this.checkForUpdatesButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.checkForUpdatesButton.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.checkForUpdatesButton.Location = new System.Drawing.Point(68, 470);
            this.checkForUpdatesButton.Name = "checkForUpdatesButton";
            this.checkForUpdatesButton.Radius = 40;
            this.checkForUpdatesButton.RoundStyle = GARVORO.RoundStyle.All;
            this.checkForUpdatesButton.Size = new System.Drawing.Size(168, 40);
            this.checkForUpdatesButton.TabIndex = 21;
            this.checkForUpdatesButton.Text = "检查更新";
            this.checkForUpdatesButton.UseVisualStyleBackColor = false;
            this.checkForUpdatesButton.Click += new System.EventHandler(this.checkForUpdatesButton_Click);
            // 
            // tableLayoutPanel_wait
            // 
            this.tableLayoutPanel_wait.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.tableLayoutPanel_wait.ColumnCount = 1;
            this.tableLayoutPanel_wait.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 256F));
            this.tableLayoutPanel_wait.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel_wait.Controls.Add(this.pictureBox6, 0, 0);
            this.tableLayoutPanel_wait.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel_wait.Location = new System.Drawing.Point(382, 191);
            this.tableLayoutPanel_wait.Name = "tableLayoutPanel_wait";
            this.tableLayoutPanel_wait.RowCount = 2;
            this.tableLayoutPanel_wait.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70.0565F));
            this.tableLayoutPanel_wait.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 29.9435F));
            this.tableLayoutPanel_wait.Size = new System.Drawing.Size(256, 172);
            this.tableLayoutPanel_wait.TabIndex = 27;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBox6.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox6.Image")));
            this.pictureBox6.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pictureBox6.Location = new System.Drawing.Point(3, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(250, 114);
            this.pictureBox6.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox6.TabIndex = 0;
            this.pictureBox6.TabStop = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.label3.Location = new System.Drawing.Point(3, 120);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(250, 52);
            this.label3.TabIndex = 1;
            this.label3.Text = "等待连接...";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // timer4
            // 
            this.timer4.Enabled = true;
            this.timer4.Tick += new System.EventHandler(this.timer4_Tick);
            // 
            // timer3
            // 
            this.timer3.Interval = 10;
            this.timer3.Tick += new System.EventHandler(this.timer3_Tick);
            // 
            // Form_Update
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 21F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            this.ClientSize = new System.Drawing.Size(1020, 681);
            this.Controls.Add(this.tableLayoutPanel_wait);
            this.Controls.Add(this.panel_device);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panel2);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("微软雅黑", 12F);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.MaximizeBox = false;
            this.Name = "Form_Update";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EvbeVex V1.0.0.6";
            this.Load += new System.EventHandler(this.Form_Update_Load);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.tableLayoutPanel_updateInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.tableLayoutPanel_updateStatus.ResumeLayout(false);
            this.panel_progress.ResumeLayout(false);
            this.panel_progress.PerformLayout();
            this.panel_space.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updateImg)).EndInit();
            this.panel_device.ResumeLayout(false);
            this.panel_rename.ResumeLayout(false);
            this.tableLayoutPanel_rename.ResumeLayout(false);
            this.tableLayoutPanel_rename.PerformLayout();
            this.panel_rename_edit.ResumeLayout(false);
            this.panel_rename_edit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.deviceImage)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tableLayoutPanel_wait.ResumeLayout(false);
            this.tableLayoutPanel_wait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.ResumeLayout(false);

        }

        private delegate void CheckUIDelegate();

        /// <summary>
        /// Used to re-invoke the message helpers on a label's UI thread.
        /// </summary>
        private delegate void InvokeCallback_Msg(string msg, Color color);

        private delegate void InvokeCallback_Progress(int val, int max);

        private delegate void InvokeCallback_Val(int val);

        private delegate void LinkUIDelegate();

        /// <summary>
        /// AsyncThread's signature. timer6 runs it through BeginInvoke.
        /// </summary>
        private delegate void MyDelegate(Form_Update.TaskType type);

        private delegate void NoLinkUIDelegate();

        /// <summary>
        /// InitPara calls Invoke on this, which runs lanrodexGoUpdate synchronously on the
        /// constructor's thread.
        /// </summary>
        public delegate void ThreadFunDelegate();

        public delegate void UIDelegate();
    }
}
