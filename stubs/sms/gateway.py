# Stand-in for the bulk-SMS gateway that ONLINETORNENO_HELPER sends its messages to (an outside
# HTTP service that can't be reached here). It listens on 127.0.0.1, takes each GET request as
# one message and keeps it in a folder: one file per message holding the mobile number on the
# first line and the message text after it.
# Usage: python3 gateway.py PORT FOLDER
import http.server, os, sys, urllib.parse

port, folder = int(sys.argv[1]), sys.argv[2]
os.makedirs(folder, exist_ok=True)


class Gateway(http.server.BaseHTTPRequestHandler):
    def do_GET(self):
        query = urllib.parse.parse_qs(urllib.parse.urlsplit(self.path).query)
        mobile = query.get("mobileno", [""])[0]
        message = query.get("message", [""])[0]
        name = "%d.txt" % len(os.listdir(folder))
        with open(os.path.join(folder, name), "w") as f:
            f.write(mobile + "\n" + message + "\n")
        body = b"Message accepted"
        self.send_response(200)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def log_message(self, *args):
        pass


http.server.ThreadingHTTPServer(("127.0.0.1", port), Gateway).serve_forever()
