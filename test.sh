#!/usr/bin/env bash
# Builds the whole suite and runs its tests under Mono (see README).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# The trial start is kept in Mono's registry: the tests get a new one on each run, as a new install has.
export MONO_REGISTRY_PATH="$(mktemp -d)"
trap 'rm -rf "$MONO_REGISTRY_PATH"' EXIT
dotnet build LogonSuite.sln -nologo -v q
# A printer for Mono's System.Drawing.Printing (paper sizes): the CUPS queue "PDF" of cups-pdf, as default.
if command -v lpadmin >/dev/null && ! lpstat -d 2>/dev/null | grep -q 'system default destination:'; then
  pgrep -x cupsd >/dev/null || cupsd
  for _ in $(seq 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
  lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd && lpadmin -d PDF
fi
# Mono's file dialogs open in the Desktop folder; while it is missing (a new machine) they refuse every file, and its save
# dialog can crash libgdiplus.
mkdir -p "$HOME/Desktop"
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
xvfb-run -a mono "$RUNNER" tests/LogonSuite.Tests/bin/Debug/LogonSuite.Tests.dll -parallel none -noshadow "$@"
