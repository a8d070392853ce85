#!/usr/bin/env bash
# The start command: builds everything, starts the stand-in for the game's server on 127.0.0.1:5080,
# runs the example with http_proxy pointing at it (the game's own URLs stay as they are), and stops
# the server when the example ends. Arguments go to the example (the scene to start with).
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build -v q --nologo Game.slnx >/dev/null
dotnet stubs/AdServer/bin/Debug/net10.0/AdServer.dll --urls http://127.0.0.1:5080 >/dev/null 2>&1 &
server=$!
trap 'kill $server 2>/dev/null || true' EXIT
for i in $(seq 50); do (exec 3<>/dev/tcp/127.0.0.1/5080) 2>/dev/null && break; sleep 0.2; done
http_proxy=http://127.0.0.1:5080 dotnet example/bin/Debug/net10.0/Example.dll "$@"
