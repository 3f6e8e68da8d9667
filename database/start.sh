#!/usr/bin/env bash
# Starts this checkout's private MariaDB (data in .mariadb/, 127.0.0.1 and its own port) and, when
# it starts fresh, creates the catalogue's databases and loads every .sql file under database/.
# Safe to call when the server already runs. Port: CATALOGUE_DB_PORT (default 3407).
set -euo pipefail
root="$(cd "$(dirname "$0")/.." && pwd)"
data="$root/.mariadb"
port="${CATALOGUE_DB_PORT:-3407}"
sock="$data/mysqld.sock"
client() { mariadb --socket="$sock" -uroot "$@"; }

if mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1; then exit 0; fi

if [ ! -d "$data/db/mysql" ]; then
  rm -rf "$data"; mkdir -p "$data/db"
  mariadb-install-db --no-defaults --datadir="$data/db" --user="$(id -un)" \
    --auth-root-authentication-method=socket >"$data/install.log" 2>&1
fi
mariadbd --no-defaults --datadir="$data/db" --socket="$sock" --port="$port" --bind-address=127.0.0.1 \
  --pid-file="$data/mysqld.pid" --log-error="$data/error.log" --user="$(id -un)" >/dev/null 2>&1 &
for _ in $(seq 1 60); do
  mariadb-admin --socket="$sock" -uroot ping >/dev/null 2>&1 && break
  sleep 0.5
done
mariadb-admin --socket="$sock" -uroot ping >/dev/null

# Created and loaded until a load has succeeded once
if [ ! -e "$data/loaded" ]; then
  for d in ApplicationCatalogue UserAdmin Utilities Applications; do
    client -e "DROP DATABASE IF EXISTS $d; CREATE DATABASE $d;"
  done
  client -e "CREATE USER IF NOT EXISTS 'catalogue'@'127.0.0.1' IDENTIFIED BY 'catalogue';
    CREATE USER IF NOT EXISTS 'catalogue'@'localhost' IDENTIFIED BY 'catalogue';
    GRANT ALL ON *.* TO 'catalogue'@'127.0.0.1'; GRANT ALL ON *.* TO 'catalogue'@'localhost';"
  for f in "$root"/database/*.sql; do
    [ -e "$f" ] && client ApplicationCatalogue <"$f"
  done
  touch "$data/loaded"
fi
echo "MariaDB running on 127.0.0.1:$port"
