#!/usr/bin/env bash
# Builds the program and the stand-ins, starts the stand-in API server on the port that
# src/App.config names, puts the stand-in plugin in the plugins folder and starts the program.
set -euo pipefail
cd "$(dirname "$0")/.."
for p in src stubs/ApiServer stubs/RefiningPlugin; do dotnet build "$p" --nologo -v q; done
app=src/bin/Debug/net48
mkdir -p "$app/Plugins"
cp stubs/RefiningPlugin/bin/Debug/net48/RefiningPlugin.dll "$app/Plugins/"
mono stubs/ApiServer/bin/Debug/net48/ApiServer.exe 5123 stubs/ApiServer/data &
server=$!
trap 'kill $server' EXIT
mono "$app/EveMeep3.exe" "$@"
