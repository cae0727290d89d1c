#!/usr/bin/env python3
"""Stand-in for a field scoreboard on a serial line (フィールド電光掲示盤: MS132, MS800, VGA, FD-4, MS138,
and the NMS803 sub-board): it records every STX..ETX telegram it receives, one line each, into the
record file (and prints it). It sends nothing back.
Usage: fieldboard.py LINE RECORD_FILE [--name NAME]
"""
import argparse
import os

import devicecommon


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("line")
    parser.add_argument("record")
    parser.add_argument("--name", default="fieldboard")
    args = parser.parse_args()
    fd = devicecommon.open_line(args.line)
    recorder = devicecommon.Recorder(args.name, args.record)
    while True:
        if devicecommon.wait_readable(fd, 1.0):
            recorder.feed(os.read(fd, 4096))


if __name__ == "__main__":
    main()
