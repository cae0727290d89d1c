#!/usr/bin/env python3
"""Stand-in for the boards reached over TCP: the VGA field scoreboard server (フィールド電光サーバ, ScoreBoard
FDenkoSvr host:port) and, with --name infoboard, the electronic scoreboard (電光掲示盤, Mission.ini [Denko] IpList).

It accepts connections on 127.0.0.1:PORT and records every STX..ETX telegram received, one line each, into
the record file: for the VGA board "10"/"11" + length + CSV, "920000", "910000"; for the electronic
scoreboard a row's text "NN" + text, its colours "NN" + TAB + one digit per byte, an underline "NN_" +
colour (NN: row from 01; clearing the board sends every row blank). It sends nothing back.
Usage: vgaboard.py PORT RECORD_FILE [--name NAME]
"""
import argparse
import socket

import devicecommon


def main():
    parser = argparse.ArgumentParser(description=__doc__.splitlines()[0])
    parser.add_argument("port", type=int)
    parser.add_argument("record")
    parser.add_argument("--name", default="vgaboard")
    args = parser.parse_args()
    server = socket.socket(socket.AF_INET, socket.SOCK_STREAM)
    server.setsockopt(socket.SOL_SOCKET, socket.SO_REUSEADDR, 1)
    server.bind(("127.0.0.1", args.port))
    server.listen(5)
    recorder = devicecommon.Recorder(args.name, args.record)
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
