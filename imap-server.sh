#!/usr/bin/env bash
# Starts a local IMAP server for the upload types (19, 21, 25-28): Debian's dovecot-imapd, run from
# its own config file (no system service) on 127.0.0.1:993 with a self-signed certificate made now,
# and one account, tester@gmail.com / secret, whose mail lives in a fresh Maildir under
# $TMPDIR/telranix-dovecot (default /tmp).
# Port 993 needs root. Run it again to start anew; `./imap-server.sh stop` stops it.
set -euo pipefail
dir="${TMPDIR:-/tmp}/telranix-dovecot"
[ -f "$dir/dovecot.conf" ] && dovecot -c "$dir/dovecot.conf" stop 2>/dev/null && sleep 1 || true
rm -rf "$dir"
[ "${1:-}" = stop ] && exit 0
mkdir -p "$dir/mail"
chmod 755 "$dir"
mail_user=$(id -un)
if [ "$(id -u)" = 0 ]; then mail_user=nobody; chown nobody "$dir/mail"; fi
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=localhost -keyout "$dir/key.pem" -out "$dir/cert.pem" 2>/dev/null
echo "tester@gmail.com:{PLAIN}secret:$(id -u "$mail_user"):$(id -g "$mail_user")::$dir/mail/tester" > "$dir/users"
cat > "$dir/dovecot.conf" <<EOF
base_dir = $dir/run
state_dir = $dir/state
log_path = $dir/dovecot.log
protocols = imap
listen = 127.0.0.1
ssl = required
ssl_cert = <$dir/cert.pem
ssl_key = <$dir/key.pem
mail_location = maildir:~/Maildir:LAYOUT=fs
namespace inbox {
  inbox = yes
  separator = /
}
passdb {
  driver = passwd-file
  args = $dir/users
}
userdb {
  driver = passwd-file
  args = $dir/users
}
service imap-login {
  inet_listener imap {
    port = 0
  }
  inet_listener imaps {
    address = 127.0.0.1
    port = 993
  }
}
EOF
dovecot -c "$dir/dovecot.conf"
echo "IMAP server on 127.0.0.1:993 (log $dir/dovecot.log); account tester@gmail.com, password secret"
