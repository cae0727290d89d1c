#!/bin/sh
# Starts every device stand-in of this folder for MN08000 (and the field pages, MN01900): one socat
# pseudo-terminal pair per serial device, /dev/ttyDRADEBEX_<device> for the program (the ComPort
# settings) and $DIR/<device> for the stand-in, plus the TCP stand-ins on 127.0.0.1.
# Records and logs go to $DIR (default /tmp/dradebex-devices); stop.sh ends what this started.
# Usage: sh stubs/Devices/start.sh [DIR]
HERE=$(cd "$(dirname "$0")" && pwd)
DIR=${1:-/tmp/dradebex-devices}
mkdir -p "$DIR"
[ -f "$DIR/pids" ] && sh "$HERE/stop.sh" "$DIR"
: > "$DIR/pids"

pair() {  # pair DEVICE: /dev/ttyDRADEBEX_DEVICE <-> $DIR/DEVICE
    socat pty,link=/dev/ttyDRADEBEX_$1,raw,echo=0 pty,link="$DIR/$1",raw,echo=0 2>>"$DIR/socat.log" &
    echo $! >> "$DIR/pids"
    i=0
    while [ ! -e "$DIR/$1" ] || [ ! -e "/dev/ttyDRADEBEX_$1" ]; do
        i=$((i + 1)); [ $i -gt 50 ] && { echo "socat pair $1 not made" >&2; exit 1; }
        sleep 0.1
    done
}

run() {  # run NAME PROGRAM ARGS...: a stand-in, its output in $DIR/NAME.out
    name=$1; shift
    python3 "$HERE/$@" >"$DIR/$name.out" 2>&1 &
    echo $! >> "$DIR/pids"
}

for device in Track TrackWind JumpDistance ThrowingDistance FieldWind ScoreBoard SubScoreBoard; do
    pair $device
done
run photofinish      photofinish.py   "$DIR/Track"
run trackwind        windgauge.py     "$DIR/TrackWind" --start 12
run fieldwind        windgauge.py     "$DIR/FieldWind" --start -3
run jumpdistance     distancemeter.py "$DIR/JumpDistance" "$DIR/jumpdistance.log" --name jumpdistance --start 745
run throwingdistance distancemeter.py "$DIR/ThrowingDistance" "$DIR/throwingdistance.log" --name throwingdistance --start 6855
run fieldboard       fieldboard.py    "$DIR/ScoreBoard" "$DIR/fieldboard.log" --name fieldboard
run subscoreboard    fieldboard.py    "$DIR/SubScoreBoard" "$DIR/subscoreboard.log" --name nms803
run vgaboard         vgaboard.py      54330 "$DIR/vgaboard.log"
run infoboard        vgaboard.py      54332 "$DIR/infoboard.log" --name infoboard
run falsestart       falsestart.py    54331
echo "device stand-ins started; records in $DIR"
