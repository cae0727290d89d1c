#!/usr/bin/env python3
"""Stand-in for the photo-finish camera (写真判定装置, Type NMF1000) on a serial line.

Every few seconds it sends one result telegram, in the NMF1000 layout of DeviceLayouts.xml:
STX + lane(1) + number(4) + minutes(2) + seconds(2) + milliseconds(3)
    + footer wind: sign(1) + meters(2, space-padded) + tenths(1) + ETX.
Usage: photofinish.py LINE [--every SECONDS]
"""
import argparse
import time

import devicecommon


def telegram(i):
    lane = i % 8 + 1
    number = 1200 + lane
    seconds, millis = 10 + i % 3, (123 * (i + 1)) % 1000
    wind = (-3, 5, 12, 18, 0)[i % 5]        # tenths of a metre per second
    return "%d%04d%02d%02d%03d%s%2d%d" % (lane, number, 0, seconds, millis, "-" if wind < 0 else "+",
                                          abs(wind) // 10, abs(wind) % 10)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("line")
    parser.add_argument("--every", type=float, default=3.0)
    args = parser.parse_args()
    fd = devicecommon.open_line(args.line)
    i = 0
    while True:
        text = telegram(i)
        devicecommon.send(fd, text)
        print("photofinish sent", text, flush=True)
        i += 1
        time.sleep(args.every)


if __name__ == "__main__":
    main()
