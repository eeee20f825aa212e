#!/usr/bin/env bash
# The six applications, built and served on this machine:
#   bash run.sh build   builds the six applications, the stubs and the tests
#   bash run.sh start   starts the SQL Server stand-in with the six databases, then the web host,
#                       and prints where each application is
#   bash run.sh stop    stops what start started
#   bash run.sh test    builds, starts, runs the tests and stops
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$PWD
SQL_PORT=14330   # the port of every Web.config's connection string
WEB=http://127.0.0.1:8088   # host/nginx.conf listens here and hands on to the host at 127.0.0.1:9009
APPS="AccountType AccoutingApplication FinanceProject ObjectApplication Property UserType"

build() {
    dotnet build Applications.slnx -nologo -v q
}

start() {
    mkdir -p run
    mono stubs/SqlServer/bin/SqlServerStandIn.exe $SQL_PORT */App_Data/*.sql > run/sqlserver.log 2>&1 &
    echo $! > run/sqlserver.pid
    local apps="" app
    for app in $APPS; do apps="$apps,/$app/:$ROOT/$app"; done
    fastcgi-mono-server4 /applications="${apps#,}" /socket=tcp:127.0.0.1:9009 > run/host.log 2>&1 &
    echo $! > run/host.pid
    nginx -p "$ROOT/" -c host/nginx.conf > run/nginx.log 2>&1 &
    # The first request to each application starts it and compiles its page.
    for app in $APPS; do
        for i in $(seq 120); do
            curl -sf -o /dev/null "$WEB/$app/" && break
            [ "$i" = 120 ] && { echo "$WEB/$app/ did not answer; see run/*.log" >&2; return 1; }
            sleep 1
        done
        echo "$WEB/$app/"
    done
}

stop() {
    local pid
    for pid in run/nginx.pid run/host.pid run/sqlserver.pid; do
        [ -f "$pid" ] && kill "$(cat "$pid")" 2>/dev/null || true
        rm -f "$pid"
    done
}

case "${1:-}" in
    build) build ;;
    start) start ;;
    stop) stop ;;
    test)
        build
        trap stop EXIT
        start
        mono tests/bin/PageTests.exe "$WEB" $SQL_PORT
        ;;
    *) echo "usage: bash run.sh build|start|stop|test" >&2; exit 2 ;;
esac
