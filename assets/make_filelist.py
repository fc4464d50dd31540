#!/usr/bin/env python3
# Writes StreamingAssets/files.txt, the file list AssetsUpdateManager reads: {"name": {"md5": lowercase hex, "size": n}}
# for every shipped file but the list itself and version.txt, and version.txt as "0.0.1.<hash of the list>" (the app's
# AppConst.VersionCode, then a resource part that changes with the files, so a copy made before updates itself).
# Run it after changing anything in StreamingAssets or MapAssets.
import hashlib, json, os

root = os.path.join(os.path.dirname(os.path.abspath(__file__)), 'StreamingAssets')
# mapFiles.txt (copied to the data path like the rest): the md5 of each map file the asset server serves from
# MapAssets/ and MapAssets/Config/, by name, which MapPreLoading checks its cached copies against.
maps = os.path.join(os.path.dirname(root), 'MapAssets')
md5s = {n: {'md5': hashlib.md5(open(os.path.join(d, n), 'rb').read()).hexdigest()} for d in (maps, os.path.join(maps, 'Config')) for n in sorted(os.listdir(d)) if os.path.isfile(os.path.join(d, n))}
open(os.path.join(root, 'mapFiles.txt'), 'w').write(json.dumps(md5s, sort_keys=True) + '\n')
files = {}
for d, _, names in os.walk(root):
    for n in names:
        rel = os.path.relpath(os.path.join(d, n), root).replace(os.sep, '/')
        if rel not in ('files.txt', 'version.txt'):
            data = open(os.path.join(d, n), 'rb').read()
            files[rel] = {'md5': hashlib.md5(data).hexdigest(), 'size': len(data)}
text = '{\n' + ',\n'.join(json.dumps(k) + ': ' + json.dumps(v) for k, v in sorted(files.items())) + '\n}\n'
open(os.path.join(root, 'files.txt'), 'w').write(text)
open(os.path.join(root, 'version.txt'), 'w').write('0.0.1.%s\n' % hashlib.md5(text.encode()).hexdigest()[:8])
