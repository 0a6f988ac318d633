#!/usr/bin/env bash
# Start: builds the solution, starts the replacement server on 127.0.0.1:$PORTA (8089) and runs
# the device, which starts the app and reads commands from this terminal.
set -e
cd "$(dirname "$0")"
dotnet build DorveMex.sln -nologo -v q >&2
porta=${PORTA:-8089}
saida=bin/Debug/net48/$(dotnet --info | awk '/RID:/ {print $2; exit}')
mono stubs/Servidor/$saida/Servidor.exe "$porta" >&2 &
servidor=$!
trap 'kill $servidor 2>/dev/null' EXIT
sleep 1
DORVEMEX_SERVIDOR=http://127.0.0.1:$porta mono stubs/Device/$saida/Device.exe
