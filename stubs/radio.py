#!/usr/bin/env python3
"""Stand-in for the radio, not part of the program: there is no radio on this machine.

Owns a pseudo-terminal in raw mode, links its device to LINK (give LINK to the program as its
serial port), keeps the radio's memory in MEMFILE (the memory image, then the 16-byte power tune
block; made from DEFAULT.dat when missing) and answers the program's requests from it,
reporting ID as its custom ID.

    python3 stubs/radio.py LINK MEMFILE ID [DEFAULT.dat]

Request: 0x68, command, address (u32 LE), length (u16 LE), data (writes only), sum of the bytes
before it (low 8 bits). Commands: I identify, R/W read/write the image, T/U read/write the tune
block. Reply: 0x68, command, address, length (u16 LE), data, sum. A bad request gets no answer.
"""
import os
import signal
import struct
import sys
import tty

TUNE_LEN = 16


def main():
    link, memfile, radio_id = sys.argv[1], sys.argv[2], sys.argv[3].encode()
    if not os.path.exists(memfile):
        with open(sys.argv[4], 'rb') as f:
            image = f.read()
        with open(memfile, 'wb') as f:
            f.write(image + bytes([0x40, 0xC0] * (TUNE_LEN // 2)))
    with open(memfile, 'rb') as f:
        mem = bytearray(f.read())
    image_len = len(mem) - TUNE_LEN
    master, slave = os.openpty()
    tty.setraw(master)
    tty.setraw(slave)
    if os.path.lexists(link):
        os.remove(link)
    os.symlink(os.ttyname(slave), link)

    def stop(*_):
        os.remove(link)
        sys.exit(0)
    signal.signal(signal.SIGTERM, stop)
    signal.signal(signal.SIGINT, stop)

    def reply(cmd, addr, data):
        frame = bytes([0x68, cmd]) + struct.pack('<IH', addr, len(data)) + data
        os.write(master, frame + bytes([sum(frame) & 0xFF]))

    def answer(cmd, addr, length, data):
        base, end = (0, image_len) if cmd in b'IRW' else (image_len, len(mem))
        at = base + addr
        if at + length > end:
            return False
        if cmd == ord('I'):
            reply(cmd, addr, radio_id)
        elif cmd in b'RT':
            reply(cmd, addr, bytes(mem[at:at + length]))
        else:
            mem[at:at + length] = data
            with open(memfile, 'r+b') as f:
                f.seek(at)
                f.write(data)
            reply(cmd, addr, b'')
        return True

    buf = b''
    while True:
        buf += os.read(master, 4096)
        # Every whole request in the buffer is answered; a byte that starts none is dropped.
        while len(buf) >= 8:
            cmd = buf[1]
            addr, length = struct.unpack('<IH', buf[2:8])
            size = 9 + (length if cmd in b'WU' else 0)
            if buf[0] == 0x68 and cmd in b'IRWTU' and len(buf) < size:
                break
            if buf[0] == 0x68 and cmd in b'IRWTU' and buf[size - 1] == sum(buf[:size - 1]) & 0xFF \
                    and answer(cmd, addr, length, buf[8:size - 1]):
                buf = buf[size:]
            else:
                buf = buf[1:]


main()
