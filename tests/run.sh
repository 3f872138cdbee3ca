#!/usr/bin/env bash
# Builds the program, the stand-ins and the tests, then runs the tests under Mono in Xvfb.
set -euo pipefail
cd "$(dirname "$0")/.."
dotnet build stubs/RefiningPlugin --nologo -v q
dotnet build tests --nologo -v q
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$runner" tests/bin/Debug/net48/Tests.dll -noshadow -parallel none
