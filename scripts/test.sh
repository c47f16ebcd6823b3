#!/bin/sh
# Builds the program and the tests, lays them out as the program is laid out (bin/ beside data/)
# in a scratch folder, and runs the tests there under Mono (in Xvfb when there is no display).
set -e
. "$(dirname "$0")/env.sh"
dotnet build "$root/tests/dakoku.Tests.csproj" -v q -nologo
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48"
stage=$(mktemp -d)
mkdir -p "$stage/bin" "$stage/data" "$stage/home"
cp -r "$root/tests/bin/." "$runner/." "$stage/bin/"
cp "$root/bin/libFelicaLib.so" "$stage/bin/"
cp "$root/data/master.mdb" "$root/data/template.xls" "$stage/data/"
export FELICA_CARD_FILE="$stage/card.txt" HOME="$stage/home"   # HOME is the program's "My Documents"
run="mono $stage/bin/xunit.console.exe $stage/bin/dakoku.Tests.dll -noappdomain -parallel none $TEST_FILTER"
if [ -z "$DISPLAY" ]; then
  run="xvfb-run -a -s \"-screen 0 1024x768x24\" $run"
fi
status=0
eval "$run" || status=$?
rm -rf "$stage"
exit $status
