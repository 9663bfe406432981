#!/usr/bin/env bash
# Servers for tests/ActivityLibraries.Directory.Tests, on 127.0.0.1: Dovecot (IMAP 143, POP3 110)
# for the mail (106) activities, and OpenLDAP's slapd (389) for the eDirectory (077) and
# notification (004) activities. Installs only what is missing, starts what is not running and
# creates the test accounts; safe to run again. Run as root (.ci/run calls it).
# Dovecot: user flowster, password flowster, plain login without TLS (FLOWSTER_TEST_MAIL_USER,
#   FLOWSTER_TEST_MAIL_PASSWORD, FLOWSTER_TEST_IMAP_PORT, FLOWSTER_TEST_POP3_PORT).
# slapd: base dc=flowster,dc=test, admin cn=admin,dc=flowster,dc=test with password flowster,
#   containers ou=people and ou=groups, and eDirectory's Group object class (FLOWSTER_TEST_LDAP_PORT, FLOWSTER_TEST_LDAP_BASE,
#   FLOWSTER_TEST_LDAP_ADMIN, FLOWSTER_TEST_LDAP_PASSWORD).
set -euo pipefail
export DEBIAN_FRONTEND=noninteractive

pkgs=()
[ -x /usr/sbin/dovecot ] || pkgs+=(dovecot-imapd dovecot-pop3d)
[ -x /usr/sbin/slapd ] || pkgs+=(slapd)
command -v ldapadd >/dev/null 2>&1 || pkgs+=(ldap-utils)
if [ ${#pkgs[@]} -gt 0 ]; then
  echo "slapd slapd/domain string flowster.test" | debconf-set-selections
  echo "slapd shared/organization string Flowster" | debconf-set-selections
  echo "slapd slapd/password1 password flowster" | debconf-set-selections
  echo "slapd slapd/password2 password flowster" | debconf-set-selections
  apt-get update -qq
  apt-get install -y -qq "${pkgs[@]}" >/dev/null
fi

# Dovecot: its own configuration (IMAP and POP3 on 127.0.0.1, one passwd-file account, maildirs
# owned by the mail user), beside Debian's, which stays unused.
conf=/etc/dovecot/flowster-tests.conf
cat > "$conf" <<'CONF'
base_dir = /run/dovecot-flowster-tests
listen = 127.0.0.1
protocols = imap pop3
ssl = no
disable_plaintext_auth = no
auth_mechanisms = plain login
log_path = /var/log/dovecot-flowster-tests.log
passdb {
  driver = passwd-file
  args = scheme=PLAIN username_format=%u /etc/dovecot/flowster-tests.passwd
}
userdb {
  driver = static
  args = uid=mail gid=mail home=/var/mail/flowster-tests/%u
}
mail_location = maildir:~/Maildir
first_valid_uid = 8
pop3_uidl_format = %08Xu%08Xv
CONF
echo 'flowster:{PLAIN}flowster' > /etc/dovecot/flowster-tests.passwd
mkdir -p /var/mail/flowster-tests && chown mail:mail /var/mail/flowster-tests
# Debian's own instance (started by the package where services may start) would hold the ports.
if [ -s /run/dovecot/master.pid ] && kill -0 "$(cat /run/dovecot/master.pid)" 2>/dev/null; then
  dovecot stop
  sleep 1
fi
if [ -s /run/dovecot-flowster-tests/master.pid ] && kill -0 "$(cat /run/dovecot-flowster-tests/master.pid)" 2>/dev/null; then
  dovecot -c "$conf" reload
else
  dovecot -c "$conf"
fi

# slapd: listening on 127.0.0.1:389 only, with the two containers.
if ! [ -s /run/slapd/slapd.pid ] || ! kill -0 "$(cat /run/slapd/slapd.pid)" 2>/dev/null; then
  mkdir -p /run/slapd && chown openldap:openldap /run/slapd
  /usr/sbin/slapd -h "ldap://127.0.0.1:389/ ldapi:///" -g openldap -u openldap -F /etc/ldap/slapd.d
fi
for _ in $(seq 30); do
  ldapsearch -x -H ldap://127.0.0.1:389 -b "" -s base >/dev/null 2>&1 && break
  sleep 1
done
# eDirectory's Group object class (the one CreateGroup creates), as a test schema.
if ! ldapsearch -Q -LLL -Y EXTERNAL -H ldapi:/// -b cn=schema,cn=config "(cn={*}flowster-tests)" dn 2>/dev/null | grep -q dn; then
  ldapadd -Q -Y EXTERNAL -H ldapi:/// >/dev/null <<'LDIF'
dn: cn=flowster-tests,cn=schema,cn=config
objectClass: olcSchemaConfig
cn: flowster-tests
olcObjectClasses: ( 1.3.6.1.4.1.55555.2.1 NAME 'Group' DESC 'eDirectory group (Flowster tests)' SUP top STRUCTURAL MUST cn MAY ( member $ description ) )
LDIF
fi
for ou in people groups; do
  ldapsearch -x -H ldap://127.0.0.1:389 -D cn=admin,dc=flowster,dc=test -w flowster -b "ou=$ou,dc=flowster,dc=test" -s base >/dev/null 2>&1 ||
    printf 'dn: ou=%s,dc=flowster,dc=test\nobjectClass: organizationalUnit\nou: %s\n' "$ou" "$ou" |
      ldapadd -x -H ldap://127.0.0.1:389 -D cn=admin,dc=flowster,dc=test -w flowster >/dev/null
done

for _ in $(seq 30); do
  (echo > /dev/tcp/127.0.0.1/143) >/dev/null 2>&1 && (echo > /dev/tcp/127.0.0.1/110) >/dev/null 2>&1 && break
  sleep 1
done
