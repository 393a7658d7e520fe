#!/usr/bin/env bash
# Serves the site on 127.0.0.1:PORT (8080 by default) with fastcgi-mono-server4 behind nginx, in the foreground.
# SITE names the site root; its App_Data/ProductDataBase.sqlite is made from ProductDataBase.sql when missing.
set -eu
PORT=${1:-8080}
SITE=$(realpath "${SITE:-$(dirname "$0")/src/Lab3Aplicacion_Finished/Lab3Aplicacion_Finished_-_Copia}")
[ -f "$SITE/App_Data/ProductDataBase.sqlite" ] || sqlite3 "$SITE/App_Data/ProductDataBase.sqlite" < "$SITE/App_Data/ProductDataBase.sql"
RUN=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; rm -rf "$RUN"' EXIT
cat > "$RUN/nginx.conf" <<CONF
daemon off;
user root;
pid $RUN/nginx.pid;
error_log stderr;
events {}
http {
  access_log off;
  client_body_temp_path $RUN; fastcgi_temp_path $RUN; proxy_temp_path $RUN; uwsgi_temp_path $RUN; scgi_temp_path $RUN;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      fastcgi_pass unix:$RUN/fastcgi.sock;
      fastcgi_index Default.cshtml;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF
fastcgi-mono-server4 /applications=/:"$SITE" /socket=unix:"$RUN/fastcgi.sock" &
nginx -c "$RUN/nginx.conf" -p "$RUN" &
wait -n
