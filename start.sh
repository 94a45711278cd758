#!/bin/bash
set -e
exec &>start.log
apt-get update && apt-get install -y mono-fastcgi-server4 nginx-light python3-aiosmtpd
grep -q ssl0.ovh.net /etc/hosts || echo "127.0.0.1 ssl0.ovh.net" >>/etc/hosts
cert=/usr/local/share/ca-certificates/ssl0.ovh.net
[ -f $cert.crt ] || { openssl req -x509 -nodes -days 3650 -subj /CN=ssl0.ovh.net -keyout $cert.key -out $cert.crt &&
  update-ca-certificates; }
dotnet build
/usr/bin/python3 -u stubs/smtp.py $cert.crt $cert.key &>smtp.log &
fastcgi-mono-server4 /applications=/:. /socket=tcp:127.0.0.1:9000 &
nginx -p "$PWD" -c nginx.conf -g "daemon off;" &
jobs -p >pids
