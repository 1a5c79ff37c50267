#!/bin/bash
# Starts the back office on http://127.0.0.1:PORT/ (8080 unless given): fastcgi-mono-server4 serves
# the application folder src/ (Global.asax, Web.config, Views/, and bin/, which the build fills)
# on a socket, and nginx passes every request to it. Settings, the nginx config and the logs go
# into a temporary folder, removed on exit. Needs mono-devel, mono-fastcgi-server4, nginx-light.
#   dotnet build LanreVex.sln && bash LanreVex.BackOffice/run.sh [PORT]
set -e
app="$(cd "$(dirname "$0")/src" && pwd)"
port="${1:-8080}"
[ -f "$app/bin/LanreVex.BackOffice.dll" ] || { echo "$app/bin is empty: build first (dotnet build LanreVex.sln)" >&2; exit 1; }
run="$(mktemp -d)"
cat > "$run/nginx.conf" <<CONF
master_process off;
pid $run/nginx.pid;
error_log $run/nginx-error.log;
events {}
http {
    access_log off;
    client_body_temp_path $run/client_body;
    fastcgi_temp_path $run/fastcgi;
    proxy_temp_path $run/proxy;
    uwsgi_temp_path $run/uwsgi;
    scgi_temp_path $run/scgi;
    server {
        listen 127.0.0.1:$port;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME $app\$fastcgi_script_name;
            fastcgi_pass unix:$run/fastcgi.sock;
        }
    }
}
CONF
pids=""
trap 'kill $pids 2>/dev/null || true; wait; rm -rf "$run"' EXIT
trap 'exit 0' TERM INT
fastcgi-mono-server4 --applications=/:"$app" --socket=unix --filename="$run/fastcgi.sock" --printlog --loglevels=Standard &
pids="$!"
nginx -p "$run" -c "$run/nginx.conf" -e "$run/nginx-error.log" -g 'daemon off;' &
pids="$pids $!"
echo "back office: http://127.0.0.1:$port/Account/LogIn"
wait -n
