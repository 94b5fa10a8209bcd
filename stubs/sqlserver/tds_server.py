#!/usr/bin/python3
"""Stand-in for SQL Server: a TDS 7.4 server on localhost:1433 that hands each statement, with its
parameters, to an in-memory SQLite database made from db/schema.sql and db/seed.sql at start.
Only what the site's SqlClient sends is understood: PRELOGIN, LOGIN7, SQL batches and sp_executesql."""
import datetime, os, re, socketserver, sqlite3, struct, sys, threading

ROOT = os.path.join(os.path.dirname(os.path.abspath(__file__)), "..", "..")
COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])
LITERAL = re.compile(r"('(?:[^']|'')*')")
US_DATE = re.compile(r"^'(\d{1,2}/\d{1,2}/\d{4} \d{1,2}:\d{2}:\d{2} [AP]M)'$")
db = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
lock = threading.Lock()


def to_sqlite(sql):
    """T-SQL into SQLite's form: top N, dbo., + joining strings, parameter names, IDENTITY, text collation."""
    parts = LITERAL.split(sql)
    limit = ""
    for i in range(1, len(parts), 2):
        m = US_DATE.match(parts[i])
        if m:  # a datetime literal as the site writes it: SQL Server reads it as a date
            when = datetime.datetime.strptime(m.group(1), "%m/%d/%Y %I:%M:%S %p")
            parts[i] = when.strftime("'%Y-%m-%d %H:%M:%S'")
    for i in range(0, len(parts), 2):
        p = parts[i]
        m = re.search(r"\btop\s+(\d+)\s+", p, re.I)
        if m:
            limit = " LIMIT " + m.group(1)
            p = p[:m.start()] + p[m.end():]
        p = re.sub(r"(\[dbo\]|\bdbo)\.", "", p, flags=re.I)
        p = re.sub(r"@(\w+)", lambda m: "@" + m.group(1).lower(), p)
        p = re.sub(r"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)", "INTEGER", p, flags=re.I)
        p = re.sub(r"\b(n?varchar\s*\(\s*(\d+|max)\s*\))", r"\1 COLLATE NOCASE", p, flags=re.I)
        if i > 0:
            p = re.sub(r"^\s*\+", " ||", p)
        if i + 1 < len(parts):
            p = re.sub(r"\+\s*$", "|| ", p)
        parts[i] = p
    return "".join(parts).strip().rstrip(";") + limit


def load(name):
    with open(os.path.join(ROOT, "db", name), encoding="utf-8") as f:
        for batch in re.split(r"^\s*GO\s*$", f.read(), flags=re.I | re.M):
            if batch.strip():
                db.executescript(to_sqlite(batch) + ";")


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]


def read_value(r):
    """One RPC parameter's TYPE_INFO and value, as a Python value."""
    t = r.unpack("B")
    if t in (0xE7, 0xA7):  # NVARCHAR, VARCHAR
        maxlen = r.unpack("<H")
        r.take(5)
        if maxlen == 0xFFFF:  # PLP chunks
            if r.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
                return None
            data = b""
            while True:
                n = r.unpack("<I")
                if n == 0:
                    break
                data += r.take(n)
        else:
            n = r.unpack("<H")
            if n == 0xFFFF:
                return None
            data = r.take(n)
        return data.decode("utf-16-le" if t == 0xE7 else "cp1252")
    if t == 0x63:  # NTEXT
        r.take(4 + 5)
        n = r.unpack("<I")
        return None if n == 0xFFFFFFFF else r.take(n).decode("utf-16-le")
    if t == 0x26:  # INTN
        r.take(1)
        n = r.unpack("B")
        return int.from_bytes(r.take(n), "little", signed=True) if n else None
    if t == 0x6F:  # DATETIMN
        r.take(1)
        if r.unpack("B") == 0:
            return None
        days, ticks = struct.unpack("<iI", r.take(8))
        when = datetime.datetime(1900, 1, 1) + datetime.timedelta(days=days, milliseconds=round(ticks * 10 / 3))
        return when.strftime("%Y-%m-%d %H:%M:%S")
    raise ValueError("parameter type 0x%02X is not supported by the stand-in" % t)


def read_rpc(data):
    r = Reader(data)
    r.take(r.unpack("<I") - 4)  # ALL_HEADERS
    n = r.unpack("<H")
    proc = r.unpack("<H") if n == 0xFFFF else r.take(n * 2).decode("utf-16-le").lower()
    if proc not in (10, "sp_executesql"):
        raise ValueError("only sp_executesql is supported by the stand-in")
    r.take(2)  # option flags
    values = []
    while r.pos < len(data):
        name = r.take(r.unpack("B") * 2).decode("utf-16-le")
        r.take(1)
        values.append((name.lstrip("@").lower(), read_value(r)))
    stmt = values[0][1]
    return stmt, {k: v for k, v in values[2:]}


def b_varchar(s):
    return struct.pack("B", len(s)) + s.encode("utf-16-le")


def done(status, curcmd, count):
    return struct.pack("<BHHQ", 0xFD, status, curcmd, count)


ISO_DATE = re.compile(r"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$")


def result_set(names, rows):
    """COLMETADATA and ROW tokens; each column's type is read off its values."""
    kinds = []
    for i in range(len(names)):
        vals = [row[i] for row in rows if row[i] is not None]
        if vals and all(isinstance(v, int) for v in vals):
            kinds.append("int")
        elif vals and all(isinstance(v, str) and ISO_DATE.match(v) for v in vals):
            kinds.append("datetime")
        else:
            kinds.append("text")
    out = struct.pack("<BH", 0x81, len(names))
    for name, kind in zip(names, kinds):
        info = {"int": b"\x26\x04", "datetime": b"\x6F\x08",
                "text": b"\xE7" + struct.pack("<H", 8000) + COLLATION}[kind]
        out += struct.pack("<IH", 0, 0x01) + info + b_varchar(name)
    for row in rows:
        out += b"\xD1"
        for v, kind in zip(row, kinds):
            if v is None:
                out += b"\xFF\xFF" if kind == "text" else b"\x00"
            elif kind == "int":
                out += struct.pack("<Bi", 4, v)
            elif kind == "datetime":
                when = datetime.datetime.strptime(v, "%Y-%m-%d %H:%M:%S")
                delta = when - datetime.datetime(1900, 1, 1)
                out += struct.pack("<BiI", 8, delta.days, round(delta.seconds * 300))
            else:
                data = str(v).encode("utf-16-le")[:8000]
                out += struct.pack("<H", len(data)) + data
    return out


def execute(sql, params):
    try:
        with lock:
            cur = db.execute(to_sqlite(sql), params)
            rows = cur.fetchall()
            if cur.description:
                return result_set([d[0] for d in cur.description], rows) + done(0x10, 0xC1, len(rows))
            curcmd = {"insert": 0xC3, "update": 0xC5, "delete": 0xC4}.get(sql.split(None, 1)[0].lower())
            return done(0x10 if curcmd else 0, curcmd or 0xC1, max(cur.rowcount, 0))
    except Exception as e:
        return error(str(e))


def error(text):
    body = struct.pack("<iBB", 50000, 1, 16) + struct.pack("<H", len(text)) + text.encode("utf-16-le")
    body += b_varchar("stand-in") + b_varchar("") + struct.pack("<i", 1)
    return struct.pack("<BH", 0xAA, len(body)) + body + done(0x02, 0xC1, 0)


class Handler(socketserver.BaseRequestHandler):
    def recv_exact(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                raise EOFError
            data += chunk
        return data

    def read_message(self):
        data = b""
        while True:
            kind, status, length = struct.unpack(">BBH", self.recv_exact(8)[:4])
            data += self.recv_exact(length - 8)
            if status & 0x01:
                return kind, data

    def send(self, data):
        size = 4096 - 8
        for i in range(0, max(len(data), 1), size):
            chunk = data[i:i + size]
            last = i + size >= len(data)
            self.request.sendall(struct.pack(">BBHHBB", 0x04, 1 if last else 0, len(chunk) + 8, 0, 1, 0) + chunk)

    def handle(self):
        try:
            while True:
                kind, data = self.read_message()
                if kind == 0x12:  # PRELOGIN: VERSION, ENCRYPTION = NOT_SUP
                    self.send(struct.pack(">BHHBHHB", 0, 11, 6, 1, 17, 1, 0xFF) + bytes([15, 0, 7, 0xD0, 0, 0, 0x02]))
                elif kind == 0x10:  # LOGIN7
                    ack = struct.pack("B", 1) + bytes([0x74, 0, 0, 4]) + b_varchar("stand-in") + bytes([15, 0, 7, 0xD0])
                    env = struct.pack("BB", 7, 5) + COLLATION + b"\x00"
                    self.send(struct.pack("<BH", 0xAD, len(ack)) + ack + struct.pack("<BH", 0xE3, len(env)) + env
                              + done(0, 0, 0))
                elif kind == 0x01:  # SQL batch
                    r = Reader(data)
                    r.take(r.unpack("<I") - 4)
                    self.send(execute(data[r.pos:].decode("utf-16-le"), {}))
                elif kind == 0x03:  # RPC
                    try:
                        self.send(execute(*read_rpc(data)))
                    except ValueError as e:
                        self.send(error(str(e)))
                elif kind == 0x06:  # attention
                    self.send(done(0x20, 0, 0))
        except (EOFError, ConnectionError):
            pass


if __name__ == "__main__":
    load("schema.sql")
    load("seed.sql")
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 1433
    socketserver.ThreadingTCPServer(("127.0.0.1", port), Handler).serve_forever()
