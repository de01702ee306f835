// Writes the placeholder content that mgcb cannot build into the folder given (run by Game2.csproj):
// the XACT files that Game1 opens (global settings, a wave bank of silent 16-bit PCM waves, a sound
// bank whose cues each play one of them) and the videos as .xnb for VideoReader in stubs/Video.cs.
using System;
using System.IO;
using System.Text;

// The output folder is the first command-line argument.
string folder = args[0];
const int Rate = 8000;
const byte ZeroDecibels = 180;
// A cue's Category below indexes this array, so 2 is Music and 1 is Default.
string[] categories = { "Global", "Default", "Music" };
// cue, category, seconds
(string Name, ushort Category, double Seconds)[] cues =
{
    ("track0", 2, 3), ("track1", 2, 3), ("track2", 2, 3), ("track3", 2, 3), ("track4", 2, 3), ("track5", 2, 3),
    ("click", 1, 0.2), ("right", 1, 0.5), ("wrong", 1, 0.5)
};

Write("audio.xgs", w =>
{
    byte[] names = Encoding.ASCII.GetBytes(string.Join("\0", categories) + "\0");
    // The fixed header takes 77 bytes: 19, then 14 in the ushorts, then 44 in the eleven offsets.
    // Ten-byte category records put the names at 107. The 21 name bytes, each name ending in a
    // zero, put the end at 128.
    uint categoriesAt = 77, namesAt = categoriesAt + 10 * (uint)categories.Length, end = namesAt + (uint)names.Length;
    w.Write(Encoding.ASCII.GetBytes("XGSF"));
    w.Write((ushort)46); w.Write((ushort)42); w.Write((ushort)0); w.Write(0u); w.Write(0u); w.Write((byte)1);
    w.Write((ushort)categories.Length); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
    w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0);
    foreach (uint offset in new[] { categoriesAt, end, 0u, 0u, 0u, 0u, namesAt, end, end, 0u, 0u }) w.Write(offset);
    for (int c = 0; c < categories.Length; c++)
    {
        w.Write((byte)255); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)0);
        w.Write((ushort)0); w.Write(ZeroDecibels); w.Write((byte)(c == 2 ? 3 : 2));
    }
    w.Write(names);
});

Write("Wave Bank.xwb", w =>
{
    // The header takes 52 bytes and the bank data 84 (five ints and the 64-byte name), so entries
    // start at 136. Nine 24-byte entries put the waves at 352.
    int entriesAt = 52 + 84, wavesAt = entriesAt + 24 * cues.Length, length = 0;
    foreach (var cue in cues) length += Bytes(cue.Seconds);
    w.Write(Encoding.ASCII.GetBytes("WBND"));
    w.Write(46); w.Write(44);
    foreach (int value in new[] { 52, 84, entriesAt, 24 * cues.Length, 0, 0, 0, 0, wavesAt, length }) w.Write(value);
    w.Write(0); w.Write(cues.Length); w.Write(Padded("Wave Bank")); w.Write(24); w.Write(0); w.Write(4);
    int offset = 0;
    foreach (var cue in cues)
    {
        // The rate is packed from bit 5 up. Each offset is the sum of the earlier waves' sizes, so
        // the waves lie end to end.
        w.Write(0); w.Write(1 << 2 | Rate << 5 | 2 << 23 | 1 << 31); w.Write(offset); w.Write(Bytes(cue.Seconds)); w.Write(0); w.Write(0);
        offset += Bytes(cue.Seconds);
    }
    w.Write(new byte[length]);
});

Write("Sound Bank.xsb", w =>
{
    byte[] names = Encoding.ASCII.GetBytes(string.Join("\0", Array.ConvertAll(cues, cue => cue.Name)));
    // The header takes 74 bytes, then the 64-byte bank name, so cues start at 138. Nine 5-byte
    // cues put the sounds at 183, and nine 12-byte sounds put the names at 291.
    uint bankNamesAt = 74, cuesAt = bankNamesAt + 64, soundsAt = cuesAt + 5 * (uint)cues.Length, namesAt = soundsAt + 12 * (uint)cues.Length;
    w.Write(Encoding.ASCII.GetBytes("SDBK"));
    w.Write((ushort)46); w.Write((ushort)43); w.Write((ushort)0); w.Write(0u); w.Write(0u); w.Write((byte)1);
    w.Write((ushort)cues.Length); w.Write((ushort)0); w.Write((ushort)0); w.Write((ushort)0); w.Write((byte)1);
    w.Write((ushort)cues.Length); w.Write((ushort)names.Length); w.Write((ushort)0);
    foreach (uint offset in new[] { cuesAt, 0u, namesAt, 0u, 0u, 0u, bankNamesAt, 0u, 0u, 0u }) w.Write(offset);
    w.Write(Padded("Wave Bank"));
    for (int c = 0; c < cues.Length; c++) { w.Write((byte)0); w.Write(soundsAt + 12 * (uint)c); }
    for (int c = 0; c < cues.Length; c++)
    {
        w.Write((byte)0); w.Write(cues[c].Category); w.Write(ZeroDecibels); w.Write((short)0); w.Write((byte)0);
        // Sound c plays wave c, so the cue order has to match the wave bank's entry order.
        w.Write((ushort)0); w.Write((ushort)c); w.Write((byte)0);
    }
    w.Write(names);
});

WriteVideo("ccINTRO", 4000);
WriteVideo("ccEXTRO", 4000);
for (int q = 1; q <= 39; q++) WriteVideo("cc" + q, 2000);

void WriteVideo(string name, int milliseconds) => Write(name + ".xnb", w =>
{
    // The size at byte 6 is written as zero here and patched by the Seek once everything else is
    // written.
    w.Write(Encoding.ASCII.GetBytes("XNBd")); w.Write((byte)5); w.Write((byte)0); w.Write(0);
    w.Write7BitEncodedInt(1); w.Write("Microsoft.Xna.Framework.Content.VideoReader, Game2"); w.Write(0);
    // No shared resources follow. The object itself is read by reader 1, counted from 1: the only
    // reader listed.
    w.Write7BitEncodedInt(0); w.Write7BitEncodedInt(1);
    // VideoReader reads these in this order: duration in milliseconds, width, height.
    w.Write(milliseconds); w.Write(640); w.Write(360);
    w.Seek(6, SeekOrigin.Begin); w.Write((int)w.BaseStream.Length);
});

// Disposing the writer after the callback closes the file.
void Write(string name, Action<BinaryWriter> write)
{
    using BinaryWriter writer = new BinaryWriter(File.Create(Path.Combine(folder, name)));
    write(writer);
}

// Two bytes per sample, with the sample count truncated: 3 s gives 48000 bytes, 0.2 s gives 3200
// and 0.5 s gives 8000.
static int Bytes(double seconds) => 2 * (int)(Rate * seconds);

static byte[] Padded(string name)
{
    // The name is zero-padded to 64 bytes. A name longer than 64 ASCII bytes makes CopyTo throw.
    byte[] bytes = new byte[64];
    Encoding.ASCII.GetBytes(name).CopyTo(bytes, 0);
    return bytes;
}
