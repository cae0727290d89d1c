#!/bin/sh
# A throwaway PostgreSQL cluster for the program, its tests and CI, on 127.0.0.1 port 54329
# (the port of [Database] ConnectionString in Settings/Mission.ini; DRADEBEX_PGPORT and DRADEBEX_PGDATA
# put another one beside it).
#   pg.sh start   start it (made and loaded with schema.sql the first time)
#   pg.sh reset   start it with an empty database made anew from schema.sql
#   pg.sh stop    stop it
set -e
HERE=$(cd "$(dirname "$0")" && pwd)
DATA=${DRADEBEX_PGDATA:-/tmp/dradebex-pgdata}
PORT=${DRADEBEX_PGPORT:-54329}
BIN=$(ls -d /usr/lib/postgresql/*/bin | sort -V | tail -1)
as_postgres() { if [ "$(id -u)" = 0 ]; then runuser -u postgres -- "$@"; else "$@"; fi; }
psql_run() { psql -q -h 127.0.0.1 -p $PORT -U postgres -v ON_ERROR_STOP=1 "$@"; }

load() {
  psql_run -d postgres -c "drop database if exists dradebex with (force)" -c "create database dradebex owner dradebex"
  psql -q -h 127.0.0.1 -p $PORT -U dradebex -d dradebex -v ON_ERROR_STOP=1 -f "$HERE/schema.sql" >/dev/null
}

case "$1" in
start|reset)
  if [ ! -f "$DATA/PG_VERSION" ]; then
    mkdir -p "$DATA"
    [ "$(id -u)" = 0 ] && chown postgres "$DATA"
    as_postgres "$BIN/initdb" -D "$DATA" -A trust -U postgres >/dev/null
    fresh=1
  fi
  if ! as_postgres "$BIN/pg_ctl" -D "$DATA" status >/dev/null 2>&1; then
    as_postgres "$BIN/pg_ctl" -D "$DATA" -w -l "$DATA/log" \
      -o "-p $PORT -k $DATA -c listen_addresses=127.0.0.1" start >/dev/null
  fi
  if [ -n "$fresh" ]; then
    psql_run -d postgres -c "create role dradebex login password 'dradebex'"
  fi
  if [ -n "$fresh" ] || [ "$1" = reset ]; then
    load
  fi
  ;;
stop)
  as_postgres "$BIN/pg_ctl" -D "$DATA" -m fast stop >/dev/null
  ;;
*)
  echo "usage: $0 start|reset|stop" >&2
  exit 2
  ;;
esac
