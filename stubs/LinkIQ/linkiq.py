#!/usr/bin/python3
# Stand-in for a LinkIQ tester (a device that is not here): the SSH endpoint that 007_RalriTix's
# ArroyoCom talks to through stubs/Rebex (SSH.NET). Built on Debian's python3-paramiko.
# Listens on a loopback address, port 22; password login with the account of 001's App.config.
# Its device folder (DIR, default: device/ beside this file) holds what it works from:
#   results/*.json      LinkIQ result files (the format File > Open reads): resultList, resultGet
#   uploaded            the uuids that resultUploaded has marked, one a line
#   sysinfo.json        model, serialNumber, swVersion, swBuild; at the first start taken from the
#                       newest result file's sysinfo, changed by an installed update
#   var/heartland/*.log its own logs (logins, shell commands, transfers, errors), read by SCP
#   tmp/update.liq.swu  a package written by SCP, installed by "hupdate -t"
# Start (as root, port 22): /usr/bin/python3 stubs/LinkIQ/linkiq.py [--address 127.0.0.2] [DIR]
import argparse, json, os, shlex, socket, threading, time
import paramiko

USER, PASSWORD = 'linkiq', 'standin'

ap = argparse.ArgumentParser(description='LinkIQ tester stand-in (SSH on loopback)')
ap.add_argument('dir', nargs='?', default=os.path.join(os.path.dirname(os.path.abspath(__file__)), 'device'))
ap.add_argument('--address', default='127.0.0.2')
ap.add_argument('--port', type=int, default=22)
args = ap.parse_args()
ROOT = os.path.abspath(args.dir)
RESULTS = os.path.join(ROOT, 'results')
LOGS = os.path.join(ROOT, 'var', 'heartland')
lock = threading.Lock()
ui_lock = [None]     # the channel holding the screen lock


def log(name, text):
    with lock, open(os.path.join(LOGS, name + '.log'), 'a') as f:
        f.write(time.strftime('%Y-%m-%d %H:%M:%S ') + text + '\n')


def local(path):
    """A device path inside the device folder; None for one that leaves it."""
    p = os.path.normpath(os.path.join(ROOT, path.lstrip('/')))
    return p if p.startswith(ROOT + os.sep) else None


def results():
    for name in sorted(os.listdir(RESULTS)):
        if name.endswith('.json'):
            with open(os.path.join(RESULTS, name), encoding='utf-8') as f:
                yield '/results/' + name, json.load(f)


def uploaded():
    p = os.path.join(ROOT, 'uploaded')
    return set(open(p).read().split()) if os.path.exists(p) else set()


def sysinfo():
    p = os.path.join(ROOT, 'sysinfo.json')
    if not os.path.exists(p):
        newest = max(results(), key=lambda r: r[1]['metadata'].get('timestamp', ''), default=(None, {}))[1]
        s = newest.get('sysinfo', {})
        info = {k: s.get(k, '') for k in ('model', 'serialNumber', 'swVersion', 'swBuild')}
        if not s:
            return info   # no result yet to take the identity from
        with open(p, 'w') as f:
            json.dump(info, f)
    with open(p) as f:
        return json.load(f)


def package_version(path):
    """The version in the sw-description of a cpio (newc) package; None when it is no such package."""
    data = open(path, 'rb').read() if os.path.exists(path) else b''
    pos = 0
    while data[pos:pos + 6] == b'070701':
        size, namesize = int(data[pos + 54:pos + 62], 16), int(data[pos + 94:pos + 102], 16)
        name = data[pos + 110:pos + 110 + namesize - 1].decode()
        start = (pos + 110 + namesize + 3) & ~3
        if name == 'sw-description':
            for line in data[start:start + size].decode().splitlines():
                key, _, value = line.partition('=')
                if key.strip() == 'version':
                    return value.strip().strip(';').strip('"')
        pos = (start + size + 3) & ~3
    return None


def hupdate(argv):
    """Installs tmp/update.liq.swu: 0 installed (the tester restarts), 2 that version runs already, 7 no package."""
    version = package_version(local('/tmp/update.liq.swu'))
    if version is None:
        return 7
    info = sysinfo()
    if version == info['swVersion'] and '--force-update' not in argv:
        return 2
    info['swVersion'], info['swBuild'] = version, time.strftime('%Y%m%d')
    with open(os.path.join(ROOT, 'sysinfo.json'), 'w') as f:
        json.dump(info, f)
    return 0


def command(chan, line):
    argv = shlex.split(line)
    cmd = argv[0]
    if cmd == 'sysinfo':
        return sysinfo()
    if cmd == 'deferpowerdown':
        return {'status': 0}
    if cmd == 'uiLock' and argv[1:] == ['-l']:
        if ui_lock[0] not in (None, chan) and not ui_lock[0].closed:
            return 'DENIED: Unable to lock currently'
        ui_lock[0] = chan
        return {'locked': True}
    if cmd == 'uiLock' and argv[1:] == ['-u']:
        if ui_lock[0] is chan:
            ui_lock[0] = None
        return {'locked': ui_lock[0] is not None}
    if cmd == 'resultList':
        done = uploaded()
        return [dict({k: r['metadata'].get(k) for k in ('operatorName', 'project', 'status', 'testId', 'timestamp', 'type', 'uuid')},
                     path=path, uploaded=r['metadata'].get('uuid') in done) for path, r in results()]
    if cmd in ('resultGet', 'resultUploaded') and len(argv) == 2:
        found = [r for path, r in results() if r['metadata'].get('uuid') == argv[1]]
        if not found:
            log('assert', line + ': no such result')
            return cmd + ': no result ' + argv[1]
        if cmd == 'resultGet':
            return found[0]
        if argv[1] not in uploaded():
            with lock, open(os.path.join(ROOT, 'uploaded'), 'a') as f:
                f.write(argv[1] + '\n')
        return {'uuid': argv[1], 'uploaded': True}
    if cmd == 'hupdate' and argv[1:2] == ['-t']:
        return {'status': hupdate(argv)}
    return None


def shell(chan):
    """Each line a command; the reply is one JSON line and the "$ " prompt (no echo, no banner)."""
    buf = b''
    while True:
        data = chan.recv(4096)
        if not data:
            break
        buf += data.replace(b'\r', b'\n')
        while b'\n' in buf:
            line, buf = buf.split(b'\n', 1)
            line = line.decode('utf-8').strip()
            if not line:
                continue
            try:
                reply = command(chan, line)
            except Exception as e:
                reply, line = None, line + ' (' + repr(e) + ')'
            if reply is None:
                log('assert', 'not answered: ' + line)
                text = 'sh: ' + line + ': not found'
            else:
                text = reply if isinstance(reply, str) else json.dumps(reply, ensure_ascii=False, separators=(',', ':'))
                log('heartland', line + ' -> ' + text[:200])
            chan.sendall((text + '\r\n$ ').encode('utf-8'))
    if ui_lock[0] is chan:
        ui_lock[0] = None
    chan.close()


def read(chan, n):
    data = b''
    while len(data) < n:
        part = chan.recv(n - len(data))
        if not part:
            raise EOFError
        data += part
    return data


def scp(chan, argv):
    """scp -f PATH sends a file of the device folder; scp -t [-d] PATH receives one into it."""
    status = 1
    try:
        path = local(argv[-1])
        if '-f' in argv or '-pf' in argv:
            read(chan, 1)
            if path is None or not os.path.isfile(path):
                chan.sendall(b'\x01scp: ' + argv[-1].encode() + b': No such file or directory\n')
                log('assert', 'scp: no file ' + argv[-1])
            else:
                data = open(path, 'rb').read()
                chan.sendall(b'C0644 %d %s\n' % (len(data), os.path.basename(path).encode()))
                read(chan, 1)
                chan.sendall(data + b'\0')
                read(chan, 1)
                log('iperf', 'sent %s: %d bytes' % (argv[-1], len(data)))
                status = 0
        elif '-t' in argv and path is not None:
            time.sleep(0.05)    # the exec request's answer goes first
            chan.sendall(b'\0')
            header = b''
            while not header.endswith(b'\n'):
                header += read(chan, 1)
            mode, size, name = header.decode().strip().split(' ', 2)
            if '-d' in argv:
                path = local(os.path.join(argv[-1], name))
            chan.sendall(b'\0')
            t = time.time()
            data = read(chan, int(size))
            read(chan, 1)
            os.makedirs(os.path.dirname(path), exist_ok=True)
            with open(path, 'wb') as f:
                f.write(data)
            chan.sendall(b'\0')
            log('iperf', 'received %s: %d bytes in %.2f s' % (path[len(ROOT):], len(data), time.time() - t))
            status = 0
    except (EOFError, OSError, ValueError) as e:
        log('assert', 'scp ' + ' '.join(argv) + ': ' + repr(e))
    chan.send_exit_status(status)
    chan.close()


class Server(paramiko.ServerInterface):
    def __init__(self, peer):
        self.peer = peer

    def get_allowed_auths(self, username):
        return 'password'

    def check_auth_password(self, username, password):
        ok = (username, password) == (USER, PASSWORD)
        log('syslog', 'login %s from %s: %s' % (username, self.peer, 'accepted' if ok else 'refused'))
        return paramiko.AUTH_SUCCESSFUL if ok else paramiko.AUTH_FAILED

    def check_channel_request(self, kind, chanid):
        return paramiko.OPEN_SUCCEEDED if kind == 'session' else paramiko.OPEN_FAILED_ADMINISTRATIVELY_PROHIBITED

    def check_channel_pty_request(self, *a):
        return True

    def check_channel_shell_request(self, chan):
        threading.Thread(target=shell, args=(chan,), daemon=True).start()
        return True

    def check_channel_exec_request(self, chan, cmd):
        argv = shlex.split(cmd.decode())
        if argv[:1] != ['scp']:
            return False
        threading.Thread(target=scp, args=(chan, argv), daemon=True).start()
        return True


def serve(sock, peer):
    t = paramiko.Transport(sock)
    t.add_server_key(key)
    t.start_server(server=Server(peer))
    t.join()


for d in (RESULTS, LOGS, os.path.join(ROOT, 'tmp')):
    os.makedirs(d, exist_ok=True)
key_path = os.path.join(ROOT, 'host_key')
if not os.path.exists(key_path):
    paramiko.RSAKey.generate(2048).write_private_key_file(key_path)
key = paramiko.RSAKey(filename=key_path)
for name in ('assert', 'heartland', 'iperf', 'syslog'):
    log(name, 'LinkIQ stand-in started on %s:%d, folder %s' % (args.address, args.port, ROOT))
listener = socket.socket()
listener.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
listener.bind((args.address, args.port))
listener.listen(16)
while True:
    conn, peer = listener.accept()
    threading.Thread(target=serve, args=(conn, peer[0]), daemon=True).start()
