#!/bin/bash
# Builds IXBENEX, starts it with everything it needs (./start.sh), runs the tests in tests/
# against it, then stops it.
cd "$(dirname "$0")"
./start.sh || { ./stop.sh; exit 1; }
dotnet test tests/IXBENEX.Tests.csproj
rc=$?
./stop.sh
exit $rc
