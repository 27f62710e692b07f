#!/bin/bash
# Builds and runs the README's example against the started service's database (./start.sh first).
set -e
cd "$(dirname "$0")/.."
OUT=.run/example
mkdir -p $OUT
cp site/bin/*.dll $OUT/
cp site/Web.config $OUT/Example.exe.config
mcs -nologo -out:$OUT/Example.exe -r:$OUT/IXBENEX.dll -r:System.Data.dll example/Example.cs
mono $OUT/Example.exe
