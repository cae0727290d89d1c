#!/bin/sh
# Builds the program and its tests, starts the throwaway database, runs the tests under Mono and
# Xvfb, and prints "N passed, N failed" last.
cd "$(dirname "$0")/.." || exit 1
sh MiteVio.DRADEBEX.CoreGadgets/db/pg.sh reset || exit 1
dotnet build DRADEBEX.sln -nologo -v q -clp:ErrorsOnly || exit 1
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net48)/xunit.console.exe
export MONO_IOMAP=all FONTCONFIG_FILE="$PWD/bin/Configurations/fonts.conf"
xvfb-run -a mono "$RUNNER" bin/DRADEBEX.Tests.dll -noshadow -xml bin/TestResults.xml -parallel none
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("bin/TestResults.xml").getroot().find("assembly")
print(f"{a.get('passed')} passed, {int(a.get('failed')) + int(a.get('errors', 0))} failed")
PY
