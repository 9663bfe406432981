#!/usr/bin/env bash
# Servers for tests/ActivityLibraries.Data.Tests, on 127.0.0.1: PostgreSQL and MariaDB (045),
# Mosquitto (022), snmpd (063). Installs only what is missing, starts what is not running, and
# creates the test accounts; safe to run again. Run as root (.ci/run calls it).
# PostgreSQL: user postgres, password postgres (as tests/Data.Tests expects; FLOWSTER_TEST_DB).
# MariaDB: user flowster, password flowster (FLOWSTER_TEST_MYSQL).
# Mosquitto: port 1883, anonymous (FLOWSTER_TEST_MQTT_PORT).
# snmpd: port 161, communities public (read) and private (write) on the system group, v3 user
# flowsterv3 (SHA / AES, passphrases flowster-auth / flowster-priv).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive

pkgs=()
command -v pg_lsclusters >/dev/null 2>&1 || pkgs+=(postgresql)
[ -x /usr/sbin/mariadbd ] || pkgs+=(mariadb-server)
compgen -G '/usr/lib/*/odbc/psqlodbcw.so' >/dev/null || pkgs+=(odbc-postgresql unixodbc)
command -v mysqldump >/dev/null 2>&1 || pkgs+=(mariadb-client)
[ -x /usr/sbin/mosquitto ] || pkgs+=(mosquitto)
command -v mosquitto_pub >/dev/null 2>&1 || pkgs+=(mosquitto-clients)
[ -x /usr/sbin/snmpd ] || pkgs+=(snmpd)
command -v snmptrap >/dev/null 2>&1 || pkgs+=(snmp)
if [ ${#pkgs[@]} -gt 0 ]; then
  apt-get update -qq
  apt-get install -y -qq "${pkgs[@]}" >/dev/null
fi

# PostgreSQL: the first cluster, listening on localhost (Debian's default).
read -r pgver pgcluster _ < <(pg_lsclusters -h | head -n 1)
pg_ctlcluster "$pgver" "$pgcluster" status >/dev/null 2>&1 || pg_ctlcluster "$pgver" "$pgcluster" start
for _ in $(seq 30); do pg_isready -q -h 127.0.0.1 && break; sleep 1; done
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\""
# The ODBC session names the driver by its Windows name: registered here for psqlODBC.
if ! grep -qF '[PostgreSQL ODBC Driver(UNICODE)]' /etc/odbcinst.ini; then
  printf '\n[PostgreSQL ODBC Driver(UNICODE)]\nDescription=PostgreSQL ODBC driver (Unicode version)\nDriver=psqlodbcw.so\n' >> /etc/odbcinst.ini
fi

# MariaDB: bound to 127.0.0.1 (Debian's default).
if ! mysqladmin ping >/dev/null 2>&1; then
  mkdir -p /run/mysqld && chown mysql:mysql /run/mysqld
  (setsid mysqld_safe >/dev/null 2>&1 &)
  for _ in $(seq 60); do mysqladmin ping >/dev/null 2>&1 && break; sleep 1; done
fi
mysql -e "CREATE USER IF NOT EXISTS 'flowster'@'localhost' IDENTIFIED BY 'flowster';
          CREATE USER IF NOT EXISTS 'flowster'@'127.0.0.1' IDENTIFIED BY 'flowster';
          GRANT ALL PRIVILEGES ON *.* TO 'flowster'@'localhost' WITH GRANT OPTION;
          GRANT ALL PRIVILEGES ON *.* TO 'flowster'@'127.0.0.1' WITH GRANT OPTION;"

# Mosquitto: one listener on 127.0.0.1:1883 without accounts.
printf 'listener 1883 127.0.0.1\nallow_anonymous true\n' > /etc/mosquitto/conf.d/flowster-tests.conf
if ! pgrep -x mosquitto >/dev/null; then
  mkdir -p /run/mosquitto && chown mosquitto:mosquitto /run/mosquitto
  mosquitto -c /etc/mosquitto/mosquitto.conf -d >/dev/null 2>&1
fi

# snmpd: a write community and a v3 user beside Debian's read-only public community.
cat > /etc/snmp/snmpd.conf.d/flowster-tests.conf <<'CONF'
rwcommunity private 127.0.0.1 -V systemonly
createUser flowsterv3 SHA "flowster-auth" AES "flowster-priv"
rwuser flowsterv3 authpriv -V systemonly
CONF
if pgrep -x snmpd >/dev/null; then
  kill "$(pgrep -x snmpd)"; sleep 1
fi
mkdir -p /run/snmpd
# Debian's snmpd.conf has it listen on 127.0.0.1:161 (agentaddress).
/usr/sbin/snmpd -Lf /dev/null -p /run/snmpd/snmpd.pid

for _ in $(seq 30); do
  (echo > /dev/tcp/127.0.0.1/1883) >/dev/null 2>&1 && (echo > /dev/tcp/127.0.0.1/3306) >/dev/null 2>&1 && break
  sleep 1
done
