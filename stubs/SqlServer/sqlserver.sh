#!/bin/bash
# Starts the SQL Server stand-in (sqlserver.py) with Windows authentication as SqlClient does it
# under Mono: a local Kerberos realm GALBEMEX.LOCAL served by Debian's krb5-kdc on 127.0.0.1, a
# ticket for the current user, and the service principals MSSQLSvc/<host>:<instance> that the
# client asks for. It writes /etc/krb5.conf for that realm. Everything else lives in run/ beside it,
# where the catalog of each instance is written as <INSTANCE>.json after every batch.
# Usage: sqlserver.sh start [seed.json] [INSTANCE...]   (default: seed.json beside it, GALBEMEX)
#        sqlserver.sh stop
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
run=$here/run
realm=GALBEMEX.LOCAL
export KRB5_KDC_PROFILE=$run/kdc.conf
# UDP 1434 and the KDC's port are the machine's, so any running stand-in and KDC stop first.
pkill -f '/sqlserver\.py ' || true
pkill -x krb5kdc || true
while pgrep -f '/sqlserver\.py ' >/dev/null || pgrep -x krb5kdc >/dev/null; do sleep 0.1; done
rm -rf "$run"
[ "${1:-}" = stop ] && exit 0
seed=$(realpath "${2:-$here/seed.json}")
shift $(( $# < 2 ? $# : 2 ))
instances=${*:-GALBEMEX}
mkdir -p "$run"
host=$(/usr/bin/python3 -c "import socket; print(socket.getaddrinfo('localhost', None, flags=socket.AI_CANONNAME)[0][3])")
cat > /etc/krb5.conf <<EOF
[libdefaults]
    default_realm = $realm
    dns_lookup_kdc = false
    dns_lookup_realm = false
    rdns = false
[realms]
    $realm = {
        kdc = 127.0.0.1
    }
[domain_realm]
    localhost = $realm
    $host = $realm
EOF
cat > "$run/kdc.conf" <<EOF
[realms]
    $realm = {
        database_name = $run/principal
        key_stash_file = $run/stash
        acl_file = $run/kadm5.acl
    }
[logging]
    kdc = FILE:$run/kdc.log
EOF
kdb5_util create -s -r $realm -P "$(head -c 24 /dev/urandom | base64)" >/dev/null
user=$(id -un)
kadmin.local -q "addprinc -randkey $user" >/dev/null 2>&1
kadmin.local -q "ktadd -k $run/client.keytab $user" >/dev/null
for instance in $instances; do
  for name in $(printf "%s\n" localhost "$host" | sort -u); do
    spn="MSSQLSvc/$name:${instance,,}"
    kadmin.local -q "addprinc -randkey $spn" >/dev/null 2>&1 || true
    kadmin.local -q "ktadd -k $run/sqlserver.keytab $spn" >/dev/null
  done
done
krb5kdc -P "$run/kdc.pid"
kinit -k -t "$run/client.keytab" "$user"
KRB5_KTNAME=$run/sqlserver.keytab setsid /usr/bin/python3 "$here/sqlserver.py" "$seed" "$run" $instances \
  > "$run/sqlserver.log" 2>&1 < /dev/null &
echo $! > "$run/server.pid"
for _ in $(seq 50); do
  grep -q "SQL Server stand-in" "$run/sqlserver.log" && { cat "$run/sqlserver.log"; exit 0; }
  sleep 0.1
done
cat "$run/sqlserver.log" >&2
exit 1
