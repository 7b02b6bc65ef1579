#!/usr/bin/env bash
# Builds the site and serves it with fastcgi-mono-server4 behind nginx on 127.0.0.1.
#   bash run.sh start  serves src/ on http://127.0.0.1:8080/ until Ctrl-C, creating the database
#                      src/App_Data/WGR.db from schema.sql when it is missing
#   bash run.sh test   serves a copy of the site with a fresh database and the tests' own rows on
#                      other loopback ports, runs the tests and stops what it started
set -eu
cd "$(dirname "$0")"
dotnet build src/WGRWebApp.csproj -nologo -v quiet

# serve SITE WEBPORT FASTCGIPORT: starts both servers in the background, waits for the page.
serve() {
  local conf
  conf=$(mktemp -d)
  cat > "$conf/nginx.conf" <<CONF
daemon off;
pid $conf/nginx.pid;
error_log $conf/error.log;
events {}
http {
  access_log off;
  client_body_temp_path $conf;
  fastcgi_temp_path $conf;
  server {
    listen 127.0.0.1:$2;
    root $1;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:$3;
    }
  }
}
CONF
  fastcgi-mono-server4 /applications=/:"$1" /socket=tcp:127.0.0.1:"$3" > "$conf/fastcgi.log" 2>&1 &
  pids="$!"
  nginx -c "$conf/nginx.conf" &
  pids="$pids $!"
  trap 'kill $pids 2>/dev/null' EXIT
  # The first request compiles the page: allow it time.
  for _ in $(seq 60); do
    curl -sf -o /dev/null "http://127.0.0.1:$2/NodeDetails.aspx" && return 0
    sleep 1
  done
  echo "the site did not answer; see $conf" >&2
  return 1
}

case "${1:-}" in
  start)
    [ -f src/App_Data/WGR.db ] || sqlite3 src/App_Data/WGR.db < src/App_Data/schema.sql
    serve "$PWD/src" 8080 9000
    echo "Serving http://127.0.0.1:8080/NodeDetails.aspx?NodeID=1&DeviceDetail=WTR (Ctrl-C stops it)"
    wait ;;
  test)
    site=$(mktemp -d)/site
    cp -r src "$site"
    rm -f "$site"/App_Data/*.db "$site"/App_Data/*.log
    sqlite3 "$site/App_Data/WGR.db" < src/App_Data/schema.sql
    sqlite3 "$site/App_Data/WGR.db" < tests/rows.sql
    serve "$site" 18080 19000
    SITE_URL=http://127.0.0.1:18080 SITE_ROOT="$site" dotnet test tests -nologo ;;
  *)
    echo "usage: bash run.sh start|test" >&2
    exit 2 ;;
esac
