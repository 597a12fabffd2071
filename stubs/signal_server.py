#!/usr/bin/env python3
"""Stand-in for the signal data server, which can't be had here: serves signals_by_ids only.

Every whole-number id is a signal named signal{id}. An odd id has a sample every 5 s, an even
one every 10 s; a sample's value is id * 1000 plus the seconds past the hour of its time.
"""
import argparse
import base64
import json
from datetime import datetime, timedelta
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer
from urllib.parse import parse_qs, unquote, urlsplit

TIME_FORMAT = "%Y-%m-%dT%H:%M:%S"


def answer(ids, start, end):
    samples = []
    for signal_id in ids:
        period = 5 if signal_id % 2 else 10
        first = start.replace(minute=0, second=0, microsecond=0)
        offset = -(-(start - first).total_seconds() // period) * period
        t = first + timedelta(seconds=offset)
        values = {}
        while t < end:
            values[t] = signal_id * 1000 + t.minute * 60 + t.second
            t += timedelta(seconds=period)
        samples.append(values)
    times = sorted(set().union(*samples))
    return {
        "names": ["signal%d" % i for i in ids],
        "times": [t.strftime(TIME_FORMAT) for t in times],
        "columns": [[values.get(t, "NaN") for t in times] for values in samples],
    }


class Handler(BaseHTTPRequestHandler):
    def do_GET(self):
        url = urlsplit(self.path)
        parts = url.path.strip("/").split("/")
        if len(parts) != 2 or parts[0] != "signals_by_ids":
            return self.send(404, {"error": "not found"})
        if self.headers.get("Authorization") != self.server.auth:
            return self.send(401, {"error": "unauthorized"})
        if unquote(parts[1]) != self.server.company:
            return self.send(404, {"error": "unknown company"})
        query = parse_qs(url.query)
        try:
            ids = [int(i) for i in query["ids"][0].split(";")]
            start = datetime.strptime(query["start"][0], TIME_FORMAT)
            end = datetime.strptime(query["end"][0], TIME_FORMAT)
        except (KeyError, ValueError):
            return self.send(400, {"error": "ids, start and end are needed"})
        self.send(200, answer(ids, start, end))

    def send(self, status, body):
        data = json.dumps(body).encode()
        self.send_response(status)
        if status == 401:
            self.send_header("WWW-Authenticate", 'Basic realm="signals"')
        self.send_header("Content-Type", "application/json")
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)


def main():
    parser = argparse.ArgumentParser(description=__doc__)
    parser.add_argument("--port", type=int, default=8080)
    parser.add_argument("--company", default="ExampleCompany")
    parser.add_argument("--user", default="demo-user")
    parser.add_argument("--password", default="<password>")
    args = parser.parse_args()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    server.company = args.company
    server.auth = "Basic " + base64.b64encode(f"{args.user}:{args.password}".encode()).decode()
    print(f"serving signals_by_ids for {args.company} on http://127.0.0.1:{args.port}", flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
