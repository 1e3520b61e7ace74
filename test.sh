#!/usr/bin/env bash
# Builds CalnoRia and runs all its tests under Mono, against the SQL Server stand-in of
# stubs/sqlserver started here with fresh sample data; exits with the tests' exit code.
cd "$(dirname "$0")"
command -v dotnet >/dev/null || export PATH="$PATH:/usr/share/dotnet"
python3 stubs/sqlserver/server.py & servidor=$!
for i in $(seq 50); do (echo >/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done
xvfb-run -a dotnet test tests/CalnoRia.Tests/CalnoRia.Tests.csproj
resultado=$?
kill $servidor
exit $resultado
