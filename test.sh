#!/usr/bin/env bash
# Builds the library and runs all tests on Debian, installing what is missing (Mono, libgdiplus,
# PostgreSQL) and creating the test database plantit_test from the schema file.
set -euo pipefail
cd "$(dirname "$0")"
need=()
command -v mono >/dev/null || need+=(mono-complete)
ldconfig -p | grep -q libgdiplus || need+=(libgdiplus)
if [ ${#need[@]} -gt 0 ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq "${need[@]}" >/dev/null
fi
./setup-db.sh plantit_test
dotnet test tests/Common.Tests.csproj
