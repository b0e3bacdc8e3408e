#!/usr/bin/env bash
# Builds every project that compiles, reports the main program's compile progress, and runs the
# xunit tests of tests/ under Mono. Used by .ci/run; see README.
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The main program (005_tabbles/tabbles.csproj) does not compile yet: the progress check lists its
# errors and fails when a file of .ci/clean-files has one.
projects=(
  003_Db/Db.csproj
  006_TabblesOutlookAddInCommon/TabblesOutlookAddInCommon.csproj
  010_RegistrationManager/RegistrationManager.csproj
  stubs/Xceed/Xceed.csproj
  CrashReportFsharp/CrashReportFsharp.csproj
  stubs/SharpShell/SharpShell.csproj
  009_OverlayHandlerCommon/OverlayHandlerCommon.csproj
  008_ZaldeLin/ZaldeLin.csproj
  015_OverlayHandlerSpecial/OverlayHandlerSpecial.csproj
  012_ContextMenu/ContextMenu.csproj
  examples/explorer-host/explorer-host.csproj
)
for p in "${projects[@]}"; do
  echo "== build $p"
  dotnet build "$p" -nologo -v:q -clp:ErrorsOnly
done
echo "== progress of 005_tabbles/tabbles.csproj"
../shared/progress/check 005_tabbles/tabbles.csproj .ci/clean-files
runner=~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe
passed=0; failed=0
for t in tests/*/*.Tests.csproj; do
  [ -e "$t" ] || continue
  name=$(basename "$t" .csproj)
  echo "== test $name"
  dotnet build "$t" -nologo -v:q -clp:ErrorsOnly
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
