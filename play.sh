#!/usr/bin/env bash
# Plays the game: starts the server stand-in (coupon check and mailing-list signup) in the
# background on 127.0.0.1:5080, runs the example host with the player's commands from standard
# input, and stops the server when the game ends. An optional argument names another first scene.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build ActionRacing.slnx -nologo -v q > /dev/null
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --port 5080 < /dev/null &
SERVER=$!
trap 'kill $SERVER 2> /dev/null' EXIT
sleep 1
dotnet example/bin/Debug/net10.0/Example.dll "$@"
