#!/bin/bash
# Baut alle Teile nach out/ und fuehrt die Tests unter Mono aus (braucht DISPLAY fuer Windows Forms).
set -e
cd "$(dirname "$0")"
dotnet build UpdateClient.slnx -nologo -clp:ErrorsOnly
RUNNER="$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all mono "$RUNNER" tests/bin/UpdateClient.Tests.dll -noshadow -noappdomain -xml tests/bin/results.xml
