#!/usr/bin/python3
"""Stand-in for the web servers the program talks to (update feed, mailing list, ad server), which
this machine cannot reach. The program's HTTP requests come here through its proxy setting.

A GET is answered with the file www/<host>/<path> (the folder given as second argument); a POST to
.../maillist.php records the subscriber in <state>/maillist.txt and answers "success", or "exists"
for an e-mail address already recorded.

    web.py PORT WWW_FOLDER STATE_FOLDER
"""
import http.server
import os
import sys
import urllib.parse

PORT, WWW, STATE = int(sys.argv[1]), sys.argv[2], sys.argv[3]
TYPES = {".xml": "text/xml", ".png": "image/png", ".php": "text/xml"}


class Handler(http.server.BaseHTTPRequestHandler):
    def answer(self, status, body, content_type="text/plain"):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_GET(self):
        url = urllib.parse.urlsplit(self.path)
        host = url.hostname or self.headers.get("Host", "").split(":")[0]
        root = os.path.abspath(WWW)
        path = os.path.abspath(os.path.join(root, host, url.path.lstrip("/")))
        if not path.startswith(root + os.sep) or not os.path.isfile(path):
            self.answer(404, b"not found")
            return
        with open(path, "rb") as served:
            self.answer(200, served.read(), TYPES.get(os.path.splitext(path)[1], "application/octet-stream"))

    def do_POST(self):
        form = urllib.parse.parse_qs(self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8"))
        if not self.path.endswith("/maillist.php") or form.get("action") != ["subscribe"]:
            self.answer(404, b"failed")
            return
        email = form.get("Email", [""])[0]
        recorded = os.path.join(STATE, "maillist.txt")
        known = open(recorded, encoding="utf-8").read().splitlines() if os.path.exists(recorded) else []
        if any(line.split("\t")[0] == email for line in known):
            self.answer(200, b"exists")
            return
        with open(recorded, "a", encoding="utf-8") as subscribers:
            subscribers.write("\t".join([email, form.get("Name", [""])[0], form.get("AppVersion", [""])[0]]) + "\n")
        self.answer(200, b"success")


os.makedirs(STATE, exist_ok=True)
http.server.ThreadingHTTPServer(("127.0.0.1", PORT), Handler).serve_forever()
