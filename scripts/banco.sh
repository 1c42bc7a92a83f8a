#!/usr/bin/env bash
# Prepara o banco PostgreSQL local (cluster 15/main) que faz as vezes do banco da empresa:
# instala o servidor se faltar, inicia o cluster, cria o papel e o banco "sigep", carrega
# src/Sigep_Manager/Schema.sql e então executa o comando dado, com SIGEP_CONEXAO definida.
# Uso: bash scripts/banco.sh COMANDO [ARGS...]
set -euo pipefail
cd "$(dirname "$0")/.."

if ! command -v pg_ctlcluster >/dev/null || [ ! -d /etc/postgresql/15/main ]; then
  apt-get update -q && DEBIAN_FRONTEND=noninteractive apt-get install -y -q postgresql
fi
# Vale o servidor que responde: o postmaster.pid e o .lock do socket de uma parada abrupta podem citar um processo vivo qualquer.
if ! pg_isready -q; then
  rm -f /var/lib/postgresql/15/main/postmaster.pid /var/run/postgresql/.s.PGSQL.5432 /var/run/postgresql/.s.PGSQL.5432.lock
  pg_ctlcluster 15 main start
fi

comoPostgres() { (cd / && runuser -u postgres -- "$@"); }
comoPostgres psql -tAc "SELECT 1 FROM pg_roles WHERE rolname = 'sigep'" | grep -q 1 ||
  comoPostgres psql -qc "CREATE ROLE sigep LOGIN PASSWORD 'sigep'"
comoPostgres psql -tAc "SELECT 1 FROM pg_database WHERE datname = 'sigep'" | grep -q 1 ||
  comoPostgres createdb -O sigep sigep
PGPASSWORD=sigep PGOPTIONS="-c client_min_messages=warning" psql -h localhost -U sigep -d sigep -q -v ON_ERROR_STOP=1 -f src/Sigep_Manager/Schema.sql

export SIGEP_CONEXAO="${SIGEP_CONEXAO:-Host=localhost;Port=5432;Username=sigep;Password=sigep;Database=sigep}"
exec "$@"
