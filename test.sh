#!/usr/bin/env bash
# Installs what is missing (Mono, MariaDB), starts a throwaway MariaDB on 127.0.0.1:3307 with the
# task view's schema, builds everything and runs the tests, then stops that server.
set -e
cd "$(dirname "$0")"
dpkg -s mono-devel libmono-system-data-linq4.0-cil >/dev/null 2>&1 ||
    { apt-get update && apt-get install -y mono-devel libmono-system-data-linq4.0-cil; }
data=$(mktemp -d)
trap 'mariadb-admin --socket="$data/mariadb.sock" -uroot shutdown 2>/dev/null; rm -rf "$data"' EXIT
bash start-mariadb.sh "$data" 3307
dotnet test Plat.slnx
