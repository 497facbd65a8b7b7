#!/usr/bin/env bash
# Starts the 2K board stand-in (stubs/Board2K) on a pseudo-terminal, so that PATH is the board's
# serial port. Its log files are a copy of stubs/Board2K/SD in a temporary folder.
# Usage: bash stubs/board2k.sh PATH
set -e
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/ptyfix.so" ] || gcc -shared -fPIC -o "$here/ptyfix.so" "$here/ptyfix.c" -ldl
exe="$here/Board2K/bin/Debug/net48/Board2K.exe"
[ -f "$exe" ] || dotnet build "$here/Board2K" > /dev/null
sd=$(mktemp -d)
cp "$here"/Board2K/SD/* "$sd"
echo "2K board stand-in on $1, its files in $sd"
exec socat pty,raw,echo=0,link="$1" EXEC:"mono $exe $sd"
