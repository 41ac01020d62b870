#!/usr/bin/env bash
# Installs what the project needs when it is missing (Debian: mono-complete, mariadb-server, xvfb),
# builds the solution into bin/ and starts the catalog database. Sourced by test.sh and start.sh.
set -eu
root=$(cd "$(dirname "${BASH_SOURCE[0]}")/.." && pwd)
missing=""
command -v mono >/dev/null || missing="$missing mono-complete"
command -v mariadbd >/dev/null || missing="$missing mariadb-server mariadb-client"
command -v xvfb-run >/dev/null || missing="$missing xvfb xauth"
if [ -n "$missing" ]; then
    sudo=""; [ "$(id -u)" = 0 ] || sudo=sudo
    $sudo apt-get update -qq
    DEBIAN_FRONTEND=noninteractive $sudo apt-get install -y -qq $missing >/dev/null
fi
dotnet build "$root/HoneywellCatalog.sln" -nologo -v:q "-clp:ErrorsOnly;NoSummary"
bash "$root/SoltaNia/db/start-db.sh"
