#!/usr/bin/env bash
# Builds and starts the wizard with the stand-in database (subiekt.db in this folder).
# Arguments go to the program: the first is the NIP ("demo" without one).
set -e
cd "$(dirname "$0")"
. ./env.sh
dotnet build Subiekt_excel_import/Subiekt_excel_import.csproj -nologo -v q
exec mono Subiekt_excel_import/bin/Debug/net48/Subiekt_excel_import.exe "$@"
