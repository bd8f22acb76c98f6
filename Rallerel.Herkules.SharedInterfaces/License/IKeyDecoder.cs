/*
 * Takes a template through SetTemplate and a key through DecodeKey, with results read from the
 * Parameter Hashtable. Check sums come back as ints, and DeformatKey is told whether the key has
 * block check sums.
 */
using System;
using System.Collections;

namespace Rallerel.Herkules.SharedInterfaces.License
{
    public interface IKeyDecoder
    {
        void SetTemplate(String keyTemplate);

        Hashtable Parameter
        {
            get;
        }

        void DecodeKey(String key);

        int TestCheckSums(String key);

        String DeformatKey(String Key, bool hasBlockCheckSums);

        int CalcKeyCheckSumm();
    }
}
