#!/usr/bin/env bash
# Builds the solution and runs every test under Mono and Xvfb (see README).
set -euo pipefail
cd "$(dirname "$0")/.."

dotnet build DalneLor.sln

# The tested classes write their settings and language files beside the running executable,
# which under Mono is the runtime itself: a private copy of it keeps those files in .testhost/.
mkdir -p .testhost
cp -f "$(command -v mono)" .testhost/mono

# Mono cannot open a pty as a serial port (no modem lines): the device stand-ins' ptys need
# the shim in stubs/ptyserial.c preloaded.
gcc -shared -fPIC -O2 -o .testhost/libptyserial.so stubs/ptyserial.c -ldl

PATH="$PWD/.testhost:$PATH" MONO_IOMAP=all LD_PRELOAD="$PWD/.testhost/libptyserial.so" \
    xvfb-run -a dotnet test tests/Tests.csproj --no-build
