# Makes TraderMobileDroid.Resource with Debian's aapt, as Xamarin.Android's Resource.designer.cs.
# usage: aapt_resource.py <project dir> <work dir> <output .cs>
import glob, os, re, shutil, subprocess, sys

project, work, output = sys.argv[1:4]
resources = os.path.join(project, 'Resources')
res, gen = os.path.join(work, 'res'), os.path.join(work, 'gen')
shutil.rmtree(work, ignore_errors=True)

# aapt takes only lower-case file names; keep the original case for the C# names.
names = {}
for folder in os.listdir(resources):
    kind = folder.split('-')[0]
    if kind != 'values':
        for file in os.listdir(os.path.join(resources, folder)):
            name = file.split('.')[0]
            names.setdefault(kind, {})[name.lower()] = name

def lower_reference(match):
    kind, name = match.group(1), match.group(2)
    return '@%s/%s' % (kind, name.lower()) if name in names.get(kind, {}).values() else match.group(0)

for folder in os.listdir(resources):
    os.makedirs(os.path.join(res, folder))
    for file in os.listdir(os.path.join(resources, folder)):
        with open(os.path.join(resources, folder, file), encoding='utf-8') as source:
            text = re.sub(r'@(\w+)/([\w.]+)', lower_reference, source.read())
        with open(os.path.join(res, folder, file.lower()), 'w', encoding='utf-8') as copy:
            copy.write(text)

os.makedirs(gen)
if subprocess.call(['aapt', 'package', '-f', '-m', '-J', gen, '-M', os.path.join(project, 'Properties', 'AndroidManifest.xml'),
                    '-S', res, '-I', '/usr/share/android-framework-res/framework-res.apk']) != 0:
    sys.exit('aapt failed')

classes = {'anim': 'Animation', 'attr': 'Attribute', 'dimen': 'Dimension', 'bool': 'Boolean'}
java = open(glob.glob(os.path.join(gen, '**', 'R.java'), recursive=True)[0], encoding='utf-8').read()
lines = ['namespace TraderMobileDroid', '{', '\tpublic partial class Resource', '\t{']
for kind, body in re.findall(r'public static final class (\w+) \{(.*?)\n    \}', java, re.S):
    lines += ['\t\tpublic partial class %s' % classes.get(kind, kind[0].upper() + kind[1:]), '\t\t{']
    for array, name, value in re.findall(r'public static final int(\[\])? (\w+)\s*=\s*([^;]+);', body):
        name = names.get(kind, {}).get(name, name)
        if array:
            lines.append('\t\t\tpublic static int[] %s = new int[] %s;' % (name, ' '.join(value.split())))
        else:
            lines.append('\t\t\tpublic const int %s = %s;' % (name, value))
    lines.append('\t\t}')
lines += ['\t}', '}', '']
os.makedirs(os.path.dirname(output), exist_ok=True)
with open(output, 'w', encoding='utf-8') as designer:
    designer.write('\n'.join(lines))
