/*
 * Delegate signatures for computing a barcode's check sum and for testing one.
 */
namespace Rallerel.Herkules.SharedInterfaces.Barcodes 
{
	public delegate string GenerateCheckSumm(string barcode);
	public delegate bool TestCheckSumm(string barcode);
}
