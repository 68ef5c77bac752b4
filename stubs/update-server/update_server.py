#!/usr/bin/env python3
"""Stand-in for the update web service and its file host, on 127.0.0.1.

    python3 update_server.py PORT DATA_FOLDER

Everything is computed from DATA_FOLDER on each request:
    DATA_FOLDER/updateLog_<softName>.txt        the update log  (GET /AutoUpdate/updateLog_<softName>.txt)
    DATA_FOLDER/<softName>/<version>/<path>     the files of a version (GET /files/<softName>/<version>/<path>)
A file whose name starts with "setup" is that version's setup program.

SOAP 1.1 (POST, namespace http://tempuri.org/):
    AutoUpdate_GetLastVersion3(softName)                  -> string[]: the newest version ("" when none)
    AutoUpdate_GetUpdateFilesByVersion3(softName, version) -> the files of every newer version, newest
        copy of each path, as <item FileName="/files/..." LocalPath="path"/> (<setup .../> for a setup program)
"""
import os
import sys
import xml.etree.ElementTree as ET
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from xml.sax.saxutils import escape, quoteattr

NS = "http://tempuri.org/"
DATA = os.path.abspath(sys.argv[2]) if len(sys.argv) > 2 else os.path.abspath("update-data")


def version_key(text):
    try:
        parts = [int(p) for p in text.split(".")]
    except ValueError:
        return None
    return parts if len(parts) == 4 else None


def versions(soft):
    folder = os.path.join(DATA, soft)
    found = [v for v in os.listdir(folder) if version_key(v)] if os.path.isdir(folder) else []
    return sorted(found, key=version_key)


def newest_version(soft):
    found = versions(soft)
    return [found[-1] if found else ""]


def update_files(soft, version):
    since = version_key(version) or [0, 0, 0, 0]
    files = {}
    for ver in versions(soft):
        if version_key(ver) <= since:
            continue
        root = os.path.join(DATA, soft, ver)
        for folder, _, names in os.walk(root):
            for name in names:
                rel = os.path.relpath(os.path.join(folder, name), root).replace(os.sep, "/")
                files[rel] = "/files/%s/%s/%s" % (soft, ver, rel)
    nodes = []
    for rel, url in sorted(files.items()):
        tag = "setup" if os.path.basename(rel).lower().startswith("setup") else "item"
        nodes.append("<%s FileName=%s LocalPath=%s/>" % (tag, quoteattr(url), quoteattr(rel)))
    return "".join(nodes)


def soap_response(method, result_xml):
    return ('<?xml version="1.0" encoding="utf-8"?>'
            '<soap:Envelope xmlns:soap="http://schemas.xmlsoap.org/soap/envelope/"><soap:Body>'
            '<%sResponse xmlns="%s"><%sResult>%s</%sResult></%sResponse>'
            '</soap:Body></soap:Envelope>' % (method, NS, method, result_xml, method, method))


class Handler(BaseHTTPRequestHandler):
    def send(self, status, body, content_type):
        self.send_response(status)
        self.send_header("Content-Type", content_type)
        self.send_header("Content-Length", str(len(body)))
        self.end_headers()
        self.wfile.write(body)

    def do_POST(self):
        body = self.rfile.read(int(self.headers.get("Content-Length", 0)))
        try:
            call = ET.fromstring(body).find("{http://schemas.xmlsoap.org/soap/envelope/}Body")[0]
        except (ET.ParseError, TypeError, IndexError):
            return self.send(400, b"bad SOAP request", "text/plain")
        method = call.tag.replace("{%s}" % NS, "")
        args = {child.tag.replace("{%s}" % NS, ""): child.text or "" for child in call}
        soft = os.path.basename(args.get("softName", ""))
        if method == "AutoUpdate_GetLastVersion3":
            result = "".join("<string>%s</string>" % escape(v) for v in newest_version(soft))
        elif method == "AutoUpdate_GetUpdateFilesByVersion3":
            result = escape(update_files(soft, args.get("version", "")))
        else:
            return self.send(500, b"unknown method", "text/plain")
        self.send(200, soap_response(method, result).encode("utf-8"), "text/xml; charset=utf-8")

    def do_GET(self):
        path = self.path.split("?")[0]
        if path.startswith("/AutoUpdate/updateLog_"):
            target = os.path.join(DATA, os.path.basename(path))
        elif path.startswith("/files/"):
            target = os.path.abspath(os.path.join(DATA, path[len("/files/"):]))
        else:
            target = ""
        if not target.startswith(DATA + os.sep) or not os.path.isfile(target):
            return self.send(404, b"not found", "text/plain")
        with open(target, "rb") as f:
            self.send(200, f.read(), "application/octet-stream")


if __name__ == "__main__":
    ThreadingHTTPServer(("127.0.0.1", int(sys.argv[1])), Handler).serve_forever()
