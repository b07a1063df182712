#!/usr/bin/env bash
# Installs what the build and the tests need, starts MariaDB on loopback with a test database,
# builds everything and runs all tests (library tests and the Demo site's end-to-end tests).
set -euo pipefail
cd "$(dirname "$0")"
bash install.sh mariadb-server
mysqladmin ping >/dev/null 2>&1 || service mariadb start >/dev/null
mysql -e "CREATE DATABASE IF NOT EXISTS backend_test;
  CREATE USER IF NOT EXISTS 'backend'@'127.0.0.1' IDENTIFIED BY 'backend';
  GRANT ALL ON backend_test.* TO 'backend'@'127.0.0.1';"
export MONO_IOMAP=all
dotnet build BackEnd.slnx -nologo -v q
dotnet test tests/BackEnd.Tests/BackEnd.Tests.csproj --no-build -nologo
