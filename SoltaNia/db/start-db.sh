#!/usr/bin/env bash
# Starts the catalog database that DBUtils reads: Debian's MariaDB on port 3307 with
# lower_case_table_names=1 and a data folder of its own (HONEYWELL_DB_DIR, by default .db/ in the
# checkout); creates the database and the user honeywell and loads the schema and the catalog.
# Running it again leaves the one server that answers.
set -eu
here=$(cd "$(dirname "$0")" && pwd)
data=${HONEYWELL_DB_DIR:-$here/../../.db}
mkdir -p "$data" && data=$(cd "$data" && pwd)
sock=$data/mysqld.sock
user=$(id -un)
honeywell() { mariadb -h127.0.0.1 -P3307 -uhoneywell -p'<password>' honeywell "$@"; }

if ! honeywell -e "SELECT 1" >/dev/null 2>&1; then
    if ! mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then
        [ -d "$data/mysql" ] || mariadb-install-db --no-defaults --user="$user" --datadir="$data" \
            --auth-root-authentication-method=normal --skip-test-db >"$data/install.log" 2>&1
        mariadbd --no-defaults --user="$user" --datadir="$data" --port=3307 --bind-address=127.0.0.1 \
            --socket="$sock" --pid-file="$data/mysqld.pid" --log-error="$data/error.log" \
            --lower-case-table-names=1 --character-set-server=utf8mb4 >/dev/null 2>&1 &
        for i in $(seq 60); do
            mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
            sleep 0.5
        done
    fi
    mariadb --socket="$sock" -uroot <<'SQL'
CREATE DATABASE IF NOT EXISTS honeywell CHARACTER SET utf8mb4;
CREATE USER IF NOT EXISTS 'honeywell'@'localhost' IDENTIFIED BY '<password>';
CREATE USER IF NOT EXISTS 'honeywell'@'127.0.0.1' IDENTIFIED BY '<password>';
GRANT ALL PRIVILEGES ON honeywell.* TO 'honeywell'@'localhost', 'honeywell'@'127.0.0.1';
SQL
fi
if ! honeywell -e "SELECT 1 FROM families LIMIT 1" >/dev/null 2>&1; then
    honeywell < "$here/schema.sql"
    honeywell < "$here/catalog.sql"
fi
echo "База данных каталога работает: localhost:3307, база honeywell"
