#!/usr/bin/env python3
"""Stand-in for the games' download server: Debian's nginx serving the client files that
src/config.xml names, at the address its downloadPath URLs give, with HTTP Range support and a
slow rate so that progress can be watched. The files are made here, random bytes of the
configured sizes, under stubs/run/www; nginx runs in the foreground until stopped."""
import os, xml.etree.ElementTree as ET
from urllib.parse import urlsplit

here = os.path.dirname(os.path.abspath(__file__))
run = os.path.join(here, 'run')
address = None
for game in ET.parse(os.path.join(here, '..', 'src', 'config.xml')).getroot().iter('game'):
    url = urlsplit(game.get('downloadPath'))
    address = url.netloc
    folder = os.path.join(run, 'www', url.path.strip('/'))
    os.makedirs(folder, exist_ok=True)
    for f in game.iter('file'):
        with open(os.path.join(folder, f.get('name')), 'wb') as out:
            out.write(os.urandom(int(f.get('size'))))

conf = os.path.join(run, 'nginx.conf')
with open(conf, 'w') as out:
    out.write('''daemon off;
pid nginx.pid;
events {}
http {
    access_log off;
    client_body_temp_path tmp;
    proxy_temp_path tmp;
    fastcgi_temp_path tmp;
    uwsgi_temp_path tmp;
    scgi_temp_path tmp;
    server {
        listen %s;
        root www;
        limit_rate 128k;
    }
}
''' % address)
os.execvp('nginx', ['nginx', '-p', run, '-c', conf, '-e', 'stderr'])
