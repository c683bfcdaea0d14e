#!/bin/bash
# Setup and build (setup.sh), then runs the example under the 32-bit Mono.
set -euo pipefail
cd "$(dirname "$0")"
bash setup.sh
.mono32/mono example/bin/Debug/net48/Program.Example.exe "$@"
