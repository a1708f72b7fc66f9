#!/bin/bash
# The README's test command: builds, reloads the database, starts the site and checks it with curl.
cd "$(dirname "$0")/.."
dotnet build src -nologo -v q || exit 1
su postgres -c "psql -q -v ON_ERROR_STOP=1" < db/movies.sql || exit 1
sql() { PGPASSWORD=movies psql -h localhost -U movies movies -qtAc "$1"; }
jar=$(mktemp); curl() { command curl -b $jar -c $jar "$@"; }
setsid bash start.sh > /tmp/movies_Planet.log 2>&1 & site=$!
trap 'kill -- -$site; rm -f src/Images/*t-poster.png src/Upcoming/*t-poster.png $jar' EXIT
u=http://127.0.0.1:8080
for i in $(seq 120); do curl -sfo /dev/null $u/Admin && break; sleep 1; done
passed=0 failed=0
has() { curl -s "$u/$1" | grep -q "$2"; }
check() { if eval "$2" > /dev/null; then passed=$((passed + 1)); else failed=$((failed + 1)); echo "FAIL: $1"; fi; }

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

printf poster > /tmp/t-poster.png; printf other > /tmp/t.txt
f="-F Type=2D -F timing=01:45:00 -F Cast=Ann -F genre=Drama -F language=English -F RelaseDate=2026-11-02 -F synopsis=Red"
movies() { sql 'SELECT count(*) FROM "Movies"'; }
check "adding a movie with a poster puts it on the Dashboard and serves the poster, which a same-named one leaves alone" \
  'curl -s $f -F Director=Jo -F "mName=Red Sky" -F file=@/tmp/t-poster.png $u/Admin/saveItem && has Admin/Dashboard "Red Sky" &&
   curl -s $f -F Director=Jo -F mName=Blue -F "file=@/tmp/t.txt;filename=t-poster.png" $u/Admin/saveItem &&
   [ "$(curl -s $u/Images/$(sql "SELECT \"ImgURL\" FROM \"Movies\" WHERE \"Name\" = '"'Red Sky'"'"))" = poster ]'
check "posting a movie without a file, or with a text file, adds nothing" \
  'n=$(movies); curl -s $f -F Director=Jo -F mName=Bare $u/Admin/saveItem; curl -s $f -F Director=Jo -F mName=Txt -F file=@/tmp/t.txt $u/Admin/saveItem
   [ "$(movies)" = "$n" ]'
check "adding an upcoming movie puts it on the upcoming page" \
  'curl -s $f -F Director=Jo -F mName=Comet -F file=@/tmp/t-poster.png $u/Admin/saveUpcoming &&
   has Home/UpcomingMovies "src=\"/Upcoming/[0-9a-f]*_t-poster.png\".*>Comet" && [ -f src/Upcoming/*_t-poster.png ]'
check "updating a movie changes its detail page" \
  'curl -s $f -F mName=Zeta -F "Director=Mo Chan" $u/Admin/SaveUpdate/1 && has Home/detail/1 "Director: Mo Chan"'
check "updating an upcoming movie changes its detail page" \
  'curl -s $f -F mName=Nova -F "Director=Vi Tran" $u/Admin/SaveUpdateUpcoming/1 && has Home/Upcomingdetail/1 "Director: Vi Tran"'
check "admin actions without the login change nothing" 'command curl -s $u/Admin/SaveDelete/1; has Home/movies "detail/1\""'
check "deleting a movie takes it off the movies page" 'curl -s $u/Admin/SaveDelete/1 && ! has Home/movies "detail/1\""'
check "deleting an upcoming movie takes it off the upcoming page" \
  'curl -s $u/Admin/SaveDeleteUp/1 && ! has Home/UpcomingMovies "Upcomingdetail/1\""'
seats='"Theater1" UNION ALL SELECT "SeatStatus" FROM "Theater2" UNION ALL SELECT "SeatStatus" FROM "Theater3"'
sql "UPDATE \"Theater1\" SET \"SeatStatus\" = 'Booked'; UPDATE \"Theater2\" SET \"SeatStatus\" = 'Booked';
     UPDATE \"Theater3\" SET \"SeatStatus\" = 'Booked'"
check "Reset1, Reset2 and Reset3 make every seat Available" \
  'curl -s $u/Admin/Reset[1-3] && [ "$(sql "SELECT count(*) FROM (SELECT \"SeatStatus\" FROM $seats) s WHERE \"SeatStatus\" <> '"'Available'"'")" = 0 ]'

echo "$passed passed, $failed failed"
[ $failed = 0 ]
