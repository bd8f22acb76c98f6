/*
 * Stores LockMessage entries that can be read by lock group (returning an array), by lock Guid, or
 * by both. Removal works by message or by Guid.
 */
using System;
namespace Rallerel.Herkules.SharedInterfaces.Network
{
	/// <summary>
	/// Interface für die Klasse LockStorage
	/// </summary>
	public interface ILockStorage
	{

		LockMessage[] this[ string lockGroup ] { get; }
		LockMessage this[ Guid lockId ] { get; }
		LockMessage this[ string lockGroup, Guid lockId ] { get; }

		void Add( LockMessage message );
		void Remove( LockMessage message );
		void Remove( Guid lockId );
	}
}
