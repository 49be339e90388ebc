#!/usr/bin/env bash
# Starts the server stand-ins and the player (README, "Start"); the player reads the user's input from stdin.
# Arguments go to the player: [persistent folder] [StreamingAssets folder].
set -e
cd "$(dirname "$0")"
dotnet build stubs/Player/Player.csproj -v q -nologo > /dev/null
dotnet build stubs/Servers/Servers.csproj -v q -nologo > /dev/null
dotnet run --project tools/TableWriter
dotnet stubs/Servers/bin/Debug/net10.0/Servers.dll &
servers=$!
trap 'kill $servers' EXIT
sleep 2
dotnet stubs/Player/bin/Debug/net10.0/Player.dll "$@"
