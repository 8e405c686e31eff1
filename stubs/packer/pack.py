#!/usr/bin/env python3
"""Stand-in for the vendor's firmware packer (it can't be had here).

Writes a .fwd firmware file as SCU's LoadFirmWareFile (Form_Update.cs) reads it:
a head of six uints, then the app image and the data, each word
after the head encrypted with the key stream that DecryptFile undoes. The app image
carries at offset 40 the flash address of its info table (device ID, hardware version).
"""
import argparse, random, struct

HEAD = "<6I"
TABLE_OFFSET = 0x100
APP_DATA_CHECK = 0xAA55CC33


def pack(device_id, hw, app_size, data_size, key, app_offset=0x08004000, data_offset=0, seed=1):
    rng = random.Random(seed)
    app = bytearray(rng.getrandbits(8) for _ in range(app_size))
    data = bytes(rng.getrandbits(8) for _ in range(data_size))
    struct.pack_into("<I", app, 40, app_offset + TABLE_OFFSET)
    major, minor = (int(v) for v in hw.split("."))
    struct.pack_into("<II8sBB", app, TABLE_OFFSET, APP_DATA_CHECK, app_size, bytes.fromhex(device_id), major, minor)
    words = struct.unpack("<%dI" % ((app_size + data_size) // 4), bytes(app) + data)
    checksum = sum(words) & 0xFFFFFFFF
    body, stream = [], checksum
    for word in words:
        body.append(word ^ stream)
        stream = ((stream + key) & 0xFFFFFFFF) ^ key
    head = struct.pack(HEAD, checksum, key, app_offset, app_size, data_offset, data_size)
    return head + struct.pack("<%dI" % len(body), *body)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("output")
    parser.add_argument("--id", default="5343550000000001", help="device ID, 8 bytes in hex")
    parser.add_argument("--hw", default="1.0", help="hardware version major.minor")
    parser.add_argument("--app-size", type=lambda v: int(v, 0), default=0x2000)
    parser.add_argument("--data-size", type=lambda v: int(v, 0), default=0x400)
    parser.add_argument("--key", type=lambda v: int(v, 0), default=0x5A5AA5A5)
    args = parser.parse_args()
    with open(args.output, "wb") as f:
        f.write(pack(args.id, args.hw, args.app_size, args.data_size, args.key))


if __name__ == "__main__":
    main()
