"""Shared by the device stand-ins in this folder (not a stand-in itself).

The serial stand-ins sit on one end of a pseudo-terminal pair made by socat (start.sh); the program
opens the other end (/dev/ttyDRADEBEX_<device>) as its COM port. Telegrams are STX (0x02) + fields +
ETX (0x03), Shift-JIS, in the layout of Configurations/DeviceLayouts.xml.
"""
import datetime
import os
import select

STX, ETX = 0x02, 0x03


def open_line(path):
    """The stand-in's end of the pseudo-terminal pair (socat already set it raw)."""
    return os.open(path, os.O_RDWR | os.O_NOCTTY)


def send(fd, text):
    os.write(fd, bytes([STX]) + text.encode("shift_jis") + bytes([ETX]))


def show(frame):
    """A received frame as one line of text: control bytes as <STX>, <ETX>, <xx>."""
    out = []
    for ch in frame.decode("shift_jis", "backslashreplace"):
        if ch == "\x02":
            out.append("<STX>")
        elif ch == "\x03":
            out.append("<ETX>")
        elif ch == "\r":
            out.append("<CR>")
        elif ch == "\n":
            out.append("<LF>")
        elif ord(ch) < 0x20:
            out.append("<%02x>" % ord(ch))
        else:
            out.append(ch)
    return "".join(out)


class Recorder:
    """Cuts STX..ETX frames out of the bytes received and appends each to the record file."""

    def __init__(self, name, record_path):
        self.name = name
        self.record_path = record_path
        self.pending = bytearray()

    def feed(self, data):
        self.pending += data
        while True:
            start = self.pending.find(bytes([STX]))
            if start < 0:
                self.pending.clear()
                return
            end = self.pending.find(bytes([ETX]), start + 1)
            if end < 0:
                del self.pending[:start]
                return
            self.write(bytes(self.pending[start:end + 1]))
            del self.pending[:end + 1]

    def write(self, frame):
        line = "%s %s %s" % (datetime.datetime.now().strftime("%H:%M:%S.%f")[:-3], self.name, show(frame))
        print(line, flush=True)
        if self.record_path:
            with open(self.record_path, "a", encoding="utf-8") as f:
                f.write(line + "\n")


def wait_readable(fd, seconds):
    """True when the line has bytes to read within the time given."""
    return bool(select.select([fd], [], [], seconds)[0])
