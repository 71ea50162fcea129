#!/usr/bin/env bash
# The remote Linux server of the remote-mode tests, on this machine: a throwaway user dcvtest, an
# Apache site file that names localhost:8083 with a document root of that user's, and sshd on
# 127.0.0.1:2222. Needs root and Debian's openssh-server.
set -euo pipefail
id dcvtest >/dev/null 2>&1 || useradd -m -s /bin/bash dcvtest
echo 'dcvtest:dcvtest-pass' | chpasswd
install -d -o dcvtest /home/dcvtest/www
mkdir -p /etc/apache2/sites-enabled
cat > /etc/apache2/sites-enabled/dcvtest.conf <<'SITE'
<VirtualHost *:8083>
    ServerName localhost:8083
    DocumentRoot /home/dcvtest/www
</VirtualHost>
SITE
ssh-keygen -A >/dev/null
mkdir -p /run/sshd
printf 'Port 2222\nListenAddress 127.0.0.1\nPasswordAuthentication yes\n' > /etc/ssh/sshd_config_dcvtest
pgrep -f 'sshd -f /etc/ssh/sshd_config_dcvtest' >/dev/null || /usr/sbin/sshd -f /etc/ssh/sshd_config_dcvtest
