# The settings that the program and the tests run with (sourced by start.sh and test.sh).
root=$(cd "$(dirname "$0")/.." && pwd)
export MONO_IOMAP=all LANG=ja_JP.UTF-8 LC_ALL=ja_JP.UTF-8
export PATH="$root/stubs/bin:$PATH"            # the "net" stand-in
export windir="$root/stubs/windows"            # the Media folder stand-in
export FELICA_CARD_FILE="${FELICA_CARD_FILE:-$root/card.txt}"   # the card reader stand-in
export FONTCONFIG_FILE="$root/stubs/windows/fonts.conf"   # Windows font names
