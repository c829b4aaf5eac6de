#!/usr/bin/env bash
# bash run.sh test   installs what is missing, builds the program, the stand-ins and the tests,
#                    starts the stand-ins and runs the tests under Xvfb.
# bash run.sh start  does the same installs and builds, then starts the stand-ins and the program
#                    on the current DISPLAY.
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
run=$root/.run          # the program's working folder: device file, scale logs, stand-in logs
mkdir -p "$run"

install() {
    local need=""
    for p in mono-devel libmono-system-windows-forms4.0-cil libmono-system-web-extensions4.0-cil \
             xvfb xauth cups printer-driver-cups-pdf poppler-utils mariadb-server socat gcc curl; do
        dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
    done
    if [ -n "$need" ]; then
        apt-get update -qq
        DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
    fi
}

build() {
    dotnet build src -nologo -v q
    dotnet build stubs/MisServer -nologo -v q
    dotnet build tests -nologo -v q
    gcc -shared -fPIC -o "$run/ptyioctl.so" stubs/ptyioctl.c -ldl
}

standins() {
    # MIS web service and SMS gateway
    pkill -f MisServer.dll || true
    while pgrep -f MisServer.dll >/dev/null; do sleep 0.2; done
    (cd stubs/MisServer && exec dotnet bin/Debug/net10.0/MisServer.dll --urls http://127.0.0.1:8080) >"$run/mis.log" 2>&1 </dev/null &
    # receipt printer: a CUPS-PDF queue, set as the default printer
    service cups start >>"$run/standins.log" 2>&1 </dev/null
    for i in $(seq 30); do lpstat -r >/dev/null 2>&1 && break; sleep 1; done
    lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null
    lpadmin -d PDF
    # coop_mis database
    service mariadb start >>"$run/standins.log" 2>&1 </dev/null
    mysql < stubs/coop_mis.sql
    # scale: a pty pair; the program opens .run/scale, scale.sh writes frames into .run/scale-in
    # the old pair removes its links when it exits, so it must be gone before the new one starts
    pkill -f "link=$run/scale" || true
    while pgrep -f "link=$run/scale" >/dev/null; do sleep 0.2; done
    rm -f "$run/scale" "$run/scale-in"
    socat pty,raw,echo=0,link="$run/scale" pty,raw,echo=0,link="$run/scale-in" >>"$run/standins.log" 2>&1 </dev/null &
    for i in $(seq 30); do [ -e "$run/scale" ] && curl -s -o /dev/null http://127.0.0.1:8080/api/get_members.php && break; sleep 1; done
    # the device file connectdevice reads, in the format CreateDevices writes
    printf '<?xml version="1.0" encoding="utf-8"?><DeviceConfig><DeviceName>scale</DeviceName><DeviceAddress></DeviceAddress><DevicePort>%s</DevicePort><DeviceBaudRate>9600</DeviceBaudRate></DeviceConfig>' \
        "$run/scale" >"$run/C:\\System32Config\\DeviceData.xml"
}

case "${1:-}" in
test)
    install
    build
    standins
    cd "$run"
    SCALE_PORT="$run/scale" SCALE_IN="$run/scale-in" LD_PRELOAD="$run/ptyioctl.so" \
        xvfb-run -a -s "-screen 0 1600x1000x24" \
        mono ~/.nuget/packages/nunit.consolerunner/3.16.3/tools/nunit3-console.exe \
        "$root/tests/bin/Debug/net48/tests.dll" --noresult --inprocess
    ;;
start)
    install
    build
    standins
    cd "$run"
    LD_PRELOAD="$run/ptyioctl.so" mono "$root/src/bin/Debug/net48/TestAppCSharp.exe"
    ;;
*)
    echo "usage: bash run.sh test|start" >&2
    exit 2
    ;;
esac
