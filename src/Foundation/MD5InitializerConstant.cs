/*
 * The four 32-bit starting words A to D of the MD5 state; D is written in decimal.
 */
namespace RENNOTIA.Foundation
{
    public enum MD5InitializerConstant : uint
    {
        A   = 0x67452301,           // 1732584193
        B   = 0xefcdab89,           // 4023233417
        C   = 0x98badcfe,           // 2562383102
        D   = 271733878,
    }
}
