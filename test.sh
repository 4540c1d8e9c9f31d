#!/bin/bash
# Builds everything on a clean checkout and runs the tests under Mono with a virtual display.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p build
gcc -shared -fPIC -o build/serial_shim.so stubs/serial_shim.c -ldl
dotnet build ServiceTool.sln
export LD_PRELOAD="$PWD/build/serial_shim.so" MONO_IOMAP=all
xvfb-run -a -s "-screen 0 1600x1000x24" dotnet test tests/ServiceTool.Tests.csproj --no-build
