#!/bin/sh
# Builds the program and the tests, and runs the tests under Mono (in Xvfb when there is no display).
set -e
. "$(dirname "$0")/env.sh"
export FELICA_CARD_FILE="$root/tests/bin/card.txt"
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48"
dotnet build "$root/tests/dakoku.Tests.csproj" -v q -nologo
export HOME="$root/tests/bin/home"     # the program's "My Documents"
mkdir -p "$HOME"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$runner/xunit.console.exe" "$root/tests/bin/dakoku.Tests.dll" -noappdomain -parallel none
fi
exec mono "$runner/xunit.console.exe" "$root/tests/bin/dakoku.Tests.dll" -noappdomain -parallel none
