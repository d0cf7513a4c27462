#!/usr/bin/env python3
"""Stand-in for the licence server: a small SOAP server on 127.0.0.1 that answers the program's
Service calls and always refuses. canLicense and canLicenseWeb answer with a refusal text,
getLicense and getLicenseWeb hand out no licence, reportError is taken. Each call is printed.
Usage: python3 stubs/licence-server.py [PORT]   (8731 if none is given)"""
import re
import sys
from http.server import BaseHTTPRequestHandler, HTTPServer

NS = "http://www.norvevan.example/"
REFUSAL = "No licence is granted for this login."


def field(body, name):
    found = re.search(r"<%s[^>]*>(.*?)</%s>" % (name, name), body, re.S)
    return found.group(1) if found else ""


class Handler(BaseHTTPRequestHandler):
    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0))).decode("utf-8")
        action = self.headers.get("SOAPAction", "").strip('"').rsplit("/", 1)[-1]
        chars = "".join(chr(int(c)) for c in re.findall(r"<char>(\d+)</char>", field(body, "_systemInfo")))
        print("%s login=%r password=%r product=%r systemInfo=%r error=%r" % (
            action, field(body, "login"), field(body, "password"), field(body, "product"),
            chars, field(body, "error")), flush=True)
        if action in ("canLicense", "canLicenseWeb"):
            result = "<%sResult>%s</%sResult>" % (action, REFUSAL, action)
        elif action in ("getLicense", "getLicenseWeb", "reportError"):
            result = ""
        else:
            self.send_error(500, "unknown action")
            return
        reply = ('<?xml version="1.0" encoding="utf-8"?><soap:Envelope '
                 'xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
                 '<%sResponse xmlns="%s">%s</%sResponse></soap:Body></soap:Envelope>'
                 % (action, NS, result, action)).encode("utf-8")
        self.send_response(200)
        self.send_header("Content-Type", "text/xml; charset=utf-8")
        self.send_header("Content-Length", str(len(reply)))
        self.end_headers()
        self.wfile.write(reply)

    def log_message(self, *args):
        pass


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 8731
    print("licence-server stand-in on http://127.0.0.1:%d/" % port, flush=True)
    HTTPServer(("127.0.0.1", port), Handler).serve_forever()
