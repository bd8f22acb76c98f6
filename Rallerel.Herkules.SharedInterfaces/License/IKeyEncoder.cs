/*
 * Extends the decoder with generating a key from an int id and formatting it into blocks of a
 * given length, optionally with block check sums.
 */
using System;
namespace Rallerel.Herkules.SharedInterfaces.License
{
    public interface IKeyEncoder : IKeyDecoder
    {
        String GenerateKey(int keyId);

        String FormatKey(String key, int blockLength, bool generateBlockCheckSum);
    }
}
