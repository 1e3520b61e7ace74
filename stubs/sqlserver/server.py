#!/usr/bin/env python3
"""Stand-in for the factory ERP's SQL Server, so that CalnoRia runs and is tested here.

It speaks the part of SQL Server's wire protocol (TDS 7.4) that System.Data.SqlClient uses for
the program's queries, on 127.0.0.1 only, and runs them on an in-memory SQLite database seeded
from x3.sql (the ERP tables in schema X3) at each start, after rewriting the few T-SQL forms
that the program's SQL uses. Python 3 standard library only.

    python3 server.py [port]        (default 1433, the port of src/config.xml)
"""
import datetime
import os
import re
import socketserver
import sqlite3
import struct
import sys
import threading
import uuid

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS
PACKET_SIZE = 4096
LITERAL = re.compile(r"('(?:[^']|'')*')")
CUT = re.compile(r"[();]|\b(?:SELECT|INSERT|UPDATE|DELETE)\b", re.I)


def sql_date(value):
    """CONVERT(date, x): 'YYYY-MM-DD' from text in 'YYYY-MM-DD...' or 'YYYYMMDD...' form."""
    m = re.match(r"\s*(\d{4})-?(\d{2})-?(\d{2})", "" if value is None else str(value))
    return "%s-%s-%s" % m.groups() if m else None


def statements(sql):
    """T-SQL batch -> SQLite statements: rewrites outside string literals, then splits where
    a statement keyword or ';' stands outside parentheses."""
    parts = LITERAL.split(sql)  # odd indexes hold the literals
    for i in range(0, len(parts), 2):
        p = re.sub(r"CONVERT\s*\(\s*date\s*,", "SQL_DATE(", parts[i], flags=re.I)
        p = re.sub(r"CONVERT\s*\(\s*N?VARCHAR\s*\(\s*\d+\s*\)\s*,", "SQL_TEXT(", p, flags=re.I)
        p = re.sub(r"@@IDENTITY", "last_insert_rowid()", p, flags=re.I)
        if i > 0:
            p = re.sub(r"^(\s*)\+", r"\1||", p)
        if i + 1 < len(parts):
            p = re.sub(r"\+(\s*)$", r"||\1", p)
        parts[i] = p
    found, current, depth = [], "", 0
    for i, p in enumerate(parts):
        if i % 2:
            current += p
            continue
        start = 0
        for m in CUT.finditer(p):
            token = m.group()
            depth += {"(": 1, ")": -1}.get(token, 0)
            if depth == 0 and token not in "()":
                found.append(current + p[start:m.start()])
                current, start = "", m.end() if token == ";" else m.start()
        current += p[start:]
    found.append(current)
    return [s for s in found if s.strip()]


class Database:
    def __init__(self, seed):
        self.con = sqlite3.connect(":memory:", check_same_thread=False, isolation_level=None)
        self.con.execute("ATTACH DATABASE ':memory:' AS X3")
        self.con.create_function("SQL_DATE", 1, sql_date)
        self.con.create_function("SQL_TEXT", 1, lambda v: None if v is None else str(v))
        self.con.create_function("getdate", 0, lambda: datetime.datetime.now().strftime("%Y-%m-%d %H:%M:%S.%f")[:-3])
        self.con.create_function("newid", 0, lambda: str(uuid.uuid4()).upper())
        self.con.executescript(seed)
        self.lock = threading.Lock()

    def run(self, sql, params):
        """Returns ([(columns, rows) or (None, rows affected) per statement], error or None)."""
        results = []
        with self.lock:
            try:
                for statement in statements(sql):
                    cur = self.con.execute(statement, params)
                    if cur.description:
                        results.append(([d[0] for d in cur.description], cur.fetchall()))
                    else:
                        results.append((None, cur.rowcount))
            except sqlite3.Error as e:
                return results, str(e)
        return results, None


def b_varchar(text):
    data = text.encode("utf-16-le")
    return bytes([len(data) // 2]) + data


def us_varchar(text):
    data = text.encode("utf-16-le")
    return struct.pack("<H", len(data) // 2) + data


def done(status=0, count=0, token=0xFD, command=0):
    return struct.pack("<BHHQ", token, status, command, count)


def envchange(kind, new, old=b""):
    body = bytes([kind]) + new + old
    return b"\xE3" + struct.pack("<H", len(body)) + body


def prelogin_answer():
    options = [(0, bytes([15, 0, 7, 0xD0, 0, 0])), (1, b"\x02"), (2, b"\x00"), (4, b"\x00")]
    head, body = b"", b""
    for token, value in options:
        head += struct.pack(">BHH", token, 5 * len(options) + 1 + len(body), len(value))
        body += value
    return head + b"\xFF" + body


def login_answer():
    ack = b"\x01" + bytes([0x74, 0, 0, 4]) + b_varchar("SQL Server stand-in") + bytes([15, 0, 7, 0xD0])
    return (b"\xAD" + struct.pack("<H", len(ack)) + ack
            + envchange(1, b_varchar("X3"), b_varchar("master"))
            + envchange(7, bytes([len(COLLATION)]) + COLLATION, b"\x00")
            + envchange(4, b_varchar(str(PACKET_SIZE)), b_varchar(str(PACKET_SIZE)))
            + done())


def result_set(columns, rows):
    kinds = []
    for j in range(len(columns)):
        values = [r[j] for r in rows if r[j] is not None]
        if values and all(isinstance(v, int) for v in values):
            kinds.append(b"\x26\x08")  # INTN 8
        elif values and all(isinstance(v, (int, float)) for v in values):
            kinds.append(b"\x6D\x08")  # FLTN 8
        else:
            kinds.append(b"\xE7" + struct.pack("<H", 8000) + COLLATION)  # NVARCHAR(4000)
    out = b"\x81" + struct.pack("<H", len(columns))
    for name, kind in zip(columns, kinds):
        out += struct.pack("<IH", 0, 0x01) + kind + b_varchar(name)
    for row in rows:
        out += b"\xD1"
        for value, kind in zip(row, kinds):
            if value is None:
                out += b"\xFF\xFF" if kind[0] == 0xE7 else b"\x00"
            elif kind[0] == 0x26:
                out += b"\x08" + struct.pack("<q", value)
            elif kind[0] == 0x6D:
                out += b"\x08" + struct.pack("<d", value)
            else:
                data = str(value).encode("utf-16-le")
                out += struct.pack("<H", len(data)) + data
    return out


def error_token(message):
    body = struct.pack("<iBB", 50000, 1, 16) + us_varchar(message) + b_varchar("") + b_varchar("") + struct.pack("<i", 1)
    return b"\xAA" + struct.pack("<H", len(body)) + body


def read_value(p, pos):
    """One RPC parameter value (TYPE_INFO then data): strings, INTN, BITN and FLTN."""
    kind = p[pos]
    pos += 1
    if kind in (0xE7, 0xEF, 0xA7, 0xAF):  # NVARCHAR, NCHAR, VARCHAR, CHAR
        encoding = "utf-16-le" if kind in (0xE7, 0xEF) else "cp1252"
        size = struct.unpack_from("<H", p, pos)[0]
        pos += 7  # max length and collation
        if size == 0xFFFF:  # (MAX): partially length-prefixed
            total = struct.unpack_from("<Q", p, pos)[0]
            pos += 8
            if total == 0xFFFFFFFFFFFFFFFF:
                return None, pos
            data = b""
            while True:
                chunk = struct.unpack_from("<I", p, pos)[0]
                pos += 4
                if chunk == 0:
                    return data.decode(encoding), pos
                data += p[pos:pos + chunk]
                pos += chunk
        length = struct.unpack_from("<H", p, pos)[0]
        pos += 2
        if length == 0xFFFF:
            return None, pos
        return p[pos:pos + length].decode(encoding), pos + length
    if kind in (0x26, 0x68, 0x6D):  # INTN, BITN, FLTN
        length = p[pos + 1]
        raw = p[pos + 2:pos + 2 + length]
        pos += 2 + length
        if length == 0:
            return None, pos
        if kind == 0x6D:
            return struct.unpack("<d" if length == 8 else "<f", raw)[0], pos
        return int.from_bytes(raw, "little", signed=True), pos
    raise ValueError("parameter type 0x%02X is not supported" % kind)


def parse_rpc(p):
    """sp_executesql request -> (statement, {name without @: value})."""
    pos = struct.unpack_from("<I", p, 0)[0]  # ALL_HEADERS
    name_length = struct.unpack_from("<H", p, pos)[0]
    pos += 2
    if name_length == 0xFFFF:
        procedure = struct.unpack_from("<H", p, pos)[0]
        pos += 2
    else:
        procedure = p[pos:pos + 2 * name_length].decode("utf-16-le").lower()
        pos += 2 * name_length
    if procedure not in (10, "sp_executesql"):
        raise ValueError("only sp_executesql is supported")
    pos += 2  # option flags
    values = []
    while pos < len(p):
        name = p[pos + 1:pos + 1 + 2 * p[pos]].decode("utf-16-le")
        value, pos = read_value(p, pos + 2 + 2 * p[pos])  # after the name and status flags
        values.append((name, value))
    return values[0][1], {name.lstrip("@"): value for name, value in values[2:]}


class Handler(socketserver.StreamRequestHandler):
    db = None

    def read_message(self):
        kind, payload = None, b""
        while True:
            header = self.rfile.read(8)
            if len(header) < 8:
                return None, None
            kind, status, length = struct.unpack(">BBH", header[:4])
            payload += self.rfile.read(length - 8)
            if status & 0x01:
                return kind, payload

    def send(self, data):
        size = PACKET_SIZE - 8
        chunks = [data[i:i + size] for i in range(0, len(data), size)] or [b""]
        for n, chunk in enumerate(chunks):
            last = 1 if n == len(chunks) - 1 else 0
            self.wfile.write(struct.pack(">BBHHBB", 4, last, len(chunk) + 8, 0, (n + 1) % 256, 0) + chunk)

    def answer(self, sql, params, rpc):
        results, error = self.db.run(sql, params)
        out = b""
        more = 0x01 if rpc or error else 0
        token = 0xFF if rpc else 0xFD  # DONEINPROC inside sp_executesql
        for n, (columns, value) in enumerate(results):
            last = n == len(results) - 1
            if columns is None:
                out += done(0x10 | (0 if last else 0x01) | more, value, token)
            else:
                out += result_set(columns, value) + done(0x10 | (0 if last else 0x01) | more, len(value), token, 0xC1)
        if error:
            out += error_token(error) + done(0x02, 0, 0xFE if rpc else 0xFD)
        elif rpc:
            out += b"\x79" + struct.pack("<i", 0) + done(0, 0, 0xFE)
        elif not results:
            out += done()
        return out

    def handle(self):
        while True:
            kind, payload = self.read_message()
            if kind is None:
                return
            try:
                if kind == 0x12:
                    self.send(prelogin_answer())
                elif kind == 0x10:
                    self.send(login_answer())
                elif kind == 0x01:
                    skip = struct.unpack_from("<I", payload, 0)[0]
                    self.send(self.answer(payload[skip:].decode("utf-16-le"), {}, False))
                elif kind == 0x03:
                    sql, params = parse_rpc(payload)
                    self.send(self.answer(sql, params, True))
                elif kind == 0x06:
                    self.send(done(0x20))
                else:
                    raise ValueError("TDS message type 0x%02X is not supported" % kind)
            except ValueError as e:
                self.send(error_token(str(e)) + done(0x02))


class Server(socketserver.ThreadingMixIn, socketserver.TCPServer):
    daemon_threads = True
    allow_reuse_address = True


if __name__ == "__main__":
    port = int(sys.argv[1]) if len(sys.argv) > 1 else 1433
    with open(os.path.join(os.path.dirname(os.path.abspath(__file__)), "x3.sql"), encoding="utf-8") as f:
        Handler.db = Database(f.read())
    with Server(("127.0.0.1", port), Handler) as server:
        print("SQL Server stand-in on 127.0.0.1:%d" % port, flush=True)
        server.serve_forever()
