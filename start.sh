#!/bin/bash
# Builds the program, starts the site stand-in on 127.0.0.1:8642 (the setting RadeonProSite points there by
# default) and runs the program, under Xvfb when no display is set.
set -e
cd "$(dirname "$0")"
dotnet build RadeonPro.csproj -nologo -v q
python3 stubs/site/server.py 8642 stubs/site > /tmp/radeonpro-site.log 2>&1 &
SITE=$!
trap 'kill $SITE' EXIT
cd bin/Debug/net48
if [ -z "$DISPLAY" ]; then
    MONO_IOMAP=all xvfb-run -a mono RadeonPro.exe "$@"
else
    MONO_IOMAP=all mono RadeonPro.exe "$@"
fi
