#!/usr/bin/env bash
# Starts the program: the stand-in server in the background (its log in $TMPDIR/stand-in-server.log) and the
# player with the start class in the foreground, which reads typed lines (click, type, wait, show, quit).
# The server stops when the player ends.
set -e
cd "$(dirname "$0")"
for project in stubs/GameServer/GameServer.csproj stubs/Player/Player.csproj; do
    out=$(dotnet build "$project" -v q -nologo 2>&1) || { echo "$out"; exit 1; }
done
log="${TMPDIR:-/tmp}/stand-in-server.log"
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll < /dev/null > "$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null' EXIT
until grep -q listening "$log"; do
    kill -0 $server || { cat "$log"; exit 1; }
    sleep 0.2
done
dotnet stubs/Player/bin/Debug/net10.0/Player.dll
