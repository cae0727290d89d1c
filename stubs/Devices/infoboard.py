#!/usr/bin/env python3
"""Stand-in for the electronic scoreboard (電光掲示盤, Mission.ini [Denko] IpList host:port) on TCP.

It accepts connections on 127.0.0.1:PORT and records every STX..ETX telegram received, one line each, into
the record file: a row's text "NN" + text, its colours "NN" + TAB + one digit per byte, an underline "NN_" +
colour (NN: row from 01). Clearing the board sends every row blank. It sends nothing back.
Usage: infoboard.py PORT RECORD_FILE
"""
import argparse
import socket

import devicecommon


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("port", type=int)
    parser.add_argument("record")
    args = parser.parse_args()
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(("127.0.0.1", args.port))
    server.listen(5)
    recorder = devicecommon.Recorder("infoboard", args.record)
    while True:
        client, _ = server.accept()
        with client:
            while True:
                data = client.recv(4096)
                if not data:
                    break
                recorder.feed(data)


if __name__ == "__main__":
    main()
