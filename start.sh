#!/bin/sh
# Builds and starts the order-entry program under Mono, with the stand-ins of stubs/ on PATH.
ROOT=$(cd "$(dirname "$0")" && pwd)
dotnet build -v q -nologo "$ROOT/src/SmartDeviceProject1/SmartDeviceProject1.csproj" >/dev/null || exit 1
# The mail client is started as \windows\tmail.exe: Mono runs it when a file of that literal name
# is in the current folder and /windows/tmail.exe exists. The program runs in stubs/bin/run.
mkdir -p "$ROOT/stubs/bin/run" && cd "$ROOT/stubs/bin/run" || exit 1
ln -sf "$ROOT/stubs/tmail.exe" '\windows\tmail.exe'
mkdir -p /windows 2>/dev/null && ln -sf "$ROOT/stubs/tmail.exe" /windows/tmail.exe 2>/dev/null
export MONO_IOMAP=all LANG=ru_RU.UTF-8 PATH="$ROOT/stubs:$PATH"
EXE="$ROOT/src/SmartDeviceProject1/bin/Debug/net48/SmartDeviceProject1.exe"
if [ -z "$DISPLAY" ]; then exec xvfb-run -a mono "$EXE"; else exec mono "$EXE"; fi
