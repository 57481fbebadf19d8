namespace RENNOTIA.Foundation
{
    /// <summary>
    /// The symbol definitions of an asset bundle, kept as the binary data the bundle holds for them.
    /// </summary>
    public class SymbolLoader
    {
        private readonly byte[] pBytes;

        public SymbolLoader(byte[] bytes)
        {
            pBytes = bytes;
        }
    }
}
