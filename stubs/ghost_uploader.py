#!/usr/bin/env python3
"""Stand-in for a ghost uploader service, to try and test the nar uploads on this machine.

It is not the real service. It takes a multipart/form-data POST with the fields action, id,
password, target or item, and file; checks the account and password it was started with;
accepts only a zip; stores it as DIR/<item, target or id>/<file name>; and answers with an
HTML page: <title>, and <p id="result" class="success|error">message</p>.

    python3 stubs/ghost_uploader.py PORT ACCOUNT PASSWORD DIR
"""
import html
import os
import sys
from email.parser import BytesParser
from email.policy import HTTP
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get('Content-Length', 0)))
        head = ('Content-Type: %s\r\n\r\n' % self.headers['Content-Type']).encode('latin-1')
        fields, files = {}, {}
        for part in BytesParser(policy=HTTP).parsebytes(head + body).iter_parts():
            name = part.get_param('name', header='content-disposition')
            data = part.get_payload(decode=True)
            if part.get_filename():
                files[name] = (part.get_filename(), data)
            else:
                fields[name] = data.decode('utf-8')
        self.answer(*self.store(fields, files))

    def store(self, fields, files):
        if fields.get('id') != ACCOUNT or fields.get('password') != PASSWORD:
            return 'error', 'wrong account or password'
        if fields.get('action') != 'upload' or 'file' not in files:
            return 'error', 'no file to upload'
        file_name, data = files['file']
        if not data.startswith(b'PK\x03\x04'):
            return 'error', 'not a zip archive'
        target = os.path.basename(fields.get('item') or fields.get('target') or fields['id'])
        os.makedirs(os.path.join(STORE, target), exist_ok=True)
        with open(os.path.join(STORE, target, os.path.basename(file_name)), 'wb') as f:
            f.write(data)
        return 'success', 'stored %s/%s (%d bytes)' % (target, os.path.basename(file_name), len(data))

    def answer(self, code, message):
        page = ('<html><head><title>Ghost Uploader (stand-in)</title></head><body>'
                '<p id="result" class="%s">%s</p></body></html>' % (code, html.escape(message)))
        data = page.encode('utf-8')
        self.send_response(200)
        self.send_header('Content-Type', 'text/html; charset=utf-8')
        self.send_header('Content-Length', str(len(data)))
        self.end_headers()
        self.wfile.write(data)


if __name__ == '__main__':
    PORT, ACCOUNT, PASSWORD, STORE = int(sys.argv[1]), sys.argv[2], sys.argv[3], sys.argv[4]
    ThreadingHTTPServer(('127.0.0.1', PORT), Handler).serve_forever()
