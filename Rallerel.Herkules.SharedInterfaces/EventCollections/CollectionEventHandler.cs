/*
 * Event signature taking the sender and a CollectionEventArgs instance.
 */
namespace Rallerel.Herkules.SharedInterfaces.EventCollections	
{
	public delegate void CollectionEventHandler(object sender, CollectionEventArgs ea);
}
