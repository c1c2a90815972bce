#!/bin/bash
# Starts the private PostgreSQL 15 cluster of the voucher program (if it is not running yet),
# creates the database `voucher` if missing and (re)loads db/schema.sql and db/data.sql.
# schema.sql drops and recreates everything, so running this again gives the same database.
# Settings: PGPORT (default 55432), PGDATA_DIR (default /var/tmp/voucher-pg).
set -e

PGBIN=/usr/lib/postgresql/15/bin
PGPORT=${PGPORT:-55432}
PGDATA_DIR=${PGDATA_DIR:-/var/tmp/voucher-pg}
DB=voucher
HERE=$(cd "$(dirname "$0")" && pwd)

# initdb and pg_ctl refuse to run as root: run them as the system user postgres.
as_postgres() {
    if [ "$(id -u)" = 0 ]; then
        runuser -u postgres -- "$@"
    else
        "$@"
    fi
}

if [ ! -s "$PGDATA_DIR/PG_VERSION" ]; then
    mkdir -p "$PGDATA_DIR"
    if [ "$(id -u)" = 0 ]; then chown postgres: "$PGDATA_DIR"; fi
    chmod 700 "$PGDATA_DIR"
    as_postgres "$PGBIN/initdb" -D "$PGDATA_DIR" -U postgres -A trust -E UTF8 --no-locale >/dev/null
fi

if ! as_postgres "$PGBIN/pg_ctl" -D "$PGDATA_DIR" status >/dev/null 2>&1; then
    # TCP on 127.0.0.1 only; no Unix socket (its default directory may not exist here).
    as_postgres "$PGBIN/pg_ctl" -D "$PGDATA_DIR" -l "$PGDATA_DIR/server.log" -w \
        -o "-p $PGPORT -c listen_addresses=127.0.0.1 -c unix_socket_directories=''" start >/dev/null
fi

export PGCLIENTENCODING=UTF8
PSQL="$PGBIN/psql -X -q -v ON_ERROR_STOP=1 -h 127.0.0.1 -p $PGPORT -U postgres"

if [ "$($PSQL -d postgres -tAc "SELECT 1 FROM pg_database WHERE datname = '$DB'")" != 1 ]; then
    $PSQL -d postgres -c "CREATE DATABASE $DB"
fi
# Dates arrive as text ('yyyyMMdd', '01/05/2024', ...): month before day.
$PSQL -d postgres -c "ALTER DATABASE $DB SET DateStyle = 'ISO, MDY'"

$PSQL -d "$DB" -f "$HERE/schema.sql"
$PSQL -d "$DB" -f "$HERE/data.sql"

echo "Host=127.0.0.1;Port=$PGPORT;Database=$DB;Username=postgres"
