using System;
using Rallerel.Herkules.SharedInterfaces.License;

namespace Rallerel.Herkules.Kernel.License
{
	/// <summary>
	/// Singleton class to invoke the concrete implementation classes that provide
	/// for male and female key handling strategies.
	/// </summary>
	public class KeyManager : IKeyManager
	{
		/// <summary>
		/// Get the concrete implementation class of the IKeyDecoder interface that
		/// have been registered with the KeyManager class.
		/// </summary>
		/// <returns></returns>
		public IKeyDecoder GetDecoder()
		{
			// Each call creates a new instance of the registered type, so instances are never
			// shared; null is returned until a class is registered.
			if (_keyDecoderClass == null)
				return null;
			else
				return (IKeyDecoder) Activator.CreateInstance(_keyDecoderClass);
		}

		/// <summary>
		/// Register the concrete implementation class for the IKeyDecoder interface
		/// with the KeyManager class.
		/// </summary>
		public void SetDecoderClass(Type decoderClass)
		{
			// The type is not checked here; a type that does not implement IKeyDecoder or lacks a
			// public parameterless constructor fails only when GetDecoder is called.
			_keyDecoderClass = decoderClass;
		}

		/// <summary>
		/// Get the concrete implementation class of the IKeyEncoder interface that
		/// have been registered with the KeyManager class.
		/// </summary>
		/// <returns></returns>
		public IKeyEncoder GetEncoder()
		{
			// Same rule as GetDecoder: a new instance per call, or null when no class is
			// registered.
			if (_keyEncoderClass == null)
				return null;
			else
				return (IKeyEncoder) Activator.CreateInstance(_keyEncoderClass);
		}

		/// <summary>
		/// Register the concrete implementation class for the IKeyEncoder interface
		/// with the KeyManager class.
		/// </summary>
		public void SetEncoderClass(Type encoderClass)
		{
			_keyEncoderClass = encoderClass;
		}

		private Type _keyDecoderClass = null;
		private Type _keyEncoderClass = null;
	}
}
