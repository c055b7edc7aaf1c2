#!/usr/bin/env bash
# Usage: start-mariadb.sh DATADIR PORT
# Makes sure a MariaDB of the project's own runs in MSSQL mode on 127.0.0.1:PORT, the stand-in for
# SQL Server, with its data, socket and pid file in DATADIR: installs mariadb-server when it is
# missing, starts the server unless it already answers, and loads the task view's schema when the
# database dbo is missing.
set -e
data=$1 port=$2
dpkg -s mariadb-server >/dev/null 2>&1 || { apt-get update && apt-get install -y mariadb-server; }
client="mariadb --socket=$data/mariadb.sock -uroot"
if ! $client -e 'select 1' >/dev/null 2>&1; then
    [ -d "$data/mysql" ] || mariadb-install-db --user=mysql --datadir="$data" \
        --auth-root-authentication-method=normal --skip-test-db >/dev/null
    mariadbd --user=mysql --datadir="$data" --port="$port" --bind-address=127.0.0.1 --socket="$data/mariadb.sock" \
        --pid-file="$data/mariadb.pid" --sql-mode=MSSQL </dev/null >"$data/mariadb.log" 2>&1 &
    for i in $(seq 60); do $client -e 'select 1' >/dev/null 2>&1 && break; sleep 1; done
fi
$client -e 'use dbo' 2>/dev/null || $client <"$(dirname "$0")/Plat.WfProcess.DataModel/vw_SSIP_WfActivityInstanceTasks.sql"
