#!/usr/bin/env python3
"""A local stand-in for the program's web server (ConfigCenter.WebUrl), for running and testing here.

Serves, on 127.0.0.1 only, the paths the client calls (matched at the end of the path, any case):
  Sync/UserSyncVerify106.ashx   sync check (SyncDataSys.UserSyncVerifyWeb)       -> "1&null"
  Sync/UserSync4.ashx           data sync (SyncDataSys / SyncDao)                -> see do_sync
  Account/UserVerify.ashx       sign-in check (em, u) and the statistics call (t=cls)
  AnnexSync/GetDownLoadFiles.ashx, GetFile2.ashx, UploadFile2.ashx   attachments (AnnexSync)
  Notice/GetNotice.ashx         notices from <data>/notices.json (NoticeHelper)
Sign-in is a plain stand-in: an account's credential is registered on first use and a different one
is refused afterwards (-5). Membership is always unpaid: no end date ("null"), never a key.
State is kept in <data>/state.json, attachment files in <data>/files/.

Start: python3 stubs/server.py --port 8089 --data /tmp/dorviRo-server
"""
import argparse, datetime, hashlib, json, os, threading, urllib.parse
from http.server import BaseHTTPRequestHandler, ThreadingHTTPServer

SEP = "\\r\\n"  # the client splits replies on these four literal characters
# Tables in the order the client uploads them, each with its key columns as (DoUId, DoRId) of tbDoInfo.
KEYS = {"tbTag": ("TagId", None), "tbThing": ("ThingId", "RecurId"), "tbTagThing": ("ThingId", "TagId"),
        "tbAlarm": ("AlarmId", None), "tbUserConfig": ("UKey", None)}
DOINFO = "tbDoInfo"
# Flag columns: the client uploads them as True/False and inserts replies as they are into its
# BOOLEAN columns, which its queries compare with 0/1, so they are sent back as 1/0.
BOOLS = {"IsDel", "IsGoal", "IsSchedule", "IsEncrypt", "IsOften"}

lock = threading.Lock()
state = {}
snapshots = {}  # (account, device) -> (server time, sync version, pages) of a sync being paged
args = None


def load():
    global state
    path = os.path.join(args.data, "state.json")
    state = {}
    if os.path.exists(path):
        with open(path, encoding="utf-8") as f:
            state = json.load(f)
    for k in ("accounts", "annex", "noticesSent"):
        state.setdefault(k, {})
    state.setdefault("lastTick", "")
    notices = os.path.join(args.data, "notices.json")
    if not os.path.exists(notices):
        with open(notices, "w", encoding="utf-8") as f:
            f.write("[]\n")


def save():
    path = os.path.join(args.data, "state.json")
    with open(path + ".tmp", "w", encoding="utf-8") as f:
        json.dump(state, f, ensure_ascii=False)
    os.replace(path + ".tmp", path)


def utcnow():
    return datetime.datetime.now(datetime.timezone.utc).replace(tzinfo=None)


def tick():
    """Server time yyyy-MM-ddTHH:mm:ss.fff (UTC), strictly increasing so each request has its own."""
    now = utcnow()
    if state["lastTick"]:
        last = datetime.datetime.strptime(state["lastTick"], "%Y-%m-%dT%H:%M:%S.%f")
        now = max(now, last + datetime.timedelta(milliseconds=1))
    state["lastTick"] = now.strftime("%Y-%m-%dT%H:%M:%S.%f")[:-3]
    return state["lastTick"]


def is_time(s):
    try:
        datetime.datetime.fromisoformat(s)
        return True
    except ValueError:
        return False


def account(email):
    return state["accounts"].setdefault(email.strip().lower(), {
        "created": tick(), "cred": {}, "rows": {}, "deleted": {}, "devices": {}})


def check_cred(acct, kind, token):
    """Registers the credential on first use; afterwards only the same one passes."""
    if not acct["cred"].get(kind):
        acct["cred"][kind] = token
    return acct["cred"][kind] == token


def table_name(name):
    for t in list(KEYS) + [DOINFO]:
        if t.lower() == name.lower():
            return t
    return name


def row_key(table, row):
    u, r = KEYS.get(table, (next(iter(row)), None))
    return row.get(u, "") + "\t" + (row.get(r, "") if r else "")


# ---- data sync ----

def parse_upload(lines):
    """The local changes of SyncDao.GetToServerData: '@tt.<table>', header, rows ('add:'/'edit:' marks)."""
    tables = []
    for ln in lines:
        ln = ln.rstrip("\r")
        if not ln.strip() or ln in ("add:", "edit:"):
            continue
        if ln.startswith("@tt."):
            tables.append((table_name(ln[4:].strip()), [], []))
        elif not tables:
            raise ValueError("data before a table marker: " + ln[:60])
        elif not tables[-1][1]:
            tables[-1][1].extend(ln.split(","))
        else:
            vals = ln.split(",")
            if len(vals) != len(tables[-1][1]):
                raise ValueError("%s row has %d cells, header %d: %s" % (tables[-1][0], len(vals), len(tables[-1][1]), ln[:60]))
            tables[-1][2].append(dict(zip(tables[-1][1], vals)))
    return tables


def apply_upload(acct, tables, now, device):
    for table, _, rows in tables:
        for row in rows:
            if table == DOINFO:
                t = table_name(row.get("DoTable", ""))
                key = row.get("DoUId", "") + "\t" + (row.get("DoRId", "") if KEYS.get(t, (0, None))[1] else "")
                old = acct["rows"].get(t, {}).get(key)
                # as the client does: only a row created before the deletion is deleted
                if old and old["row"].get("CreateTime", "") < row.get("DoTime", ""):
                    del acct["rows"][t][key]
                acct["deleted"][t + "\t" + key] = {"row": row, "changed": now, "device": device}
                continue
            key = row_key(table, row)
            tomb = acct["deleted"].get(table + "\t" + key)
            if tomb and row.get("CreateTime", "") < tomb["row"].get("DoTime", ""):
                continue  # a change to a row another device has deleted since
            if acct.setdefault("sent", {}).get(device, {}).get(table + "\t" + key) == plain(row):
                continue  # the row as this server sent it: the client uploads what it received in the same second
            rows_t = acct["rows"].setdefault(table, {})
            old = rows_t.get(key)
            if old and old["row"].get("LastModify", "") > row.get("LastModify", ""):
                continue  # the server holds a newer change
            rows_t[key] = {"row": row, "changed": now, "device": device}


def collect(acct, since, device, full):
    """(table, row) items to send: all live rows on a full sync, else other devices' changes since."""
    items = []
    newer = lambda e: full or (e["changed"] > since and e["device"] != device)
    if not full:
        for e in sorted(acct["deleted"].values(), key=lambda e: e["changed"]):
            if newer(e):
                items.append((DOINFO, e["row"]))
    sent = acct.setdefault("sent", {}).setdefault(device, {})
    for table in list(KEYS) + sorted(set(acct["rows"]) - set(KEYS)):
        for e in sorted(acct["rows"].get(table, {}).values(), key=lambda e: e["changed"]):
            if newer(e):
                items.append((table, e["row"]))
                sent[table + "\t" + row_key(table, e["row"])] = plain(e["row"])
    return items


def plain(row):
    return [[c, cell(c, v)] for c, v in sorted(row.items())]  # lists, as state.json keeps them


def cell(col, v):
    return {"true": "1", "false": "0"}.get(v.lower(), v) if col in BOOLS else v


def page_lines(items):
    """One '@tt.<table>' section per table (the client's DataSet takes each name once), header from its first row."""
    lines, header, cur = [], None, None
    for table, row in items:
        if table != cur:
            cur, header = table, list(row)
            lines += ["@tt." + table, ",".join(header)]
        lines.append(",".join(cell(c, row.get(c, "")) for c in header))
    return lines


def do_sync(body):
    """Request lines: winPc:<ver>, device id, server sync time, page index, <email>&<credential>, then
    (page 1) the local changes. Reply: version (5 full sync, 1 changes, <0 error), isEnd, server time,
    email, tables."""
    err = lambda code: "%d%s1" % (code, SEP)
    try:
        lines = body.decode("utf-8-sig").split("\n")
    except UnicodeDecodeError:
        return err(-11)
    if len(lines) < 5:
        return err(-12)
    device, since, page = lines[1].strip(), lines[2].strip(), lines[3].strip()
    email, _, token = lines[4].strip().rpartition("&")
    if not email or not token or not page.isdigit() or int(page) < 1:
        return err(-12)
    acct = account(email)
    if not check_cred(acct, "sync", token):
        return err(-5)
    snap_key = (email.lower(), device)
    if int(page) == 1:
        try:
            tables = parse_upload(lines[5:])
        except ValueError as e:
            print("sync: client data error:", e, flush=True)
            return err(-12)
        now = tick()
        apply_upload(acct, tables, now, device)
        # a full sync unless the device sends back the server time of its last sync: a new device
        # (or database) sends the time of its first start, not one this server gave it
        devices = acct.setdefault("devices", {})
        full = not is_time(since) or devices.get(device) != since
        devices[device] = now
        items = collect(acct, since, device, full)
        n = max(1, args.page_rows)
        pages = [items[i:i + n] for i in range(0, len(items), n)] or [[]]
        snapshots[snap_key] = (now, 5 if full else 1, pages)
        save()
    snap = snapshots.get(snap_key)
    if not snap or int(page) > len(snap[2]):
        return err(-12)
    now, ver, pages = snap
    is_end = int(page) == len(pages)
    if is_end:
        del snapshots[snap_key]
    return SEP.join([str(ver), "1" if is_end else "0", now, email] + page_lines(pages[int(page) - 1]))


# ---- attachments ----

def bucket(u):
    """Files are kept per sign-in token u (the same for every device of an account and password)."""
    return hashlib.sha256(u.encode("utf-8")).hexdigest()[:32]


def file_path(b, file_id):
    d = os.path.join(args.data, "files", b)
    os.makedirs(d, exist_ok=True)
    return os.path.join(d, hashlib.sha256(file_id.encode("utf-8")).hexdigest())


def download_list(p):
    if not p.get("u"):
        return "-1"
    begin = p.get("beginTime", "")
    files = state["annex"].get(bucket(p["u"]), {}).values()
    recs = [",".join([f["fileId"], f["tid"], f["rid"], f["fileName"], f["fileLastModify"], f["ctime"]])
            for f in sorted(files, key=lambda f: f["uploaded"]) if not is_time(begin) or f["uploaded"] >= begin]
    return SEP.join(recs) if recs else "0"


def upload(p, files):
    if not p.get("u") or not p.get("fileId") or not files:
        return "0"
    name, data = files[0]
    if p.get("size", "").isdigit() and int(p["size"]) != len(data):
        return "0"
    b = bucket(p["u"])
    with open(file_path(b, p["fileId"]), "wb") as f:
        f.write(data)
    name = (name or p.get("fname") or p["fileId"]).replace("\\", "/").split("/")[-1]
    state["annex"].setdefault(b, {})[p["fileId"]] = {
        "fileId": p["fileId"], "tid": p.get("tid", ""), "rid": p.get("rid", ""), "fileName": name,
        "fileLastModify": p.get("fileLastModify", ""), "ctime": p.get("ctime", ""),
        "uploaded": utcnow().strftime("%Y-%m-%dT%H:%M:%S")}
    save()
    return "1"


def get_file(p):
    for f in state["annex"].get(bucket(p.get("u", "")), {}).values():
        if f["fileName"] == p.get("fname"):
            path = file_path(bucket(p["u"]), f["fileId"])
            if os.path.exists(path):
                with open(path, "rb") as fh:
                    return fh.read()
    return None


# ---- sign-in, notices ----

def user_verify(p):
    if p.get("t") == "cls":
        return "1"  # start statistics: nothing to keep
    if not p.get("em") or not p.get("u"):
        return "-1"
    ok = check_cred(account(p["em"]), "verify", p["u"])
    save()
    return "1&null" if ok else "-5"


def notices(p):
    email = p.get("u", "").strip().lower()
    with open(os.path.join(args.data, "notices.json"), encoding="utf-8-sig") as f:
        allN = json.load(f)
    sent = state["noticesSent"].setdefault(email, [])
    new = [n for n in allN if str(n.get("Id")) not in sent]
    sent += [str(n.get("Id")) for n in new]
    save()
    return json.dumps(new, ensure_ascii=False)


# ---- HTTP ----

def parse_multipart(body, ctype):
    """Form fields and (filename, bytes) of file parts of a multipart/form-data body."""
    boundary = ctype.split("boundary=", 1)[1].split(";")[0].strip().strip('"').encode()
    fields, files = {}, []
    for part in body.split(b"--" + boundary)[1:]:
        if part.startswith(b"--"):
            break
        head, _, data = part[2:].partition(b"\r\n\r\n")
        data = data[:-2] if data.endswith(b"\r\n") else data
        disp = {}
        for hl in head.decode("utf-8", "replace").split("\r\n"):
            if hl.lower().startswith("content-disposition:"):
                for item in hl.split(";")[1:]:
                    k, _, v = item.strip().partition("=")
                    disp[k.lower()] = v.strip('"')
        if "filename" in disp:
            files.append((disp["filename"], data))
        elif "name" in disp:
            fields[disp["name"]] = data.decode("utf-8")
    return fields, files


class Handler(BaseHTTPRequestHandler):
    protocol_version = "HTTP/1.1"

    def read_body(self):
        if "chunked" in self.headers.get("Transfer-Encoding", "").lower():
            data = b""
            while True:
                size = int(self.rfile.readline().split(b";")[0].strip() or b"0", 16)
                if size == 0:
                    while self.rfile.readline() not in (b"\r\n", b"\n", b""):
                        pass
                    return data
                data += self.rfile.read(size)
                self.rfile.readline()
        return self.rfile.read(int(self.headers.get("Content-Length") or 0))

    def reply(self, code, body, ctype="text/plain; charset=utf-8"):
        data = body.encode("utf-8") if isinstance(body, str) else body
        self.send_response(code)
        self.send_header("Content-Type", ctype)
        self.send_header("Content-Length", str(len(data)))
        self.end_headers()
        self.wfile.write(data)

    def do_GET(self):
        self.handle_request()

    def do_POST(self):
        self.handle_request()

    def handle_request(self):
        url = urllib.parse.urlsplit(self.path)
        path = url.path.lower()
        body = self.read_body()
        p = {k: v[0] for k, v in urllib.parse.parse_qs(url.query, keep_blank_values=True).items()}
        ctype = self.headers.get("Content-Type", "")
        files = []
        if "multipart/form-data" in ctype.lower():
            fields, files = parse_multipart(body, ctype)
            p.update(fields)
        elif "application/x-www-form-urlencoded" in ctype.lower():
            p.update({k: v[0] for k, v in urllib.parse.parse_qs(body.decode("utf-8"), keep_blank_values=True).items()})
        elif body and path.endswith("/uploadfile2.ashx"):
            files = [(None, body)]  # the file sent as the raw body, fields in the query
        with lock:
            if path.endswith("/sync/usersync4.ashx"):
                return self.reply(200, do_sync(body))
            if path.endswith("/sync/usersyncverify106.ashx"):
                return self.reply(200, "1&null" if p.get("em", "").strip() else "-1")
            if path.endswith("/account/userverify.ashx"):
                return self.reply(200, user_verify(p))
            if path.endswith("/annexsync/getdownloadfiles.ashx"):
                return self.reply(200, download_list(p))
            if path.endswith("/annexsync/uploadfile2.ashx"):
                return self.reply(200, upload(p, files))
            if path.endswith("/annexsync/getfile2.ashx"):
                data = get_file(p)
                return self.reply(200, data, "application/octet-stream") if data is not None else self.reply(404, "0")
            if path.endswith("/notice/getnotice.ashx"):
                return self.reply(200, notices(p), "application/json; charset=utf-8")
        self.reply(404, "not served by this stand-in")


def main():
    global args
    ap = argparse.ArgumentParser(description="Local stand-in for the program's web server.")
    ap.add_argument("--port", type=int, default=8089)
    ap.add_argument("--data", default="/tmp/dorviRo-server", help="folder for state.json, files/, notices.json")
    ap.add_argument("--page-rows", type=int, default=500, help="rows per sync reply page")
    args = ap.parse_args()
    os.makedirs(args.data, exist_ok=True)
    load()
    server = ThreadingHTTPServer(("127.0.0.1", args.port), Handler)
    print("stand-in server on http://127.0.0.1:%d/ data %s" % (args.port, args.data), flush=True)
    server.serve_forever()


if __name__ == "__main__":
    main()
