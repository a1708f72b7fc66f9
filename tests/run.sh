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
has() { curl -s "$u/$1" | grep -q "$2"; }
check() { if eval "$2"; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }

sql "INSERT INTO \"Movies\" (\"Name\", \"Driector\", \"Timing\", \"ReleaseDate\", \"Synopsis\", \"ImgURL\")
     VALUES ('Zeta Run', 'Ann Lee', '02:00', '2026-01-01', 'A long run.', 'zeta.png')"
sql "INSERT INTO \"Upcomings\" (\"Name\", \"Director\", \"ReleaseDate\", \"Synopsis\", \"ImgURL\")
     VALUES ('Nova', 'Bo Kim', '2027-05-01', 'Stars fall.', 'nova.png')"
check "admin login goes to the dashboard, which lists the movies" \
  '[[ $(curl -s -o /dev/null -w "%{redirect_url}" -d name=admin -d pwd=admin $u/Admin/check) == $u/Admin/Dashboard* ]] &&
   has Admin/Dashboard "Zeta Run"'
check "a wrong password gets the login form back" \
  'curl -s -d name=admin -d pwd=wrong $u/Admin/check | grep -q "action=\"/Admin/check\""'

check "the home page lists the movies" 'has "" "src=\"/Images/zeta.png\".*href=\"/Home/detail/1\">Zeta Run"'
check "the movies page lists the movies" 'has Home/movies "src=\"/Images/zeta.png\".*href=\"/Home/detail/1\">Zeta Run"'
check "the upcoming page lists the upcoming movies" \
  'has Home/UpcomingMovies "src=\"/Upcoming/nova.png\".*href=\"/Home/Upcomingdetail/1\">Nova"'
check "detail shows the movie" 'has Home/detail/1 "Ann Lee" && has Home/detail/1 "A long run."'
check "Upcomingdetail shows the upcoming movie" 'has Home/Upcomingdetail/1 "Bo Kim" && has Home/Upcomingdetail/1 "Stars fall."'
check "the tickets page opens" 'has Home/tickets "<h1>Tickets</h1>"'
check "the Login page holds the login form" 'has Home/Login "form method=\"post\" action=\"/Admin/check\""'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
