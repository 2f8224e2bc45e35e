#!/usr/bin/env python3
"""Stand-in for Microsoft SQL Server, for UpDate's tests and tries; not the real thing.

A TDS 7.4 server (no encryption, one SQL login) that hands the SQL on to SQLite: each database is one
SQLite file, <name>.db, in the data folder; `master` always exists. It serves what UpDate's MySQl
sends: SQL batches, sp_executesql with named parameters, msdb.dbo.sp_start_job (a job is the file
jobs/<name>.sql in the data folder), and the server's own commands use, CREATE DATABASE, BACKUP
DATABASE, RESTORE DATABASE and sp_attach_db. Integrated Security is not served.

    python3 server.py --port 14330 --data DIR --user NAME --password SECRET
"""
import argparse
import os
import re
import socketserver
import sqlite3
import struct

COLLATION = bytes([0x09, 0x04, 0xD0, 0x00, 0x34])  # SQL_Latin1_General_CP1_CI_AS
DONE, DONEPROC, DONEINPROC = 0xFD, 0xFE, 0xFF
MORE, ERROR, COUNT = 0x01, 0x02, 0x10
NAME = r"(\[(?:[^\]]|\]\])+\]|\w+)"
LITERAL = r"N?'((?:[^']|'')*)'"
COMMANDS = [
    ("use", re.compile(r"use\s+" + NAME + r"$", re.I)),
    ("create", re.compile(r"create\s+database\s+" + NAME + r"$", re.I)),
    ("backup", re.compile(r"backup\s+database\s+" + NAME + r"\s+to\s+disk\s*=\s*" + LITERAL + r"$", re.I)),
    ("restore", re.compile(r"restore\s+database\s+" + NAME + r"\s+from\s+disk\s*=\s*" + LITERAL + r"\s*(with\s.*)?$", re.I)),
    ("attach", re.compile(r"(?:exec\s+)?sp_attach_db\s+@dbname\s*=\s*" + LITERAL + r"\s*,\s*@filename1\s*=\s*" + LITERAL
                          + r"(?:\s*,\s*@filename2\s*=\s*" + LITERAL + r")?$", re.I)),
]


class SqlError(Exception):
    def __init__(self, number, message, severity=16):
        super().__init__(message)
        self.number, self.message, self.severity = number, message, severity

    def token(self):
        body = (struct.pack("<iBB", self.number, 1, self.severity) + us_varchar(self.message)
                + b_varchar("") + b_varchar("") + struct.pack("<i", 1))
        return b"\xaa" + struct.pack("<H", len(body)) + body


def b_varchar(text):
    return bytes([len(text)]) + text.encode("utf-16-le")


def us_varchar(text):
    return struct.pack("<H", len(text)) + text.encode("utf-16-le")


def envchange(kind, new, old=""):
    body = bytes([kind]) + b_varchar(new) + b_varchar(old)
    return b"\xe3" + struct.pack("<H", len(body)) + body


def done(token, status, count=None):
    return struct.pack("<BHHQ", token, status | (COUNT if count is not None else 0), 0, count or 0)


def plp(data):
    if data is None:
        return b"\xff" * 8
    return struct.pack("<QI", len(data), len(data)) + data + (b"\0\0\0\0" if data else b"")


def close(parts, token, final):
    """Each statement's tokens closed by `token`, with MORE set on all but the last of a final reply."""
    return b"".join(tokens + done(token, 0 if final and i == len(parts) - 1 else MORE, count)
                    for i, (tokens, count) in enumerate(parts))


def unquote_name(name):
    return name[1:-1].replace("]]", "]") if name.startswith("[") else name


def unquote_literal(text):
    return (text or "").replace("''", "'")


def host_path(path):
    return path.replace("\\", "/")


class Reader:
    def __init__(self, data, pos=0):
        self.data, self.pos = data, pos

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def text(self, chars):
        return self.take(2 * chars).decode("utf-16-le")

    def plp(self):
        if self.unpack("<Q") == 0xFFFFFFFFFFFFFFFF:
            return None
        data = b""
        while True:
            n = self.unpack("<I")
            if n == 0:
                return data
            data += self.take(n)

    def value(self):
        """A parameter's TYPE_INFO and value, for the types SqlClient sends for int, string and byte[]."""
        kind = self.unpack("B")
        if kind in (0x26, 0x68, 0x6D):  # INTN, BITN, FLTN
            self.take(1)
            raw = self.take(self.unpack("B"))
            if not raw:
                return None
            if kind == 0x6D:
                return struct.unpack("<f" if len(raw) == 4 else "<d", raw)[0]
            return int.from_bytes(raw, "little", signed=True)
        if kind in (0xE7, 0xA5):  # NVARCHAR, BIGVARBINARY
            size = self.unpack("<H")
            if kind == 0xE7:
                self.take(5)
            if size == 0xFFFF:
                raw = self.plp()
            else:
                n = self.unpack("<H")
                raw = None if n == 0xFFFF else self.take(n)
            if raw is None:
                return None
            return raw.decode("utf-16-le") if kind == 0xE7 else bytes(raw)
        raise SqlError(8016, "The parameter type 0x%02X is not served by this stand-in." % kind)


def statements(sql):
    """Splits a batch into SQLite statements."""
    text = ""
    for part in sql.split(";"):
        text += part + ";"
        if sqlite3.complete_statement(text):
            if text.strip(" \t\r\n;"):
                yield text.strip(" \t\r\n;")
            text = ""
    if text.strip(" \t\r\n;"):
        yield text.strip(" \t\r\n;")


def result_set(cursor):
    """COLMETADATA and ROW tokens for a SQLite cursor; a column's type is that of its values."""
    rows = cursor.fetchall()
    columns, encoders = b"", []
    for i, description in enumerate(cursor.description):
        seen = {type(row[i]) for row in rows if row[i] is not None}
        if str in seen or not seen:
            type_info, encode = b"\xe7\xff\xff" + COLLATION, lambda v: plp(None if v is None else str(v).encode("utf-16-le"))
        elif bytes in seen:
            type_info, encode = b"\xa5\xff\xff", lambda v: plp(None if v is None else bytes(v))
        elif float in seen:
            type_info, encode = b"\x6d\x08", lambda v: b"\0" if v is None else b"\x08" + struct.pack("<d", v)
        else:
            type_info, encode = b"\x26\x08", lambda v: b"\0" if v is None else b"\x08" + struct.pack("<q", v)
        columns += struct.pack("<IH", 0, 1) + type_info + b_varchar(description[0] or "")
        encoders.append(encode)
    tokens = b"\x81" + struct.pack("<H", len(encoders)) + columns
    for row in rows:
        tokens += b"\xd1" + b"".join(encode(value) for encode, value in zip(encoders, row))
    return tokens, len(rows)


class Session(socketserver.BaseRequestHandler):
    def setup(self):
        self.packet_size, self.conn, self.database, self.login_database = 4096, None, None, None

    def finish(self):
        if self.conn:
            self.conn.close()

    def receive(self, n):
        data = b""
        while len(data) < n:
            chunk = self.request.recv(n - len(data))
            if not chunk:
                return None
            data += chunk
        return data

    def read_message(self):
        """A whole request: its type, the first packet's status and the data of all its packets."""
        data, first = b"", None
        while True:
            header = self.receive(8)
            if header is None:
                return None
            kind, status, length = struct.unpack(">BBH", header[:4])
            body = self.receive(length - 8)
            if body is None:
                return None
            first = status if first is None else first
            data += body
            if status & 0x01:
                return kind, first, data

    def send(self, payload):
        size = self.packet_size - 8
        for number, start in enumerate(range(0, max(len(payload), 1), size)):
            chunk = payload[start:start + size]
            last = start + size >= len(payload)
            self.request.sendall(struct.pack(">BBHHBB", 0x04, 1 if last else 0, len(chunk) + 8, 0, (number + 1) % 256, 0) + chunk)

    def handle(self):
        while True:
            message = self.read_message()
            if message is None:
                return
            kind, status, data = message
            if kind == 0x12:
                self.send(self.prelogin())
            elif kind == 0x10:
                reply, ok = self.login(data)
                self.send(reply)
                if not ok:
                    return
            else:
                reset = b""
                if status & 0x18:  # a pooled connection's reset: back to the login's database
                    self.open(self.login_database)
                    reset = b"\xe3\x03\x00\x12\x00\x00"
                self.send(reset + (self.batch(data) if kind == 0x01 else self.rpc(data) if kind == 0x03
                                   else SqlError(4002, "The request type is not served.", 20).token() + done(DONE, ERROR)))

    def prelogin(self):
        options = [(0, bytes([15, 0, 0x07, 0xD0, 0, 0])), (1, b"\x02"), (2, b"\x00"), (3, b""), (4, b"\x00")]
        offset, head, body = 5 * len(options) + 1, b"", b""
        for token, value in options:
            head += struct.pack(">BHH", token, offset + len(body), len(value))
            body += value
        return head + b"\xff" + body

    def login(self, data):
        def field(index):
            offset, length = struct.unpack_from("<HH", data, 36 + 4 * index)
            return data[offset:offset + 2 * length]
        password = bytes((((b ^ 0xA5) << 4) & 0xF0) | ((b ^ 0xA5) >> 4) for b in field(2)).decode("utf-16-le")
        user = field(1).decode("utf-16-le")
        database = field(8).decode("utf-16-le") or "master"
        try:
            if data[25] & 0x80:
                raise SqlError(18452, "Login failed. Integrated Security is not served by this stand-in.", 14)
            if (user, password) != (self.server.user, self.server.password):
                raise SqlError(18456, "Login failed for user '%s'." % user, 14)
            if not self.exists(database):
                raise SqlError(4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 11)
        except SqlError as e:
            return e.token() + done(DONE, ERROR), False
        self.open(database)
        self.login_database = database
        self.packet_size = struct.unpack_from("<I", data, 8)[0] or 4096
        program = "Microsoft SQL Server"
        ack = b"\x01" + bytes([0x74, 0, 0, 0x04]) + b_varchar(program) + bytes([12, 0, 0x07, 0xD0])
        return (envchange(1, database, "master") + b"\xe3\x08\x00\x07\x05" + COLLATION + b"\x00"
                + envchange(4, str(self.packet_size), str(self.packet_size))
                + b"\xad" + struct.pack("<H", len(ack)) + ack + done(DONE, 0)), True

    def file(self, name):
        return os.path.join(self.server.data, name.lower() + ".db")

    def exists(self, name):
        return name.lower() == "master" or os.path.exists(self.file(name))

    def require(self, name):
        if not self.exists(name):
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % name)

    def open(self, name):
        self.require(name)
        if self.conn:
            self.conn.close()
        self.conn = sqlite3.connect(self.file(name), isolation_level=None, timeout=30, check_same_thread=False)
        self.database = name

    def copy(self, source, target):
        src, dst = sqlite3.connect(source), sqlite3.connect(target)
        try:
            src.backup(dst)
        finally:
            src.close()
            dst.close()

    def command(self, kind, args):
        """The server's own commands: tokens and row count, as for a statement."""
        name = unquote_name(args[0]) if kind != "attach" else unquote_literal(args[0])
        if kind == "use":
            old = self.database
            self.open(name)
            return envchange(1, name, old), None
        if kind in ("create", "attach") and self.exists(name):
            raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
        if kind == "create":
            sqlite3.connect(self.file(name)).close()
        elif kind == "backup":
            self.require(name)
            self.copy(self.file(name), host_path(unquote_literal(args[1])))
        elif kind == "restore":
            path = host_path(unquote_literal(args[1]))
            if not os.path.isfile(path):
                raise SqlError(3201, "Cannot open backup device '%s'. Operating system error 2." % path)
            self.copy(path, self.file(name))
        else:
            path = os.path.abspath(host_path(unquote_literal(args[1])))
            if not os.path.isfile(path):
                raise SqlError(5120, 'Unable to open the physical file "%s". Operating system error 2.' % path)
            os.symlink(path, self.file(name))
        return b"", None

    def execute(self, sql, parameters):
        """Runs a batch: each statement's tokens and row count, and the error that stopped it."""
        parts = []
        try:
            for statement in statements(sql):
                for kind, pattern in COMMANDS:
                    match = pattern.match(statement)
                    if match:
                        parts.append(self.command(kind, match.groups()))
                        break
                else:
                    cursor = self.conn.execute(statement, parameters)
                    parts.append(result_set(cursor) if cursor.description else (b"", cursor.rowcount if cursor.rowcount >= 0 else None))
        except sqlite3.Error as e:
            return parts, SqlError(50000, str(e))
        except SqlError as e:
            return parts, e
        return parts, None

    def batch(self, data):
        sql = data[struct.unpack_from("<I", data)[0]:].decode("utf-16-le")
        parts, error = self.execute(sql, {})
        if error:
            return close(parts, DONE, False) + error.token() + done(DONE, ERROR)
        return close(parts, DONE, True) if parts else done(DONE, 0)

    def rpc(self, data):
        reader = Reader(data, struct.unpack_from("<I", data)[0])
        length = reader.unpack("<H")
        procedure = {10: "sp_executesql"}.get(reader.unpack("<H"), "") if length == 0xFFFF else reader.text(length)
        reader.take(2)
        parameters = []
        try:
            while reader.pos < len(data):
                name = reader.text(reader.unpack("B"))
                reader.take(1)
                parameters.append((name, reader.value()))
            if procedure.lower() == "sp_executesql":
                parts, error = self.execute(parameters[0][1], {n.lstrip("@"): v for n, v in parameters[2:]})
            elif procedure.lower() == "msdb.dbo.sp_start_job":
                parts, error = self.start_job(dict(parameters).get("@job_name") or ""), None
            else:
                raise SqlError(2812, "Could not find stored procedure '%s'." % procedure)
        except SqlError as e:
            parts, error = [], e
        out = close(parts, DONEINPROC, False)
        if error:
            return out + error.token() + done(DONEPROC, ERROR)
        return out + b"\x79\0\0\0\0" + done(DONEPROC, 0)

    def start_job(self, job):
        path = os.path.join(self.server.data, "jobs", job + ".sql")
        if not os.path.isfile(path):
            raise SqlError(14262, "The specified @job_name ('%s') does not exist." % job)
        with open(path, encoding="utf-8") as f:
            script = f.read()
        try:
            self.conn.executescript(script)
        except sqlite3.Error as e:
            raise SqlError(50000, str(e))
        return []


def main():
    parser = argparse.ArgumentParser(description="SQL Server stand-in: TDS in front of SQLite")
    parser.add_argument("--host", default="127.0.0.1")
    parser.add_argument("--port", type=int, default=1433)
    parser.add_argument("--data", required=True, help="the folder of the databases, <name>.db, and jobs/<name>.sql")
    parser.add_argument("--user", required=True)
    parser.add_argument("--password", required=True)
    args = parser.parse_args()
    os.makedirs(args.data, exist_ok=True)
    socketserver.ThreadingTCPServer.allow_reuse_address = True
    socketserver.ThreadingTCPServer.daemon_threads = True
    with socketserver.ThreadingTCPServer((args.host, args.port), Session) as server:
        server.data, server.user, server.password = os.path.abspath(args.data), args.user, args.password
        print("SQL Server stand-in on %s:%d, data in %s" % (args.host, args.port, server.data), flush=True)
        server.serve_forever()


if __name__ == "__main__":
    main()
