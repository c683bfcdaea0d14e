#!/bin/bash
# Setup and build (setup.sh), then the xunit tests under the 32-bit Mono. Extra arguments go to
# the runner (e.g. -class RuntimeTests). The last line is "N passed, N failed".
set -uo pipefail
cd "$(dirname "$0")"
bash setup.sh || { echo "0 passed, 1 failed (setup or build)"; exit 1; }
nuget=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: *//')
xml=$(mktemp)
.mono32/mono "$nuget/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" \
  tests/bin/Debug/net48/Tests.dll -noshadow -parallel none -nologo -xml "$xml" "$@"
rc=$?
count() { grep -o "<assembly [^>]*" "$xml" | grep -o " $1=\"[0-9]*\"" | grep -o '[0-9]*' || echo 0; }
passed=$(count passed); failed=$(( $(count failed) + $(count errors) ))
rm -f "$xml"
[ "$rc" -ne 0 ] && [ "$failed" -eq 0 ] && failed=1
echo "$passed passed, $failed failed"
[ "$rc" -eq 0 ] && [ "$failed" -eq 0 ]
