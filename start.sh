#!/usr/bin/env bash
# Builds and starts the router's stand-in on 127.0.0.1:5020 with its sample, the serial stand-in
# (a pseudo-terminal /tmp/ttyRouter joined to it), and the program; all stop when the program closes.
set -e
cd "$(dirname "$0")"
dotnet build wMBus_Util.csproj -v q -nologo
dotnet build stubs/router/RouterStub.csproj -v q -nologo
gcc -shared -fPIC -o stubs/serial/libmodemctl.so stubs/serial/modemctl.c -ldl
trap 'kill $(jobs -p) 2>/dev/null' EXIT
mono stubs/router/bin/Debug/net48/RouterStub.exe 5020 stubs/router/sample.txt &
sleep 2
socat pty,link=/tmp/ttyRouter,raw,echo=0,ignoreeof tcp:127.0.0.1:5020,nodelay &
LD_PRELOAD=$PWD/stubs/serial/libmodemctl.so MONO_IOMAP=all mono bin/Debug/net48/wMBus_Util.exe
