#!/usr/bin/env bash
# Builds every project and runs the xunit tests of tests/ under Mono. Used by .ci/run; see README.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
echo "== build tabbles.sln"
dotnet build tabbles.sln -nologo -v:q -clp:ErrorsOnly
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
passed=0; failed=0
for t in tests/*/*.Tests.csproj; do
  [ -e "$t" ] || continue
  name=$(basename "$t" .csproj)
  echo "== test $name"
  out=$(mktemp)
  set +e
  HOME=$(mktemp -d) xvfb-run -a mono "$runner" "$(dirname "$t")/bin/Debug/net48/$name.dll" -noappdomain -parallel none | tee "$out"
  set -e
  total=$(grep -Eo 'Total: [0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
  bad=$(grep -Eo '(Errors|Failed): [0-9]+' "$out" | awk '{s+=$2} END {print s+0}')
  [ "$total" -gt 0 ] || bad=$((bad + 1))
  passed=$((passed + total - bad)); failed=$((failed + bad))
  rm -f "$out"
done
echo "$passed passed, $failed failed"
[ "$failed" -eq 0 ]
