#!/usr/bin/env python3
"""Stand-in for the false-start (reaction-time) detector (フライング判定装置) on TCP.

It connects to the program's listener (FalseStart Port) on 127.0.0.1 and sends one CSV in UTF-8:
meet, event, sub, round, heat, then one "lane,reaction time" pair per lane. With --every it sends again
every so many seconds. A refused connection (the page is not connected yet) is retried.
Usage: falsestart.py PORT [--every SECONDS] [--lanes N]
"""
import argparse
import socket
import time


def csv_text(n, lanes):
    values = ["1", "101", "0", "1", str(n % 3 + 1)]
    for lane in range(1, lanes + 1):
        values += [str(lane), "0.%03d" % (118 + 7 * lane + n)]
    return ",".join(values)


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("port", type=int)
    parser.add_argument("--every", type=float, default=0, help="send again every so many seconds (0: once)")
    parser.add_argument("--lanes", type=int, default=8)
    args = parser.parse_args()
    n = 0
    while True:
        text = csv_text(n, args.lanes)
        try:
            with socket.create_connection(("127.0.0.1", args.port), timeout=5) as s:
                s.sendall(text.encode("utf-8"))
            print("falsestart sent", text, flush=True)
            n += 1
            if args.every <= 0:
                return
            time.sleep(args.every)
        except OSError:
            time.sleep(1)


if __name__ == "__main__":
    main()
