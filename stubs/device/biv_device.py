#!/usr/bin/env python3
# Stand-in for a BIV3 hub with BIV2 sensors (a device): answers Modbus RTU functions 3, 4 and 16 on a
# pseudo-terminal; the hub's clock (registers 6..11) runs and is set by writes. Not the real device.
# Usage: python3 biv_device.py [/dev/ttyUSB0] [units.json]
import json, os, select, signal, struct, sys, time, tty
from datetime import datetime
from pathlib import Path

BANK = 128
clocks = {}  # hub unit -> its clock's offset from this computer's (registers 6..11 run)


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def frame(body):
    return body + struct.pack('<H', crc16(body))


def make_bank(ints, floats):
    regs = [0] * BANK
    for i, v in (ints or {}).items():
        regs[int(i)] = int(v) & 0xFFFF
    for i, v in (floats or {}).items():
        b = struct.pack('<f', float(v))
        regs[int(i)] = b[0] | b[1] << 8
        regs[int(i) + 1] = b[2] | b[3] << 8
    return regs


def hub_time(bank):
    h, mi, s, d, mo, y = bank[6:12]
    return datetime(2000 + y, mo, d, h, mi, s)


def load_units(path):
    units = {}
    for uid, d in json.loads(Path(path).read_text()).items():
        if d['kind'] == 'hub':
            bank = make_bank(d.get('registers'), d.get('floats'))
            units[int(uid)] = {3: bank, 4: bank, 16: bank}
            clocks[int(uid)] = hub_time(bank) - datetime.now()
        else:
            inp = make_bank(d.get('input'), d.get('input_floats'))
            hold = make_bank(d.get('holding'), d.get('holding_floats'))
            units[int(uid)] = {3: hold, 4: inp, 16: hold}
    return units


def frame_length(buf):
    """Whole frame length if known, 0 if more bytes are needed, -1 if unknown function."""
    if len(buf) < 2:
        return 0
    if buf[1] in (3, 4):
        return 8
    if buf[1] == 16:
        return 9 + buf[6] if len(buf) >= 7 else 0
    return -1


def answer(units, req):
    """Reply bytes for a whole frame, or None when the device stays silent."""
    if crc16(req[:-2]) != struct.unpack('<H', req[-2:])[0] or req[0] not in units:
        return None
    unit, fc = req[0], req[1]
    start, count = struct.unpack('>HH', req[2:6])
    bank = units[unit][fc]
    if unit in clocks:
        t = datetime.now() + clocks[unit]
        bank[6:12] = [t.hour, t.minute, t.second, t.day, t.month, t.year % 100]
    if count == 0 or start + count > BANK:
        return frame(bytes([unit, fc | 0x80, 0x02]))
    if fc in (3, 4):
        data = struct.pack('>%dH' % count, *bank[start:start + count])
        return frame(bytes([unit, fc, len(data)]) + data)
    if req[6] != 2 * count:
        return None
    bank[start:start + count] = struct.unpack('>%dH' % count, req[7:7 + 2 * count])
    if unit in clocks:
        try:
            clocks[unit] = hub_time(bank) - datetime.now()
        except ValueError:
            pass
    return frame(req[:6])


def main():
    link = sys.argv[1] if len(sys.argv) > 1 else '/dev/ttyUSB0'
    data = sys.argv[2] if len(sys.argv) > 2 else Path(__file__).with_name('units.json')
    units = load_units(data)
    master, slave = os.openpty()
    tty.setraw(slave)  # raw mode, echo off; slave stays open for the whole run
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)
    signal.signal(signal.SIGTERM, lambda *a: sys.exit(0))
    print('biv_device: serving %s -> %s' % (link, os.ttyname(slave)), flush=True)
    buf, last = b'', time.monotonic()
    try:
        while True:
            ready, _, _ = select.select([master], [], [], 0.01)
            now = time.monotonic()
            if ready:
                buf += os.read(master, 1024)
                last = now
            elif buf and now - last > 0.05:
                buf = b''  # partial frame left unfinished: drop it
            while buf:
                n = frame_length(buf)
                if n < 0:
                    buf = b''
                elif n == 0 or len(buf) < n:
                    break
                else:
                    reply = answer(units, buf[:n])
                    if reply is None:
                        buf = b''
                    else:
                        buf = buf[n:]
                        os.write(master, reply)
    except KeyboardInterrupt:
        pass
    finally:
        if os.path.islink(link):
            os.remove(link)


if __name__ == '__main__':
    main()
