#!/bin/sh
# Starts the program: sh start.sh [PAGEID]
# Brings up the database if needed, builds, and runs bin/MiteVio.DRADEBEX.exe under Mono.
cd "$(dirname "$0")" || exit 1
sh MiteVio.DRADEBEX.CoreGadgets/db/pg.sh start || exit 1
sh MiteVio.DRADEBEX.CoreGadgets/printer.sh || echo "no default printer: 画面印刷 won't print (MiteVio.DRADEBEX.CoreGadgets/printer.sh)" >&2
dotnet build DRADEBEX.sln -nologo -v q -clp:ErrorsOnly || exit 1
export MONO_IOMAP=all FONTCONFIG_FILE="$PWD/bin/Configurations/fonts.conf"
exec mono bin/MiteVio.DRADEBEX.exe "$@"
