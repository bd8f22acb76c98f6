using System;
namespace Rallerel.Herkules.SharedInterfaces.Hardware
{
    /// <summary>
    /// Diese Schnittstelle stellen Hardwaretreiber zur Verfügung.
    ///  Ein einziger Hardwaretreiber kann mehrere Geräte bedienen.
    /// </summary>
    public interface IHardwareDriverProvider
    {
        /// <summary>
        /// Liefert den Namen des Treibers
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Liefert die TreiberVersion
        /// </summary>
        Version DriverVersion { get; }

        /// <summary>
        /// Liefert die Namen der unterstützten Gerätetypen
        /// </summary>
        string[] SupportedClassNames { get; }

        /// <summary>
        /// Liefert die Namen der unterstützten Gerätemodelle
        /// </summary>
        string[] SupportedDeviceNames { get; }

        /// <summary>
        /// Registriert dieses Gerät, falls es von diesem Treiber
        /// unterstüzt wird.
        /// </summary>
        /// <param name="className">Gerätetyp, ist teil des Gerätenamens</param>
        /// <param name="deviceName">Vollständiger Gerätename</param>
        /// <returns>True im Falle des Erfolgs, False falls das Gerät nicht unterstützt wird</returns>
        bool RegisterDevice(string className, string deviceName);

    }
}
