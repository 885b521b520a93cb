#!/usr/bin/env python3
"""Stand-in for the game's text host (xmlhost.example), which can't be had here.

Serves a folder of text tables (by default the game's own, src/Resources/XML) under the paths the
game asks for, /WS3XML/<name>_<language>.xml, on 127.0.0.1 only. A file is found by its name with
the first letter in either case, so StoryTextXML_en.xml serves storyTextXML_en.xml. The game reaches
it through .NET's proxy setting (http_proxy=http://127.0.0.1:PORT or HttpClient.DefaultProxy), so
requests come in absolute form: GET http://xmlhost.example/WS3XML/... .

Usage: python3 stubs/xmlhost.py [--root FOLDER] [--port PORT]; port 0 picks a free one. The first
line printed is "serving on 127.0.0.1:PORT".
"""
import argparse
import os
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import urlsplit


def main():
    parser = argparse.ArgumentParser()
    parser.add_argument('--root', default=os.path.join(os.path.dirname(__file__), '..', 'src', 'Resources', 'XML'))
    parser.add_argument('--port', type=int, default=8088)
    args = parser.parse_args()

    class Handler(BaseHTTPRequestHandler):
        def do_GET(self):
            path = urlsplit(self.path).path
            name = path[len('/WS3XML/'):] if path.startswith('/WS3XML/') else ''
            found = [f for f in (name, name[:1].swapcase() + name[1:]) if '/' not in f and f and os.path.isfile(os.path.join(args.root, f))]
            if not found:
                self.send_error(404)
                return
            with open(os.path.join(args.root, found[0]), 'rb') as table:
                body = table.read()
            self.send_response(200)
            self.send_header('Content-Type', 'text/xml; charset=utf-8')
            self.send_header('Content-Length', str(len(body)))
            self.end_headers()
            self.wfile.write(body)

        def log_message(self, *args):
            pass

    server = ThreadingHTTPServer(('127.0.0.1', args.port), Handler)
    print('serving on 127.0.0.1:%d' % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == '__main__':
    main()
