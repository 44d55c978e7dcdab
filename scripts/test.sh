#!/usr/bin/env bash
# Builds TMS.sln and runs the xunit tests under Mono (on a virtual display: the WinForms tests open forms); prints "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build TMS.sln -nologo -v q -clp:ErrorsOnly
runner="$(ls -d "${NUGET_PACKAGES:-$HOME/.nuget/packages}"/xunit.runner.console/2.9.3/tools/net472)/xunit.console.exe"
mkdir -p TestResults
set +e
xvfb-run -a -s "-screen 0 1280x1024x24" mono "$runner" tests/bin/Debug/net48/TMS.Tests.dll tests/Client/bin/Debug/net48/TMS.Client.Tests.dll -noshadow -parallel none -xml TestResults/tests.xml
code=$?
set -e
python3 - <<'PY'
import xml.etree.ElementTree as ET
total = failed = skipped = errors = 0
for a in ET.parse('TestResults/tests.xml').getroot().findall('assembly'):
    total += int(a.get('total')); failed += int(a.get('failed')); skipped += int(a.get('skipped'))
    errors += int(a.get('errors', '0'))
print(f"{total - failed - skipped} passed, {failed + errors} failed, {skipped} skipped")
PY
exit $code
