#!/usr/bin/env python3
# Stand-in for a CDDB (freedb) server, for the front end's CD titles (004's FreedbClient with CDDB_SERVER=127.0.0.1:PORT).
# Answers "cddb query" and "cddb read" on /~cddb/cddb.cgi, on 127.0.0.1 only, from the xmcd files of a folder:
# FOLDER/<category>/<discid> (DTITLE=Artist / Title, TTITLEn=...). Usage: cddb-server.py FOLDER PORT
import http.server, os, sys, urllib.parse

folder, port = sys.argv[1], int(sys.argv[2])

class Handler(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        words = urllib.parse.parse_qs(urllib.parse.urlparse(self.path).query).get('cmd', [''])[0].split()
        reply = '500 Command syntax error'
        if words[:2] == ['cddb', 'query'] and len(words) > 2:
            found = [(c, words[2]) for c in sorted(os.listdir(folder)) if os.path.isfile(os.path.join(folder, c, words[2]))]
            titles = [next((l[7:].strip() for l in open(os.path.join(folder, c, d), encoding='utf-8') if l.startswith('DTITLE=')), '') for c, d in found]
            if len(found) == 1:
                reply = '200 %s %s %s' % (found[0][0], found[0][1], titles[0])
            elif found:
                reply = '211 close matches\r\n' + ''.join('%s %s %s\r\n' % (c, d, t) for (c, d), t in zip(found, titles)) + '.'
            else:
                reply = '202 No match for disc ID ' + words[2]
        elif words[:2] == ['cddb', 'read'] and len(words) > 3:
            path = os.path.join(folder, os.path.basename(words[2]), os.path.basename(words[3]))
            if os.path.isfile(path):
                reply = '210 %s %s\r\n' % (words[2], words[3]) + open(path, encoding='utf-8').read().replace('\n', '\r\n').rstrip() + '\r\n.'
            else:
                reply = '401 %s %s No such CD entry in database' % (words[2], words[3])
        body = (reply + '\r\n').encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/plain; charset=utf-8')
        self.send_header('Content-Length', str(len(body)))
        self.end_headers()
        self.wfile.write(body)

http.server.HTTPServer(('127.0.0.1', port), Handler).serve_forever()
