/*
 * Checks the window's firmware rules by calling its private methods through reflection on a window
 * that is built but never shown. Load builds the window while the HTTP server runs and points
 * FIRMWARE_FILE_PATH at a temp copy of the given bytes. Edit changes one plain word and recomputes
 * the checksum, so only the rule under test can fail. Tests read the decoded buffer and info table
 * from hidLink, place device replies in its RxBuffer, and compare exception messages or fields.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using Xunit;

namespace SCU.Tests
{
    /// <summary>The rules an update rests on, through the window's own methods, with no device.</summary>
    public class FirmwareRuleTests
    {
        /// <summary>
        /// Matches the 24-byte TFileHeadInfo that precedes the file body.
        /// </summary>
        private const int Head = 24;
        private const string Incorrect = "The firmware file information is incorrect.";

        /// <summary>A window (not shown, its timers disposed) whose firmware file is the given one.</summary>
        private static Form_Update Load(byte[] file)
        {
            Form_Update form;
            using (Stubs.Server())
            {
                form = new Form_Update();
            }
            Window.Field<IContainer>(form, "components").Dispose();
            string path = Path.GetTempFileName();
            File.WriteAllBytes(path, file);
            Window.SetField(form, "FIRMWARE_FILE_PATH", path);
            return form;
        }

        /// <summary>Sets a plain word of a file packed with key 0 (each word XORed with the checksum) and packs it again.</summary>
        private static byte[] Edit(byte[] file, int offset, uint value)
        {
            uint[] words = Enumerable.Range(0, (file.Length - Head) / 4).Select(i => BitConverter.ToUInt32(file, Head + 4 * i) ^ BitConverter.ToUInt32(file, 0)).ToArray();
            // The offset counts bytes into the plain body, so 40 is word 10 and 0x100 is word 64.
            words[offset / 4] = value;
            // The new checksum is the wrapping sum of the plain words. For example, words 1, 2 and
            // 0xFFFFFFFF give 2.
            uint sum = words.Aggregate(0u, (total, word) => unchecked(total + word));
            BitConverter.GetBytes(sum).CopyTo(file, 0);
            for (int i = 0; i < words.Length; i++)
            {
                BitConverter.GetBytes(words[i] ^ sum).CopyTo(file, Head + 4 * i);
            }
            return file;
        }

        [Fact]
        public void LoadFirmWareFile_Decrypts_AndRefusesACorruptedOrMissingFile()
        {
            Form_Update form = Load(Stubs.Pack());
            Window.Call(form, "LoadFirmWareFile");
            HidLink link = Window.Field<HidLink>(form, "hidLink");
            // A known word at body offset 40 and 0xFF bytes at 0x100 show the body was decoded.
            Assert.Equal(0x08004100u, BitConverter.ToUInt32(link.UpdateFileBuf, Head + 40));
            Assert.Equal(new byte[] { 0xFF, 0xFF, 0xFF, 0xFF }, link.UpdateFileBuf.Skip(Head + 0x100).Take(4));
            Assert.Equal(new byte[] { 0x53, 0x43, 0x55, 0, 0, 0, 0, 1, 1, 0 }, new[] { link.AppInfoTable.DeviceID0, link.AppInfoTable.DeviceID1, link.AppInfoTable.DeviceID2, link.AppInfoTable.DeviceID3, link.AppInfoTable.DeviceID4, link.AppInfoTable.DeviceID5, link.AppInfoTable.DeviceID6, link.AppInfoTable.DeviceID7, link.AppInfoTable.HwMajorVersion, link.AppInfoTable.HwMinorVersion });

            byte[] corrupted = Stubs.Pack();
            // Flipping a single body bit must make the checksum fail.
            corrupted[Head + 500] ^= 1;
            Assert.Equal("The firmware checksum is error.", Assert.ThrowsAny<Exception>(() => Window.Call(Load(corrupted), "LoadFirmWareFile")).Message);
            // Reuses the first window, changing only its path.
            Window.SetField(form, "FIRMWARE_FILE_PATH", "/nonexistent/Firmware.fwd");
            Assert.Equal("The firmware file not exist.", Assert.ThrowsAny<Exception>(() => Window.Call(form, "LoadFirmWareFile")).Message);
        }

        /// <summary>
        /// Each case writes one word into a key-0 file and expects either the given message or no
        /// exception (null). At 0x100, only 0xFFFFFFFF passes.
        /// </summary>
        [Theory]
        [InlineData(40, 0u, Incorrect)]
        [InlineData(40, 0xFFFFFFFFu, Incorrect)]
        [InlineData(40, 0x08007000u, Incorrect)]
        [InlineData(0x104, 0x1000u, Incorrect)]
        [InlineData(0x100, 0x12345678u, Incorrect)]
        [InlineData(0x100, 0xFFFFFFFFu, null)]
        public void LoadFirmWareFile_ChecksTheInfoTable(int offset, uint value, string error)
        {
            Form_Update form = Load(Edit(Stubs.Pack("--key 0"), offset, value));
            // Record.Exception returns null when nothing is thrown, so ?.Message yields null for
            // the passing case.
            Assert.Equal(error, Record.Exception(() => Window.Call(form, "LoadFirmWareFile"))?.Message);
        }

        [Theory]
        [InlineData(0, null)]
        [InlineData(8, "The firmware does not match the device; the update is terminated.")]
        [InlineData(10, "The firmware does not match the device; the update is terminated.")]
        public void Firm_MatchesTheDeviceIdAndHardwareVersion(int changedByte, string error)
        {
            Form_Update form = Load(Stubs.Pack());
            Window.Call(form, "LoadFirmWareFile");
            byte[] reply = Window.Field<HidLink>(form, "hidLink").RxBuffer;
            // Command byte 1, followed by the same ten bytes the file's info table holds as
            // DeviceID0 to DeviceID7 and the hardware version.
            new byte[] { 1, 0x53, 0x43, 0x55, 0, 0, 0, 0, 1, 1, 0 }.CopyTo(reply, 0);
            // Flipping the command byte must not matter; flipping a byte of the device ID (8) or
            // the hardware version (10) must stop the update.
            reply[changedByte] ^= 0x80;
            Assert.Equal(error, Record.Exception(() => Window.Call(form, "FirmwareMatchCheck"))?.Message);
        }

        [Theory]
        [InlineData(0, 9, 9, 9, true)]
        [InlineData(2, 0, 0, 0, false)]
        [InlineData(1, 0, 0, 9, true)]
        [InlineData(1, 0, 2, 0, false)]
        [InlineData(1, 0, 1, 0, false)]
        [InlineData(21, 0, 0, 0, true)]
        public void UIUpdate_FindsTheListedVersionNewer(byte a, byte b, byte c, byte d, bool newer)
        {
            Form_Update form = Load(new byte[0]);
            new[] { a, b, c, d }.CopyTo(Window.Field<HidLink>(form, "hidLink").RxBuffer, 17);
            Window.SetField(form, "name", "C4EVO");
            // UIUpdate needs the server process running while it runs.
            using (Stubs.Server())
            {
                Window.Call(form, "UIUpdate");
            }
            Assert.Equal(newer, Window.Field<bool>(form, "isVersion"));
        }
    }
}
