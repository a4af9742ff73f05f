#!/usr/bin/env bash
# Makes the reader's test disks: one 8 MiB MBR disk with two NTFS partitions, written as the
# four VMDK kinds the reader handles, each file gzipped into Fixtures/<createType>/.
# Needs root (FUSE mount), mkntfs and ntfs-3g (ntfs-3g), qemu-img (qemu-utils), python3.
#   partition 1: LBA 2048 (grain-aligned), 3 MiB, 4 KiB clusters
#   partition 2: LBA 8255 = 8192 + 63, so it starts 32256 bytes into a grain as an LBA-63
#                partition does; 3 MiB, 512-byte clusters
# Each holds the same tree (see fill below). Pattern files hold byte i = (i % 253) ^ seed,
# which the tests recompute. $UpCase (128 KiB that gzip cannot shrink, never read by the
# reader) is zeroed after unmounting to keep the fixtures small.
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
work="$(mktemp -d)"
trap 'mountpoint -q "$work/mnt" && umount "$work/mnt"; rm -rf "$work"' EXIT
mkdir "$work/mnt"

pattern() { python3 -c "import sys; sys.stdout.buffer.write(bytes((i % 253) ^ $2 for i in range($1)))"; }

fill() {
  local m="$work/mnt"
  mkdir -p "$m/Docs/Sub" "$m/OldDir" "$m/Empty"
  python3 - "$m" <<'PY'
import sys
m = sys.argv[1]
# Appending to two files in turn fragments them; on 512-byte clusters the run list of
# frag.bin outgrows its record, so it gets an $ATTRIBUTE_LIST and extension records.
for i in range(300):
    for name, seed in (('frag.bin', 4), ('frag2.bin', 5)):
        with open(m + '/Docs/' + name, 'ab') as f:
            f.write(bytes(((i * 512 + j) % 253) ^ seed for j in range(512)))
PY
  printf 'root file\n' > "$m/root.txt"
  printf 'hello from the reader test\n' > "$m/Docs/readme.txt"
  pattern 200000 1 > "$m/Docs/Sub/big.bin"          # non-resident, spans four 64 KiB grains
  pattern 4096 2 > "$m/Docs/Sub/holes.bin"          # 4 KiB data, 64 KiB hole, 4 KiB data
  pattern 4096 3 | dd of="$m/Docs/Sub/holes.bin" bs=4096 seek=17 conv=notrunc status=none
  pattern 6000 6 > "$m/Docs/gone.bin"
  printf 'old file\n' > "$m/OldDir/old.txt"
  touch -m -d '2001-05-06 12:00:00' "$m/Docs/readme.txt"
  touch -m -d '2003-03-03 12:00:00' "$m/Docs/Sub/big.bin" "$m/Docs/Sub/holes.bin"
  sync
  rm "$m/Docs/gone.bin"
  rm -r "$m/OldDir"
}

partition() { # file start-lba size-mib cluster
  truncate -s "$3M" "$1"
  mkntfs -F -Q -T -q -L "P$2" -c "$4" -p "$2" -H 255 -S 63 "$1"
  ntfs-3g "$1" "$work/mnt"
  fill
  umount "$work/mnt"
  local lcn
  lcn=$(ntfsinfo -v -i 10 "$1" | awk '/Runlist/ {getline; print $2; exit}')
  dd if=/dev/zero of="$1" bs="$4" seek=$((lcn)) count=$((131072 / $4)) conv=notrunc status=none
}

partition "$work/p1.img" 2048 3 4096
partition "$work/p2.img" 8255 3 512
truncate -s 8M "$work/disk.raw"
python3 - "$work/disk.raw" <<'PY'
import struct, sys
mbr = bytearray(512)
for n, (lba, sectors) in enumerate(((2048, 6144), (8255, 6144))):
    mbr[0x1BE + 16 * n:0x1CE + 16 * n] = struct.pack('<B3sB3sII', 0x80 if n == 0 else 0, b'\xfe\xff\xff', 7, b'\xfe\xff\xff', lba, sectors)
mbr[510:512] = b'\x55\xaa'
with open(sys.argv[1], 'r+b') as f:
    f.write(mbr)
PY
dd if="$work/p1.img" of="$work/disk.raw" bs=512 seek=2048 conv=notrunc status=none
dd if="$work/p2.img" of="$work/disk.raw" bs=512 seek=8255 conv=notrunc status=none

out="$work/out"
for kind in monolithicFlat monolithicSparse; do
  mkdir -p "$out/$kind"
  qemu-img convert -f raw -O vmdk -o subformat=$kind "$work/disk.raw" "$out/$kind/disk.vmdk"
done
# Split kinds: three extents of 3, 3 and 2 MiB, so extent edges fall inside both partitions.
split -b 3M -d -a 1 "$work/disk.raw" "$work/piece"
for kind in twoGbMaxExtentFlat twoGbMaxExtentSparse; do
  mkdir -p "$out/$kind"
  lines=""
  for n in 0 1 2; do
    sect=$(( $(stat -c %s "$work/piece$n") / 512 ))
    if [ $kind = twoGbMaxExtentFlat ]; then
      cp "$work/piece$n" "$out/$kind/disk-f00$((n + 1)).vmdk"
      lines+="RW $sect FLAT \"disk-f00$((n + 1)).vmdk\" 0"$'\n'
    else
      qemu-img convert -f raw -O vmdk -o subformat=$kind "$work/piece$n" "$work/s$n.vmdk"
      mv "$work/s$n-s001.vmdk" "$out/$kind/disk-s00$((n + 1)).vmdk"
      lines+="RW $sect SPARSE \"disk-s00$((n + 1)).vmdk\""$'\n'
    fi
  done
  qemu-img convert -f raw -O vmdk -o subformat=$kind "$work/disk.raw" "$work/whole.vmdk"
  awk -v l="$lines" '/^RW /{next} {print} /^# Extent description/{printf "%s", l}' "$work/whole.vmdk" > "$out/$kind/disk.vmdk"
  rm -f "$work"/whole*.vmdk
done

rm -rf "${here:?}"/monolithic* "$here"/twoGb*
for f in "$out"/*/*; do
  d="$here/$(basename "$(dirname "$f")")"
  mkdir -p "$d"
  gzip -9n < "$f" > "$d/$(basename "$f").gz"
done
du -cb "$here"/*/*.gz | tail -1
