#!/usr/bin/env python3
"""Stand-in for a wind gauge (風向・風速計, Type WindGauge): the track wind gauge and the field wind gauge.

Every few seconds it sends one reading, in the WindGauge layout of DeviceLayouts.xml:
STX + sign(1) + metres(1) + tenths(1) + ETX, e.g. "+12" = +1.2 m/s.
Usage: windgauge.py LINE [--every SECONDS] [--start TENTHS]
"""
import argparse
import time

import devicecommon


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("line")
    parser.add_argument("--every", type=float, default=3.0)
    parser.add_argument("--start", type=int, default=12, help="first reading in tenths of m/s")
    args = parser.parse_args()
    fd = devicecommon.open_line(args.line)
    tenths = args.start
    while True:
        text = "%s%d%d" % ("-" if tenths < 0 else "+", abs(tenths) // 10, abs(tenths) % 10)
        devicecommon.send(fd, text)
        print("windgauge sent", text, flush=True)
        tenths = tenths + 3 if tenths < 25 else -7
        time.sleep(args.every)


if __name__ == "__main__":
    main()
