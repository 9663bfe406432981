#!/bin/bash
# Starts the SSH server the SSH activity tests (tests/ActivityLibraries.Ssh.Tests) run against:
# Debian's openssh-server on 127.0.0.1, its own config, host keys and port, and a test user with a
# password and a key, the tools the activities call on it (ansible-core, unzip, wget, stand-ins of
# root-only ones). Run as root; idempotent (a running server is restarted only when its config
# changed).
# The tests read FLOWSTER_SSH_HOST/PORT/USER/PASSWORD/KEY; the defaults below are theirs.
set -e
PORT="${FLOWSTER_SSH_PORT:-2222}"
TESTUSER="${FLOWSTER_SSH_USER:-flowstertest}"
PASSWORD="${FLOWSTER_SSH_PASSWORD:-Flowster-Test-1}"
DIR=/etc/ssh/flowster-test

# unzip, wget: the server side of the Unzip and WebGet activities; ansible-core: the Ansible
# control node the Ansible activities (053) drive.
if [ ! -x /usr/sbin/sshd ] || ! command -v unzip >/dev/null || ! command -v wget >/dev/null || ! command -v ansible-playbook >/dev/null; then
  apt-get update -qq
  DEBIAN_FRONTEND=noninteractive apt-get install -y -qq openssh-server unzip wget ansible-core >/dev/null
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

# Root-only or absent tools that activities call (package managers, useradd, shutdown, service,
# yum, the 3PAR CLI's shutdownsys, terraform (not in Debian), the GaldaLor storage CLI's quota):
# small stand-ins first on the test user's PATH that print the command line they got, so the tests
# check the command an activity builds. Real tools (cat, mkdir, cp, unzip, wget, dpkg-query, free,
# ansible, ...) stay the real ones.
FAKEBIN="$HOME_DIR/fakebin"
install -d -m 755 -o "$TESTUSER" -g "$TESTUSER" "$FAKEBIN"
cat > "$FAKEBIN/fake-tool" <<'TOOL'
#!/bin/sh
# Stand-in of a root-only or absent tool for the SSH activity tests: prints its command line.
name=$(basename "$0")
case "$name $1" in
  "service --status-all") printf ' [ + ]  ssh\n [ - ]  cron\n' ;;
  "yum list") echo "Installed Packages"; echo "$3.x86_64 1.0 @base" ;;
  "shutdownsys "*) printf 'The system will %s. Do you REALLY want to continue? yes or no: ' "$1"; read a
                   [ "$a" = yes ] && echo "The system is going down for $1 now!!!" || echo "Cancelled" ;;
  *) echo "$name $*" ;;
esac
TOOL
chmod 755 "$FAKEBIN/fake-tool"
for t in yum apt-get dpkg useradd groupadd shutdown service shutdownsys terraform quota; do ln -sf fake-tool "$FAKEBIN/$t"; done
# Commands (sshd's PermitUserEnvironment) and login shells (/etc/profile sets PATH anew).
echo "PATH=$FAKEBIN:/usr/local/bin:/usr/bin:/bin" > "$HOME_DIR/.ssh/environment"
chown "$TESTUSER:$TESTUSER" "$HOME_DIR/.ssh/environment"
grep -q fakebin "$HOME_DIR/.profile" 2>/dev/null || echo 'PATH="$HOME/fakebin:$PATH"' >> "$HOME_DIR/.profile"
chown "$TESTUSER:$TESTUSER" "$HOME_DIR/.profile"

# The Ansible control node: the inventory the activities edit (the test user's), this host as
# its one managed host, and the module library. ansible.cfg in the home folder is also the one
# the module activities read over SFTP.
mkdir -p /etc/ansible
[ -f /etc/ansible/hosts ] || printf '[local]\nlocalhost ansible_connection=local\n' > /etc/ansible/hosts
chown "$TESTUSER:$TESTUSER" /etc/ansible/hosts
install -d -o "$TESTUSER" -g "$TESTUSER" "$HOME_DIR/ansible-modules"
printf '[defaults]\ninventory = /etc/ansible/hosts\nlibrary   = %s\n' "$HOME_DIR/ansible-modules" > /etc/ansible/ansible.cfg
install -m 644 -o "$TESTUSER" -g "$TESTUSER" /etc/ansible/ansible.cfg "$HOME_DIR/ansible.cfg"

# A second group of the test user, for the chown activity.
getent group flowsterfiles >/dev/null || groupadd flowsterfiles
usermod -aG flowsterfiles "$TESTUSER"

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
PermitUserEnvironment PATH
UsePAM yes
PermitRootLogin no
AllowUsers $TESTUSER
Subsystem sftp internal-sftp
CONF

if [ -f /run/sshd-flowster-test.pid ] && ! cmp -s "$DIR/sshd_config" "$DIR/sshd_config.running"; then
  kill "$(cat /run/sshd-flowster-test.pid)" 2>/dev/null || true
  for i in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null || break; sleep 0.1; done
fi
cp "$DIR/sshd_config" "$DIR/sshd_config.running"
if ! (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null; then
  /usr/sbin/sshd -f "$DIR/sshd_config"
  for i in $(seq 1 50); do (echo > /dev/tcp/127.0.0.1/$PORT) 2>/dev/null && break; sleep 0.1; done
fi
echo "sshd for the SSH tests on 127.0.0.1:$PORT (user $TESTUSER)"
