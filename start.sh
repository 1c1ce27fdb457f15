#!/bin/sh
# Serves the site on 127.0.0.1:8471 until stopped.
cd "$(dirname "$0")"
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:9471 &
exec nginx -p "$PWD/" -c nginx.conf
