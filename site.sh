#!/bin/bash
# Builds CompulsoryWeb and serves it on http://127.0.0.1:$PORT/ (default 8080) with
# fastcgi-mono-server4 behind nginx, until stopped (Ctrl-C).
#   SITE_ROOT  the web root to serve (default out/site, which the build writes)
#   NO_BUILD=1 serves SITE_ROOT as it is
# The database is SITE_ROOT/App_Data/compulsory.db, made from the schema when missing.
set -e
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-$((PORT + 1))}
SITE_ROOT=$(realpath -m "${SITE_ROOT:-out/site}")
[ -n "$NO_BUILD" ] || dotnet build CompulsoryWeb/CompulsoryWeb.csproj -nologo -v q
mkdir -p "$SITE_ROOT/App_Data" "$SITE_ROOT/../nginx-$PORT"
DB="$SITE_ROOT/App_Data/compulsory.db"
[ -f "$DB" ] || sqlite3 "$DB" < "$SITE_ROOT/bin/schema.sql"
NGINX_DIR=$(realpath "$SITE_ROOT/../nginx-$PORT")
cat > "$NGINX_DIR/nginx.conf" <<CONF
user $(id -un);
pid $NGINX_DIR/nginx.pid;
error_log $NGINX_DIR/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $NGINX_DIR/body;
  fastcgi_temp_path $NGINX_DIR/fastcgi;
  proxy_temp_path $NGINX_DIR/proxy;
  uwsgi_temp_path $NGINX_DIR/uwsgi;
  scgi_temp_path $NGINX_DIR/scgi;
  server {
    listen 127.0.0.1:$PORT;
    location / {
      root $SITE_ROOT;
      index Default.aspx;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE_ROOT"/ /socket=tcp:127.0.0.1:$FCGI_PORT &
trap 'kill $! 2>/dev/null' EXIT
echo "Serving $SITE_ROOT on http://127.0.0.1:$PORT/"
nginx -c "$NGINX_DIR/nginx.conf" -g 'daemon off;'
