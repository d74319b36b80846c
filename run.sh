#!/usr/bin/env bash
# WelvoVik on this machine: `./run.sh` loads a fresh database, builds the site and serves it on http://127.0.0.1:8080/
# until stopped; `./run.sh test` does the same, runs tests/site.sh against it and stops.
set -e
cd "$(dirname "$0")"
site=$PWD/src/WelvoVik run=$PWD/.run
which fastcgi-mono-server4 nginx pg_ctlcluster mcs curl >/dev/null || { apt-get update -q &&
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete mono-fastcgi-server4 nginx postgresql curl; }

# PostgreSQL: a role and a new database, loaded from the SQL file that ships with the site
pg_ctlcluster "$(ls /etc/postgresql | tail -1)" main start 2>/dev/null || true
(cd /tmp && su postgres -c "psql -q -v ON_ERROR_STOP=1") <<'SQL'
DROP DATABASE IF EXISTS welvovik WITH (FORCE);
DROP ROLE IF EXISTS welvovik;
CREATE ROLE welvovik LOGIN PASSWORD 'welvovik';
CREATE DATABASE welvovik OWNER welvovik;
SQL
PGPASSWORD=welvovik psql -q -h 127.0.0.1 -U welvovik -v ON_ERROR_STOP=1 -f "$site/App_Data/WelvoVik.sql" welvovik

dotnet build "$site/WelvoVik.csproj" -nologo -v q

# the site: fastcgi-mono-server4 behind nginx
mkdir -p "$run"
kill $(cat "$run"/*.pid 2>/dev/null) 2>/dev/null && rm -f "$run"/*.pid || true
sleep 1
cat > "$run/nginx.conf" <<CONF
daemon off;
error_log stderr;
events {}
http {
  access_log off;
  server {
    listen 127.0.0.1:8080;
    root $site;
    location / {
      include /etc/nginx/fastcgi_params;
      fastcgi_param PATH_INFO "";
      fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
      fastcgi_pass 127.0.0.1:9000;
    }
  }
}
CONF
TMPDIR=$run fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:9000 >"$run/mono.log" 2>&1 &
echo $! >"$run/mono.pid"
nginx -p "$run" -c "$run/nginx.conf" -g "pid $run/nginx.pid;" &
trap 'kill $(cat "$run"/*.pid) 2>/dev/null' EXIT
for i in $(seq 120); do curl -sf -o /dev/null http://127.0.0.1:8080/Home/About && break; sleep 1; done
echo "WelvoVik is on http://127.0.0.1:8080/"
if [ "$1" = test ]; then bash tests/site.sh; else wait; fi
