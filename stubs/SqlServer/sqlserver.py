#!/usr/bin/python3
# Stand-in for SQL Server, written for this project; not Microsoft's product.
# It answers the SQL Browser request on UDP 1434 for the instances it serves, speaks TDS on a local
# TCP port per instance, accepts Windows (Kerberos, through GSSAPI) logins, and answers the statements
# that PeldeRa sends (DbInstall, DbPermission and WeltaNor's helpers) from an in-memory catalog that
# each statement changes. A statement it does not know gets an SQL error. After every batch the
# catalog of the instance is written to <dump folder>/<INSTANCE>.json so that a run can be looked at.
# Usage: sqlserver.py SEED.json DUMPFOLDER INSTANCE...
import copy, datetime, hashlib, json, os, re, socket, struct, sys, threading
import gssapi

SEED, DUMP, NAMES = sys.argv[1], sys.argv[2], [n.upper() for n in sys.argv[3:]]
VERSION = b'\x0f\x00\x07\xd0\x00\x00'  # 15.0.2000
COLLATION = b'\x09\x04\xd0\x00\x34'
FIXED_ROLES = ['public', 'db_owner', 'db_accessadmin', 'db_securityadmin', 'db_ddladmin',
               'db_backupoperator', 'db_datareader', 'db_datawriter', 'db_denydatareader', 'db_denydatawriter']
SERVER_ROLES = ['sysadmin', 'securityadmin', 'serveradmin', 'setupadmin', 'processadmin', 'diskadmin',
                'dbcreator', 'bulkadmin']
PERMISSION_CODES = {'ALTER': 'AL', 'ALTER ANY ASSEMBLY': 'ALAS', 'ALTER ANY CERTIFICATE': 'ALCF',
                    'ALTER ANY DATASPACE': 'ALDS', 'ALTER ANY DATABASE DDL TRIGGER': 'ALTG',
                    'ALTER ANY ROLE': 'ALRL', 'ALTER ANY USER': 'ALUS', 'CONNECT': 'CO', 'CONTROL': 'CL',
                    'CREATE FUNCTION': 'CRFN', 'CREATE PROCEDURE': 'CRPR', 'CREATE TABLE': 'CRTB',
                    'CREATE VIEW': 'CRVW', 'DELETE': 'DL', 'EXECUTE': 'EX', 'INSERT': 'IN', 'REFERENCES': 'RF',
                    'SELECT': 'SL', 'UPDATE': 'UP', 'VIEW DEFINITION': 'VW'}
TINYINT = {'snapshot_isolation_state', 'class'}
INT = {'execute_as_principal_id', 'assembly_id', 'config_value', 'run_value', 'minimum', 'maximum'}


class SqlError(Exception):
    def __init__(self, number, text):
        Exception.__init__(self, text)
        self.number = number


def key(name):
    return name.lower()


def new_database(name, owner, collation='SQL_Latin1_General_CP1_CI_AS'):
    return {'name': name, 'owner': owner, 'collation': collation, 'is_auto_close_on': False,
            'snapshot_isolation_state': 0, 'is_trustworthy_on': False, 'is_distributor': False,
            'principals': dict([(key(n), {'name': n, 'type': 'S', 'login': None, 'members': []})
                                for n in ['dbo', 'guest', 'INFORMATION_SCHEMA', 'sys']] +
                               [(key(n), {'name': n, 'type': 'R', 'login': None, 'members': []}) for n in FIXED_ROLES]),
            'schemas': dict((key(n), {'name': n, 'owner': n}) for n in ['dbo', 'guest', 'INFORMATION_SCHEMA', 'sys']),
            'permissions': [], 'assemblies': {}, 'procedures': {}, 'functions': {}, 'triggers': {}, 'tables': {}}


def load_instance():
    seed = json.load(open(SEED))
    inst = {'config': {'clr enabled': [0, 0]}, 'logins': {}, 'databases': {}, 'next_id': 65536}
    add_login(inst, 'sa', 'S', ['sysadmin'])
    for role in SERVER_ROLES:
        add_login(inst, role, 'R')
    for login in seed.get('logins', []):
        add_login(inst, login['name'], login['type'])
    for name in ['master', 'tempdb', 'model', 'msdb']:
        inst['databases'][name] = new_database(name, 'sa')
    for name, spec in seed.get('databases', {}).items():
        db = new_database(name, spec.get('owner', 'sa'))
        for flag in ['is_auto_close_on', 'snapshot_isolation_state', 'is_trustworthy_on']:
            db[flag] = spec.get(flag, db[flag])
        for user, login in spec.get('users', {}).items():
            db['principals'][key(user)] = {'name': user, 'type': inst['logins'][key(login)]['type'],
                                           'login': login, 'members': []}
        for table, content in spec.get('tables', {}).items():
            db['tables'][key(table)] = {'name': table, 'schema': 'dbo', 'columns': content['columns'],
                                        'rows': [dict(zip(content['columns'], row)) for row in content['rows']]}
        inst['databases'][key(name)] = db
    return inst


def add_login(inst, name, kind, roles=()):
    inst['logins'][key(name)] = {'name': name, 'type': kind, 'roles': list(roles),
                                 'createdate': datetime.datetime.now().isoformat()}


# ---------------------------------------------------------------- statements

IDENT = r'(?:\[(?:[^\]]|\]\])+\]|[A-Za-z_#@][\w@$#]*)'
MULTI = r'(?:%s)?(?:\.(?:%s)?)*' % (IDENT, IDENT)


def unquote(ident):
    ident = ident.strip()
    return ident[1:-1].replace(']]', ']') if ident.startswith('[') else ident


def parts(multi):
    return [unquote(p) for p in re.findall(r'\[(?:[^\]]|\]\])+\]|[^.\s]+|(?<=\.)(?=\.)|^(?=\.)', multi)]


def split_top(text, sep):
    out, depth, quote, cur = [], 0, False, ''
    i = 0
    while i < len(text):
        c = text[i]
        if c == "'":
            quote = not quote
        elif not quote and c == '(':
            depth += 1
        elif not quote and c == ')':
            depth -= 1
        if not quote and depth == 0 and text[i:i + len(sep)].upper() == sep.upper() and \
                (len(sep) == 1 or (not text[i - 1:i].isalnum() and not text[i + len(sep):i + len(sep) + 1].isalnum())):
            out.append(cur)
            cur = ''
            i += len(sep)
            continue
        cur += c
        i += 1
    return [p.strip() for p in out + [cur]]


def quotename(value):
    return None if value is None else '[' + value.replace(']', ']]') + ']'


class Session:
    def __init__(self, server, login):
        self.server, self.inst, self.login, self.db = server, server.inst, login, 'master'
        self.messages = []

    def database(self, name=None):
        name = self.db if name is None or name == '' else name
        db = self.inst['databases'].get(key(name))
        if db is None:
            raise SqlError(911, "Database '%s' does not exist. Make sure that the name is entered correctly." % name)
        return db

    # ---- values and expressions
    def value(self, text, row, params):
        text = text.strip()
        terms = split_top(text, '+')
        if len(terms) > 1:
            values = [self.value(t, row, params) for t in terms]
            return None if None in values else ''.join(values)
        if text.startswith("'"):
            return text[1:-1].replace("''", "'")
        if re.match(r'^-?\d+$', text):
            return int(text)
        if text.upper() == 'NULL':
            return None
        if text.startswith('@'):
            if key(text) not in params:
                raise SqlError(137, 'Must declare the scalar variable "%s".' % text)
            return params[key(text)]
        m = re.match(r'^CASE\s+WHEN\s+EXISTS\s*\((.*)\)\s+THEN\s+(.+?)\s+ELSE\s+(.+)\s+END$', text, re.S | re.I)
        if m:
            found = len(self.select(m.group(1), params)[1]) > 0
            return self.value(m.group(2) if found else m.group(3), row, params)
        m = re.match(r'^([\w.]+)\s*\((.*)\)$', text, re.S)
        if m:
            args = [self.value(a, row, params) for a in split_top(m.group(2), ',')] if m.group(2).strip() else []
            return self.function(m.group(1).lower(), args)
        return self.column(text, row)

    def function(self, name, args):
        if name == 'quotename':
            return quotename(args[0])
        if name == 'db_name' and not args:
            return self.database()['name']
        if name == 'suser_sname':  # owner_sid holds the owner's account name here
            return args[0]
        if name == 'isnull':
            return args[1] if args[0] is None else args[0]
        if name == 'sys.fn_repl_hash_binary':
            return hashlib.md5(args[0]).digest()
        raise SqlError(195, "'%s' is not a recognized built-in function name." % name)

    def column(self, text, row):
        name = key('.'.join(parts(text)))
        if row is not None:
            for k in row:
                if k == name or (not '.' in name and k.split('.')[-1] == name):
                    return row[k]
        raise SqlError(207, "Invalid column name '%s'." % text.split('.')[-1].strip('[]'))

    def condition(self, text, row, params):
        for part in split_top(text, 'AND'):
            ors = split_top(part, 'OR')
            if len(ors) > 1:
                if not any(self.condition(o, row, params) for o in ors):
                    return False
                continue
            m = re.match(r'^\((.*)\)$', part, re.S)
            if m:
                if not self.condition(m.group(1), row, params):
                    return False
                continue
            m = re.match(r'^(.+?)\s+(NOT\s+)?IN\s*\((.*)\)$', part, re.S | re.I)
            if m:
                left = self.value(m.group(1), row, params)
                values = [self.value(v, row, params) for v in split_top(m.group(3), ',')]
                inside = any(equal(left, v) for v in values)
                if inside == bool(m.group(2)):
                    return False
                continue
            m = re.match(r'^(.+?)\s*(<>|=|\s+LIKE\s+)\s*(.+)$', part, re.S | re.I)
            if not m:
                raise SqlError(4145, "An expression of non-boolean type specified in a context where a condition is expected, near '%s'." % part)
            left, right = self.value(m.group(1), row, params), self.value(m.group(3), row, params)
            op = m.group(2).strip().upper()
            if op == 'LIKE':
                pattern = '^' + ''.join('.*' if c == '%' else '.' if c == '_' else re.escape(c) for c in right) + '$'
                ok = left is not None and re.match(pattern, left, re.I | re.S) is not None
            elif op == '=':
                ok = equal(left, right)
            else:
                ok = left is not None and right is not None and not equal(left, right)
            if not ok:
                return False
        return True

    # ---- catalog views
    def view(self, name):
        p = parts(name)
        obj = key(p[-1])
        schema = key(p[-2]) if len(p) > 1 and p[-2] else 'dbo'
        dbname = p[-3] if len(p) > 2 else None
        inst, db = self.inst, self.database(dbname)
        if schema == 'sys' and obj == 'databases':
            return [{'name': d['name'], 'is_auto_close_on': d['is_auto_close_on'],
                     'snapshot_isolation_state': d['snapshot_isolation_state'],
                     'is_trustworthy_on': d['is_trustworthy_on'], 'is_distributor': d['is_distributor'],
                     'owner_sid': d['owner']} for d in inst['databases'].values()]
        if schema == 'sys' and obj in ('server_principals', 'syslogins'):
            return [{'name': l['name'], 'type': l['type'], 'createdate': l['createdate']}
                    for l in inst['logins'].values() if obj == 'server_principals' or l['type'] != 'R']
        if schema == 'sys' and obj == 'database_principals':
            return [{'name': pr['name'], 'type': pr['type'], 'principal_id': pr['name']} for pr in db['principals'].values()]
        if schema == 'sys' and obj == 'schemas':
            return [{'name': s['name'], 'schema_id': s['name']} for s in db['schemas'].values()]
        if schema == 'sys' and obj == 'tables':
            return [{'name': t['name'], 'object_id': t['name'], 'schema_id': t['schema']} for t in db['tables'].values()]
        if schema == 'sys' and obj == 'assemblies':
            return [{'name': a['name'], 'assembly_id': a['id']} for a in db['assemblies'].values()]
        if schema == 'sys' and obj == 'assembly_files':
            return [{'assembly_id': a['id'], 'content': a['content']} for a in db['assemblies'].values()]
        if schema == 'sys' and obj == 'assembly_modules':
            return [{'assembly_id': db['assemblies'][key(pr['assembly'])]['id'], 'assembly_method': pr['method'],
                     'execute_as_principal_id': -2 if pr['owner'] else None} for pr in db['procedures'].values()]
        if schema == 'sys' and obj == 'sysobjects':
            return [{'name': t['name'], 'type': 'TR', 'parent_obj': t['table']} for t in db['triggers'].values()]
        if schema == 'information_schema' and obj == 'routines':
            return [{'routine_schema': r['schema'], 'routine_name': r['name'], 'routine_type': kind}
                    for kind, group in [('PROCEDURE', db['procedures']), ('FUNCTION', db['functions'])]
                    for r in group.values()]
        if schema == 'sys' and obj == 'database_permissions':
            return [{'class': x['class'], 'major_id': x['object'] if x['class'] == 1 else x['schema'] if x['class'] == 3 else 0,
                     'minor_id': x['column'] or 0, 'type': x['type'].ljust(4), 'state': x['state'],
                     'grantee_principal_id': x['grantee']} for x in db['permissions']]
        if schema == 'sys' and obj == 'objects':
            return [{'name': o['name'], 'object_id': o['name'], 'schema_id': o['schema']}
                    for group in (db['tables'], db['procedures']) for o in group.values()]
        if schema == 'sys' and obj == 'columns':
            return [{'name': c, 'object_id': t['name'], 'column_id': c} for t in db['tables'].values() for c in t['columns']]
        table = db['tables'].get(obj)
        if table is None or key(table['schema']) != schema:
            raise SqlError(208, "Invalid object name '%s'." % '.'.join(p))
        return [dict((key(c), v) for c, v in r.items()) for r in table['rows']]

    def rows_from(self, text, params):
        joins = re.split(r'\s+((?:LEFT\s+)?JOIN)\s+', text, flags=re.I)
        rows = self.aliased(joins[0])
        for i in range(1, len(joins), 2):
            m = re.match(r'^(.+?)\s+ON\s+(.+)$', joins[i + 1], re.S | re.I)
            right, joined = self.aliased(m.group(1)), []
            for row in rows:
                matches = [dict(row, **r) for r in right if self.condition(m.group(2), dict(row, **r), params)]
                if not matches and joins[i].upper().startswith('LEFT'):
                    matches = [dict(row, **dict((k, None) for k in (right[0] if right else self.columns_of(m.group(1)))))]
                joined += matches
            rows = joined
        return rows

    def columns_of(self, text):
        alias = self.alias(text)[1]
        return dict((alias + '.' + c, None) for c in ['name', 'object_id', 'schema_id', 'column_id'])

    def alias(self, text):
        m = re.match(r'^(%s)(?:\s+(?:AS\s+)?(%s))?$' % (MULTI, IDENT), text.strip(), re.I | re.S)
        if not m:
            raise SqlError(102, "Incorrect syntax near '%s'." % text.strip())
        return m.group(1), key(unquote(m.group(2) or parts(m.group(1))[-1]))

    def aliased(self, text):
        name, alias = self.alias(text)
        return [dict((alias + '.' + k, v) for k, v in row.items()) for row in self.view(name)]

    def select(self, text, params):
        found, depth, quote, i = {}, 0, False, 0
        while i < len(text):
            c = text[i]
            quote = not quote if c == "'" else quote
            depth += 0 if quote else (c == '(') - (c == ')')
            for word in ('FROM', 'WHERE', 'ORDER BY'):
                m = None if quote or depth else re.match(r'\s+%s\s+' % word.replace(' ', r'\s+'), text[i:], re.I)
                if m and word not in found:
                    found[word] = (i, i + m.end())
            i += 1
        ends = sorted([v[0] for v in found.values()] + [len(text)])
        clause = lambda word: text[found[word][1]:min(e for e in ends if e > found[word][0])] if word in found else None
        m = re.match(r'^\s*SELECT\s+(?:TOP\s+(\d+)\s+)?(.+)$', text[:ends[0]], re.S | re.I)
        if not m:
            raise SqlError(102, "Incorrect syntax near '%s'." % text[:40])
        rows = self.rows_from(clause('FROM'), params) if clause('FROM') else [None]
        if clause('WHERE'):
            rows = [r for r in rows if self.condition(clause('WHERE'), r, params)]
        if clause('ORDER BY'):
            order = clause('ORDER BY').split()
            rows.sort(key=lambda r: self.column(order[0], r), reverse=order[-1].upper() == 'DESC')
        if m.group(1):
            rows = rows[:int(m.group(1))]
        exprs = split_top(m.group(2), ',')
        if exprs == ['*']:
            return [], rows
        names = []
        for n, e in enumerate(exprs):
            alias = re.match(r'^(.*?)\s+as\s+(%s)$' % IDENT, e, re.S | re.I)
            names.append(unquote(alias.group(2)) if alias else (parts(e)[-1] if re.match(r'^[\w.\[\]]+$', e) else ''))
            exprs[n] = alias.group(1) if alias else e
        return names, [[self.value(e, r, params) for e in exprs] for r in rows]

    # ---- statements that change the catalog
    def execute(self, text, params):
        """Runs one statement; returns (column names, rows) for a result set or None."""
        s = re.sub(r'\s+', ' ', text.strip().rstrip(';').strip())
        inst, db = self.inst, self.database()
        m = re.match(r'^IF EXISTS ?\((.*)\) BEGIN (.*) END$', s, re.I)
        if m:
            if self.select(m.group(1), params)[1]:
                return self.execute(m.group(2), params)
            return None
        if s.upper().startswith('SELECT '):
            return self.select(s, params)
        m = re.match(r'^USE (%s)$' % IDENT, s, re.I)
        if m:
            self.db = self.database(unquote(m.group(1)))['name']
            self.messages.append((5701, "Changed database context to '%s'." % self.db))
            return None
        m = re.match(r"^(?:EXEC(?:UTE)? )?(?:sys\.)?sp_configure '([^']*)'(?:, ?(\d+))?$", s, re.I)
        if m:
            option = inst['config'].get(m.group(1).lower())
            if option is None:
                raise SqlError(15123, "The configuration option '%s' does not exist, or it may be an advanced option." % m.group(1))
            if m.group(2) is None:
                return ['name', 'minimum', 'maximum', 'config_value', 'run_value'], [[m.group(1).lower(), 0, 1] + option]
            old, option[0] = option[0], int(m.group(2))
            self.messages.append((15457, "Configuration option '%s' changed from %d to %d. Run the RECONFIGURE statement to install." % (m.group(1).lower(), old, option[0])))
            return None
        if re.match(r'^RECONFIGURE( WITH OVERRIDE)?$', s, re.I):
            for option in inst['config'].values():
                option[1] = option[0]
            return None
        m = re.match(r'^CREATE LOGIN (%s) FROM WINDOWS$' % IDENT, s, re.I)
        if m:
            name = unquote(m.group(1))
            if key(name) in inst['logins']:
                raise SqlError(15025, "The server principal '%s' already exists." % name)
            add_login(inst, name, 'G')
            return None
        m = re.match(r'^ALTER (SERVER )?ROLE (%s) ADD MEMBER (%s)$' % (IDENT, IDENT), s, re.I)
        if m:
            role, member = unquote(m.group(2)), unquote(m.group(3))
            if m.group(1):
                if role.lower() not in SERVER_ROLES or key(member) not in inst['logins']:
                    raise SqlError(15151, "Cannot alter the server role '%s', because it does not exist or you do not have permission." % role)
                inst['logins'][key(member)]['roles'].append(role.lower())
            else:
                target = db['principals'].get(key(role))
                if target is None or target['type'] != 'R' or key(member) not in db['principals']:
                    raise SqlError(15151, "Cannot alter the role '%s', because it does not exist or you do not have permission." % role)
                target['members'].append(db['principals'][key(member)]['name'])
            return None
        m = re.match(r'^CREATE DATABASE (%s)(?: COLLATE (\w+))?$' % IDENT, s, re.I)
        if m:
            name = unquote(m.group(1))
            if key(name) in inst['databases']:
                raise SqlError(1801, "Database '%s' already exists. Choose a different database name." % name)
            inst['databases'][key(name)] = new_database(name, self.login, m.group(2) or 'SQL_Latin1_General_CP1_CI_AS')
            return None
        m = re.match(r'^ALTER DATABASE (%s) SET (ALLOW_SNAPSHOT_ISOLATION|AUTO_CLOSE|TRUSTWORTHY) (ON|OFF)$' % IDENT, s, re.I)
        if m:
            target = inst['databases'].get(key(unquote(m.group(1))))
            if target is None:
                raise SqlError(5011, "User does not have permission to alter database '%s', the database does not exist, or the database is not in a state that allows access checks." % unquote(m.group(1)))
            on = m.group(3).upper() == 'ON'
            flag = {'ALLOW_SNAPSHOT_ISOLATION': 'snapshot_isolation_state', 'AUTO_CLOSE': 'is_auto_close_on',
                    'TRUSTWORTHY': 'is_trustworthy_on'}[m.group(2).upper()]
            target[flag] = (1 if on else 0) if flag == 'snapshot_isolation_state' else on
            return None
        m = re.match(r'^ALTER AUTHORIZATION ON DATABASE::(%s) TO (%s)$' % (IDENT, IDENT), s, re.I)
        if m:
            target, owner = inst['databases'].get(key(unquote(m.group(1)))), inst['logins'].get(key(unquote(m.group(2))))
            if target is None or owner is None or owner['type'] == 'R':
                raise SqlError(15151, "Cannot find the principal '%s', because it does not exist or you do not have permission." % unquote(m.group(2)))
            target['owner'] = owner['name']
            return None
        m = re.match(r'^CREATE ROLE (%s)$' % IDENT, s, re.I)
        if m:
            self.new_principal(db, unquote(m.group(1)), 'R', None)
            return None
        m = re.match(r'^CREATE USER (%s) FOR LOGIN (%s)$' % (IDENT, IDENT), s, re.I)
        if m:
            login = inst['logins'].get(key(unquote(m.group(2))))
            if login is None or login['type'] == 'R':
                raise SqlError(15007, "'%s' is not a valid login or you do not have permission." % unquote(m.group(2)))
            if any(key(p['login'] or '') == key(login['name']) for p in db['principals'].values()):
                raise SqlError(15063, 'The login already has an account under a different user name.')
            self.new_principal(db, unquote(m.group(1)), login['type'], login['name'])
            return None
        m = re.match(r'^DROP USER (%s)$' % IDENT, s, re.I)
        if m:
            user = db['principals'].get(key(unquote(m.group(1))))
            if user is None or user['type'] == 'R' or user['name'] in ('dbo', 'guest', 'INFORMATION_SCHEMA', 'sys'):
                raise SqlError(15151, "Cannot drop the user '%s', because it does not exist or you do not have permission." % unquote(m.group(1)))
            del db['principals'][key(user['name'])]
            for role in db['principals'].values():
                role['members'] = [n for n in role['members'] if key(n) != key(user['name'])]
            db['permissions'] = [p for p in db['permissions'] if key(p['grantee']) != key(user['name'])]
            return None
        m = re.match(r'^CREATE SCHEMA (%s) AUTHORIZATION (%s)$' % (IDENT, IDENT), s, re.I)
        if m:
            name, owner = unquote(m.group(1)), unquote(m.group(2))
            if key(name) in db['schemas']:
                raise SqlError(2714, "There is already an object named '%s' in the database." % name)
            if key(owner) not in db['principals']:
                raise SqlError(15151, "Cannot find the user '%s', because it does not exist or you do not have permission." % owner)
            db['schemas'][key(name)] = {'name': name, 'owner': owner}
            return None
        m = re.match(r'^CREATE ASSEMBLY (%s) FROM (@\w+) WITH PERMISSION_SET = (SAFE|EXTERNAL_ACCESS|UNSAFE)$' % IDENT, s, re.I)
        if m:
            name, content = unquote(m.group(1)), self.value(m.group(2), None, params)
            if key(name) in db['assemblies']:
                raise SqlError(6246, 'Assembly "%s" already exists in database "%s".' % (name, db['name']))
            if not isinstance(content, bytes) or not content.startswith(b'MZ'):
                raise SqlError(6218, "CREATE ASSEMBLY for assembly '%s' failed because the assembly is not a valid .NET assembly." % name)
            if m.group(3).upper() != 'SAFE' and not (db['is_trustworthy_on'] and key(db['owner']) == 'sa'):
                raise SqlError(10327, "CREATE ASSEMBLY for assembly '%s' failed because assembly '%s' is not authorized for PERMISSION_SET = %s." % (name, name, m.group(3).upper()))
            db['assemblies'][key(name)] = {'name': name, 'id': inst['next_id'], 'content': content}
            inst['next_id'] += 1
            return None
        m = re.match(r'^DROP ASSEMBLY (%s)$' % IDENT, s, re.I)
        if m:
            name = key(unquote(m.group(1)))
            if name not in db['assemblies']:
                raise SqlError(6264, "Cannot drop the assembly '%s', because it does not exist or you do not have permission." % unquote(m.group(1)))
            users = [p['name'] for p in db['procedures'].values() if key(p['assembly']) == name]
            if users:
                raise SqlError(6590, "DROP ASSEMBLY failed because '%s' is referenced by object '%s'." % (unquote(m.group(1)), users[0]))
            del db['assemblies'][name]
            return None
        m = re.match(r'^CREATE PROCEDURE (%s) (.*?)( WITH EXECUTE AS OWNER)? AS EXTERNAL NAME (%s)\.(%s)\.(%s)$' % (MULTI, IDENT, IDENT, IDENT), s, re.I)
        if m:
            schema, name = (parts(m.group(1)) + [None])[-3:-1] if len(parts(m.group(1))) > 1 else ('dbo', parts(m.group(1))[0])
            if key(schema) not in db['schemas']:
                raise SqlError(2760, 'The specified schema name "%s" either does not exist or you do not have permission to use it.' % schema)
            if key(schema + '.' + name) in db['procedures']:
                raise SqlError(2714, "There is already an object named '%s' in the database." % name)
            assembly = db['assemblies'].get(key(unquote(m.group(4))))
            if assembly is None:
                raise SqlError(6528, "Assembly '%s' was not found in the SQL catalog of database '%s'." % (unquote(m.group(4)), db['name']))
            method = unquote(m.group(6))
            for found in (unquote(m.group(5)), method):
                if found.encode() + b'\0' not in assembly['content']:
                    raise SqlError(6505, "Could not find Type or method '%s' in assembly '%s'." % (found, assembly['name']))
            db['procedures'][key(schema + '.' + name)] = {'schema': db['schemas'][key(schema)]['name'], 'name': name,
                                                          'assembly': assembly['name'], 'method': method,
                                                          'owner': bool(m.group(3))}
            return None
        m = re.match(r'^DROP (PROCEDURE|FUNCTION|TRIGGER) (%s)$' % MULTI, s, re.I)
        if m:
            p = parts(m.group(2))
            group = db[{'PROCEDURE': 'procedures', 'FUNCTION': 'functions', 'TRIGGER': 'triggers'}[m.group(1).upper()]]
            name = key((p[-2] if len(p) > 1 else 'dbo') + '.' + p[-1])
            if name not in group:
                raise SqlError(3701, "Cannot drop the %s '%s', because it does not exist or you do not have permission." % (m.group(1).lower(), p[-1]))
            del group[name]
            db['permissions'] = [x for x in db['permissions'] if not (x['class'] == 1 and key(x['schema'] + '.' + x['object']) == name)]
            return None
        m = re.match(r'^(GRANT|DENY|REVOKE) ([A-Z ]+?)(?: ON (?:SCHEMA ?::(%s)|(%s)(?: ?\((%s)\))?))? TO (%s)( WITH GRANT OPTION)?$'
                     % (IDENT, MULTI, IDENT, IDENT), s, re.I)
        if m:
            self.permission(db, m)
            return None
        raise SqlError(102, "Incorrect syntax near '%s'. The SQL Server stand-in does not know this statement." % s[:40])

    def new_principal(self, db, name, kind, login):
        if key(name) in db['principals']:
            raise SqlError(15023, "User, group, or role '%s' already exists in the current database." % name)
        db['principals'][key(name)] = {'name': name, 'type': kind, 'login': login, 'members': []}

    def permission(self, db, m):
        verb, words = m.group(1).upper(), m.group(2).upper().strip()
        if verb == 'REVOKE' and m.group(7):
            raise SqlError(156, "Incorrect syntax near the keyword 'WITH'.")
        code = PERMISSION_CODES.get(words)
        if code is None:
            raise SqlError(102, "Incorrect syntax near '%s'." % words)
        grantee = db['principals'].get(key(unquote(m.group(6))))
        if grantee is None:
            raise SqlError(15151, "Cannot find the user '%s', because it does not exist or you do not have permission." % unquote(m.group(6)))
        target = {'class': 0, 'schema': '', 'object': '', 'column': ''}
        if m.group(3):
            schema = db['schemas'].get(key(unquote(m.group(3))))
            if schema is None:
                raise SqlError(15151, "Cannot find the schema '%s', because it does not exist or you do not have permission." % unquote(m.group(3)))
            target.update({'class': 3, 'schema': schema['name']})
        elif m.group(4):
            p = parts(m.group(4))
            schema = p[-2] if len(p) > 1 else 'dbo'
            obj = db['tables'].get(key(p[-1])) or db['procedures'].get(key(schema + '.' + p[-1]))
            if obj is None or key(obj['schema']) != key(schema):
                raise SqlError(15151, "Cannot find the object '%s', because it does not exist or you do not have permission." % p[-1])
            target.update({'class': 1, 'schema': obj['schema'], 'object': obj['name']})
            if m.group(5):
                column = [c for c in obj.get('columns', []) if key(c) == key(unquote(m.group(5)))]
                if not column:
                    raise SqlError(207, "Invalid column name '%s'." % unquote(m.group(5)))
                target['column'] = column[0]
        same = lambda x: all(key(str(x[k])) == key(str(v)) for k, v in target.items()) and x['type'] == code \
            and key(x['grantee']) == key(grantee['name'])
        db['permissions'] = [x for x in db['permissions'] if not same(x)]
        if verb != 'REVOKE':
            state = 'D' if verb == 'DENY' else ('W' if m.group(7) else 'G')
            db['permissions'].append(dict(target, type=code, state=state, grantee=grantee['name']))


def equal(a, b):
    if isinstance(a, str) and isinstance(b, str):
        return a.lower() == b.lower()
    return a == b and a is not None


# ---------------------------------------------------------------- TDS

def b_varchar(text):
    data = text.encode('utf-16-le')
    return bytes([len(text)]) + data


def us_varchar(text):
    return struct.pack('<H', len(text)) + text.encode('utf-16-le')


def message(token, number, text, state=1, level=16):
    body = struct.pack('<iBB', number, state, level) + us_varchar(text) + b_varchar('GALBEMEX') + b_varchar('') + struct.pack('<i', 1)
    return bytes([token]) + struct.pack('<H', len(body)) + body


def envchange(kind, new, old):
    body = bytes([kind]) + new + old
    return b'\xe3' + struct.pack('<H', len(body)) + body


def done(token=0xfd, status=0, count=0):
    return bytes([token]) + struct.pack('<HHQ', status | (0x10 if count else 0), 0xc1, count)


def column_type(name, values):
    present = [v for v in values if v is not None]
    if any(isinstance(v, bool) for v in present):
        return 'bit'
    if any(isinstance(v, int) for v in present) or (not present and name in INT | TINYINT):
        return 'tinyint' if name in TINYINT else 'int'
    if any(isinstance(v, bytes) for v in present):
        return 'varbinary'
    return 'nvarchar'


TYPE_INFO = {'bit': b'\x68\x01', 'tinyint': b'\x26\x01', 'int': b'\x26\x04',
             'varbinary': b'\xa5\x40\x1f', 'nvarchar': b'\xe7\x40\x1f' + COLLATION}


def result(names, rows):
    types = [column_type(n, [r[i] for r in rows]) for i, n in enumerate(names)]
    out = b'\x81' + struct.pack('<H', len(names))
    for n, t in zip(names, types):
        out += struct.pack('<IH', 0, 1) + TYPE_INFO[t] + b_varchar(n)
    for row in rows:
        out += b'\xd1'
        for v, t in zip(row, types):
            if t in ('bit', 'tinyint', 'int'):
                out += b'\x00' if v is None else (bytes([t == 'int' and 4 or 1]) + (struct.pack('<i', v) if t == 'int' else bytes([int(v)])))
            else:
                data = None if v is None else (v if isinstance(v, bytes) else str(v).encode('utf-16-le'))
                out += b'\xff\xff' if data is None else struct.pack('<H', len(data)) + data
    return out


class Reader:
    def __init__(self, data):
        self.data, self.pos = data, 0

    def take(self, n):
        self.pos += n
        return self.data[self.pos - n:self.pos]

    def unpack(self, fmt):
        return struct.unpack(fmt, self.take(struct.calcsize(fmt)))[0]

    def plp(self):
        total, out = self.unpack('<Q'), b''
        if total == 0xffffffffffffffff:
            return None
        while True:
            size = self.unpack('<I')
            if size == 0:
                return out
            out += self.take(size)

    def param(self):
        name = self.take(self.unpack('<B') * 2).decode('utf-16-le')
        self.unpack('<B')
        kind = self.unpack('<B')
        if kind in (0xe7, 0xa5):  # NVARCHAR, VARBINARY
            size = self.unpack('<H')
            if kind == 0xe7:
                self.take(5)
            if size == 0xffff:
                raw = self.plp()
            else:
                length = self.unpack('<H')
                raw = None if length == 0xffff else self.take(length)
            value = raw if raw is None or kind == 0xa5 else raw.decode('utf-16-le')
        else:
            raise SqlError(8016, 'The incoming tabular data stream (TDS) remote procedure call (RPC) protocol stream is incorrect. Parameter type 0x%02X is not supported by the stand-in.' % kind)
        return name, value


class Server:
    def __init__(self, name):
        self.name, self.inst, self.lock = name, load_instance(), threading.Lock()
        self.socket = socket.socket()
        self.socket.bind(('127.0.0.1', 0))
        self.socket.listen(16)
        self.port = self.socket.getsockname()[1]
        self.dump()
        threading.Thread(target=self.accept, daemon=True).start()

    def dump(self):
        def plain(value):
            if isinstance(value, bytes):
                return {'md5': hashlib.md5(value).hexdigest(), 'length': len(value)}
            if isinstance(value, dict):
                return dict((k, plain(v)) for k, v in value.items())
            if isinstance(value, list):
                return [plain(v) for v in value]
            return value
        path = os.path.join(DUMP, self.name + '.json')
        with open(path + '.tmp', 'w') as f:
            json.dump(plain(self.inst), f, indent=1, sort_keys=True)
        os.replace(path + '.tmp', path)

    def accept(self):
        while True:
            conn, _ = self.socket.accept()
            threading.Thread(target=self.serve, args=(conn,), daemon=True).start()

    def serve(self, conn):
        try:
            Connection(self, conn).run()
        except (ConnectionError, EOFError):
            pass
        finally:
            conn.close()


class Connection:
    def __init__(self, server, sock):
        self.server, self.sock, self.packet_size = server, sock, 4096

    def read(self):
        data = b''
        while True:
            head = self.exact(8)
            kind, status, length = struct.unpack('>BBH', head[:4])
            data += self.exact(length - 8)
            if status & 1:
                return kind, data

    def exact(self, n):
        out = b''
        while len(out) < n:
            chunk = self.sock.recv(n - len(out))
            if not chunk:
                raise EOFError()
            out += chunk
        return out

    def send(self, data, kind=4):
        size = self.packet_size - 8
        chunks = [data[i:i + size] for i in range(0, len(data), size)] or [b'']
        for i, chunk in enumerate(chunks):
            last = i == len(chunks) - 1
            self.sock.sendall(struct.pack('>BBHHBB', kind, 1 if last else 0, len(chunk) + 8, 0, (i + 1) % 256, 0) + chunk)

    def run(self):
        kind, data = self.read()
        options = [(0, VERSION), (1, b'\x02'), (2, b'\x00'), (3, b''), (4, b'\x00')]
        head, body = b'', b''
        for token, value in options:
            head += struct.pack('>BHH', token, len(options) * 5 + 1 + len(body), len(value))
            body += value
        self.send(head + b'\xff' + body)
        kind, data = self.read()
        session = self.login(data)
        if session is None:
            return
        while True:
            kind, data = self.read()
            if kind == 6:  # attention
                self.send(done(status=0x20))
                continue
            with self.server.lock:
                out = self.request(session, kind, data)
                self.server.dump()
            self.send(out)

    def login(self, data):
        ib_sspi, cb_sspi = struct.unpack('<HH', data[78:82])
        ib_db, cch_db = struct.unpack('<HH', data[68:72])
        ib_user, cch_user = struct.unpack('<HH', data[40:44])
        if cb_sspi == 0:
            user = data[ib_user:ib_user + cch_user * 2].decode('utf-16-le')
            self.send(message(0xaa, 18456, "Login failed for user '%s'." % user, 1, 14) + done(status=2))
            return None
        token, database = data[ib_sspi:ib_sspi + cb_sspi], data[ib_db:ib_db + cch_db * 2].decode('utf-16-le') or 'master'
        try:
            context = gssapi.SecurityContext(usage='accept')
            reply = context.step(token)
            while not context.complete:
                self.send(b'\xed' + struct.pack('<H', len(reply)) + reply)
                reply = context.step(self.read()[1])
            principal = str(context.initiator_name)
        except gssapi.exceptions.GSSError as error:
            self.send(message(0xaa, 18452, 'Login failed. The login is from an untrusted domain and cannot be used with Integrated authentication. (%s)' % error, 1, 14) + done(status=2))
            return None
        user, _, realm = principal.partition('@')
        login = realm.split('.')[0] + '\\' + user
        inst = self.server.inst
        with self.server.lock:
            if key(login) not in inst['logins']:
                add_login(inst, login, 'U', ['sysadmin'])
        session = Session(self.server, login)
        try:
            session.db = session.database(database)['name']
        except SqlError:
            self.send(message(0xaa, 4060, 'Cannot open database "%s" requested by the login. The login failed.' % database, 1, 11) + done(status=2))
            return None
        out = (b'\xed' + struct.pack('<H', len(reply)) + reply) if reply else b''
        out += envchange(1, b_varchar(session.db), b_varchar('master'))
        out += envchange(7, bytes([5]) + COLLATION, b'\x00')
        out += envchange(2, b_varchar('us_english'), b_varchar(''))
        out += envchange(4, b_varchar(str(self.packet_size)), b_varchar(str(self.packet_size)))
        body = b'\x01' + struct.pack('>I', 0x74000004) + b_varchar('Microsoft SQL Server') + VERSION[:4]
        out += b'\xad' + struct.pack('<H', len(body)) + body + done()
        self.send(out)
        return session

    def request(self, session, kind, data):
        reader = Reader(data)
        reader.take(reader.unpack('<I') - 4)  # ALL_HEADERS
        params, rpc = {}, kind == 3
        try:
            if kind == 1:
                text = reader.data[reader.pos:].decode('utf-16-le')
            elif rpc:
                length = reader.unpack('<H')
                proc = reader.unpack('<H') if length == 0xffff else reader.take(length * 2).decode('utf-16-le')
                reader.unpack('<H')
                if proc != 10 and str(proc).lower() != 'sp_executesql':
                    raise SqlError(2812, "Could not find stored procedure '%s'." % proc)
                text = reader.param()[1]
                if reader.pos < len(data):
                    reader.param()
                while reader.pos < len(data):
                    name, value = reader.param()
                    params[key(name)] = value
            else:
                raise SqlError(8009, 'The stand-in does not handle TDS message type %d.' % kind)
            before = session.db
            print('%s [%s]: %s' % (self.server.name, session.db, re.sub(r'\s+', ' ', text.strip())), flush=True)
            answer = session.execute(text, params)
            out = b''
            if session.db != before:
                out += envchange(1, b_varchar(session.db), b_varchar(before))
            for number, note in session.messages:
                out += message(0xab, number, note, 1, 0 if number == 5701 else 10)
            session.messages = []
            if answer is not None:
                out += result(*answer)
            count = len(answer[1]) if answer is not None else 0
            out += done(0xff if rpc else 0xfd, 0, count)
            if rpc:
                out += b'\x79' + struct.pack('<i', 0) + done(0xfe)
            return out
        except SqlError as error:
            print('%s: error %d: %s' % (self.server.name, error.number, error), flush=True)
            session.messages = []
            return message(0xaa, error.number, str(error)) + done(0xfe if rpc else 0xfd, 2)


def browser(servers):
    udp = socket.socket(socket.AF_INET, socket.SOCK_DGRAM)
    udp.bind(('127.0.0.1', 1434))
    while True:
        data, peer = udp.recvfrom(1024)
        wanted = data[1:].rstrip(b'\0').decode('latin-1').upper() if data[:1] == b'\x04' else None
        answer = ''.join('ServerName;%s;InstanceName;%s;IsClustered;No;Version;15.0.2000.5;tcp;%d;;' %
                         (socket.gethostname().upper(), s.name, s.port) for s in servers if wanted in (None, s.name))
        if answer and data[:1] in (b'\x02', b'\x03', b'\x04'):
            udp.sendto(b'\x05' + struct.pack('<H', len(answer)) + answer.encode('latin-1'), peer)


if __name__ == '__main__':
    servers = [Server(name) for name in NAMES]
    print('SQL Server stand-in: ' + ', '.join('%s on port %d' % (s.name, s.port) for s in servers), flush=True)
    browser(servers)
