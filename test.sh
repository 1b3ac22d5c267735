#!/bin/bash
# Builds every project into install/ and runs all tests under mono (windows under a virtual X server).
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ALRINO.slnx -nologo -v:q
xvfb-run -a mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/*/bin/*.Tests.dll -noshadow
