#!/usr/bin/env bash
# Builds everything and runs all the tests under Mono and Xvfb; exits non-zero on any failure.
set -eu
source "$(dirname "$0")/setup.sh"
runner=$(dotnet nuget locals global-packages -l | sed 's/^[^:]*: *//')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe
cd "$root/bin"
set +e
xvfb-run -a mono "$runner" SoltaNia.Tests.dll -noappdomain 2>&1 | tee TestResults.txt
status=${PIPESTATUS[0]}
set -e
summary=$(grep -o 'Total: [0-9]*, Errors: [0-9]*, Failed: [0-9]*, Skipped: [0-9]*' TestResults.txt | tail -1)
read -r total errors failed skipped <<<"$(echo "$summary" | tr -dc '0-9 ' | tr -s ' ')"
total=${total:-0} errors=${errors:-0} failed=${failed:-0} skipped=${skipped:-0}  # no summary: the runner crashed
echo "tests: $((total - errors - failed - skipped)) passed, $((errors + failed)) failed, $skipped skipped"
[ "$total" -gt 0 ] || status=1
exit $status
