#!/usr/bin/env bash
# Builds and starts SCU under Mono with the stand-ins of stubs/: its two addresses point at
# the download server stand-in, started here on 127.0.0.1:8000 (not with SERVER=off), and
# Xvfb :99 is started when no DISPLAY is set. The device stand-in is started on its own:
#   python3 stubs/device/device.py --help
set -e
cd "$(dirname "$0")/.."
out=src/SCU/bin/Debug/net48
dotnet build src/SCU -nologo -v q
gcc -shared -fPIC -o stubs/device/libptyshim.so stubs/device/ptyshim.c -ldl
sed -i 's#https://downloads.charger-vendor.example#http://127.0.0.1:8000#' $out/SCU.exe.config
pids=()
trap 'kill "${pids[@]}" 2>/dev/null' EXIT
if [ "${SERVER:-on}" != off ]; then
    python3 -m http.server 8000 --bind 127.0.0.1 --directory stubs/server >/dev/null 2>&1 & pids+=($!)
fi
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :99 -screen 0 1280x800x24 >/dev/null 2>&1 & pids+=($!)
    export DISPLAY=:99
    sleep 1
fi
MONO_IOMAP=all LD_PRELOAD="$PWD/stubs/device/libptyshim.so" mono $out/SCU.exe
