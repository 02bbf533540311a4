#!/usr/bin/env bash
# Builds, starts the server stand-in (stubs/GameServer) on a free loopback port, runs the example host
# against it (commands on standard input, see README) and stops the server when the host ends.
# GAME_PLATFORM_UID: the login id (default "player"); GAME_DATA_DIR: prefs and local database
# (default ~/.vocab-trainer), and the server's users in server.json there.
cd "$(dirname "$0")" || exit 1
out=$(dotnet build Game.slnx -v q -nologo 2>&1) || { echo "$out" >&2; exit 1; }
export GAME_PLATFORM_UID="${GAME_PLATFORM_UID:-player}" GAME_DATA_DIR="${GAME_DATA_DIR:-$HOME/.vocab-trainer}"
mkdir -p "$GAME_DATA_DIR"
log=$(mktemp)
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll 0 "$GAME_DATA_DIR/server.json" >"$log" 2>&1 &
server=$!
trap 'kill $server 2>/dev/null; rm -f "$log"' EXIT
until url=$(grep -o 'http://[0-9.:]*/' "$log"); do
  kill -0 $server 2>/dev/null || { cat "$log" >&2; exit 1; }
  sleep 0.1
done
GAME_SERVER_URL=$url dotnet example/Host/bin/Debug/net10.0/Host.dll
