#!/usr/bin/env bash
# Builds the program and its tests, then runs every test under Mono on a virtual display.
set -eo pipefail
cd "$(dirname "$0")"
# The shim that lets Mono's SerialPort open the stand-in radio's pty (stubs/, see README).
gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl
shim="$PWD/stubs/ptyshim.so"
dotnet build tests/ZENTANIX.Tests -nologo -v q
cd tests/ZENTANIX.Tests/bin/Debug/net48
# Mono's X11 layer prints harmless BadMatch reports with stack traces; they are left out.
MONO_IOMAP=all xvfb-run -a env LD_PRELOAD="$shim" mono xunit.console.exe ZENTANIX.Tests.dll -noshadow 2>&1 \
  | grep -v -E '^X11 Error encountered|^  (Error|Request|Resource ID|Serial|Hwnd|Control):|^  at |^$'
