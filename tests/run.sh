#!/usr/bin/env bash
# Builds the solution and runs every xunit test assembly (bin/tests/*.Tests.dll) under Mono and Xvfb;
# the last line reads "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build Revolution.sln -nologo -v:q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f bin/tests/results.xml
MONO_IOMAP=all xvfb-run -a -s '-screen 0 1280x1024x24' mono "$runner" bin/tests/*.Tests.dll -parallel none -noshadow -xml bin/tests/results.xml "$@"
rc=$?
grep -o '<assembly [^>]*>' bin/tests/results.xml | sed 's/.* passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 \2/' |
  awk '{p+=$1; f+=$2} END {print p+0 " passed, " f+0 " failed"}'
exit $rc
