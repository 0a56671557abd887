#!/usr/bin/env bash
# Builds the solution and runs every xunit test assembly (bin/tests/*.Tests.dll) under Mono and Xvfb,
# each in its own process (Mono's Windows Forms holds one X11 display per process);
# the last line reads "N passed, N failed".
cd "$(dirname "$0")/.." || exit 1
dotnet build Revolution.sln -nologo -v:q -clp:ErrorsOnly || exit 1
runner="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
rm -f bin/tests/*.results.xml
rc=0
xml() { echo "${dll%.dll}.results.xml"; }
run() {
  LD_PRELOAD="$PWD/bin/stubs/libptyshim.so" MONO_IOMAP=all MONO_MWF_SCALING=disable xvfb-run -a -s '-screen 0 1280x1024x24' \
    timeout -k 30 600 mono "$runner" "$dll" -parallel none -noshadow -appdomains denied -xml "$(xml)" "$@"
}
for dll in bin/tests/*.Tests.dll; do
  # The results decide, not Mono's exit: it may abort after writing them (libgdiplus freeing a font in a finalizer at exit),
  # and a hang there is cut at 10 minutes. A run that ended without results is made once more.
  run "$@" || [ -f "$(xml)" ] || { echo "$dll: no results, run again"; run "$@"; }
  grep -q '<assembly [^>]* failed="0" [^>]*errors="0"' "$(xml)" 2>/dev/null || { echo "$dll: failed or no results"; rc=1; }
done
cat bin/tests/*.results.xml 2>/dev/null | grep -o '<assembly [^>]*>' |
  sed 's/.* passed="\([0-9]*\)" failed="\([0-9]*\)".*/\1 \2/' | awk '{p+=$1; f+=$2} END {print p+0 " passed, " f+0 " failed"}'
exit $rc
