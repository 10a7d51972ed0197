#!/usr/bin/env bash
# Installs what is missing, starts PostgreSQL, creates DBKUTUPHANE and its tables, builds, and serves http://127.0.0.1:8080/
set -e
cd "$(dirname "$0")"
for p in mono-complete mono-fastcgi-server4 nginx-light postgresql; do dpkg -s $p >/dev/null 2>&1 || yok="$yok $p"; done
[ -z "$yok" ] || { apt-get update -q; DEBIAN_FRONTEND=noninteractive apt-get install -yq $yok; }
service postgresql start
sql() { su postgres -c "psql -qtAc \"$1\""; }
[ "$(sql "SELECT 1 FROM pg_roles WHERE rolname='kutuphane'")" ] || sql "CREATE ROLE kutuphane LOGIN PASSWORD 'kutuphane'"
[ "$(sql "SELECT 1 FROM pg_database WHERE datname='DBKUTUPHANE'")" ] || su postgres -c "createdb -O kutuphane DBKUTUPHANE"
PGPASSWORD=kutuphane psql -h 127.0.0.1 -U kutuphane -d DBKUTUPHANE -qf db.sql
dotnet build src -v q
pkill -f fastcgi-mono-server4 || true
[ -f /tmp/kutuphane-nginx.pid ] && nginx -p "$PWD/" -c nginx.conf -e /tmp/kutuphane-nginx.log -s stop || true
setsid fastcgi-mono-server4 /applications=/:"$PWD/src/" /socket=tcp:127.0.0.1:9000 >/tmp/kutuphane-mono.log 2>&1 < /dev/null &
nginx -p "$PWD/" -c nginx.conf -e /tmp/kutuphane-nginx.log
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/ && exit 0; sleep 1; done
echo "the application did not answer; see /tmp/kutuphane-mono.log" >&2; exit 1
