/*
 * Carries SmartLink frames unchanged over a serial port. SearchBeltazaDevice opens each port name
 * in turn with timeoutMs for reads and writes, and keeps the first port that answers
 * QueryDeviceInfoCmd. A port that throws or gives no answer is closed before the next one is
 * tried. Send empties the input buffer before writing, so Receive sees only bytes that arrive
 * after the request.
 */
using System.IO;
using System.IO.Ports;

namespace SCU
{
    /// <summary>The device over a serial port (115200 8N1): frames go as they are.</summary>
    public class UartLink : SmartLink
    {
        private SerialPort port;

        public UartLink(int timeoutMs) : base(timeoutMs)
        {
        }

        public override bool SearchBeltazaDevice()
        {
            this.Close();
            foreach (string portName in SerialPort.GetPortNames())
            {
                try
                {
                    this.port = new SerialPort(portName, 115200, Parity.None, 8, StopBits.One);
                    this.port.ReadTimeout = this.timeoutMs;
                    this.port.WriteTimeout = this.timeoutMs;
                    this.port.Open();
                    if (this.QueryDeviceInfoCmd())
                    {
                        return true;
                    }
                }
                catch (System.Exception)
                {
                }
                this.Close();
            }
            return false;
        }

        public override void Close()
        {
            if (this.port != null)
            {
                this.port.Close();
                this.port = null;
            }
        }

        protected override void Send(byte[] request)
        {
            this.port.DiscardInBuffer();
            this.port.Write(request, 0, request.Length);
        }

        protected override void Receive(byte[] reply)
        {
            // A read may return fewer bytes than asked, so the loop fills the 64-byte reply over
            // several reads. A read timeout throws, and Command turns that into false.
            for (int count = 0; count < reply.Length; )
            {
                int read = this.port.Read(reply, count, reply.Length - count);
                // A zero-byte read would otherwise repeat forever, so it ends the loop with an
                // exception.
                if (read == 0)
                {
                    throw new IOException("The port was closed.");
                }
                count += read;
            }
        }
    }
}
