#!/usr/bin/env bash
# Installs what a fresh Debian machine lacks, builds the site and starts it behind nginx with its stand-ins.
#   bash run.sh test    starts everything, runs the tests, stops everything
#   bash run.sh start   starts everything for use at http://localhost:8080/Login.aspx until Ctrl-C
set -euo pipefail
cd "$(dirname "$0")"
here=$(pwd)
mode=${1:-start}

missing=""
for p in mono-complete mono-fastcgi-server4 nginx-light python3-aiosmtpd openssl; do
    dpkg -s "$p" >/dev/null 2>&1 || missing="$missing $p"
done
if [ -n "$missing" ]; then
    apt-get update -qq
    DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing
fi
dotnet build src/Leave_request.csproj -nologo -v q

rm -rf .run && mkdir -p .run/tmp
pids=()
stop() {
    nginx -p "$here/.run" -c "$here/conf/nginx.conf" -s stop 2>/dev/null || true
    for p in "${pids[@]}"; do kill "$p" 2>/dev/null || true; done
    wait 2>/dev/null || true
}
trap stop EXIT

wait_port() {
    for _ in $(seq 1 60); do
        (echo >"/dev/tcp/127.0.0.1/$1") 2>/dev/null && return 0
        sleep 1
    done
    echo "port $1 did not open" >&2
    return 1
}

/usr/bin/python3 stubs/sqlserver/tds_server.py >.run/sqlserver.log 2>&1 &
pids+=($!)
wait_port 1433
openssl req -x509 -newkey rsa:2048 -nodes -days 30 -subj "/O=mail stand-in $(date +%s%N)/CN=localhost" -addext subjectAltName=DNS:localhost \
    -keyout .run/mail.key -out .run/mail.pem 2>/dev/null
cert-sync --quiet --user .run/mail.pem
export MAIL_DIR="$here/.run/mail"
/usr/bin/python3 stubs/mail/smtp_server.py "$MAIL_DIR" .run/mail.pem .run/mail.key >.run/mail.log 2>&1 &
pids+=($!)
wait_port 587
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$here/src" /socket=tcp:127.0.0.1:9000 >.run/fastcgi.log 2>&1 &
pids+=($!)
wait_port 9000
nginx -p "$here/.run" -c "$here/conf/nginx.conf"
wait_port 8080

if [ "$mode" = test ]; then
    dotnet test tests
else
    echo "Site: http://localhost:8080/Login.aspx (Ctrl-C stops it)"
    wait "${pids[0]}"
fi
