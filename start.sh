#!/usr/bin/env bash
# Starts the back end's stand-in on a free loopback port, then the app on the device stand-in,
# which reads its input lines (tap, type, pick, back, accept, cancel, say) from standard input.
set -e
cd "$(dirname "$0")"
dotnet build -nologo -v q stubs/Server/Server.csproj >&2
dotnet build -nologo -v q stubs/AndroidHost/AndroidHost.csproj >&2
port=$(python3 -c 'import socket; s = socket.socket(); s.bind(("127.0.0.1", 0)); print(s.getsockname()[1])')
dotnet stubs/Server/bin/Debug/net10.0/Server.dll --urls "http://127.0.0.1:$port" >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
until python3 -c "import socket; socket.create_connection(('127.0.0.1', $port))" 2>/dev/null; do sleep 0.2; done
PRILAREX_URL="http://127.0.0.1:$port/webservices/" dotnet stubs/AndroidHost/bin/Debug/net10.0/AndroidHost.dll
