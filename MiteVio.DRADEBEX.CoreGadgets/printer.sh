#!/bin/sh
# The default printer, on which 画面印刷 (CM02000) prints through Mono's System.Drawing and CUPS:
# Debian's CUPS with the cups-pdf printer "PDF", which writes each print as a PDF into ~/PDF of the
# user who prints. Installs cups and printer-driver-cups-pdf if they are missing (as root), starts
# cupsd if it isn't running, adds the printer and makes it the default.
need=""
for p in cups printer-driver-cups-pdf; do
  dpkg -s "$p" >/dev/null 2>&1 || need="$need $p"
done
if [ -n "$need" ]; then
  apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $need >/dev/null || exit 1
fi
if ! lpstat -r 2>/dev/null | grep -q "is running"; then
  mkdir -p /run/cups && /usr/sbin/cupsd || exit 1
  i=0
  until lpstat -r 2>/dev/null | grep -q "is running"; do
    i=$((i + 1)); [ $i -gt 50 ] && exit 1; sleep 0.2
  done
fi
lpstat -v PDF >/dev/null 2>&1 || lpadmin -p PDF -E -v cups-pdf:/ -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null || exit 1
[ "$(lpstat -d 2>/dev/null)" = "system default destination: PDF" ] || lpadmin -d PDF
