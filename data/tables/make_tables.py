#!/usr/bin/env python3
# Builds data/Document/android/<Name>.unity3d from each data/tables/<Name>.txt (header `type:name`, then rows;
# tab-separated; arrays comma-separated, int[][]/string[][] inner arrays split by ';'; an empty cell is 0/""/[])
# as back-to-back rows in the Packet encodings the rows' UnSerialize reads, and the placeholders in data/placeholders.txt
# (empty, or a few lines that describe a prefab or a scene, see AssetBundle.Describe in stubs/UnityEngine).
import glob
import hashlib
import os
import struct
import sys
import xml.etree.ElementTree as ET

HERE = os.path.dirname(os.path.abspath(__file__))
DATA = os.path.dirname(HERE)
OUT = os.path.join(DATA, "Document", "android")

NUMBERS = {
    "byte": "<B", "bool": "<?", "short": "<h", "ushort": "<H", "int": "<i", "uint": "<I",
    "long": "<q", "ulong": "<Q", "float": "<f", "double": "<d",
}


def put_string(text):
    raw = text.encode("utf-8")
    return struct.pack("<h", len(raw)) + raw


def put_number(kind, text):
    if text == "":
        text = "0"
    if kind in ("float", "double"):
        return struct.pack(NUMBERS[kind], float(text))
    if kind == "bool":
        return struct.pack(NUMBERS[kind], text not in ("0", "false"))
    return struct.pack(NUMBERS[kind], int(text))


def put_array(kind, text):
    items = text.split(",") if text != "" else []
    out = struct.pack("<h", len(items))
    for item in items:
        out += put_string(item) if kind == "string" else put_number(kind, item)
    return out


def put_cell(kind, text):
    if kind in NUMBERS:
        return put_number(kind, text)
    if kind == "string":
        return put_string(text)
    if kind == "vector3":
        parts = text.split(",") if text != "" else ["0", "0", "0"]
        if len(parts) != 3:
            raise ValueError("vector3 needs x,y,z: " + text)
        return b"".join(put_number("float", p) for p in parts)
    if kind.endswith("[][]"):
        inner = text.split(";") if text != "" else []
        return struct.pack("<h", len(inner)) + b"".join(put_array(kind[:-4], part) for part in inner)
    if kind.endswith("[]"):
        return put_array(kind[:-2], text)
    raise ValueError("unknown column type " + kind)


def read_lines(path):
    with open(path, encoding="utf-8") as f:
        return [line.rstrip("\r\n") for line in f]


def make_table(path, lines=None, target=None):
    lines = lines or read_lines(path)
    columns = [col.split(":", 1)[0] for col in lines[0].split("\t")]
    out = b""
    for number, line in enumerate(lines[1:], 2):
        if line == "":
            continue
        cells = line.split("\t")
        if len(cells) != len(columns):
            raise ValueError("%s:%d: %d cells for %d columns" % (path, number, len(cells), len(columns)))
        for kind, cell in zip(columns, cells):
            out += put_cell(kind, cell)
    name = os.path.splitext(os.path.basename(path))[0]
    with open(target or os.path.join(OUT, name + ".unity3d"), "wb") as f:
        f.write(out)


def make_patches():
    """The update server's patches (data/update*/): for each patch an updateinfo/Revision.xml names, the
    rows in <patch>.tables/<Name>.txt replace the row of data/tables/<Name>.txt with the same first cell (or are
    added at its end), built into <patch>/Document/android/<Name>.unity3d; then <patch>/filelist.xml lists every
    file of the patch with the version, size and md5 that InitServerConfig.UpdteLocalVersion reads and checks."""
    for revision in glob.glob(os.path.join(DATA, "update*", "updateinfo", "Revision.xml")):
        for version in ET.parse(revision).getroot().iter("Version"):
            patch = os.path.join(os.path.dirname(os.path.dirname(revision)), version.find("upgrade").get("filename")[:-4])
            for source in glob.glob(patch + ".tables/*.txt"):
                changed = read_lines(source)[1:]
                keys = {row.split("\t")[0]: row for row in changed if row != ""}
                lines = [keys.pop(row.split("\t")[0], row) for row in read_lines(os.path.join(HERE, os.path.basename(source)))]
                target = os.path.join(patch, "Document", "android", os.path.basename(source)[:-4] + ".unity3d")
                os.makedirs(os.path.dirname(target), exist_ok=True)
                make_table(source, lines + [row for row in changed if row.split("\t")[0] in keys], target)
            root = ET.Element("root")
            ET.SubElement(root, "Version", public=version.get("publicversion"))
            files = ET.SubElement(root, "filelist")
            for path in sorted(glob.glob(os.path.join(patch, "**", "*"), recursive=True)):
                name = os.path.relpath(path, patch).replace(os.sep, "/")
                if os.path.isfile(path) and name != "filelist.xml":
                    with open(path, "rb") as f:
                        data = f.read()
                    ET.SubElement(files, "add", filename=os.path.basename(path), path=name, size=str(len(data)),
                                  checktype="md5", checksum=hashlib.md5(data).hexdigest())
            ET.ElementTree(root).write(os.path.join(patch, "filelist.xml"), encoding="utf-8")


def make_placeholders():
    # a line starting with a tab goes on the placeholder above: "child/path<TAB>text", a text its prefab's label shows; in a scene, "child/path" names an object the code finds in it
    # (and see AssetBundle.Describe in stubs/UnityEngine: "PATH=TAG[:Component,...]", "PATH!Component,...")
    target = None
    with open(os.path.join(DATA, "placeholders.txt"), encoding="utf-8") as f:
        for line in f:
            if line.startswith("\t") and target is not None:
                with open(target, "ab") as out:
                    out.write(line[1:].rstrip("\r\n").encode("utf-8") + b"\n")
                continue
            name = line.strip()
            if name == "":
                continue
            target = os.path.join(DATA, name)
            os.makedirs(os.path.dirname(target), exist_ok=True)
            open(target, "wb").close()


def main():
    os.makedirs(OUT, exist_ok=True)
    for name in sorted(os.listdir(HERE)):
        if name.endswith(".txt"):
            make_table(os.path.join(HERE, name))
    make_placeholders()
    make_patches()


if __name__ == "__main__":
    sys.exit(main())
