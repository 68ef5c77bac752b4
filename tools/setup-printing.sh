#!/usr/bin/env bash
# Printing on this machine: CUPS with a raw queue "Receipt" whose jobs stay in /var/spool/cups, and
# the receipt font 宋体 mapped to an installed Chinese font. Run as root.
set -euo pipefail
sed -i 's/^#\?FileDevice.*/FileDevice Yes/' /etc/cups/cups-files.conf
pgrep -x cupsd >/dev/null || cupsd
for i in $(seq 1 50); do lpstat -r >/dev/null 2>&1 && break; sleep 0.2; done
lpstat -p Receipt >/dev/null 2>&1 || lpadmin -p Receipt -E -v file:///dev/null -m raw 2>/dev/null
lpadmin -d Receipt
cat > /etc/fonts/local.conf <<'XML'
<?xml version="1.0"?>
<!DOCTYPE fontconfig SYSTEM "fonts.dtd">
<fontconfig>
  <alias binding="same"><family>宋体</family><prefer><family>WenQuanYi Zen Hei</family></prefer></alias>
</fontconfig>
XML
fc-cache -f >/dev/null
