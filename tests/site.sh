#!/usr/bin/env bash
# WelvoVik's jobs driven over HTTP as a customer or the admin would, on the site and fresh database that `./run.sh test` starts.
site=http://127.0.0.1:8080 pass=0 fail=0
db() { PGPASSWORD=welvovik psql -qtA -h 127.0.0.1 -U welvovik -c "$1" welvovik; }
check() { # NAME ACTUAL EXPECTED
  if [ "$2" = "$3" ]; then pass=$((pass + 1)); else fail=$((fail + 1)); echo "FAIL $1: got '$2', expected '$3'"; fi
}
page() { # PATH: its status, and whether the layout framed it
  local out; out=$(curl -s -w '\n%{http_code}' "$site$1")
  echo "$(tail -1 <<<"$out") $(grep -c 'href="/Home/Track"' <<<"$out")"
}

for p in /Home/About /Home/Jobs /Home/Contact; do check "page $p" "$(page $p)" "200 1"; done

check "areas from the database" "$(curl -s $site/Home/cities)" '["Abdoun","Sweifieh","University Street"]'

echo "$pass passed, $fail failed"
[ "$fail" = 0 ]
