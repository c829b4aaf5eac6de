#!/usr/bin/env bash
# Scale stand-in: writes one weight frame, as the scale sends it, into the pty whose other end
# the program opens as the scale's port. Usage: stubs/scale.sh 12.50 [pty, default .run/scale-in]
printf 'ST,GS,+ %6sKG\r\n' "${1:?weight in kg}" > "${2:-$(dirname "$0")/../.run/scale-in}"
