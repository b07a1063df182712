#!/usr/bin/env bash
# Installs, from Debian's packages (as root), what the Demo site needs to build and run, plus the
# packages given as arguments; only those that are missing.
set -euo pipefail
need=""
for p in mono-devel mono-fastcgi-server4 nginx-light sqlite3 libsqlite3-0 "$@"; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null
fi
