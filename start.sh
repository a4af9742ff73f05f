#!/usr/bin/env bash
# Starts the program under Mono: builds it, builds the stand-in for kernel32's QueryDosDevice
# beside the exe, puts stubs/ (the stand-in browser IExplore.exe) on PATH and runs the exe with
# MONO_IOMAP=all, under Xvfb when there is no display.
set -euo pipefail
cd "$(dirname "$0")"
bin=src/PrinoVex/VMwareRecovery/bin/Release/net48
dotnet build -nologo -v q -c Release src/PrinoVex/VMwareRecovery/VMwareRecovery.csproj
gcc -shared -fPIC -o "$bin/libkernel32.so" stubs/kernel32/QueryDosDevice.c
export PATH="$PWD/stubs:$PATH" MONO_IOMAP=all
if [ -n "${DISPLAY:-}" ]; then
  exec mono "$bin/VMwareRecovery.exe"
fi
exec xvfb-run -a -s "-screen 0 1280x800x24" mono "$bin/VMwareRecovery.exe"
