#!/usr/bin/env bash
# Builds the whole suite and runs its tests under Mono (see README).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build LogonSuite.sln -nologo -v q
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$RUNNER" tests/LogonSuite.Tests/bin/Debug/LogonSuite.Tests.dll -parallel none -noshadow "$@"
