#!/bin/bash
# Builds the solution, then runs the xunit tests under Xvfb and Mono.
cd "$(dirname "$0")"
dotnet build Tools.sln -nologo -v q || exit 1
runner=$(ls "$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')"/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe)
# The outside programs that Image.BUZ and BUZMaker start by name are found on PATH (stubs/bin).
export PATH="$PWD/stubs/bin:$PATH"
# A HOME of their own, so that Mono's file dialog starts without a last folder from an earlier run.
home=$(mktemp -d)
log=$(mktemp)
HOME=$home MONO_IOMAP=all xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/Tools.Tests/bin/Tools.Tests.dll -parallel none -noshadow 2>&1 | tee "$log"
status=${PIPESTATUS[0]}
total=$(grep -oE 'Total: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
failed=$(grep -oE 'Failed: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
errors=$(grep -oE 'Errors: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
skipped=$(grep -oE 'Skipped: [0-9]+' "$log" | tail -1 | grep -oE '[0-9]+')
total=${total:-0}; failed=$(( ${failed:-0} + ${errors:-0} )); skipped=${skipped:-0}
rm -rf "$log" "$home"
echo "$(( total - failed - skipped )) passed, $failed failed"
if [ "$status" -ne 0 ] || [ "$failed" -ne 0 ] || [ "$total" -eq 0 ]; then exit 1; fi
