#!/usr/bin/env bash
# Installs what the build and the tests need, starts MariaDB on loopback with a test database,
# builds everything and runs all tests (library tests and the Demo site's end-to-end tests).
set -euo pipefail
cd "$(dirname "$0")"
need=""
for p in mono-devel mono-fastcgi-server4 nginx-light mariadb-server sqlite3 libsqlite3-0; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
mysqladmin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mysql -e "CREATE DATABASE IF NOT EXISTS backend_test;
  CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend';
  GRANT ALL ON backend_test.* TO 'backend'@'127.0.0.1';"
export MONO_IOMAP=all
dotnet build BackEnd.slnx -nologo -v q
dotnet test tests/BackEnd.Tests/BackEnd.Tests.csproj --no-build -nologo
