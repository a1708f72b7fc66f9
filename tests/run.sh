#!/bin/bash
# The README's test command: builds, reloads the database, starts the site and checks it with curl.
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q || exit 1
su postgres -c "psql -q -v ON_ERROR_STOP=1" < db/movies.sql || exit 1
sql() { PGPASSWORD=movies psql -h localhost -U movies movies -qtAc "$1"; }
setsid bash start.sh > /tmp/movies_Planet.log 2>&1 & site=$!
trap 'kill -- -$site' EXIT
u=http://127.0.0.1:8080
for i in $(seq 120); do curl -sfo /dev/null $u/Admin && break; sleep 1; done
passed=0 failed=0
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }

sql "INSERT INTO \"Movies\" (\"Name\", \"Driector\", \"Timing\", \"ReleaseDate\", \"Synopsis\", \"ImgURL\")
     VALUES ('Zeta Run', 'Ann Lee', '02:00', '2026-01-01', 'A long run.', 'zeta.png')"
check "admin login goes to the dashboard, which lists the movies" \
  '[[ $(curl -s -o /dev/null -w "%{redirect_url}" -d name=admin -d pwd=admin $u/Admin/check) == $u/Admin/Dashboard* ]] &&
   curl -s $u/Admin/Dashboard | grep -q "Zeta Run"'
check "a wrong password gets the login form back" \
  'curl -s -d name=admin -d pwd=wrong $u/Admin/check | grep -q "action=\"/Admin/check\""'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
