#!/bin/bash
# Starts the site at http://127.0.0.1:8080/: Mono's FastCGI server behind nginx.
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9001 &
nginx -p "$PWD/" -c nginx.conf &
wait
