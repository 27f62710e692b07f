#!/bin/bash
# Builds IXBENEX and starts it on 127.0.0.1 with everything it needs: PostgreSQL with db/ loaded,
# the SQL Server stand-in (stubs/sqlserver), the mail stand-in (aiosmtpd), the SMS gateway
# stand-in (stubs/sms) and the host (nginx in front of fastcgi-mono-server4).
# The service answers at http://127.0.0.1:8080/WS_MobileAPI.asmx.
# ./stop.sh ends what this started.
set -e
cd "$(dirname "$0")"
ROOT=$PWD
RUN=$ROOT/.run
PG=/usr/lib/postgresql/15/bin
./stop.sh >/dev/null 2>&1 || true
rm -rf "$RUN/mail" "$RUN/sms"
mkdir -p "$RUN" /tmp/ixbenex/logs
dotnet build -v q -nologo src/IXBENEX.csproj
dotnet build -v q -nologo stubs/sqlserver/SqlServerStub.csproj

# PostgreSQL, in a fresh data folder the postgres user can reach
PGDATA=$(mktemp -d /tmp/ixbenex-pg.XXXXXX)
echo "$PGDATA" > "$RUN/pgdata"
chown postgres "$PGDATA"
runuser -u postgres -- "$PG/initdb" -D "$PGDATA" -A trust -U postgres >/dev/null
runuser -u postgres -- "$PG/pg_ctl" -D "$PGDATA" -w -l "$PGDATA/log" \
    -o "-c listen_addresses=127.0.0.1 -p 5432 -k $PGDATA" start >/dev/null
psql -h 127.0.0.1 -U postgres -q -c "create database ixbenex"
for f in db/*.sql; do
    psql -h 127.0.0.1 -U postgres -d ixbenex -q -v ON_ERROR_STOP=1 -f "$f" >/dev/null
done

# SQL Server stand-in: hands the site's stored-procedure calls on to PostgreSQL
dotnet stubs/sqlserver/bin/Debug/net10.0/SqlServerStub.dll 1433 \
    "Host=127.0.0.1;Port=5432;Username=postgres;Database=ixbenex" > "$RUN/sqlserver.log" 2>&1 &
echo $! > "$RUN/sqlserver.pid"

# Mail stand-in: keeps each message in .run/mail (a maildir)
/usr/bin/python3 -m aiosmtpd -n -l 127.0.0.1:2525 -c aiosmtpd.handlers.Mailbox "$RUN/mail" &
echo $! > "$RUN/smtp.pid"

# SMS gateway stand-in: keeps each message in .run/sms
python3 stubs/sms/gateway.py 8090 "$RUN/sms" &
echo $! > "$RUN/sms.pid"

# Host: fastcgi-mono-server4 serving site/, nginx in front
cd "$ROOT/site"
fastcgi-mono-server4 /applications=/:"$ROOT/site/" /socket=tcp:127.0.0.1:9000 > "$RUN/fastcgi.log" 2>&1 &
echo $! > "$RUN/fastcgi.pid"
cat > "$RUN/nginx.conf" <<CONF
daemon off;
pid $RUN/nginx.pid;
error_log $RUN/nginx.log;
events {}
http {
    access_log off;
    client_body_temp_path $RUN; fastcgi_temp_path $RUN; proxy_temp_path $RUN;
    uwsgi_temp_path $RUN; scgi_temp_path $RUN;
    client_max_body_size 50m;
    server {
        listen 127.0.0.1:8080;
        root $ROOT/site;
        location / {
            fastcgi_pass 127.0.0.1:9000;
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
        }
    }
}
CONF
nginx -c "$RUN/nginx.conf" &
for i in $(seq 60); do
    curl -sf -o /dev/null "http://127.0.0.1:8080/WS_MobileAPI.asmx?wsdl" && break
    sleep 1
done
curl -sf -o /dev/null "http://127.0.0.1:8080/WS_MobileAPI.asmx?wsdl" || { echo "the service did not start"; exit 1; }
echo "IXBENEX started: http://127.0.0.1:8080/WS_MobileAPI.asmx"
