/*
 * Hands out decoder and encoder instances, whose classes are set as Type values through
 * SetDecoderClass and SetEncoderClass.
 */
using System;
namespace Rallerel.Herkules.SharedInterfaces.License
{
    public interface IKeyManager
    {
        IKeyDecoder GetDecoder();

        void SetDecoderClass(Type decoderClass);

        IKeyEncoder GetEncoder();

        void SetEncoderClass(Type encoderClass);

    }
}
