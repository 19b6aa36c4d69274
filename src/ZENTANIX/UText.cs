namespace ZENTANIX
{
    /// <summary>
    /// The program's texts: UText.resx (Chinese) and UText.en-US.resx, base name ZENTANIX.UText,
    /// read through Glob.GetString. The tree's fixed nodes take theirs by node name.
    /// </summary>
    internal class UText
    {
    }
}
