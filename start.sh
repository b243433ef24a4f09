#!/usr/bin/env bash
# Builds what is missing and serves the site on http://127.0.0.1:${WEB_PORT:-8080}/Default.aspx:
# the SQL Server stand-in, fastcgi-mono-server4 and nginx. Ctrl-C stops all three.
#   ./start.sh         build, then serve
#   ./start.sh build   build only
# The tests set WEBROOT, RUN_DIR, WEB_PORT, SQL_PORT and FCGI_PORT to run a copy of the site.
set -euo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
WEBROOT="${WEBROOT:-$ROOT/src}"
RUN_DIR="${RUN_DIR:-$ROOT/run}"
WEB_PORT="${WEB_PORT:-8080}"
SQL_PORT="${SQL_PORT:-1433}"
FCGI_PORT="${FCGI_PORT:-9000}"
SQLSERVER="$ROOT/stubs/SqlServer/bin/Release/net10.0/SqlServer.dll"

build() {
    (cd "$ROOT/src" && [ -d node_modules/toastr ] || npm install --no-audit --no-fund)
    dotnet build "$ROOT/src/EmployeeCheckIn.csproj" -c Release -nologo -v q
    dotnet build "$ROOT/stubs/SqlServer" -c Release -nologo -v q
}

[ "${1:-}" = "build" ] && { build; exit 0; }
[ -n "${NO_BUILD:-}" ] || build

mkdir -p "$RUN_DIR/tmp"
pids=()
trap 'kill "${pids[@]}" 2>/dev/null; wait' EXIT INT TERM

dotnet "$SQLSERVER" --port "$SQL_PORT" --db "$RUN_DIR/DB_Personal.db" --schema "$ROOT/src/App_Data/DB_Personal.sql" &
pids+=($!)

sqlite3 "$WEBROOT/App_Data/aspnetdb.sqlite" < "$ROOT/src/App_Data/aspnetdb.sql"

export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$WEBROOT" /socket=tcp:127.0.0.1:"$FCGI_PORT" &
pids+=($!)

cat > "$RUN_DIR/nginx.conf" <<CONF
daemon off;
worker_processes 1;
pid $RUN_DIR/nginx.pid;
error_log $RUN_DIR/nginx-error.log;
events { worker_connections 64; }
http {
    access_log off;
    client_body_temp_path $RUN_DIR/tmp/body;
    fastcgi_temp_path $RUN_DIR/tmp/fastcgi;
    proxy_temp_path $RUN_DIR/tmp/proxy;
    uwsgi_temp_path $RUN_DIR/tmp/uwsgi;
    scgi_temp_path $RUN_DIR/tmp/scgi;
    client_max_body_size 20m;
    server {
        listen 127.0.0.1:$WEB_PORT;
        root $WEBROOT;
        index Default.aspx;
        location / {
            fastcgi_pass 127.0.0.1:$FCGI_PORT;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$RUN_DIR/nginx.conf" -p "$RUN_DIR" &
pids+=($!)

echo "Serving http://127.0.0.1:$WEB_PORT/Default.aspx (Ctrl-C stops)"
wait -n "${pids[@]}"
