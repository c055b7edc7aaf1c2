#!/usr/bin/env bash
# Usage: bash example/run.sh USER_ID
# Builds the example and starts it with the arguments given, after making sure the local MariaDB
# runs on 127.0.0.1:3308 with its data in /var/tmp/plat-mariadb; that server stays running.
set -e
cd "$(dirname "$0")"
dpkg -s mono-devel libmono-system-data-linq4.0-cil >/dev/null 2>&1 ||
    { apt-get update && apt-get install -y mono-devel libmono-system-data-linq4.0-cil; }
bash ../start-mariadb.sh /var/tmp/plat-mariadb 3308
dotnet build -nologo -v q Example.csproj >/dev/null
mono bin/Debug/net48/Example.exe "$@"
