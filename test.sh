#!/bin/bash
# Builds the solution and runs the tests with xunit's console runner under Mono, on a virtual display.
set -e
root="$(cd "$(dirname "$0")" && pwd)"
dotnet build "$root/DorreRen.sln" -c Debug -v q -nologo
runner="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
# The add-in keeps its settings under a relative folder on Mono: run where that lands in the build output.
cd "$root/tests/bin/Debug/net48"
xvfb-run -a mono "$runner" Tests.dll -parallel none "$@"
