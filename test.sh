#!/bin/bash
# Builds every project into install/ and runs each test project of the solution under mono
# (windows under a virtual X server); a run that crashes or reports no summary counts as failed.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build ALRINO.slnx -nologo -v:q || exit 1
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0; status=0
for proj in $(grep -o 'tests/[^"]*\.Tests\.csproj' ALRINO.slnx); do
  name=$(basename "$proj" .csproj)
  out=$(xvfb-run -a mono "$runner" "$(dirname "$proj")/bin/$name.dll" -noshadow 2>&1) || status=1
  echo "$out"
  sum=$(echo "$out" | grep -E "^ +$name +Total: *[0-9]+, Errors: *[0-9]+, Failed: *[0-9]+") || { status=1; echo "$name: no test summary"; continue; }
  t=$(echo "$sum" | sed -E 's/.*Total: *([0-9]+).*/\1/'); e=$(echo "$sum" | sed -E 's/.*Errors: *([0-9]+).*/\1/'); f=$(echo "$sum" | sed -E 's/.*Failed: *([0-9]+).*/\1/')
  passed=$((passed + t - f)); failed=$((failed + f + e))
done
echo "$passed passed, $failed failed"
[ $status -eq 0 ] && [ $failed -eq 0 ]
