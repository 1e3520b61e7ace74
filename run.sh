#!/usr/bin/env bash
# Starts CalnoRia: the SQL Server stand-in of stubs/sqlserver with its sample data, then the
# program under Mono (on the current DISPLAY, or under xvfb-run when there is none); the server
# is stopped when the program ends.
set -e
cd "$(dirname "$0")"
command -v dotnet >/dev/null || export PATH="$PATH:/usr/share/dotnet"
dotnet build src/CalnoRia.csproj -nologo -v q
python3 stubs/sqlserver/server.py & servidor=$!
trap 'kill $servidor' EXIT
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
if [ -n "$DISPLAY" ]; then
    mono src/bin/Debug/net48/CalnoRia.exe
else
    xvfb-run -a mono src/bin/Debug/net48/CalnoRia.exe
fi
