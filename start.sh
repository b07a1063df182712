#!/usr/bin/env bash
# Serves the Demo site (Demo/src/Demo) on http://127.0.0.1:$DEMO_PORT/ through nginx and
# fastcgi-mono-server4, in the foreground; Ctrl-C (or SIGTERM) stops both.
# Settings: DEMO_PORT (default 8080), DEMO_FASTCGI_PORT (default DEMO_PORT+1).
set -euo pipefail
cd "$(dirname "$0")"
port=${DEMO_PORT:-8080}
fcgi=${DEMO_FASTCGI_PORT:-$((port + 1))}
root=$PWD/Demo/src/Demo
bash install.sh
run=$(mktemp -d)

# Build when the site's assemblies are missing or older than a source file.
if [ ! -f "$root/bin/Demo.dll" ] || [ -n "$(find . -name '*.cs' -newer "$root/bin/Demo.dll" -not -path '*/obj/*' -not -path './Demo/src/Demo/Entity/*' -not -path './Collections/*' -print -quit)" ]; then
  dotnet build Demo/Demo.csproj -v q -nologo
fi

# The database that Config/DbInfo.config names, with its schema, when it is missing.
mkdir -p "$root/App_Data"
[ -f "$root/App_Data/Demo.db" ] || sqlite3 "$root/App_Data/Demo.db" < Demo/schema.sql

cat > "$run/nginx.conf" <<CONF
worker_processes 1;
pid $run/nginx.pid;
error_log $run/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $root;
    charset utf-8;
    rewrite ^/\$ /Default.aspx last;
    location / {
      fastcgi_pass 127.0.0.1:$fcgi;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
  }
}
CONF

stop() { kill "$mono" "$web" 2>/dev/null || true; wait 2>/dev/null || true; rm -rf "$run"; }
trap 'stop; exit 0' INT TERM
MONO_IOMAP=all fastcgi-mono-server4 /applications=/:"$root" /socket=tcp:127.0.0.1:$fcgi &
mono=$!
nginx -c "$run/nginx.conf" -g 'daemon off;' &
web=$!
echo "Demo site: http://127.0.0.1:$port/Default.aspx"
wait -n "$mono" "$web" || true
stop
