#!/usr/bin/env bash
# Builds everything, starts the program (./start.sh), runs the NUnit tests under Mono and prints
# 'N passed, N failed'. Exits non-zero when a test fails.
set -euo pipefail
cd "$(dirname "$0")"
./start.sh
trap './start.sh stop' EXIT
dotnet build tests/LanviRen.Tests.csproj -nologo -v q
RUNNER=$(ls -d ~/.nuget/packages/nunit.consolerunner/3.16.3/tools)/nunit3-console.exe
set +e
mono "$RUNNER" tests/bin/LanviRen.Tests.dll --noheader --workers=1 --result=.run/TestResult.xml
set -e
python3 - <<'PY'
import sys, xml.etree.ElementTree as ET
r = ET.parse('.run/TestResult.xml').getroot()
passed, failed = int(r.get('passed')), int(r.get('failed'))
print(f"{passed} passed, {failed} failed")
sys.exit(1 if failed or not passed else 0)
PY
