#!/usr/bin/env python3
"""Stand-in for SQL Server: a small TDS server that hands the SQL on to SQLite.

It serves only what the program's own SQL needs: logins, one SQLite file per
database in the data folder (names case-insensitive), CREATE DATABASE and
master..sysdatabases on master, SQL batches and sp_executesql with nvarchar and
int parameters. Usage: server.py PORT DATA_FOLDER
"""
import os, re, socket, sqlite3, struct, sys, threading

COLLATION = b'\x09\x04\xd0\x00\x34'
DONE_MORE, DONE_ERROR, DONE_COUNT = 0x01, 0x02, 0x10
COMMANDS = {'select': 0xC1, 'insert': 0xC3, 'delete': 0xC4, 'update': 0xC5}


def b_varchar(text):
    return bytes([len(text)]) + text.encode('utf-16-le')


def token(kind, body):
    return bytes([kind]) + struct.pack('<H', len(body)) + body


def done(status, command=0, count=0):
    return struct.pack('<BHHQ', 0xFD, status, command, count)


def error(number, message, severity=16):
    body = struct.pack('<iBB', number, 1, severity) + struct.pack('<H', len(message)) + message.encode('utf-16-le')
    return token(0xAA, body + b_varchar('stubs') + b_varchar('') + struct.pack('<i', 1))


class Server:
    def __init__(self, folder):
        self.folder = folder
        self.lock = threading.Lock()

    def databases(self):
        return [f[:-3] for f in sorted(os.listdir(self.folder)) if f.endswith('.db')]

    def path(self, name):
        for known in self.databases():
            if known.lower() == name.lower():
                return os.path.join(self.folder, known + '.db')
        return None

    def create_database(self, name):
        with self.lock:
            if self.path(name):
                raise sqlite3.OperationalError("Database '%s' already exists." % name)
            sqlite3.connect(os.path.join(self.folder, name + '.db')).close()


class Session:
    def __init__(self, server, sock):
        self.server, self.sock, self.db = server, sock, None

    def read_message(self):
        kind, data = None, b''
        while True:
            header = self.recv(8)
            kind, status, length = header[0], header[1], struct.unpack('>H', header[2:4])[0]
            data += self.recv(length - 8)
            if status & 0x01:
                return kind, data

    def recv(self, size):
        data = b''
        while len(data) < size:
            chunk = self.sock.recv(size - len(data))
            if not chunk:
                raise ConnectionError('closed')
            data += chunk
        return data

    def send(self, data, kind=0x04, size=4096):
        packets = [data[i:i + size - 8] for i in range(0, len(data), size - 8)] or [b'']
        for n, part in enumerate(packets):
            last = n == len(packets) - 1
            self.sock.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(part) + 8, 0, (n + 1) % 256, 0) + part)

    def run(self):
        try:
            while True:
                kind, data = self.read_message()
                if kind == 0x12:
                    self.send(self.prelogin())
                elif kind == 0x10:
                    if not self.login(data):
                        return
                elif kind == 0x01:
                    self.send(self.execute(data[struct.unpack('<I', data[:4])[0]:].decode('utf-16-le'), {}))
                elif kind == 0x03:
                    self.send(self.rpc(data))
        except (ConnectionError, OSError):
            pass
        finally:
            self.sock.close()

    def prelogin(self):
        version, encryption = b'\x0f\x00\x07\xd0\x00\x00', b'\x02'
        return (struct.pack('>BHH', 0, 11, len(version)) + struct.pack('>BHH', 1, 11 + len(version), 1)
                + b'\xff' + version + encryption)

    def login(self, data):
        offset, length = struct.unpack('<HH', data[68:72])
        name = data[offset:offset + 2 * length].decode('utf-16-le') or 'master'
        if name.lower() != 'master':
            path = self.server.path(name)
            if path is None:
                self.send(error(4060, 'Cannot open database "%s" requested by the login. The login failed.' % name, 20)
                          + done(DONE_ERROR))
                return False
            self.db = sqlite3.connect(path, isolation_level=None, timeout=30)
        else:
            self.db = sqlite3.connect(':memory:', isolation_level=None)
        envchange = token(0xE3, b'\x07\x05' + COLLATION + b'\x00') + token(0xE3, b'\x01' + b_varchar(name) + b'\x00')
        loginack = token(0xAD, b'\x01' + b'\x74\x00\x00\x04' + b_varchar('stubs') + b'\x0f\x00\x07\xd0')
        self.send(envchange + loginack + done(0))
        return True

    def rpc(self, data):
        pos = struct.unpack('<I', data[:4])[0]
        if data[pos:pos + 2] != b'\xff\xff' or struct.unpack('<H', data[pos + 2:pos + 4])[0] != 10:
            return error(2812, 'Only sp_executesql is served.') + done(DONE_ERROR)
        pos += 6
        values = []
        while pos < len(data):
            length = data[pos]
            name = data[pos + 1:pos + 1 + 2 * length].decode('utf-16-le')
            pos += 2 + 2 * length
            value, pos = self.parameter(data, pos)
            values.append((name, value))
        sql, params = values[0][1], {name.lstrip('@'): value for name, value in values[2:]}
        return self.execute(sql, params)

    def parameter(self, data, pos):
        kind = data[pos]
        if kind == 0x26:
            size = data[pos + 2]
            raw = data[pos + 3:pos + 3 + size]
            return (int.from_bytes(raw, 'little', signed=True) if size else None), pos + 3 + size
        if kind == 0xE7:
            maxlen = struct.unpack('<H', data[pos + 1:pos + 3])[0]
            pos += 8
            if maxlen != 0xFFFF:
                size = struct.unpack('<H', data[pos:pos + 2])[0]
                if size == 0xFFFF:
                    return None, pos + 2
                return data[pos + 2:pos + 2 + size].decode('utf-16-le'), pos + 2 + size
            total = struct.unpack('<Q', data[pos:pos + 8])[0]
            pos += 8
            if total == 0xFFFFFFFFFFFFFFFF:
                return None, pos
            raw = b''
            while True:
                size = struct.unpack('<I', data[pos:pos + 4])[0]
                pos += 4
                if size == 0:
                    return raw.decode('utf-16-le'), pos
                raw += data[pos:pos + size]
                pos += size
        raise ValueError('parameter type 0x%02x is not served' % kind)

    def execute(self, batch, params):
        pieces, part = [], ''
        for piece in batch.split(';'):
            part += piece + ';'
            if sqlite3.complete_statement(part):
                pieces.append(part)
                part = ''
        statements = [s.strip(' \t\r\n;') for s in pieces + [part] if s.strip(' \t\r\n;')]
        out = b''
        for n, sql in enumerate(statements):
            more = DONE_MORE if n < len(statements) - 1 else 0
            try:
                out += self.statement(sql, params, more)
            except (sqlite3.Error, ValueError, OverflowError) as e:
                return out + error(208 if 'no such table' in str(e) else 102, str(e)) + done(DONE_ERROR)
        return out or done(0)

    def statement(self, sql, params, more):
        match = re.match(r'\s*create\s+database\s+\[?(\w+)\]?\s*$', sql, re.I)
        if match:
            self.server.create_database(match.group(1))
            return done(more)
        sql = re.sub(r'^\s*delete\s+(?!from\b)', 'delete from ', sql, flags=re.I)
        if re.search(r'master\.\.sysdatabases', sql, re.I):
            self.db.execute('create temp table if not exists sysdatabases (Name nvarchar(128))')
            self.db.execute('delete from temp.sysdatabases')
            self.db.executemany('insert into temp.sysdatabases values (?)', [(d,) for d in self.server.databases()])
            sql = re.sub(r'master\.\.sysdatabases', 'temp.sysdatabases', sql, flags=re.I)
        used = {k: v for k, v in params.items() if re.search('@' + re.escape(k) + r'\b', sql)}
        cursor = self.db.execute(sql, used)
        command = COMMANDS.get(sql.split(None, 1)[0].lower(), 0)
        if cursor.description is None:
            return done(more | (DONE_COUNT if command > 0xC1 else 0), command, max(cursor.rowcount, 0))
        rows = cursor.fetchall()
        kinds = self.column_kinds(sql, used, rows, len(cursor.description))
        out = struct.pack('<BH', 0x81, len(kinds))
        for (name, *_), kind in zip(cursor.description, kinds):
            info = b'\x26\x04' if kind is int else b'\xe7\x40\x1f' + COLLATION
            out += struct.pack('<IH', 0, 0x01) + info + b_varchar(name)
        for row in rows:
            out += b'\xd1'
            for value, kind in zip(row, kinds):
                if value is None:
                    out += b'\x00' if kind is int else b'\xff\xff'
                elif kind is int:
                    out += b'\x04' + struct.pack('<i', int(value))
                else:
                    text = str(value).encode('utf-16-le')
                    out += struct.pack('<H', len(text)) + text
        return out + done(more | DONE_COUNT, 0xC1, len(rows))

    def column_kinds(self, sql, params, rows, count):
        # The declared types, read from a temporary view of the query; an expression
        # without one takes the type of its first value.
        declared = [''] * count
        try:
            self.db.execute('create temp view stub_columns as ' + sql, params)
            declared = [c[2].upper() for c in self.db.execute('pragma temp.table_info(stub_columns)')]
        except sqlite3.Error:
            pass
        finally:
            self.db.execute('drop view if exists temp.stub_columns')
        kinds = []
        for i, decl in enumerate(declared):
            if decl:
                kinds.append(int if 'INT' in decl else str)
            else:
                first = next((r[i] for r in rows if r[i] is not None), None)
                kinds.append(int if isinstance(first, int) else str)
        return kinds


def main():
    port, folder = int(sys.argv[1]), sys.argv[2]
    os.makedirs(folder, exist_ok=True)
    server = Server(folder)
    listener = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    listener.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    listener.bind(('127.0.0.1', port))
    listener.listen(64)
    print('SQL Server stand-in on 127.0.0.1,%d with data in %s' % (port, folder), flush=True)
    while True:
        sock, _ = listener.accept()
        threading.Thread(target=Session(server, sock).run, daemon=True).start()


if __name__ == '__main__':
    main()
