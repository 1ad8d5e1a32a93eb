/// <summary>
/// What an operation does: its kind and the sides it moves objects from and to.
/// </summary>
internal class GbN
{
    public GbN(DU operation, jc source, jc target)
    {
        Operation = operation;
        Source = source;
        Target = target;
    }

    public DU Operation { get; private set; }

    public jc Source { get; private set; }

    public jc Target { get; private set; }
}
