/*
 * Builds the update protocol's command frames and runs each one as a send-then-wait exchange.
 * Subclasses supply the transport through Send, Receive, SearchBeltazaDevice and Close. Every
 * command method goes through Command: it fills a 136-byte request, sends it, reads replies until
 * one echoes the command byte, then copies that reply into RxBuffer. The write and checksum
 * commands read UpdateFileBuf, FileHeadInfo and the write addresses, so these must be set before
 * they are called. Any exception during the exchange makes the command return false.
 */
using System;
using System.Runtime.InteropServices;

namespace SCU
{
    /// <summary>
    /// One frame exchange with the device, the same over HID and UART:
    /// request 136 bytes ([0] command, [1..4] argument, [8..135] data), reply 64 bytes ([0] command answered).
    /// </summary>
    public abstract class SmartLink
    {
        /// <summary>
        /// Pack = 1 removes padding, so six uints make HEAD_SIZE 24 bytes: the file head that Block
        /// and Sum skip.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TFileHeadInfo
        {
            public uint FileCheckSum;
            public uint EncryptionKey;
            public uint AppStorageOffset;
            public uint AppSize;
            public uint DataStorageOffset;
            public uint DataSize;
        }

        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct TFlashInfoTable
        {
            public uint AppDataCheck;
            public uint AppSize;
            public byte DeviceID0;
            public byte DeviceID1;
            public byte DeviceID2;
            public byte DeviceID3;
            public byte DeviceID4;
            public byte DeviceID5;
            public byte DeviceID6;
            public byte DeviceID7;
            public byte HwMajorVersion;
            public byte HwMinorVersion;
        }

        protected const int REQUEST_SIZE = 136;
        protected const int REPLY_SIZE = 64;
        public const uint BLOCK_SIZE = 128;
        public const byte ACK = 0x06;
        private static readonly int HEAD_SIZE = Marshal.SizeOf(typeof(TFileHeadInfo));

        /// <summary>
        /// Holds the last matched reply, whichever command produced it; GetOdmNo reads byte 11 from
        /// it.
        /// </summary>
        public byte[] RxBuffer = new byte[REPLY_SIZE];
        public byte[] renameArray = new byte[8];
        public byte[] UpdateFileBuf;
        public TFileHeadInfo FileHeadInfo;
        public TFlashInfoTable AppInfoTable;
        public uint AppUpdateWriteAddress;
        public uint ExFlashUpdateWriteAddress;
        protected int timeoutMs;

        protected SmartLink(int timeoutMs)
        {
            this.timeoutMs = timeoutMs;
        }

        public abstract bool SearchBeltazaDevice();

        public abstract void Close();

        protected abstract void Send(byte[] request);

        /// <summary>Reads one reply frame; throws when none comes within timeoutMs.</summary>
        protected abstract void Receive(byte[] reply);

        public byte GetOdmNo()
        {
            return this.RxBuffer[11];
        }

        public bool QueryDeviceInfoCmd()
        {
            return this.Command(0x01, 0u, null, false);
        }

        public bool AppUpdateCmd()
        {
            return this.Command(0x02, 0u, null, false);
        }

        public bool EraseAppCmd()
        {
            return this.Command(0x03, 0u, null, false);
        }

        public bool WriteAppCmd()
        {
            // The block offset is the write address minus AppStorageOffset. For example, an
            // address 256 above the offset sends bytes 256 to 383 of the app part, padded with
            // 0xFF past AppSize.
            return this.Command(0x04, this.AppUpdateWriteAddress, this.Block(0u, this.FileHeadInfo.AppSize, this.AppUpdateWriteAddress - this.FileHeadInfo.AppStorageOffset), true);
        }

        public bool AppCheckSumCmd()
        {
            // The argument is the sum of the app part's 32-bit words. The data field carries
            // AppSize as four bytes in the machine's byte order.
            return this.Command(0x05, this.Sum(0u, this.FileHeadInfo.AppSize), BitConverter.GetBytes(this.FileHeadInfo.AppSize), false);
        }

        public bool WriteAppDataCmd()
        {
            // The data part follows the app part in the buffer, so its blocks start AppSize bytes
            // after the head.
            return this.Command(0x06, this.ExFlashUpdateWriteAddress, this.Block(this.FileHeadInfo.AppSize, this.FileHeadInfo.DataSize, this.ExFlashUpdateWriteAddress - this.FileHeadInfo.DataStorageOffset), true);
        }

        public bool AppDataCheckSumCmd()
        {
            return this.Command(0x07, this.Sum(this.FileHeadInfo.AppSize, this.FileHeadInfo.DataSize), BitConverter.GetBytes(this.FileHeadInfo.DataSize), false);
        }

        public bool RebootToAppCmd()
        {
            return this.Command(0x08, 0u, null, true);
        }

        public bool RenameDeviceCmd()
        {
            return this.Command(0x09, 0u, this.renameArray, true);
        }

        /// <summary>128 bytes of the image part that starts at start (after the file head), 0xFF past its end.</summary>
        private byte[] Block(uint start, uint size, uint offset)
        {
            byte[] block = new byte[BLOCK_SIZE];
            for (uint i = 0; i < BLOCK_SIZE; i++)
            {
                // With size 300 and offset 256, bytes 0 to 43 of the block come from the file and
                // bytes 44 to 127 are 0xFF.
                block[i] = offset + i < size ? this.UpdateFileBuf[HEAD_SIZE + start + offset + i] : byte.MaxValue;
            }
            return block;
        }

        private uint Sum(uint start, uint size)
        {
            uint sum = 0u;
            // Steps by four bytes and adds each word read at that position, keeping the total as a
            // uint.
            for (uint i = 0; i < size; i += 4)
            {
                sum += BitConverter.ToUInt32(this.UpdateFileBuf, HEAD_SIZE + (int)(start + i));
            }
            return sum;
        }

        private bool Command(byte command, uint argument, byte[] data, bool needAck)
        {
            byte[] request = new byte[REQUEST_SIZE];
            byte[] reply = new byte[REPLY_SIZE];
            request[0] = command;
            // The argument fills request bytes 1 to 4; bytes 5 to 7 stay zero.
            BitConverter.GetBytes(argument).CopyTo(request, 1);
            if (data != null)
            {
                data.CopyTo(request, 8);
            }
            try
            {
                this.Send(request);
                // Replies to other commands are dropped. If no matching reply comes, Receive
                // throws on its timeout and the catch returns false.
                do
                {
                    this.Receive(reply);
                }
                while (reply[0] != command);
            }
            catch (Exception)
            {
                return false;
            }
            // RxBuffer changes only on a matched reply, so a failed command leaves the previous
            // reply in place.
            reply.CopyTo(this.RxBuffer, 0);
            // Commands sent without needAck succeed on any reply that echoes their command byte.
            return !needAck || reply[1] == ACK;
        }
    }
}
