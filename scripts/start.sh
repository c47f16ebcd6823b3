#!/bin/sh
# Starts the time clock (pass -user-show for the personal punch list). Builds it first if needed.
. "$(dirname "$0")/env.sh"
[ -f "$root/bin/dakoku.exe" ] || dotnet build "$root/dakoku.csproj" -v q -nologo >/dev/null
[ -e "$FELICA_CARD_FILE" ] || : > "$FELICA_CARD_FILE"
if [ -z "$DISPLAY" ]; then
  exec xvfb-run -a -s "-screen 0 1024x768x24" mono "$root/bin/dakoku.exe" "$@"
fi
exec mono "$root/bin/dakoku.exe" "$@"
