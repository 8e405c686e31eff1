#!/usr/bin/env python3
"""Stand-in for the USB device that SCU updates (the real one can't be had here).

Speaks the link protocol of SmartLink.cs over a pseudo-terminal linked at --port
(Mono's SerialPort.GetPortNames lists /dev/ttyUSB*), so SCU finds it over UART.
Its identity and its AppUpdate refusal state come from the command line; it keeps the
written app and data flash, checks the sums against them, and prints each command.
"""
import argparse, os, pty, signal, struct, sys, tty

ACK, NAK = 0x06, 0x15
REQUEST, REPLY, BLOCK = 136, 64, 128


def flash_sum(blocks, size):
    """uint sum of the first size bytes from the lowest written address (0xFF where unwritten)."""
    base = min(blocks) if blocks else 0
    image = bytearray(b"\xff" * size)
    for address, block in blocks.items():
        offset = address - base
        if 0 <= offset < size:
            image[offset:offset + BLOCK] = block[:size - offset]
    return sum(struct.unpack("<%dI" % (size // 4), image)) & 0xFFFFFFFF


class Device:
    def __init__(self, args):
        self.args = args
        self.app, self.data = {}, {}
        self.app_valid = not args.empty

    def answer(self, frame):
        command, argument, payload = frame[0], struct.unpack_from("<I", frame, 1)[0], frame[8:]
        reply = bytearray(REPLY)
        reply[0] = command
        if command == 0x01:
            reply[1:9] = bytes.fromhex(self.args.id)
            reply[9], reply[10] = (int(v) for v in self.args.hw.split("."))
            reply[11] = self.args.odm
            version = self.args.version if self.app_valid else "255.255.255.255"
            reply[17:21] = bytes(int(v) for v in version.split("."))
            reply[21:21 + len(self.args.model)] = self.args.model.encode("ascii")
            print("QueryDeviceInfo")
        elif command == 0x02:
            reply[1] = self.args.state
            print("AppUpdate: state %d" % self.args.state)
        elif command == 0x03:
            self.app, self.data, self.app_valid = {}, {}, False
            reply[1] = ACK
            print("EraseApp: erased")
        elif command in (0x04, 0x06):
            (self.app if command == 0x04 else self.data)[argument] = bytes(payload[:BLOCK])
            reply[1] = ACK
            print("%s: 0x%08X" % ("WriteApp" if command == 0x04 else "WriteAppData", argument))
        elif command in (0x05, 0x07):
            size = struct.unpack_from("<I", payload)[0]
            blocks = self.app if command == 0x05 else self.data
            match = flash_sum(blocks, size) == argument
            reply[1] = ACK if match else NAK
            reply[2] = 0 if match else 1
            if command == 0x05:
                self.app_valid = match
            print("%s: %d bytes, %s" % ("AppCheckSum" if command == 0x05 else "AppDataCheckSum",
                                        size, "sum matches" if match else "sum differs"))
        elif command == 0x08:
            reply[1] = ACK
            print("RebootToApp: %s" % ("app valid" if self.app_valid else "no valid app"))
        elif command == 0x09:
            reply[1] = ACK
            print("RenameDevice: %s" % payload[:8].rstrip(b"\0").decode("ascii", "replace"))
        else:
            reply[1] = NAK
            print("unknown command 0x%02X" % command)
        sys.stdout.flush()
        return bytes(reply)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("--port", default="/dev/ttyUSB0")
    parser.add_argument("--id", default="5343550000000001", help="device ID, 8 bytes in hex")
    parser.add_argument("--hw", default="1.0", help="hardware version major.minor")
    parser.add_argument("--odm", type=int, default=1, help="ODM number")
    parser.add_argument("--version", default="1.0.0.0", help="firmware version a.b.c.d")
    parser.add_argument("--model", default="C4EVO")
    parser.add_argument("--state", type=int, default=0, help="AppUpdate reply: 0 ok, 1-4 refused")
    parser.add_argument("--empty", action="store_true", help="no valid app (version 0xFF x4)")
    args = parser.parse_args()

    master, slave = pty.openpty()
    tty.setraw(slave)
    if os.path.lexists(args.port):
        os.remove(args.port)
    os.symlink(os.ttyname(slave), args.port)
    signal.signal(signal.SIGTERM, lambda *_: sys.exit(0))
    print("device on %s (%s)" % (args.port, os.ttyname(slave)))
    sys.stdout.flush()
    device, pending = Device(args), b""
    try:
        while True:
            pending += os.read(master, 4096)
            while len(pending) >= REQUEST:
                os.write(master, device.answer(pending[:REQUEST]))
                pending = pending[REQUEST:]
    except KeyboardInterrupt:
        pass
    finally:
        os.remove(args.port)


if __name__ == "__main__":
    main()
