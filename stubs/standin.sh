#!/bin/sh
# Stand-in for a laser device plugged into a serial port: makes a socat pty pair whose near end
# is /dev/ttyUSB<n> (a name Mono's SerialPort.GetPortNames lists) and runs stubs/LaserStandIn.exe
# on the far end (/tmp/standin-<n>), playing the device kind given.
#
#   stubs/standin.sh start <lx|sr|mini|multi|foreign> [n] [KEY=value ...]   prints the port
#   stubs/standin.sh stop [n]
#   stubs/standin.sh build                                                 shim and program only
#
# n defaults to 9. KEY=value arguments replace start values of stubs/devices/<kind>.txt.
# Programs that open the port need LD_PRELOAD=<abs path>/stubs/ptyshim.so (built here).
set -e
dir=$(cd "$(dirname "$0")" && pwd)

build() {
    if [ ! -f "$dir/ptyshim.so" ] || [ "$dir/ptyshim.c" -nt "$dir/ptyshim.so" ]; then
        gcc -shared -fPIC -o "$dir/ptyshim.so" "$dir/ptyshim.c" -ldl
    fi
    if [ ! -f "$dir/LaserStandIn.exe" ] || [ "$dir/LaserStandIn.cs" -nt "$dir/LaserStandIn.exe" ]; then
        mcs -nologo -out:"$dir/LaserStandIn.exe.tmp" "$dir/LaserStandIn.cs" && mv "$dir/LaserStandIn.exe.tmp" "$dir/LaserStandIn.exe"
    fi
}

stop() {
    for p in device socat; do
        f=/tmp/standin-$1.$p.pid
        if [ -f "$f" ]; then
            kill "$(cat "$f")" 2>/dev/null || true
            rm -f "$f"
        fi
    done
    i=0
    while [ -e "/dev/ttyUSB$1" ] && [ $i -lt 50 ]; do sleep 0.1; i=$((i + 1)); done
    rm -f "/dev/ttyUSB$1" "/tmp/standin-$1"
}

wait_for() {   # wait_for <test> <what>: up to 5 s
    i=0
    until eval "$1"; do
        i=$((i + 1))
        if [ $i -gt 50 ]; then echo "standin: $2 did not come up" >&2; cat "/tmp/standin-$n.log" >&2; stop "$n"; exit 1; fi
        sleep 0.1
    done
}

case "$1" in
build)
    build
    ;;
start)
    kind=$2
    n=${3:-9}
    [ -f "$dir/devices/$kind.txt" ] || { echo "standin: unknown kind '$kind'" >&2; exit 2; }
    [ $# -ge 3 ] && shift 3 || shift $#
    build
    stop "$n"
    socat pty,raw,echo=0,link="/dev/ttyUSB$n" pty,raw,echo=0,link="/tmp/standin-$n" \
        </dev/null >"/tmp/standin-$n.log" 2>&1 &
    echo $! >"/tmp/standin-$n.socat.pid"
    wait_for '[ -e "/dev/ttyUSB$n" ] && [ -e "/tmp/standin-$n" ]' "socat"
    mono "$dir/LaserStandIn.exe" "$kind" "/tmp/standin-$n" "$@" </dev/null >>"/tmp/standin-$n.log" 2>&1 &
    echo $! >"/tmp/standin-$n.device.pid"
    wait_for 'grep -q "^ready" "/tmp/standin-$n.log"' "the device"
    echo "/dev/ttyUSB$n"
    ;;
stop)
    stop "${2:-9}"
    ;;
*)
    echo "usage: $0 start <kind> [n] [KEY=value ...] | stop [n] | build" >&2
    exit 2
    ;;
esac
