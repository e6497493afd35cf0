// The other part of test1: the settings its constructor gives and Update reads.
public partial class test1
{
    public float maxSize;
    public float minSize;
    public float speed;
}
