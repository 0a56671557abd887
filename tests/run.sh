#!/usr/bin/env bash
# Builds the solution and runs the xunit tests under Mono and Xvfb; the last line reads "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build Revolution.sln -nologo -v:q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all xvfb-run -a -s '-screen 0 1280x1024x24' mono "$runner" bin/tests/Revolution.Tests.dll -parallel none -noshadow -xml bin/tests/results.xml "$@"
rc=$?
sed -n 's/.*<assembly [^>]*passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 passed, \2 failed/p' bin/tests/results.xml
exit $rc
