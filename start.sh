#!/usr/bin/env bash
# Builds the service if needed and serves src/ on 127.0.0.1:$PORT (default 8080) through nginx and
# fastcgi-mono-server4. Ctrl-C stops both.
set -eu
cd "$(dirname "$0")"
PORT=${PORT:-8080}
FCGI_PORT=${FCGI_PORT:-9000}
RUN=$(mktemp -d /tmp/laboral-host.XXXXXX)
[ -f src/bin/Ralrolio.Evolution.Laboral.WCF.dll ] || dotnet build src -nologo -v q
sed -e "s|@RUN@|$RUN|g" -e "s|@PORT@|$PORT|g" -e "s|@FCGI_PORT@|$FCGI_PORT|g" -e "s|@ROOT@|$PWD/src|g" host/nginx.conf > "$RUN/nginx.conf"
export MONO_IOMAP=all
fastcgi-mono-server4 /applications=/:"$PWD/src" /socket=tcp:127.0.0.1:$FCGI_PORT /printlog=false > "$RUN/fastcgi.log" 2>&1 &
FCGI=$!
nginx -c "$RUN/nginx.conf" &
NGINX=$!
trap 'kill $NGINX $FCGI 2>/dev/null; wait 2>/dev/null' INT TERM EXIT
echo "LaboralService: http://127.0.0.1:$PORT/LaboralService.svc (logs in $RUN)"
wait
