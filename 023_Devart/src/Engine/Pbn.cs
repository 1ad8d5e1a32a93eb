using ib;

/// <summary>
/// The comparison of a shared database with the linked folder. A working folder keeps no
/// base revision to compare with, so the comparison is the two-way one of SchemaCompareTask.
/// </summary>
internal class Pbn : SchemaCompareTask
{
    public Pbn(VbK session, tC host)
        : base(session, host)
    {
    }
}
