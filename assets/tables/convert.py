#!/usr/bin/env python3
# Makes ../StreamingAssets/conf.zip (read by ConfLoader) from the <Bean>.tsv tables in this folder.
# A .tsv has a header of name:type columns (type int or str) in the order the bean's LoadData
# reads them, then one row per line, tab-separated. Each table becomes <Bean>.bytes in the archive,
# as Java's DataOutputStream writes it: an int as 4 big-endian bytes, a str as a 2-byte big-endian
# length and its UTF-8 bytes. The archive is not encrypted.
import glob, os, struct, zipfile

here = os.path.dirname(os.path.abspath(__file__))
with zipfile.ZipFile(os.path.join(here, '..', 'StreamingAssets', 'conf.zip'), 'w') as z:
    for path in sorted(glob.glob(os.path.join(here, '*.tsv'))):
        lines = open(path, encoding='utf-8').read().splitlines()
        types = [c.split(':')[1] for c in lines[0].split('\t')]
        data = b''
        for n, line in enumerate(lines[1:], 2):
            if not line.strip():
                continue
            cells = line.split('\t')
            if len(cells) != len(types):
                raise SystemExit('%s:%d: %d cells, header has %d' % (path, n, len(cells), len(types)))
            for t, v in zip(types, cells):
                if t == 'int':
                    data += struct.pack('>i', int(v))
                else:
                    b = v.encode('utf-8')
                    data += struct.pack('>H', len(b)) + b
        info = zipfile.ZipInfo(os.path.basename(path)[:-4] + '.bytes', (2000, 1, 1, 0, 0, 0))
        info.compress_type = zipfile.ZIP_DEFLATED
        z.writestr(info, data)
