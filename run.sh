#!/usr/bin/env bash
# bash run.sh test: builds QMS and runs its tests against the site on a fresh database.
# bash run.sh start: builds QMS and serves it at http://localhost:8080/ until stopped.
set -e
cd "$(dirname "$0")"
missing=$(for p in mono-complete mono-fastcgi-server4 nginx-light postgresql curl; do dpkg -s $p >/dev/null 2>&1 || echo $p; done)
[ -z "$missing" ] || { apt-get update && DEBIAN_FRONTEND=noninteractive apt-get install -y $missing; }
pg_ctlcluster 15 main start 2>/dev/null || true
[ "$1" != test ] || su postgres -c "dropdb --if-exists qms"
su postgres -c "createuser qms" 2>/dev/null || true
su postgres -c "psql -qc \"ALTER ROLE qms PASSWORD 'qms'\""
if su postgres -c "createdb -O qms qms" 2>/dev/null; then
    PGPASSWORD=qms psql -q -h localhost -U qms qms -f src/QMS/App_Data/schema.sql
fi
dotnet build src/QMS
trap 'kill $(jobs -p) 2>/dev/null' EXIT
fastcgi-mono-server4 /applications=/:"$PWD/src/QMS" /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf &
for i in $(seq 120); do curl -sf -o /dev/null http://localhost:8080/ && break; sleep 1; done
if [ "$1" = test ]; then dotnet test tests/QMS.Tests; else echo "QMS serves http://localhost:8080/"; wait; fi
