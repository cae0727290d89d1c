#!/bin/sh
# Ends the device stand-ins that start.sh started (by the process ids it wrote) and removes the links.
# Usage: sh stubs/Devices/stop.sh [DIR]
DIR=${1:-/tmp/dradebex-devices}
if [ -f "$DIR/pids" ]; then
    while read -r pid; do
        kill "$pid" 2>/dev/null
    done < "$DIR/pids"
    rm -f "$DIR/pids"
fi
for device in Track TrackWind JumpDistance ThrowingDistance FieldWind ScoreBoard SubScoreBoard; do
    rm -f "/dev/ttyDRADEBEX_$device" "$DIR/$device"
done
