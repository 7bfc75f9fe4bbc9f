#!/bin/bash
# Builds the program, the stand-ins and the tests, then runs every test under Xvfb.
set -e
cd "$(dirname "$0")"
dotnet build tests/RadeonPro.Tests/RadeonPro.Tests.csproj -nologo -v q
RUNNER=$(find "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48" -name xunit.console.exe | head -1)
MONO_IOMAP=all xvfb-run -a mono "$RUNNER" tests/RadeonPro.Tests/bin/Debug/net48/RadeonPro.Tests.dll -parallel none -noappdomain "$@"
