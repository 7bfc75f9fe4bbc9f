#!/bin/bash
# Builds the program, starts the site stand-in on 127.0.0.1 and runs the program (under Xvfb when no display is set).
set -e
cd "$(dirname "$0")"
dotnet build RadeonPro.csproj -nologo -v q
cd bin/Debug/net48
if [ -z "$DISPLAY" ]; then exec env MONO_IOMAP=all xvfb-run -a mono RadeonPro.exe "$@"; fi
MONO_IOMAP=all exec mono RadeonPro.exe "$@"
