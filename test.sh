#!/usr/bin/env bash
# Builds everything and runs the tests; the last line is "N passed, N failed".
set -uo pipefail
ROOT="$(cd "$(dirname "$0")" && pwd)"
"$ROOT/start.sh" build || exit 1
out="$(mktemp)"
dotnet test "$ROOT/tests" -nologo 2>&1 | tee "$out"
rc=${PIPESTATUS[0]}
line="$(grep -E '(Passed|Failed)!|Total tests' "$out" | tail -1)"
passed="$(grep -oE 'Passed: *[0-9]+' <<<"$line" | grep -oE '[0-9]+' || echo 0)"
failed="$(grep -oE 'Failed: *[0-9]+' <<<"$line" | grep -oE '[0-9]+' || echo 0)"
echo "${passed:-0} passed, ${failed:-0} failed"
[ "$rc" -eq 0 ] && [ "${failed:-0}" -eq 0 ]
