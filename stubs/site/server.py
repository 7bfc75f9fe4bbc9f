"""Stand-in for the program's web site (update lists, skins, driver downloads, change log,
cover images, feedback).

Usage: python3 server.py PORT [ROOT]
Serves the files under ROOT (default: this folder) on 127.0.0.1:PORT; port 0 picks a free one.
The first line written is "serving on 127.0.0.1:<port>". The setting RadeonProSite points the
program at that address. A POST to /register.php (the feedback form) is answered from the posted
fields, with the key of the message the form shows.
"""
import functools
import os
import re
import sys
import urllib.parse
from http.server import SimpleHTTPRequestHandler, ThreadingHTTPServer


class SiteHandler(SimpleHTTPRequestHandler):
    def translate_path(self, path):
        # The site keeps skins and update lists per computer id (skins/<id>/, update/<id>/);
        # here every id shares one folder.
        return super().translate_path(re.sub(r"^/(skins|update)/[^/?]*/", r"/\1/", path))

    def do_POST(self):
        if urllib.parse.urlsplit(self.path).path != "/register.php":
            self.send_error(404)
            return
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        form = urllib.parse.parse_qs(body)
        missing = [name for name in ("data", "query") if not form.get(name, [""])[0].strip()]
        answer = "FeedbackIncomplete" if missing else "FeedbackReceived"
        print("feedback from %s: %s" % (form.get("value", [""])[0], answer), flush=True)
        data = answer.encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/plain; charset=utf-8")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    port = int(sys.argv[1])
    root = sys.argv[2] if len(sys.argv) > 2 else os.path.dirname(os.path.abspath(__file__))
    server = ThreadingHTTPServer(("127.0.0.1", port), functools.partial(SiteHandler, directory=root))
    print("serving on 127.0.0.1:%d" % server.server_address[1], flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
