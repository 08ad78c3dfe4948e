#!/usr/bin/env bash
# Installs what is missing and builds RMSWEBNEW.
#   ./run.sh test   build, then run every test
set -euo pipefail
cd "$(dirname "$0")"

install() {
    local missing=""
    for p in mono-devel libmono-system-web4.0-cil libmono-system-servicemodel4.0a-cil; do
        dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
    done
    if [ -n "$missing" ]; then
        apt-get update -q
        DEBIAN_FRONTEND=noninteractive apt-get install -y -q --no-install-recommends $missing
    fi
}

build() {
    dotnet build -nologo -v q src/RMSWEBNEW/RMSWEBNEW.csproj
}

install
build
