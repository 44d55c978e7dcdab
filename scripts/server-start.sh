#!/usr/bin/env bash
# Starts the TMS server (003_TMSServerControllers): fastcgi-mono-server4 (Mono's ASP.NET host) behind nginx.
#   TMS_PORT      where nginx listens on 127.0.0.1 (default 8080)
#   TMS_FCGI_PORT where fastcgi-mono-server4 listens (default TMS_PORT+1000)
#   TMS_STUBS_PORT where the stand-ins of the outside services listen (default TMS_PORT+10)
#   TMS_RUN_DIR   logs, pids, nginx config (default ./run)
#   TMS_DATA_DIR  folder of tms.db (default $TMS_RUN_DIR/data); made from the schema and seed when missing
set -euo pipefail
HERE="$(cd "$(dirname "$0")/.." && pwd)"
APP_DIR="$HERE/003_TMSServerControllers"
PORT="${TMS_PORT:-8080}"
FCGI_PORT="${TMS_FCGI_PORT:-$((PORT + 1000))}"
STUBS_PORT="${TMS_STUBS_PORT:-$((PORT + 10))}"
RUN_DIR="${TMS_RUN_DIR:-$HERE/run}"
export TMS_DATA_DIR="${TMS_DATA_DIR:-$RUN_DIR/data}"
mkdir -p "$RUN_DIR" "$TMS_DATA_DIR"
RUN_DIR="$(cd "$RUN_DIR" && pwd)"

[ -f "$APP_DIR/bin/TMS.Server.dll" ] || { echo "build first: dotnet build TMS.sln" >&2; exit 1; }

# database from the schema and the seed data when missing
[ -f "$TMS_DATA_DIR/tms.db" ] || cat "$HERE/002_TMS/src/TMS/Core/DataService/Schema.sql" "$APP_DIR/App_Data/Seed.sql" | sqlite3 "$TMS_DATA_DIR/tms.db"

# the app as this host serves it: 003's files, with a Web.config whose addresses of this server (8080) and
# of the stand-ins (8090) are on PORT and STUBS_PORT, so that each host talks to its own stand-ins
SITE="$RUN_DIR/site"
mkdir -p "$SITE"
for f in bin Global.asax Views; do ln -sfn "$APP_DIR/$f" "$SITE/$f"; done
sed -e "s#//127.0.0.1:8080/#//127.0.0.1:$PORT/#g" -e "s#//127.0.0.1:8090/#//127.0.0.1:$STUBS_PORT/#g" "$APP_DIR/Web.config" > "$SITE/Web.config"

cat > "$RUN_DIR/nginx.conf" <<CONF
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events { worker_connections 64; }
http {
  access_log $RUN_DIR/nginx-access.log;
  client_body_temp_path $RUN_DIR/nginx-body;
  proxy_temp_path $RUN_DIR/nginx-proxy;
  fastcgi_temp_path $RUN_DIR/nginx-fastcgi;
  uwsgi_temp_path $RUN_DIR/nginx-uwsgi;
  scgi_temp_path $RUN_DIR/nginx-scgi;
  server {
    listen 127.0.0.1:$PORT;
    root $SITE;
    location / {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
    }
  }
}
CONF

# the stand-ins of the outside services (transport regulator platform, violation lookup, SMS gateway),
# listening on 127.0.0.1 at the addresses of the site's Web.config appSettings (ygtApiUrl, illegalApiUrl, smsApiUrl)
STUBS_EXE="$HERE/stubs/TMS.Stubs.Services/bin/Debug/net48/TMS.Stubs.Services.exe"
[ -f "$STUBS_EXE" ] || { echo "build first: dotnet build TMS.sln" >&2; exit 1; }
setsid mono "$STUBS_EXE" "$SITE/Web.config" > "$RUN_DIR/stubs.out" 2>&1 < /dev/null &
echo $! > "$RUN_DIR/stubs.pid"

# the ASP.NET host, in its own session so server-stop.sh can end its whole group
setsid fastcgi-mono-server4 /applications=/:"$SITE" /socket=tcp:127.0.0.1:$FCGI_PORT \
  /loglevels=Standard /logfile="$RUN_DIR/fastcgi.log" \
  > "$RUN_DIR/fastcgi.out" 2>&1 < /dev/null &
echo $! > "$RUN_DIR/fastcgi.pid"

nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" -e "$RUN_DIR/nginx-error.log"

# wait until the app answers (the first request compiles Global.asax and loads the model)
for i in $(seq 1 120); do
  code=$(curl -s -o /dev/null -w '%{http_code}' "http://127.0.0.1:$PORT/api/Menu/GetAllMenus" || true)
  if [ "$code" = "200" ]; then echo "TMS server up on http://127.0.0.1:$PORT/"; exit 0; fi
  sleep 1
done
echo "server did not answer; see $RUN_DIR/fastcgi.out and $RUN_DIR/nginx-error.log" >&2
exit 1
