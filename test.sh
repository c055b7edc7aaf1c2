#!/usr/bin/env bash
# Installs what is missing (Mono), builds everything and runs the tests.
set -e
cd "$(dirname "$0")"
dpkg -s mono-devel libmono-system-data-linq4.0-cil >/dev/null 2>&1 ||
    { apt-get update && apt-get install -y mono-devel libmono-system-data-linq4.0-cil; }
dotnet test Plat.slnx
