#!/bin/sh
# Builds the program and its tests, then runs every test under Mono and Xvfb, with HOME (and so
# the registry) in a fresh temporary folder.
set -e
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -v q -nologo
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
export MONO_IOMAP=all LANG=ru_RU.UTF-8 PATH="$(pwd)/stubs:$PATH" HOME="$(mktemp -d)"
trap 'rm -rf "$HOME"' EXIT
xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/SmartDeviceProject1.Tests.dll -parallel none -noshadow "$@"
