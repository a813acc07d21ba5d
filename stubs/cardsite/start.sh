#!/usr/bin/env bash
# Stand-in for the card site (www.cardsite.example and ftp.postcards.example), which cannot be
# reached from here. It points both names at 127.0.0.1 in /etc/hosts, serves version.html over
# HTTP on port 80 and an FTP folder on port 21 (Debian's python3-pyftpdlib) for the account that
# Form1 uses: storing is allowed, deleting is refused, so every code check is refused.
# Usage: stubs/cardsite/start.sh [DATA_DIR] [VERSION]   (runs in the foreground; needs root)
set -eu
data=${1:-/tmp/cardsite}
version=${2:-1.1.0.0}
mkdir -p "$data/http" "$data/ftp/www/PMaker/CodeCard" "$data/ftp/www/PMaker/free" \
         "$data/ftp/www/PMaker/Postcard" "$data/ftp/www/PMaker/Ecard"
printf '%s' "$version" > "$data/http/version.html"
for host in www.cardsite.example ftp.postcards.example; do
  grep -q " $host\$" /etc/hosts || echo "127.0.0.1 $host" >> /etc/hosts
done
/usr/bin/python3 -m http.server 80 --bind 127.0.0.1 --directory "$data/http" >"$data/http.log" 2>&1 &
http_pid=$!
trap 'kill $http_pid 2>/dev/null' EXIT
exec_ftp() {
/usr/bin/python3 - "$data/ftp" <<'PY'
import sys
from pyftpdlib.authorizers import DummyAuthorizer
from pyftpdlib.handlers import FTPHandler
from pyftpdlib.servers import FTPServer
auth = DummyAuthorizer()
# list, change folder, read, store, make folder: no "d" (delete) and no "f" (rename)
auth.add_user("ftp_user", "SECRET_KEY_PLACEHOLDER", sys.argv[1], perm="elrwm")
handler = FTPHandler
handler.authorizer = auth
handler.passive_ports = range(30000, 30100)
FTPServer(("127.0.0.1", 21), handler).serve_forever()
PY
}
exec_ftp
