#!/bin/sh
# Installs what the build, the program and the tests need on a Debian machine.
set -e
if ! command -v mono >/dev/null || ! command -v xvfb-run >/dev/null || ! command -v sqlite3 >/dev/null \
   || [ ! -f /usr/lib/mono/4.5/Mono.Data.Sqlite.dll ] || ! command -v gcc >/dev/null || ! command -v localedef >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-devel libmono-system-windows-forms4.0-cil \
    libmono-sqlite4.0-cil libgdiplus xvfb xauth fonts-ipafont-gothic sqlite3 gcc locales >/dev/null
fi
# The Japanese locale the program runs in (without it Mono's Encoding.Default falls back to ASCII).
locale -a | grep -qx ja_JP.utf8 || localedef -i ja_JP -f UTF-8 ja_JP.UTF-8
