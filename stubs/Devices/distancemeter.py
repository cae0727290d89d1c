#!/usr/bin/env python3
"""Stand-in for a distance meter (距離計測機, Type DistanceMeter): horizontal jumps or throws.

Every few seconds it sends one measurement, in the DistanceMeter layout of DeviceLayouts.xml:
STX + metres(2) + centimetres(2) + ETX, e.g. "0745" = 7m45.
The field scoreboard of those events is driven over the meter's line, so every telegram the program
sends on this line is recorded (one line per STX..ETX frame) into the record file.
Usage: distancemeter.py LINE RECORD_FILE [--every SECONDS] [--start CM]
"""
import argparse
import os
import time

import devicecommon


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("line")
    parser.add_argument("record")
    parser.add_argument("--every", type=float, default=3.0)
    parser.add_argument("--start", type=int, default=745, help="first measurement in centimetres")
    parser.add_argument("--name", default="distancemeter")
    args = parser.parse_args()
    fd = devicecommon.open_line(args.line)
    recorder = devicecommon.Recorder(args.name, args.record)
    cm = args.start
    next_send = time.time()
    while True:
        if time.time() >= next_send:
            text = "%02d%02d" % (cm // 100, cm % 100)
            devicecommon.send(fd, text)
            print(args.name, "sent", text, flush=True)
            cm = cm + 7 if cm < args.start + 300 else args.start
            next_send = time.time() + args.every
        if devicecommon.wait_readable(fd, max(0.0, next_send - time.time())):
            recorder.feed(os.read(fd, 4096))


if __name__ == "__main__":
    main()
