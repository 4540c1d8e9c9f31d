#!/bin/bash
# Builds, starts the device stand-in at /dev/ttyUSB0 (arguments go to it, e.g. --speed 120) and
# starts the service tool under Mono.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p build
gcc -shared -fPIC -o build/serial_shim.so stubs/serial_shim.c -ldl
dotnet build ServiceTool.sln
socat pty,raw,echo=0,link=/dev/ttyUSB0 EXEC:"mono $PWD/stubs/EncoderDevice/bin/Debug/net48/EncoderDevice.exe $*" &
DEVICE=$!
trap 'kill $DEVICE 2>/dev/null' EXIT
while [ ! -e /dev/ttyUSB0 ]; do sleep 0.1; done
SHIM="$PWD/build/serial_shim.so"
cd BelvoTec/bin/Debug/net48
LD_PRELOAD="$SHIM" MONO_IOMAP=all mono BelvoTec.exe
