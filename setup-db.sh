#!/usr/bin/env bash
# Creates (or re-creates) a PlantIT database on this machine's PostgreSQL from the schema file:
#   ./setup-db.sh [database]      (default: plantit)
# Installs and starts PostgreSQL where it is missing or stopped; user postgres, password postgres.
set -euo pipefail
cd "$(dirname "$0")"
db="${1:-plantit}"
if ! command -v pg_ctlcluster >/dev/null; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq postgresql >/dev/null
fi
pg_isready -q -h localhost || service postgresql start >/dev/null
for _ in $(seq 30); do pg_isready -q -h localhost && break; sleep 1; done
su postgres -c "psql -q -c \"ALTER USER postgres PASSWORD 'postgres'\"" >/dev/null
su postgres -c "dropdb --if-exists $db && createdb $db"
PGPASSWORD=postgres psql -h localhost -U postgres -d "$db" -q -v ON_ERROR_STOP=1 -f src/DataModel.sql 2>&1 | grep -v NOTICE || true
echo "database $db ready"
