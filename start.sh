#!/bin/bash
# Starts the site on 127.0.0.1:PORT (default 8080): fastcgi-mono-server4 behind nginx, in the foreground.
# SITE=<folder> serves a copy of src/ (as the tests do) and skips the build.
set -e
cd "$(dirname "$0")"
port=${1:-8080}
if [ -z "$SITE" ]; then
  dotnet build EvreTix/EvreTix.csproj -nologo -v q
  SITE=$PWD/src
fi
if [ ! -f "$SITE/App_Data/EvreTix.db" ]; then
  mkdir -p "$SITE/App_Data"
  sqlite3 "$SITE/App_Data/EvreTix.db" < db/schema.sql
fi
run=$(mktemp -d)
cat > "$run/nginx.conf" <<CONF
user root;
pid $run/nginx.pid;
error_log $run/error.log;
daemon off;
events {}
http {
  access_log off;
  charset utf-8;
  client_body_temp_path $run/body;
  fastcgi_temp_path $run/fastcgi;
  proxy_temp_path $run/proxy;
  uwsgi_temp_path $run/uwsgi;
  scgi_temp_path $run/scgi;
  server {
    listen 127.0.0.1:$port;
    root $SITE;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass unix:$run/mono.sock;
    }
  }
}
CONF
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$run"' EXIT
trap 'exit 0' INT TERM
fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$run/mono.sock" &
nginx -c "$run/nginx.conf" &
echo "Serving $SITE on http://127.0.0.1:$port/"
wait
