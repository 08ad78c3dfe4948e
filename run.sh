#!/usr/bin/env bash
# Installs what is missing, builds RMSWEBNEW and starts it: the RMS service stand-in
# (stubs/RmsService) on localhost:8733 and the site, Debian's mono-fastcgi-server4 behind nginx,
# on http://127.0.0.1:8080/.
#   ./run.sh        start, print the address, run until Ctrl-C
#   ./run.sh test   start, run every test (tests/), then stop what it started
set -euo pipefail
cd "$(dirname "$0")"
root=$PWD
pids=()

install() {
    local missing=""
    for p in mono-devel mono-fastcgi-server4 nginx libmono-system-web4.0-cil libmono-system-servicemodel4.0a-cil; do
        dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
    done
    if [ -n "$missing" ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $missing
    fi
}

build() {
    dotnet build -nologo -v q src/RMSWEBNEW/RMSWEBNEW.csproj
    dotnet build -nologo -v q stubs/RmsService/RmsService.csproj
    (cd src/RMSWEBNEW && npm install --no-audit --no-fund --silent)
}

stop() {
    for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done
}

wait_for() {
    for _ in $(seq 1 120); do
        curl -s -o /dev/null "$1" && return 0
        sleep 1
    done
    echo "no answer from $1" >&2
    return 1
}

start() {
    mkdir -p .run
    trap stop EXIT
    mono stubs/RmsService/bin/Debug/net48/RmsService.exe > .run/rmsservice.log 2>&1 &
    pids+=($!)
    MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$root/src/RMSWEBNEW" /socket=tcp:127.0.0.1:9000 > .run/fastcgi.log 2>&1 &
    pids+=($!)
    nginx -p "$root/" -c "$root/host/nginx.conf" &
    pids+=($!)
    wait_for http://localhost:8733/RmsService
    wait_for http://127.0.0.1:8080/Default.aspx
}

install
build
start
if [ "${1:-}" = "test" ]; then
    dotnet test tests
else
    echo "RMSWEBNEW: http://127.0.0.1:8080/Default.aspx (Ctrl-C stops it)"
    wait
fi
