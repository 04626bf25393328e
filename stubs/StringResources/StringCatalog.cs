// Stand-in for the program's hidden-strings catalog, whose text is not here: each key comes
// back as its own number, so every key gives a different string. It decodes nothing.
namespace StringResources
{
    internal static class StringCatalog
    {
        public static string S7HTWGW6mY(int key)
        {
            return key.ToString();
        }
    }
}
