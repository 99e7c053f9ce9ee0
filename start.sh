#!/bin/bash
# Builds, then serves the site at http://127.0.0.1:${PORT:-8080}/: nginx in front of Mono's FastCGI server,
# with the stand-in for Active Directory (slapd) on 127.0.0.1:389. Ctrl+C or TERM stops all of it.
set -e
cd "$(dirname "$0")"
dotnet build ADPolices -nologo -v q
port=${PORT:-8080}
site=$PWD/ADPolices/src
tmp=$(mktemp -d)
trap 'kill $(jobs -p) 2>/dev/null; wait; rm -rf "$tmp"' EXIT
trap 'exit 0' INT TERM
mkdir -p "$site/App_Data" "$tmp/ldap"
sqlite3 "$site/App_Data/aspnetdb.sqlite" < ADPolices/Users.sql
{ cat stubs/ldap/slapd.conf; echo "directory $tmp/ldap"; } > "$tmp/slapd.conf"
slapadd -f "$tmp/slapd.conf" -l stubs/ldap/groups.ldif
slapd -d 0 -f "$tmp/slapd.conf" -h ldap://127.0.0.1:389/ &
fastcgi-mono-server4 /applications=/:"$site" /socket=tcp:127.0.0.1:$((port + 1000)) &
cat > "$tmp/nginx.conf" <<CONF
daemon off;
pid $tmp/nginx.pid;
error_log $tmp/error.log;
events {}
http {
    client_body_temp_path $tmp;
    server {
        listen 127.0.0.1:$port;
        root $site;
        index Default.aspx;
        location / {
            include /etc/nginx/fastcgi_params;
            fastcgi_param PATH_INFO "";
            fastcgi_param SCRIPT_FILENAME \$document_root\$fastcgi_script_name;
            fastcgi_pass 127.0.0.1:$((port + 1000));
        }
    }
}
CONF
nginx -p "$tmp" -c "$tmp/nginx.conf" &
echo "Serving http://127.0.0.1:$port/"
wait
