#!/usr/bin/env bash
# Installs what is missing, builds everything and runs all tests.
set -e
cd "$(dirname "$0")/.."
. ./env.sh
dotnet build tests/Tests.csproj -nologo -v q
mono "${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" tests/bin/Debug/net48/Tests.dll
