#!/usr/bin/env bash
# Builds and starts the whole program on this machine: PostgreSQL (project-local cluster in .run/pg),
# the SQL Server stand-in (stubs/sqlserver) on 127.0.0.1:1433, fastcgi-mono-server4 and nginx on 127.0.0.1.
# Usage: ./start.sh          build, (re)start everything, print the URL
#        ./start.sh stop     stop everything
set -euo pipefail
cd "$(dirname "$0")"
ROOT=$(pwd)
RUN=$ROOT/.run
PORT=${LANVIREN_PORT:-8080}
FCGI_PORT=${LANVIREN_FCGI_PORT:-9123}
PG_PORT=${LANVIREN_PG_PORT:-5433}
PGBIN=/usr/lib/postgresql/15/bin
export MONO_IOMAP=all

stop() {
  [ -f "$RUN/nginx.pid" ] && nginx -c "$RUN/nginx.conf" -s stop 2>/dev/null || true
  pkill -f "fastcgi-mono-server4.*$RUN" 2>/dev/null || true
  pkill -f "$ROOT/stubs/sqlserver/bin" 2>/dev/null || true
  [ -f "$RUN/pg/data/postmaster.pid" ] && runuser -u postgres -- "$PGBIN/pg_ctl" -D "$RUN/pg/data" -m fast stop >/dev/null 2>&1 || true
  sleep 1
}

if [ "${1:-}" = "stop" ]; then stop; exit 0; fi

# What a clean Debian machine lacks.
need=""
command -v mono >/dev/null || need="$need mono-complete"
command -v fastcgi-mono-server4 >/dev/null || need="$need mono-fastcgi-server4"
command -v nginx >/dev/null || need="$need nginx-light"
[ -x "$PGBIN/initdb" ] || need="$need postgresql"
if [ -n "$need" ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q $need
fi

dotnet build "$ROOT/LanviRen.slnx" -nologo -v q
stop
mkdir -p "$RUN/tmp" "$RUN/log"

# Database: a fresh PostgreSQL cluster, SQL Server's built-ins installed by the stand-in, then db/.
STANDIN="dotnet $ROOT/stubs/sqlserver/bin/Debug/net10.0/SqlServerStandIn.dll"
PG="Host=127.0.0.1;Port=$PG_PORT;Username=postgres;Database=lanviren"
rm -rf "$RUN/pg"; mkdir -p "$RUN/pg"; chown postgres "$RUN/pg"
runuser -u postgres -- "$PGBIN/initdb" -D "$RUN/pg/data" -U postgres -A trust -E UTF8 --locale=C.UTF-8 >/dev/null
runuser -u postgres -- "$PGBIN/pg_ctl" -D "$RUN/pg/data" -l "$RUN/pg/log.txt" -w \
  -o "-p $PG_PORT -k /tmp -c listen_addresses=127.0.0.1" start >/dev/null
psql -h 127.0.0.1 -p "$PG_PORT" -U postgres -q -c "create database lanviren"
$STANDIN --pg "$PG" --install >/dev/null
for f in "$ROOT"/db/tables/*.sql "$ROOT"/db/routines/*.sql "$ROOT"/db/seed.sql; do
  [ -f "$f" ] && psql -h 127.0.0.1 -p "$PG_PORT" -U postgres -d lanviren -q -v ON_ERROR_STOP=1 -f "$f" >/dev/null
done
nohup $STANDIN --port 1433 --pg "$PG" --names "$ROOT/db/" > "$RUN/log/sqlserver.log" 2>&1 &
for i in $(seq 1 50); do (exec 3<>/dev/tcp/127.0.0.1/1433) 2>/dev/null && break; sleep 0.2; done

# Host: fastcgi-mono-server4 behind nginx.
cat > "$RUN/nginx.conf" <<CONF
worker_processes 1;
pid $RUN/nginx.pid;
error_log $RUN/log/nginx-error.log;
events { worker_connections 256; }
http {
  include /etc/nginx/mime.types;
  access_log off;
  client_max_body_size 20m;
  client_body_temp_path $RUN/tmp;
  fastcgi_temp_path $RUN/tmp;
  proxy_temp_path $RUN/tmp;
  server {
    listen 127.0.0.1:$PORT;
    root $ROOT/site;
    # ASP.NET's own answer (403) for the files it never serves: markup of controls and master pages, config, code
    location ~* (\.ascx|\.master|\.config|\.asax|\.cs|\.resx|\.skin|\.sitemap|\.browser)\$ {
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
    }
    # and (404) for its hidden folders
    location ~* ^/(bin|app_code|app_data|app_browsers|app_globalresources|app_localresources|app_webreferences)(/|\$) { return 404; }
    location ~ (\.aspx|\.ashx|\.asmx|/)\$ {
      index default.aspx;
      fastcgi_index default.aspx;
      fastcgi_pass 127.0.0.1:$FCGI_PORT;
      include /etc/nginx/fastcgi_params;
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_param PATH_INFO "";
      fastcgi_read_timeout 300;
    }
  }
}
CONF
nohup fastcgi-mono-server4 /applications=/:"$ROOT/site" /socket=tcp:127.0.0.1:$FCGI_PORT \
  /logfile="$RUN/log/fastcgi.log" > "$RUN/log/fastcgi.out" 2>&1 &
nginx -c "$RUN/nginx.conf"
for i in $(seq 1 60); do
  [ "$(curl -s -o /dev/null -w '%{http_code}' -m 60 "http://127.0.0.1:$PORT/admin/default.aspx")" = 200 ] && break; sleep 1
done
echo "LanviRen is running: http://127.0.0.1:$PORT/admin/default.aspx"
