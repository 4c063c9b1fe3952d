#!/usr/bin/env bash
# Builds everything and runs all tests under Xvfb with xunit's console runner on Mono.
set -u
cd "$(dirname "$0")"
dotnet build tests/SelvoRo.Tests/SelvoRo.Tests.csproj -nologo -v q || exit 1
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
runner="$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f /tmp/selvoro-tests.xml
xvfb-run -a mono "$runner" tests/SelvoRo.Tests/bin/Debug/net48/SelvoRo.Tests.dll -noshadow -noappdomain -parallel none -xml /tmp/selvoro-tests.xml
rc=$?
summary=$(grep -o 'total="[0-9]*" passed="[0-9]*" failed="[0-9]*"' /tmp/selvoro-tests.xml | head -n 1)
passed=$(echo "$summary" | sed 's/.*passed="\([0-9]*\)".*/\1/')
failed=$(echo "$summary" | sed 's/.*failed="\([0-9]*\)".*/\1/')
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ -n "$summary" ] && [ "${passed:-0}" -gt 0 ]
