#!/bin/bash
# Starts the SSH server the SSH activity tests (tests/ActivityLibraries.Ssh.Tests) run against:
# Debian's openssh-server on 127.0.0.1, its own config, host keys and port, and a test user with a
# password and an ed25519 key. Run as root; idempotent (a server already listening is left as is).
# The tests read FLOWSTER_SSH_HOST/PORT/USER/PASSWORD/KEY; the defaults below are theirs.
set -e
PORT="${FLOWSTER_SSH_PORT:-2222}"
TESTUSER="${FLOWSTER_SSH_USER:-flowstertest}"
PASSWORD="${FLOWSTER_SSH_PASSWORD:-Flowster-Test-1}"
DIR=/etc/ssh/flowster-test

# unzip: the server side of the Unzip activity.
if [ ! -x /usr/sbin/sshd ] || ! command -v unzip >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssh-server unzip >/dev/null
fi

id "$TESTUSER" >/dev/null 2>&1 || useradd -m -s /bin/bash "$TESTUSER"
echo "$TESTUSER:$PASSWORD" | chpasswd

mkdir -p "$DIR" /run/sshd
for t in ed25519 rsa ecdsa; do
  [ -f "$DIR/ssh_host_${t}_key" ] || ssh-keygen -q -t "$t" -N '' -f "$DIR/ssh_host_${t}_key"
done
# The test user's key (PEM, which every SSH.NET version reads); readable by the tests.
[ -f "$DIR/id_test" ] || ssh-keygen -q -t rsa -b 2048 -m PEM -N '' -f "$DIR/id_test"
chmod 644 "$DIR/id_test"
HOME_DIR=$(getent passwd "$TESTUSER" | cut -d: -f6)
install -d -m 700 -o "$TESTUSER" -g "$TESTUSER" "$HOME_DIR/.ssh"
install -m 600 -o "$TESTUSER" -g "$TESTUSER" "$DIR/id_test.pub" "$HOME_DIR/.ssh/authorized_keys"

cat > "$DIR/sshd_config" <<CONF
Port $PORT
ListenAddress 127.0.0.1
HostKey $DIR/ssh_host_ed25519_key
HostKey $DIR/ssh_host_rsa_key
HostKey $DIR/ssh_host_ecdsa_key
PidFile /run/sshd-flowster-test.pid
PasswordAuthentication yes
KbdInteractiveAuthentication yes
PubkeyAuthentication yes
UsePAM yes
PermitRootLogin no
AllowUsers $TESTUSER
Subsystem sftp internal-sftp
CONF

if ! (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
  /usr/sbin/sshd -f "$DIR/sshd_config"
  for i in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
fi
echo "sshd for the SSH tests on 127.0.0.1:$PORT (user $TESTUSER)"
