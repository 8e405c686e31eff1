/*
 * Carries SmartLink frames over USB HID through HidSharp. SearchBeltazaDevice closes any open
 * stream, then tries each HID device with the given IDs. It sets read and write timeouts from
 * timeoutMs and keeps the first stream that answers QueryDeviceInfoCmd. Send and Receive use that
 * stream, so they need a successful search first.
 */
using System;
using HidSharp;

namespace SCU
{
    /// <summary>The device over USB HID: each frame is one report after report ID 0.</summary>
    public class HidLink : SmartLink
    {
        // The device's USB IDs are not known here, so these are placeholders.
        private const int VENDOR_ID = 0x0483;
        private const int PRODUCT_ID = 0x5750;
        private HidStream stream;

        public HidLink(int timeoutMs) : base(timeoutMs)
        {
        }

        public override bool SearchBeltazaDevice()
        {
            // Closing first means a repeated search never leaves the earlier stream open.
            this.Close();
            foreach (HidDevice hidDevice in DeviceList.Local.GetHidDevices(VENDOR_ID, PRODUCT_ID))
            {
                if (hidDevice.TryOpen(out this.stream))
                {
                    this.stream.ReadTimeout = this.timeoutMs;
                    this.stream.WriteTimeout = this.timeoutMs;
                    if (this.QueryDeviceInfoCmd())
                    {
                        return true;
                    }
                    this.Close();
                }
            }
            return false;
        }

        public override void Close()
        {
            if (this.stream != null)
            {
                this.stream.Close();
                this.stream = null;
            }
        }

        protected override void Send(byte[] request)
        {
            // The report is 137 bytes: byte 0 stays 0 as the report ID and the 136-byte request
            // fills bytes 1 to 136.
            byte[] report = new byte[REQUEST_SIZE + 1];
            request.CopyTo(report, 1);
            this.stream.Write(report);
        }

        protected override void Receive(byte[] reply)
        {
            // Skips the report ID byte and copies the next 64 bytes as the reply frame.
            Array.Copy(this.stream.Read(), 1, reply, 0, REPLY_SIZE);
        }
    }
}
