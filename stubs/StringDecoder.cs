// Stand-in for the program's hidden string table. It decodes nothing: each number comes back as
// its own invariant text, so every hidden string stays one distinct value.
internal static class StringDecoder
{
	internal static string Decode(int id)
	{
		return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
