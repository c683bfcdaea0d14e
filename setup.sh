#!/bin/bash
# Installs what the project needs (as root), extracts a 32-bit Mono into .mono32/, builds the
# Windows/MSVC stand-in library and the tests and example. Work already done is skipped.
set -euo pipefail
cd "$(dirname "$0")"
rt=$PWD/.mono32

a32=armhf; cc=arm-linux-gnueabihf-gcc; ccpkg=gcc-arm-linux-gnueabihf
[ "$(dpkg --print-architecture)" = amd64 ] && { a32=i386; cc=i686-linux-gnu-gcc; ccpkg=gcc-i686-linux-gnu; }
pkgs="mono-devel $ccpkg libc6:$a32 zlib1g:$a32 libgssapi-krb5-2:$a32 libonig5:$a32 libjpeg62-turbo:$a32"

# 1. Debian packages
if ! dpkg -s $pkgs >/dev/null 2>&1; then
  dpkg --print-foreign-architectures | grep -qx $a32 || dpkg --add-architecture $a32
  apt-get update -q
  DEBIAN_FRONTEND=noninteractive apt-get install -y -q $pkgs
fi

# 2. The 32-bit Mono runtime, extracted (it cannot be installed beside the native one), and
#    .mono32/mono, which runs it with its config
if [ ! -f "$rt/config" ]; then
  rm -rf "$rt" && mkdir -p "$rt/deb"
  (cd "$rt/deb" && apt-get download -q -o APT::Sandbox::User=root mono-runtime-sgen:$a32 mono-runtime-common:$a32)
  for d in "$rt"/deb/*.deb; do dpkg -x "$d" "$rt"; done
  rm -rf "$rt/deb"
  ln -sf libmono-native.so.0.0.0 "$rt/usr/lib/libmono-native.so"
  printf '#!/bin/sh\nMONO_CONFIG=%s/config exec %s/usr/bin/mono-sgen "$@"\n' "$rt" "$rt" > "$rt/mono"
  chmod +x "$rt/mono"
  sed "s#\$mono_libdir#$rt/usr/lib#g" "$rt/etc/mono/config" > "$rt/config.tmp"
  mv "$rt/config.tmp" "$rt/config"
fi

# 3. The stand-in library, 32-bit
lib=stubs/libwin32.so
if [ ! -f $lib ] || [ -n "$(find stubs -name '*.[ch]' -newer $lib)" ]; then
  $cc -shared -fPIC -O1 -Wall -o $lib stubs/*.c
fi

# 4. Build, then put the stand-in and the dll map beside every built Program.dll
for p in tests/Tests.csproj example/Example.csproj; do
  dotnet build -nologo -v q $p > "$rt/build.log" 2>&1 || { grep -E 'error|rror\(s\)' "$rt/build.log" | sort -u | head -n 40; exit 1; }
done
for d in $(find src tests example -path '*/bin/*' -name Program.dll -printf '%h\n'); do
  cp -u $lib src/Program.dll.config "$d/"
done
