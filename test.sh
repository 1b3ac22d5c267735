#!/bin/bash
# Builds every project into install/ and runs each test project of the solution under mono
# (windows under a virtual X server); a run that crashes, hangs or reports no summary counts as failed.
set -uo pipefail
cd "$(dirname "$0")"
dotnet build ALRINO.slnx -nologo -v:q || exit 1
# The X server is started here, not by xvfb-run, whose wait misses the server's ready signal when it comes early
coproc XVFB { exec Xvfb -displayfd 1 -screen 0 1280x1024x24 -nolisten tcp 2>/dev/null; }
read -r display <&"${XVFB[0]}" || { echo "Xvfb did not start"; exit 1; }
export DISPLAY=":$display"
trap 'kill $XVFB_PID' EXIT
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
passed=0; failed=0; status=0
for proj in $(grep -o 'tests/[^"]*\.Tests\.csproj' ALRINO.slnx); do
  name=$(basename "$proj" .csproj)
  out=$(timeout -k 10 600 mono "$runner" "$(dirname "$proj")/bin/$name.dll" -noshadow -verbose 2>&1) || status=1
  echo "$out"
  sum=$(echo "$out" | grep -E "^ +$name +Total: *[0-9]+, Errors: *[0-9]+, Failed: *[0-9]+") || { status=1; echo "$name: no test summary"; continue; }
  t=$(echo "$sum" | sed -E 's/.*Total: *([0-9]+).*/\1/'); e=$(echo "$sum" | sed -E 's/.*Errors: *([0-9]+).*/\1/'); f=$(echo "$sum" | sed -E 's/.*Failed: *([0-9]+).*/\1/')
  passed=$((passed + t - f)); failed=$((failed + f + e))
done
echo "$passed passed, $failed failed"
[ $status -eq 0 ] && [ $failed -eq 0 ]
