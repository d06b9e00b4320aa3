#!/usr/bin/env bash
# Builds the scripts, the stand-ins and the tests, then runs the tests under Mono with the xunit
# console runner and prints "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")/.."
dotnet build tests/Tests.csproj -c Release -nologo -v q || exit 1
packages="${NUGET_PACKAGES:-$HOME/.nuget/packages}"
log=$(mktemp)
timeout 1800 mono "$packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Release/net48/Tests.dll -parallel none "$@" 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
summary=$(grep -E "Total: [0-9]+, Errors: [0-9]+, Failed: [0-9]+, Skipped: [0-9]+" "$log" | tail -1)
rm -f "$log"
if [ -n "$summary" ]; then
    read -r total errors failed skipped <<<"$(echo "$summary" | sed -E 's/.*Total: ([0-9]+), Errors: ([0-9]+), Failed: ([0-9]+), Skipped: ([0-9]+).*/\1 \2 \3 \4/')"
    echo "$((total - errors - failed - skipped)) passed, $((failed + errors)) failed, $skipped skipped"
fi
exit "$status"
