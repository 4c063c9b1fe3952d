#!/usr/bin/env bash
# Builds, starts the device stand-in on loopback and the program against it.
# bash start.sh            the stand-in in normal mode
# bash start.sh --loader   the stand-in in loader mode (connecting opens the upgrade dialog)
set -u
cd "$(dirname "$0")"
dotnet build src/SelvoRo.csproj -nologo -v q || exit 1
dotnet build stubs/DeviceStandIn/DeviceStandIn.csproj -nologo -v q || exit 1
port=${HID_PORT:-47816}
mono stubs/DeviceStandIn/bin/Debug/net48/DeviceStandIn.exe 127.0.0.1 "$port" "$@" &
standin=$!
trap 'kill $standin 2>/dev/null' EXIT
sleep 1
HID_DEVICE_ADDRESS=127.0.0.1:$port mono src/bin/Debug/net48/SelvoRo.exe
