#!/bin/bash
# Ends what start.sh started, by process id.
cd "$(dirname "$0")"
RUN=$PWD/.run
for p in nginx fastcgi smtp sms sqlserver; do
    [ -f "$RUN/$p.pid" ] && kill "$(cat "$RUN/$p.pid")" 2>/dev/null
    rm -f "$RUN/$p.pid"
done
if [ -f "$RUN/pgdata" ]; then
    PGDATA=$(cat "$RUN/pgdata")
    runuser -u postgres -- /usr/lib/postgresql/15/bin/pg_ctl -D "$PGDATA" -m fast stop >/dev/null 2>&1
    rm -rf "$PGDATA" "$RUN/pgdata"
fi
