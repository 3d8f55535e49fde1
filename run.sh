#!/bin/bash
# Starts the stand-ins on 127.0.0.1 and the program under Mono (on Xvfb where there is no screen).
# ERP database stand-in: 127.0.0.1:14330, user sa, password gizli (data in run/erp.sqlite).
# Object server stand-in: 127.0.0.1:10000 (documents in run/lobject/).
set -e
cd "$(dirname "$0")"
EXE=src/bin/Debug/net48/GalneNor.exe
if [ ! -f "$EXE" ] || [ -n "$(find src stubs -name '*.cs' -newer "$EXE" -print -quit)" ]; then
    dotnet build GalneNor.sln -v q
fi
mkdir -p run/lobject
export MONO_IOMAP=all
mono stubs/ErpServer/bin/Debug/net48/ErpServer.exe --port 14330 --db run/erp.sqlite --user sa --password gizli &
ERP=$!
mono stubs/LObjectServer/bin/Debug/net48/LObjectServer.exe --port 10000 --out run/lobject &
LOBJ=$!
trap 'kill $ERP $LOBJ 2>/dev/null' EXIT
if [ -z "$DISPLAY" ]; then
    Xvfb :98 -screen 0 1024x768x24 -nolisten tcp &
    XVFB=$!
    trap 'kill $ERP $LOBJ $XVFB 2>/dev/null' EXIT
    export DISPLAY=:98
    sleep 1
fi
mono "$EXE"
